/*
 * Holds one transport plan header in memory and runs its lifecycle actions against the database.
 * Every public setter records the write in IsChange, and the constructor chosen decides IsNewData.
 * Status is derived from the IsDel, IsEnd and IsExec flags, in that order of priority. Del, Cancal
 * and End first change CJ_TransPlanItem rows with SQL through Comm.DBHelper, then remove or save
 * the header through CJ_TransPlanOP. UpdateRedundanceData refreshes the R_ copy fields from the
 * linked CJ_Client.
 */
using System;
using System.Collections.Generic;

namespace ZENRERIX
{
    public class CJ_TransPlan
    {
        #region Attribute

        /// <summary>
        /// Key of the plan; every SQL statement below concatenates it into the text as a decimal.
        /// </summary>
        private decimal _TPID        ;
        private decimal _ClientID    ;
        private DateTime _RegDate    ;
        private DateTime _PreSendDate;
        private decimal _SellMemberID;
        /// <summary>
        /// _IsDel, _IsEnd and _IsExec act as 0/1 flags: Status only reacts to 1 and Del only
        /// proceeds on 0, so a value such as 2 makes Del refuse while Status treats the flag as
        /// unset.
        /// </summary>
        private int _IsDel           ;
        private string _Code         ;
        /// <summary>
        /// The R_ fields are copies taken from the client record by UpdateRedundanceData, not
        /// values computed here.
        /// </summary>
        private string _R_ClientName ;
        private string _R_SellMemberName;  
        private decimal _R_LinkID  ; 
        private string _R_LinkName ; 
        private string _R_LinkInfo ;  
        private string _CancalType ;
        private string _CancalReson;
        private int _IsEnd           ;
        private Guid _RegMember      ;
        private int _IsExec          ;

        #endregion

        #region Structor

        /// <summary>
        /// Used for an existing plan: it is neither new nor changed until a property setter runs.
        /// </summary>
        public CJ_TransPlan(decimal TPID)
        {
            this.IsChange  = false;
            this.IsNewData = false;
            this._TPID     = TPID;
        }

        /// <summary>
        /// Used for a plan that is not yet stored, so it starts out both new and changed.
        /// </summary>
        public CJ_TransPlan()
        {
            this.IsNewData = true;
            this.IsChange  = true;
        }
        #endregion

        #region Properties

        public decimal TPID   
        {
            get
            {
                return this._TPID;
            }

            set
            {
                this._TPID = value;
                // Like every setter in this region, this marks the object changed even when the
                // new value equals the old one.
                this.IsChange = true;
            }
        }

        public decimal ClientID   
        {
            get
            {
                return this._ClientID;
            }

            set
            {
                this._ClientID = value;
                this.IsChange = true;
            }
        }

        public DateTime RegDate   
        {
            get
            {
                return this._RegDate;
            }

            set
            {
                this._RegDate = value;
                this.IsChange = true;
            }
        }

        public DateTime PreSendDate  
        {
            get
            {
                return this._PreSendDate;
            }

            set
            {
                this._PreSendDate = value;
                this.IsChange = true;
            }
        }

        public decimal SellMemberID  
        {
            get
            {
                return this._SellMemberID;
            }

            set
            {
                this._SellMemberID = value;
                this.IsChange = true;
            }
        }

        public int IsDel            
        {
            get
            {
                return this._IsDel;
            }

            set
            {
                this._IsDel = value;
                this.IsChange = true;
            }
        }

        public string Code          
        {
            get
            {
                return this._Code;
            }

            set
            {
                this._Code = value;
                this.IsChange = true;
            }
        }

        public string R_ClientName   
        {
            get
            {
                return this._R_ClientName;
            }

            set
            {
                this._R_ClientName = value;
                this.IsChange = true;
            }
        }

        public string R_SellMemberName 
        {
            get
            {
                return this._R_SellMemberName;
            }

            set
            {
                this._R_SellMemberName = value;
                this.IsChange = true;
            }
        }

        public decimal R_LinkID       
        {
            get
            {
                return this._R_LinkID;
            }

            set
            {
                this._R_LinkID = value;
                this.IsChange = true;
            }
        }

        public string R_LinkName      
        {
            get
            {
                return this._R_LinkName;
            }

            set
            {
                this._R_LinkName = value;
                this.IsChange = true;
            }
        }

        public string R_LinkInfo      
        {
            get
            {
                return this._R_LinkInfo;
            }

            set
            {
                this._R_LinkInfo = value;
                this.IsChange = true;
            }
        }

        public string CancalType     
        {
            get
            {
                return this._CancalType;
            }

            set
            {
                this._CancalType = value;
                this.IsChange = true;
            }
        }

        public string CancalReson   
        {
            get
            {
                return this._CancalReson;
            }

            set
            {
                this._CancalReson = value;
                this.IsChange = true;
            }
        }

        public int IsEnd            
        {
            get
            {
                return this._IsEnd;
            }

            set
            {
                this._IsEnd = value;
                this.IsChange = true;
            }
        }

        public Guid RegMember       
        {
            get
            {
                return this._RegMember;
            }

            set
            {
                this._RegMember = value;
                this.IsChange = true;
            }
        }

        public int IsExec           
        {
            get
            {
                return this._IsExec;
            }

            set
            {
                this._IsExec = value;
                this.IsChange = true;
            }
        }

        #endregion

        #region Other Properties

        private bool _IsChange;
        /// <summary>
        /// The setter is private, so only this class moves the flag; within this class only the
        /// TPID constructor sets it to false.
        /// </summary>
        public bool IsChange
        {
            get { return _IsChange; }
            private set { this._IsChange = value; }
        }

        private bool _IsNewData;
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { this._IsNewData = value; }
        }

        #endregion

        #region Status

        /// <summary>
        /// 计划状态
        /// </summary>
        public enum PlanStatus
        {
            /// <summary>
            /// 已取消
            /// </summary>
            已取消 = 0,
            /// <summary>
            /// 已结束
            /// </summary>
            已结束 = 1,
            /// <summary>
            /// 已订车装车
            /// </summary>
            已订车装车 = 2,
            /// <summary>
            /// 登记执行
            /// </summary>
            登记执行 = 3
        }

        /// <summary>
        /// The checks run in priority order, so a plan cancelled by Cancal, which sets both IsDel=1
        /// and IsEnd=1, reports 已取消 rather than 已结束; with all three flags at 0 it reports 登记执行.
        /// </summary>
        public PlanStatus Status
        {
            get
            {
                if (this.IsDel == 1)
                {
                    return PlanStatus.已取消;
                }
                else if (this.IsEnd == 1)
                {
                    return PlanStatus.已结束;
                }
                else if (this.IsExec == 1)
                {
                    return PlanStatus.已订车装车;
                }
                else
                    return PlanStatus.登记执行;

            }
        }

        #endregion

        #region Function

        /// <summary>
        /// 删除计划
        /// </summary>
        /// <returns></returns>
        public string Del()
        {
            // Any CJ_DefineCarItems row that points at this plan blocks deletion, and the caller
            // gets a message instead of an exception.
            List<CJ_DefineCarItems> intem = new CJ_DefineCarItemsOP().GetData(" R_PlanID = "+ this.TPID.ToString());
            if (intem.Count > 0)
            {
                return "运输计划已经订车或者装车发运不能删除，请采用取消方式进行处理!";
            }


            // Results come back as user-facing message strings, so callers must read the text to
            // know whether anything was deleted.
            string sql;        

            //基础信息更新
            if (this.IsDel == 0 && this.IsEnd == 0)
            {
                //删除计划体
                sql = "Delete CJ_TransPlanItem where TPID = " + this.TPID;
                // Item rows are removed before the header is removed through CJ_TransPlanOP.Del.
                Comm.DBHelper.ExecCommand(sql);

                CJ_TransPlanOP.Del(this.TPID);
                return "删除计划成功！";
            }
            else
            {
                // Cancelled or ended plans keep their rows; only a plan with IsDel=0 and IsEnd=0
                // is physically deleted.
                return "计划已经取消或者终止，不用删除数据";
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancal()
        {
            string sql;

            // The lock object is per instance, so it only serializes Cancal and End calls made on
            // this same object.
            lock (lockobject)
            {
                //取消计划体
                sql = "";
                // Only items with IsLoad=0 and IsBegin=0 are cancelled; loaded or started items
                // keep IsDel unchanged. A null CancalReson passes through EscapeSql as null and
                // concatenates as an empty string, so the column receives ''.
                sql = " Update CJ_TransPlanItem set CancalReson='" + EscapeSql(this.CancalReson) + "',CancalType='" + EscapeSql(this.CancalType) + "', IsDel=1 where IsLoad=0 and IsBegin=0 and  TPID = " + this.TPID;
                Comm.DBHelper.ExecCommand(sql);

                //删除需要添加车皮
                List<CJ_DefineCarItems> items = new CJ_DefineCarItemsOP().GetData("R_PlanID=" + TPID + " and PlanItemID in (Select ItemID From CJ_TransPlanItem where IsLoad=0 and IsBegin=0)");//已装车或已起运的货物不拖出
                // The subquery does not filter on IsDel, so the items cancelled just above still
                // match, and each matching car item is moved through Move.
                foreach (CJ_DefineCarItems cItem in items)
                {
                    cItem.Move();
                }

                //基础信息更新
                this.IsDel = 1;
                // Both flags are set through the setters, so IsChange is true before
                // CJ_TransPlanOP.Edit saves the header.
                this.IsEnd = 1;
                CJ_TransPlanOP.Edit(this);
            }
        }

        /// <summary>
        /// 终止
        /// </summary>
        public void End()
        {
            string sql;

            lock (lockobject)
            {
                //终止计划体
                sql = "";
                // Only items not already ended are touched; loaded or started items are ended too,
                // unlike in Cancal.
                sql = " Update CJ_TransPlanItem set IsEnd=1 where IsEnd=0 and  TPID = " + this.TPID;
                Comm.DBHelper.ExecCommand(sql);                

                //基础信息更新
                this.IsEnd = 1;
                // IsDel is left as it was, so an ended plan reports 已结束 unless it was already
                // cancelled.
                CJ_TransPlanOP.Edit(this);
            }
        }

        public void UpdateRedundanceData()
        {

            // A ClientID of 0 or below, or a client that OpenOne does not return, leaves every
            // copied field unchanged.
            if (this.ClientID > 0)
            {
                CJ_Client currClient = CJ_ClientOP.OpenOne(this.ClientID);
                if (currClient != null)
                {
                    // Each assignment goes through a setter, so the plan is marked changed even if
                    // the client data is identical.
                    this.SellMemberID = currClient.SMID;
                    this.R_ClientName = currClient.Name;

                    this.R_LinkID = currClient.CurLinkID;
                    this.R_LinkInfo = currClient.R_CurLinkInfo;
                    this.R_LinkName = currClient.R_CurLinkName;
                    this.R_SellMemberName = currClient.R_SellMemberName;
                }
            }
        }

        public void UpdateRedundanceDataToTable()
        {         
            
        }

        /// <summary>
        /// Doubles every single quote so the text stays inside its SQL literal, e.g. a'b becomes
        /// a''b; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion


        /// <summary>
        /// Created per instance, so two CJ_TransPlan objects loaded for the same TPID do not block
        /// each other.
        /// </summary>
        private object lockobject = new Object();

    }
}
