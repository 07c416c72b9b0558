/*
 * Holds one log record with change tracking. The id constructor marks an existing, unchanged
 * record, the parameterless constructor marks a new, changed record, and every public setter sets
 * IsChange. The static Add overloads fill a new record from type, owner, date and note and hand it
 * to CJ_LogOP.Add. The string-only overload takes the owner id from the session's OnLineUser.
 */
using System;
using System.Web;
using JALSALIA.Members;

namespace ZENRERIX
{
    /// <summary>
    /// The definition of CJ_Log class
    /// </summary>
    public class CJ_Log
    {                                                     
        
        #region Private member variables
        private decimal _ID;
	    private string _Type;
	    private string _OwnerName;
	    private string _ActionInfo;
	    private DateTime _Date;
	    private Guid _OwnerID;
        /// <summary>
        /// Set to true by every public setter and by the new-record constructor. Nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool _IsChange;
        private bool _IsNewData;
        #endregion
        #region Constructors
        /// <summary>
        /// 初始存在的记录
        /// </summary>
        /// <param name="ID">主键值</param>
        public CJ_Log(decimal ID)
        {
			// Only _ID is assigned, bypassing the ID setter, so the record starts with IsChange
			// false.
			IsChange = false;
			IsNewData = false;
			_ID = ID;
        }
        /// <summary>
        /// 初始新记录值
        /// </summary>
        public CJ_Log()
        {
			IsNewData = true;
			IsChange = true;
        }
        #endregion
        #region Public Properties
        public decimal ID
        {
            get { return _ID; }
            set 
            { 
				_ID = value;
                IsChange = true;
            }
        }
        public string Type
        {
            get { return _Type; }
            set 
            { 
				_Type = value;
                IsChange = true;
            }
        }
        public string OwnerName
        {
            get { return _OwnerName; }
            set 
            { 
				_OwnerName = value;
                IsChange = true;
            }
        }
        public string ActionInfo
        {
            get { return _ActionInfo; }
            set 
            { 
				_ActionInfo = value;
                IsChange = true;
            }
        }
        public DateTime Date
        {
            get { return _Date; }
            set 
            { 
				_Date = value;
                IsChange = true;
            }
        }
        public Guid OwnerID
        {
            get { return _OwnerID; }
            set 
            { 
				_OwnerID = value;
                IsChange = true;
            }
        }
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }
        #endregion     
   
        #region Public Methods
        /// <summary>
        /// 更新冗余信息
        /// </summary>
        public void UpdateRedundanceData()
        {
            MemberCommon m;

                // Copies the member's name when OwnerID resolves to a member; otherwise OwnerName
                // is left as it was. Assigning OwnerName also sets IsChange.
                m = JALSALIA.Members.Instance.GetMember(OwnerID);
                if (m != null)
                    OwnerName = m.Name;

        }
		#endregion

        #region 静态方法
        /// <summary>
        /// 添加一条日志
        /// </summary>
        /// <param name="Type">系统日志类型</param>
        /// <param name="Note">操作简要信息</param>
        public static void Add(LogType Type, string Note)
        {
            // The enum value is stored as its name, produced by ToString.
            Add(Type.ToString(), Note);
        }

        /// <summary>
        /// 添加一条日志
        /// </summary>
        /// <param name="Type">系统日志类型</param>
        /// <param name="Note">操作简要信息</param>
        public static void Add(string Type, string Note)
        {
            // The as-cast yields null when the session holds no OnLineUser. In that case
            // Guid.Empty is recorded as the owner. OwnerName is passed as an empty string and the
            // date as local time now.
            JALSALIA.OnLineUser user = HttpContext.Current.Session["OnLineUser"] as JALSALIA.OnLineUser;

            Add(Type, "", user != null ? user.ID : Guid.Empty, DateTime.Now, Note);
        }

        /// <summary>
        /// 添加一条日志
        /// </summary>
        /// <param name="Type">系统日志类型</param>
        /// <param name="Note">操作简要信息</param>
        public static void Add(string Type,string MemName,Guid MemID, DateTime date,string Note)
        {
            // The object initializer goes through the public setters, so the record stays marked
            // as changed. ID is never assigned, so it keeps its default of 0.
            CJ_LogOP.Add(new CJ_Log
            {
                Type = Type,
                OwnerName = MemName,
                Date = date,
                OwnerID = MemID,
                ActionInfo = Note
            });
        }
        #endregion

        #region 被重写函数

        public void UpdateRedundanceDataToTable()
        {

        }
        #endregion
    }
}
