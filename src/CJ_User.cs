/*
 * Holds a user's ID, name and member GUID with change tracking: the ID constructor marks a loaded
 * record as unchanged, the parameterless one marks a new record as changed, and every property
 * setter sets IsChange.
 */
using System;

namespace ZENRERIX
{
    /// <summary>
    /// 用户基本信息
    /// </summary>
    public class CJ_User
    {
        private decimal _UserID;
        private string _Name;
        private Guid _MemID;

        /// <summary>
        /// 读取已有数据
        /// </summary>
        /// <param name="UserID">UserID</param>
        public CJ_User(decimal UserID)
        {
            IsChange = false;
            IsNewData = false;
            // Writing the field directly skips the setter, so IsChange stays false.
            _UserID = UserID;
        }

        /// <summary>
        /// 新数据
        /// </summary>
        public CJ_User()
        {
            // A new record counts as changed from the start.
            IsNewData = true;
            IsChange = true;
        }

        public decimal UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                _UserID = value;
                // Set even when the value is the same, so any assignment marks the record changed.
                IsChange = true;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                IsChange = true;
            }
        }

        public Guid MemID
        {
            get
            {
                return _MemID;
            }
            set
            {
                _MemID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 数据是否已修改
        /// </summary>
        public bool IsChange { get; private set; }

        /// <summary>
        /// 是否为新数据
        /// </summary>
        public bool IsNewData { get; private set; }

        public void UpdateRedundanceData()
        {
        }

        public void UpdateRedundanceDataToTable()
        {
        }
    }
}
