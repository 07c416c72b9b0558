/*
 * Holds one logical depot record together with copies of related names and PY strings kept on the
 * row to avoid joins, and tracks whether the record is new or changed. Every property setter marks
 * IsChange, and only the constructors set IsNewData. Marge points this depot's physical depot and
 * manager at a target depot and moves the related manage, input and input-detail records to the
 * target. UpdateRedundanceData refreshes the copied fields on this object from the physical depot
 * and manager records. UpdateRedundanceDataToTable then pushes the name and PY into the copied
 * columns of many other stock tables in one SQL batch.
 */
using Comm;
using System;
using System.Collections.Generic;
namespace JALSALIA.MeterialManage
{
	/// <summary>
	/// Stock_LogicDepot:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Stock_LogicDepot
	{
        /// <summary>
        /// For a record read from storage: the fields are set directly, bypassing the setters, so
        /// the object starts unchanged and not new.
        /// </summary>
        public Stock_LogicDepot(int LogicDepotID)
        {
            this._IsChange = false;
            this._IsNewData = false;
            this._LogicDepotID = LogicDepotID;
        }

        /// <summary>
        /// For a record to be created: it starts flagged both new and changed.
        /// </summary>
        public Stock_LogicDepot()
        {
            this._IsNewData = true;
            this._IsChange = true;
        }
		#region Model
		private int _LogicDepotID;
		private string _Name;
		private string _Purpose;
		private DateTime _CreateDate;
		private DateTime _CloseDate;
		private int _State;
		private string _Note;
		private int _PDID;
		private string _R_PhyDepotName;
		private decimal _MasterManagerID;
		private string _R_MasterManagerName;
		private string _PY;
        private string _R_PhyDepotPY;
        private string _R_MasterManagerPY;
		public int LogicDepotID
		{
			// Every setter sets IsChange to true even when the value is the same, so any
			// assignment counts as a change.
			set{ _LogicDepotID=value;IsChange=true;}
			get{return _LogicDepotID;}
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			set{ _Name=value;IsChange=true;}
			get{return _Name;}
		}
		/// <summary>
		/// 用途
		/// </summary>
		public string Purpose
		{
			set{ _Purpose=value;IsChange=true;}
			get{return _Purpose;}
		}
		/// <summary>
		/// 建立日期
		/// </summary>
		public DateTime CreateDate
		{
			set{ _CreateDate=value;IsChange=true;}
			get{return _CreateDate;}
		}
		/// <summary>
		/// 撤消日期
		/// </summary>
		public DateTime CloseDate
		{
			set{ _CloseDate=value;IsChange=true;}
			get{return _CloseDate;}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int State
		{
			set{ _State=value;IsChange=true;}
			get{return _State;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Note
		{
			set{ _Note=value;IsChange=true;}
			get{return _Note;}
		}
		/// <summary>
		/// 物理仓库id
		/// </summary>
		public int PDID
		{
			set{ _PDID=value;IsChange=true;}
			get{return _PDID;}
		}
		/// <summary>
		/// 冗余字段：物理仓库名称(避免连接查询的冗余字段)
		/// </summary>
		public string R_PhyDepotName
		{
			set{ _R_PhyDepotName=value;IsChange=true;}
			get{return _R_PhyDepotName;}
		}
		/// <summary>
		/// 主管理人员ID
		/// </summary>
		public decimal MasterManagerID
		{
			set{ _MasterManagerID=value;IsChange=true;}
			get{return _MasterManagerID;}
		}
		/// <summary>
		/// 冗余字段：主管理人员名称(避免连接查询的冗余字段)
		/// </summary>
		public string R_MasterManagerName
		{
			set{ _R_MasterManagerName=value;IsChange=true;}
			get{return _R_MasterManagerName;}
		}
		/// <summary>
		/// 首字母缩略字符串
		/// </summary>
		public string PY
		{
			set{ _PY=value;IsChange=true;}
			get{return _PY;}
		}
        /// <summary>
        /// 物理仓库的PY
        /// </summary>
        public string R_PhyDepotPY
        {
            set { _R_PhyDepotPY = value; IsChange = true; }
            get { return _R_PhyDepotPY; }
        }
        /// <summary>
        /// 逻辑仓库管理员
        /// </summary>
        public string R_MasterManagerPY
        {
            set { _R_MasterManagerPY = value; IsChange = true; }
            get { return _R_MasterManagerPY; }
        }
		#endregion Model

        #region 追踪数据状态时间
        private bool _IsChange;
        private bool _IsNewData;
        /// <summary>
        /// 是否发生更改
        /// </summary>
        public bool IsChange
        {
            get{ return _IsChange; }
            // Private setters leave these flags to the class itself; after construction the
            // setters only ever turn IsChange on.
            private set{ _IsChange = value; }
        }

        /// <summary>
        /// <para>真 : 数据新建于数据存储之上(内存)</para>
        /// <para>假 : 数据自数据存储读取(内存的数据需要从数据存储更新)</para>
        /// </summary>
        public bool IsNewData
        {
            get{ return _IsNewData; }
            private set{ _IsNewData = value; }
        }
        #endregion

        #region Method
        /// <summary>
        /// 合并
        /// </summary>
        public bool Marge(Stock_LogicDepot Target )
        {
            // Fails with false for a null target or one whose State is 1; nothing is written in
            // either case.
            if (Target == null)
                return false;
            else
            {
                if (Target.State == 1)
                    return false;
            }
            this.PDID = Target.PDID;
            this.MasterManagerID = Target.MasterManagerID;
            // This depot keeps its own LogicDepotID, so the lookups below still find the rows that
            // belong to it.
            Stock_LogicDepotOP.Edit(this);
            // The filter text is built from the integer id, e.g. id 7 gives " LogincDepotID = 7".
            List<Stock_DepotManage> StockDList = new Stock_DepotManageOP().GetData(" LogincDepotID = " + this.LogicDepotID); 
            foreach(Stock_DepotManage SD in StockDList)
            {
                // Moved manage rows lose their master flag and state, and now point at the
                // target's logical and physical depot.
                SD.IsMaster = 0;
                SD.LogincDepotID = Target.LogicDepotID;
                SD.R_PhyDepotID = Target.PDID;
                SD.State = 0;
                Stock_DepotManageOP.Edit(SD);
            }
            List<Stock_Input> StockInList = new Stock_InputOP().GetData(" LogicDepotID = " + this.LogicDepotID);
            // Input headers also take the target's manager, while the input details below take
            // only the depot ids.
            foreach(Stock_Input SInput in StockInList)
            {
                SInput.LogicDepotID = Target.LogicDepotID;
                SInput.MasterManagerID = Target.MasterManagerID;
                SInput.PhyDepotID = Target.PDID;
                Stock_InputOP.Edit(SInput);
            }
            List<Stock_InputDetail> StockDetailList = new Stock_InputDetailOP().GetData(" R_LogicDepotID = " + this.LogicDepotID);
            foreach(Stock_InputDetail SDetail in StockDetailList)
            {
                SDetail.R_LogicDepotID = Target.LogicDepotID;
                SDetail.R_PhyDepotID = Target.PDID;
                Stock_InputDetailOP.Edit(SDetail);
            }
            // Each row is saved by its own Edit call, so a failure partway leaves earlier rows
            // already moved.
            return true;
        }
        /// <summary>
        /// 更新冗余字段
        /// </summary>
        public void UpdateRedundanceData()
        {
            // PY is recomputed from Name on every call, whatever the depot ids are.
            this.PY = Comm.Config.GetPY(this.Name);
            //修改冗余字段
            if (this.PDID > 0)
            {
                Stock_PhysicsDepot StockPhy = Stock_PhysicsDepotOP.OpenOne(this.PDID);
                if (StockPhy != null)
                {
                    this.R_PhyDepotName = StockPhy.Name;
                    this.R_PhyDepotPY = StockPhy.PY;
                }
                else
                {
                    // Only the name is cleared when the physical depot is not found; R_PhyDepotPY
                    // keeps its previous value.
                    this.R_PhyDepotName = "";
                }
            }
            if (this.MasterManagerID > 0)
            {
                // The decimal id is truncated toward zero, e.g. 12.7 becomes 12, and a value
                // outside the int range throws OverflowException.
                Stock_Manager StMag = Stock_ManagerOP.OpenOne((int)this.MasterManagerID);
                if (StMag != null)
                {
                    this.R_MasterManagerName = StMag.Name;
                    this.R_MasterManagerPY = StMag.PY;
                }
                else
                {
                    // As with the physical depot, only the name is cleared and R_MasterManagerPY
                    // is kept.
                    R_MasterManagerName = "";
                }
            }
        }
        /// <summary>
        /// 将逻辑仓库的名称和PY更新到相关表的冗余字段
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            // Single quotes are doubled for the SQL literals, e.g. O'Neil becomes O''Neil, and a
            // null becomes an empty string.
            string SafeName = (this.Name ?? string.Empty).Replace("'", "''");
            string SafePY = (this.PY ?? string.Empty).Replace("'", "''");
            string Sql = string.Empty;
            // Each statement is appended with a leading space, so the whole batch goes out as one
            // command text; only these first two tables receive the PY as well as the name.
            Sql = Sql + " Update Stock_DepotManage set R_LoginDepotPY='" + SafePY + "',R_LoginDepotName='" + SafeName + "' where LogincDepotID=" + this.LogicDepotID.ToString();
            Sql = Sql + " Update Stock_ProjectDepot set R_LogicDepotPY='" + SafePY + "',R_LogicDepotName='" + SafeName + "' where LogincDepotID=" + this.LogicDepotID.ToString();
            //入库更新
            Sql = Sql + " Update Stock_Input set R_LogicDepotName='" + SafeName + "' where LogicDepotID =" + this.LogicDepotID.ToString();
            Sql = Sql + " UPdate Stock_InputDetail set R_LogincDepotName = '" + SafeName + "' where R_LogicDepotID=" + this.LogicDepotID.ToString();
            //出库更新
            Sql = Sql + " Update Stock_Output set R_LogincDepotName='" + SafeName + "' where StockDepotID =" + this.LogicDepotID.ToString();
            Sql = Sql + " UPdate Stock_OutDetail set R_LogincDepotName = '" + SafeName + "' where R_LogicDepotID=" + this.LogicDepotID.ToString();
            //退货入库更新
            Sql = Sql + " Update Stock_ExitInput set R_LogicDepotName='" + SafeName + "' where StockID =" + this.LogicDepotID.ToString();
            Sql = Sql + " UPdate Stock_ExitInputDetail set R_LogincDepotName = '" + SafeName + "' where R_LogicDepotID=" + this.LogicDepotID.ToString();
            //退货出库更新
            Sql = Sql + " Update Stock_ExitOutput set R_LogicDepotName='" + SafeName + "' where LogicStockID =" + this.LogicDepotID.ToString();
            Sql = Sql + " UPdate Stock_ExitOutDetail set R_LogincDepotName = '" + SafeName + "' where R_LogicDepotID=" + this.LogicDepotID.ToString();
            //盘点单更新
            Sql = Sql + " Update Stock_Check set R_LogicDepotName='" + SafeName + "' where StockDepotID =" + this.LogicDepotID.ToString();
            Sql = Sql + " UPdate Stock_CheckDetail set R_LogincDepotName = '" + SafeName + "' where R_LogicDepotID=" + this.LogicDepotID.ToString();
            //调拨
            Sql = Sql + " Update Stock_Exchange set R_InLogicDepotName='" + SafeName + "' where InputStockID =" + this.LogicDepotID.ToString();
            Sql = Sql + " Update Stock_Exchange set R_OutLogicDepotName='" + SafeName + "' where OutputStockID =" + this.LogicDepotID.ToString();
            Sql = Sql + " UPdate Stock_ExchageDetail set R_InLogicDepotName = '" + SafeName + "' where InputStockID=" + this.LogicDepotID.ToString();
            Sql = Sql + " Update Stock_ExchageDetail set R_OutLogicDepotName='" + SafeName + "' where OutPutStockID =" + this.LogicDepotID.ToString();
            //损耗
            Sql = Sql + " UPdate Stock_Wear set R_LogicDepotName = '" + SafeName + "' where StockID=" + this.LogicDepotID.ToString();
            Sql = Sql + " UPdate Stock_WearDetail set R_LogincDepotName = '" + SafeName + "' where R_LogicDepotID=" + this.LogicDepotID.ToString();
            //库存表
            Sql = Sql + " UPdate Stock_Store set R_LogincDepotName = '" + SafeName + "' where StockDepotID=" + this.LogicDepotID.ToString();
            // Sends the whole batch in one ExecCommand call over a connection built from the
            // configured connection string.
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Sql);
        }
        #endregion 
	}
}
