/*
 * Keeps the copied names and ids of a depot-manager record in step with the logic depot, physical
 * depot and manager it refers to. ChangeDepotManage moves stock documents of one depot from an old
 * manager to this record's manager. UpdateRedundanceData refreshes the cached R_ fields by looking
 * up each referenced record. For a master manager, it also makes that manager the depot's only
 * master.
 */
using System;
namespace JALSALIA.MeterialManage
{
	/// <summary>
	///库管理员
	/// </summary>
	public partial class Stock_DepotManage
	{
        /// <summary>
        /// Runs only when both records point at the same depot and the manager differs. It relabels
        /// input, output, exit, exchange and check documents of that depot from the old manager's
        /// id to the new one, together with the cached name.
        /// </summary>
        public void ChangeDepotManage(Stock_DepotManage Old)
        {
            if (LogincDepotID == Old.LogincDepotID&&ManagerID!=Old.ManagerID)
            {
                // Doubling single quotes lets the name sit inside the SQL string literals, and a
                // null name becomes empty. It reads R_ManagerName as it stands, so that field must
                // already hold the new manager's name.
                string managerName = (R_ManagerName ?? "").Replace("'", "''");
                string Sql = "";
                // The statements are joined with spaces only and sent as one batch through a
                // single ExecCommand call. Stock_Exchange is updated twice because it keeps
                // separate input and output managers.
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
            // Both names are cleared first, so a failed lookup leaves them empty; the id and PY
            // fields are only overwritten when a lookup succeeds.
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
                if (IsMaster == 1 && _LD != null)
                {
                    // Clears the master flag on every manager row of this depot and then records
                    // this manager as the logic depot's MasterManagerID, so earlier masters lose
                    // the flag.
                    _SQL = "Update Stock_DepotManage set IsMaster=0 where LogincDepotID="+LogincDepotID.ToString();
                    Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),_SQL);
                    _LD.MasterManagerID = ManagerID;
                    Stock_LogicDepotOP.Edit(_LD);
                }
            }
            Stock_PhysicsDepot _PD;
            // R_PhyDepotID comes from the logic depot lookup above. It keeps its earlier value
            // when that lookup did not run or found nothing.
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
