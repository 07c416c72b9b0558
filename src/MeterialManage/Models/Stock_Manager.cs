/*
 * Holds one warehouse keeper's record and copies the keeper's name and PY value into the redundant
 * name columns of many stock tables. Every public setter marks the object as changed. The two
 * constructors decide whether the object starts as new data or as an existing record with a known
 * MID. The expected order is to call UpdateRedundanceData first, so PY is derived from the current
 * Name, and then UpdateRedundanceDataToTable, which writes both values to every table that repeats
 * them.
 */
using System;
using System.Web;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 仓库员管理
    /// </summary>
    public class Stock_Manager
    {
        #region 变量定义

        /// <summary>
        /// 仓库员的编号
        /// </summary>
        private int _MID = 0;

        /// <summary>
        /// Assigning through this setter sets IsChange to true even when the value is the same; the
        /// int constructor writes _MID directly so a loaded record does not start out changed.
        /// </summary>
        public int MID
        {
            get { return _MID; }
            set {
                _MID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 仓库员的姓名
        /// </summary>
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set 
            {
                _Name = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 拼音
        /// </summary>
        private string _PY;

        public string PY
        {
            get { return _PY; }
            set 
            {
                _PY = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 用于权限用户存储仓库员姓名
        /// </summary>
        private Guid _MemberID = Guid.Empty;

        /// <summary>
        /// Defaults to Guid.Empty until assigned, and like the other setters it flags IsChange on
        /// assignment.
        /// </summary>
        public Guid MemberID
        {
            get { return _MemberID; }
            set 
            {
                _MemberID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 判断属性值是否发生变化
        /// </summary>
        private bool _IsChange;

        /// <summary>
        /// Only this class can write the flag: every public setter sets it to true, and only the
        /// constructors set it, so nothing here turns it back to false after an edit.
        /// </summary>
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }
        /// <summary>
        /// 判断该数据是否是新数据
        /// </summary>
        private bool _IsNewData;

        /// <summary>
        /// Fixed by the chosen constructor: false for the int overload and true for the
        /// parameterless one, with no other writer.
        /// </summary>
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="MID">仓库员ID</param>
        public Stock_Manager(int MID) 
        {
            IsChange = false;
            IsNewData = false;
            // The backing field is used instead of the MID property so the IsChange flag cleared
            // just above is not set again.
            _MID = MID;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Stock_Manager() 
        {
            // A new record counts as already changed, so any save logic keyed on IsChange will
            // pick it up without any property being set.
            IsNewData = true;
            IsChange = true;
        }

        /// <summary>
        /// 更新冗余数据，在执行UpdateToTable方法前先执行此方法
        /// </summary>
        public void UpdateRedundanceData()
        {
            // Goes through the PY setter, so IsChange becomes true; when Name is changed without
            // this call, the PY columns written by UpdateRedundanceDataToTable keep the old value.
            PY = Comm.Config.GetPY(Name);
        }
        /// <summary>
        /// 更新冗余数据
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            // A null Name or PY becomes an empty string, and each single quote is doubled so the
            // value stays inside its SQL literal; for example a'b is written as a''b.
            string name = (Name ?? "").Replace("'", "''");
            string py = (PY ?? "").Replace("'", "''");
            string strsql = "";
            // All 19 UPDATE statements are appended to one space-separated batch keyed by MID, so
            // a keeper whose MID appears in no row changes nothing.
            strsql = strsql + " Update Stock_DepotManage set R_ManagerPY='" + py + "',R_ManagerName='" + name + "' where ManagerID=" + MID;
            strsql = strsql + " Update Stock_LogicDepot set R_MasterManagerPY='" + py + "',R_MasterManagerName='" + name + "' where MasterManagerID="+MID;
            strsql = strsql + " Update Stock_ProjectDepot set R_ManagerPY='" + py + "',R_ManagerName='" + name + "' where R_ManagerID=" + MID;
            strsql = strsql + " Update Stock_Input set MasterManagerName='" + name + "' where MasterManagerID =" + MID;
            strsql = strsql + " UPdate Stock_Input set R_ManagerName = '" + name + "' where MemberID=" + MID; 
            strsql = strsql + " UPdate Stock_Output set R_ManagerName = '" + name + "' where StockManagerID=" + MID;
            strsql = strsql + " UPdate Stock_Output set R_MasterManageName = '" + name + "' where R_MasterManageID=" + MID;
            strsql = strsql + " Update Stock_ExitInput set R_ManagerName='" + name + "' where StockManagerID =" + MID;
            strsql = strsql + " UPdate Stock_ExitInput set R_MasterManagerName = '" + name + "' where R_MasterManagerID=" + MID;
            strsql = strsql + " Update Stock_ExitOutput set R_ManagerName='" + name + "' where ManagerID =" + MID;
            strsql = strsql + " UPdate Stock_ExitOutput set R_MasterManagerName = '" + name + "' where R_MasterManagerID=" + MID;
            strsql = strsql + " Update Stock_Check set R_CheckMemberName='" + name + "' where CheckMemberID =" + MID;
            strsql = strsql + " UPdate Stock_Check set R_MasterManagerName = '" + name + "' where R_MasterManagerID=" + MID;
            strsql = strsql + " Update Stock_Wear set R_ManagerName='" + name + "' where ManagerID =" + MID;
            strsql = strsql + " UPdate Stock_Wear set R_MasterManagerName = '" + name + "' where R_MasterManagerID=" + MID;
            strsql = strsql + " Update Stock_Exchange set R_OutMasterManagerName='" + name + "' where R_OutMasterManagerID =" + MID;
            strsql = strsql + " Update Stock_Exchange set R_InMasterManagerName='" + name + "' where R_InMasterManagerID =" + MID;
            strsql = strsql + " UPdate Stock_Exchange set R_OutManagerName = '" + name + "' where OutputManagerID=" + MID;
            strsql = strsql + " Update Stock_Exchange set R_InManagerName='" + name + "' where InputManagerID =" + MID;
            // The whole batch goes to the database in one ExecCommand call over a connection built
            // from the application connection string.
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strsql);
        }
    }
}
