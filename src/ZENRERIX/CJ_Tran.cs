/*
 * Holds one transport-tracking record together with two flags, one telling whether it is new and
 * one whether it has changed. The ItemID constructor marks an existing, unchanged record, and the
 * parameterless one marks a new record that already counts as changed. Every property setter sets
 * IsChange, even when it assigns an equal value, and nothing in the class clears the flag again. A
 * record filled through its setters after construction therefore reads as changed.
 */
using System;

namespace ZENRERIX
{
    /// <summary>
    /// 运输追踪: 订车(DCID)在途中某日的位置与信息
    /// </summary>
    public class CJ_Tran
    {
        private decimal _ItemID;
        private decimal _DCID;
        private DateTime _RegDate;
        private string _Member;
        private string _Info;
        private string _Pos;
        private string _Other;

        /// <summary>
        /// 读取已有数据
        /// </summary>
        /// <param name="ItemID">ItemID</param>
        public CJ_Tran(decimal ItemID)
        {
            // The flags are set first and ItemID is written straight to the field rather than
            // through its setter, so a loaded record starts with IsChange false.
            IsChange = false;
            IsNewData = false;
            _ItemID = ItemID;
        }

        /// <summary>
        /// 新数据
        /// </summary>
        public CJ_Tran()
        {
            // A new record keeps default field values: ItemID and DCID are 0, RegDate is
            // DateTime.MinValue, and the strings are null.
            IsNewData = true;
            IsChange = true;
        }

        public decimal ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; IsChange = true; }
        }

        /// <summary>
        /// 订车(CJ_DefineCar)
        /// </summary>
        public decimal DCID
        {
            get { return _DCID; }
            set { _DCID = value; IsChange = true; }
        }

        /// <summary>
        /// 登记日期
        /// </summary>
        public DateTime RegDate
        {
            get { return _RegDate; }
            set { _RegDate = value; IsChange = true; }
        }

        /// <summary>
        /// 登记人
        /// </summary>
        public string Member
        {
            get { return _Member; }
            set { _Member = value; IsChange = true; }
        }

        /// <summary>
        /// 信息
        /// </summary>
        public string Info
        {
            get { return _Info; }
            set { _Info = value; IsChange = true; }
        }

        /// <summary>
        /// 位置
        /// </summary>
        public string Pos
        {
            get { return _Pos; }
            set { _Pos = value; IsChange = true; }
        }

        /// <summary>
        /// 其他
        /// </summary>
        public string Other
        {
            get { return _Other; }
            set { _Other = value; IsChange = true; }
        }

        /// <summary>
        /// 数据是否已修改
        /// </summary>
        public bool IsChange { get; private set; }

        /// <summary>
        /// 是否为新数据
        /// </summary>
        public bool IsNewData { get; private set; }

        /// <summary>
        /// 更新冗余数据(本表没有冗余字段)
        /// </summary>
        public void UpdateRedundanceData()
        {
        }
    }
}
