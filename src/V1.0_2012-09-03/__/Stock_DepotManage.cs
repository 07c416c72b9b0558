using System;
namespace JALSALIA.MeterialManage
{
	/// <summary>
	///库管理员
	/// </summary>
	public class Stock_DepotManage
	{
        private int _DepotManageID;
        public int DepotManageID
        {
            get { return _DepotManageID; }
            set { _DepotManageID = value; IsChange = true; }
        }
    
        private int _ManagerID;
        public int ManagerID
        {
            get { return _ManagerID; }
            set { _ManagerID = value; IsChange = true; }
        }
    
        private int _LogincDepotID;
        public int LogincDepotID
        {
            get { return _LogincDepotID; }
            set { _LogincDepotID = value; IsChange = true; }
        }
    
        private int _R_PhyDepotID;
        public int R_PhyDepotID
        {
            get { return _R_PhyDepotID; }
            set { _R_PhyDepotID = value; IsChange = true; }
        }

        private int _IsMaster;
        /// <summary>
        /// 主管理员
        /// </summary>
        public int IsMaster
        {
            get { return _IsMaster; }
            set { _IsMaster = value; IsChange = true; }
        }
    
        private int _State;
        public int State
        {
            get { return _State; }
            set { _State = value; IsChange = true; }
        }
    
        private DateTime _CreateDate;
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; IsChange = true; }
        }
    
        private string _R_LoginDepotName;
        public string R_LoginDepotName
        {
            get { return _R_LoginDepotName; }
            set { _R_LoginDepotName = value; IsChange = true; }
        }
    
        private string _R_PhyDepotName;
        public string R_PhyDepotName
        {
            get { return _R_PhyDepotName; }
            set { _R_PhyDepotName = value; IsChange = true; }
        }

        private string _R_ManagerName;
        public string R_ManagerName
        {
            get { return _R_ManagerName; }
            set { _R_ManagerName = value; IsChange = true; }
        }

        private string _R_ManagerPY;
        public string R_ManagerPY
        {
            get { return _R_ManagerPY; }
            set { _R_ManagerPY = value; IsChange = true; }
        }

        private string _R_LoginDepotPY;
        public string R_LoginDepotPY
        {
            get { return _R_LoginDepotPY; }
            set { _R_LoginDepotPY = value; IsChange = true; }
        }

        private string _R_PhyDepotPY;
        public string R_PhyDepotPY
        {
            get { return _R_PhyDepotPY; }
            set { _R_PhyDepotPY = value; IsChange = true; }
        }
        
        private bool isChange, isNewData;
        public bool IsChange
        {
            get { return isChange; }
            private set { isChange = value; }
        }

        public bool IsNewData
        {
            get { return isNewData; }
            private set { isNewData = value; }
        }

        public Stock_DepotManage(int DepotManageID)
        {
            IsChange = false;
            IsNewData = false;
            _DepotManageID = DepotManageID;
        }

        public Stock_DepotManage()
        {
            IsNewData = true;
            IsChange = true;
        }
        public void ChangeDepotManage(Stock_DepotManage Old)
        {
            if (LogincDepotID == Old.LogincDepotID&&ManagerID!=Old.ManagerID)
            {
                string managerName = (R_ManagerName ?? "").Replace("'", "''");
                string Sql = "";
                Sql = "   Update  Stock_Input set MemberID="+ManagerID.ToString()+",R_ManagerName='"+managerName+"' where MemberID="+Old.ManagerID.ToString()+" and LogicDepotID="+LogincDepotID.ToString();
                Sql += "  Update  Stock_Output set StockManagerID="+ManagerID.ToString()+",R_ManagerName='"+managerName+"' where StockManagerID="+Old.ManagerID.ToString()+" and StockDepotID="+LogincDepotID.ToString();
                Sql += "  Update  Stock_ExitInput set StockManagerID=" + ManagerID.ToString() + ",R_ManagerName='" + managerName + "' where StockManagerID=" + Old.ManagerID.ToString() + " and StockID=" + LogincDepotID.ToString();
                Sql += "  Update  Stock_ExitOutput set ManagerID=" + ManagerID.ToString() + ",R_ManagerName='" + managerName + "' where ManagerID=" + Old.ManagerID.ToString() + " and LogicStockID=" + LogincDepotID.ToString();
                Sql += "  Update  Stock_Exchange set InputManagerID=" + ManagerID.ToString() + ",R_InManagerName='" + managerName + "' where InputManagerID=" + Old.ManagerID.ToString() + " and InputStockID=" + LogincDepotID.ToString();
                Sql += "  Update  Stock_Exchange set OutputManagerID=" + ManagerID.ToString() + ",R_OutManagerName='" + managerName + "' where OutputManagerID=" + Old.ManagerID.ToString() + " and OutputStockID=" + LogincDepotID.ToString();
                Sql += "  Update  Stock_Check set CheckMemberID=" + ManagerID.ToString() + ",R_CheckMemberName='" + managerName + "' where CheckMemberID=" + Old.ManagerID.ToString() + " and StockDepotID=" + LogincDepotID.ToString();
                Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Sql);
            }
        }
        /// <summary>
        /// 更新物理仓库等冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            R_PhyDepotName = "";
            R_ManagerName = "";
            Stock_LogicDepot _LD;
            string _SQL;
            if (LogincDepotID > 0)
            {
                _LD = Stock_LogicDepotOP.OpenOne(LogincDepotID);
                if (_LD != null)
                {
                    R_PhyDepotID = _LD.PDID;
                    R_LoginDepotName = _LD.Name;
                    R_LoginDepotPY = _LD.PY; 
                }
                if (IsMaster == 1)
                {
                    _SQL = "Update Stock_DepotManage set IsMaster=0 where LogincDepotID="+LogincDepotID.ToString();
                    Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),_SQL);
                    _LD.MasterManagerID = ManagerID;
                    Stock_LogicDepotOP.Edit(_LD);
                }
            }
            Stock_PhysicsDepot _PD;
            if (R_PhyDepotID > 0)
            {
                _PD = Stock_PhysicsDepotOP.OpenOne(R_PhyDepotID);
                if (_PD != null)
                {
                    R_PhyDepotName = _PD.Name;
                    R_PhyDepotPY = _PD.PY;
                }
            }

            Stock_Manager _SM;
            if (ManagerID > 0)
            {
                _SM = Stock_ManagerOP.OpenOne(ManagerID);
                if (_SM != null)
                {
                    R_ManagerName = _SM.Name;
                    R_ManagerPY = _SM.PY;
                }
            }
        }

        public void UpdateRedundanceDataToTable()
        {
        }
    }
}
