/*
 * Holds one transport plan item in memory. Every public setter flags the item as changed, so
 * callers can tell new, edited and untouched items apart through IsNewData and IsChange. The
 * constructor that takes an item ID leaves both flags false, and the parameterless constructor
 * sets both to true. Cancal writes to the database and then saves the item through
 * CJ_TransPlanItemOP.Edit. Status derives one state from the progress flags. UpdateRedundanceData
 * copies display fields from the parent plan and the consignee into the R_ fields, and also saves
 * the consignee with this item's client ID.
 */
namespace ZENRERIX
{
    using System;
    using System.Web;

    public class CJ_TransPlanItem
    {
        #region 字段
        private decimal _ItemID;
        private decimal _TPID;
        private string _Name;
        private decimal _DWS;
        private decimal _TJS;
        private decimal _JS;
        private string _Spec;
        private string _SourceAddress;
        private string _TargetAddress;
        private decimal _CID;
        private int _IsAdd;
        private int _IsDel;
        private int _AccountMode;
        private decimal _R_ClientID;
        private decimal _R_SellMemberID;
        private string _R_Code;
        private string _R_ClientName;
        private string _R_SellMemberName;
        private decimal _R_LinkID;
        private string _R_LinkName;
        private string _R_LinkInfo;
        private string _R_ReceiveName;
        private string _R_ReceiveAddress;
        private string _R_ReceiveLinkName;
        private string _R_ReceiveLinkInfo;
        private string _Locate;
        private int _IsEdit;
        private string _EditRecord;
        private int _IsDefine;
        private int _IsLoad;
        private int _IsEnd;
        private int _IsBegin;
        private DateTime _InputDate;
        /// <summary>
        /// The four progress dates start at Comm.Config.MinDateTimeValue rather than the DateTime
        /// default; _InputDate keeps the DateTime default until it is assigned.
        /// </summary>
        private DateTime _DefineCarDate = Comm.Config.MinDateTimeValue;
        private DateTime _LoadDate = Comm.Config.MinDateTimeValue;
        private DateTime _BeginDate = Comm.Config.MinDateTimeValue;
        private DateTime _EndDate = Comm.Config.MinDateTimeValue;
        private string _CancalType;
        private string _CancalReson;
        private decimal _TJSED;
        private decimal _DWSED;
        private decimal _JSED;
        /// <summary>
        /// These two flags are written only through their private setters, which are called from
        /// the constructors and from every other property setter.
        /// </summary>
        private bool _IsChange;
        private bool _IsNewData;

        #endregion

        #region 构造函数
        /// <summary>
        /// Used for an item that already has an ID. The ID goes straight into the field rather than
        /// through the ItemID setter, so IsChange is still false after construction. Filling any
        /// other value afterwards through a property setter sets IsChange to true.
        /// </summary>
        public CJ_TransPlanItem(decimal ItemID)
        {
            this.IsChange = false;
            this.IsNewData = false;
            this._ItemID = ItemID;
        }

        /// <summary>
        /// Used for a record not yet saved. Both flags start true, and ItemID stays 0 until it is
        /// assigned.
        /// </summary>
        public CJ_TransPlanItem()
        {
            this.IsNewData = true;
            this.IsChange = true;
        }
        #endregion

        #region 属性
        public decimal ItemID
        {
            get
            {
                return this._ItemID;
            }
            set
            {
                this._ItemID = value;
                // Each setter in this region marks the item changed without comparing old and new
                // values. Assigning Name the same text it already holds still sets IsChange.
                this.IsChange = true;
            }
        }

        public decimal TPID
        {
            get
            {
                return this._TPID;
            }
            set
            {
                this._TPID = value;
                this.IsChange = true;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.IsChange = true;
            }
        }

        public decimal DWS
        {
            get
            {
                return this._DWS;
            }
            set
            {
                this._DWS = value;
                this.IsChange = true;
            }
        }

        public decimal TJS
        {
            get
            {
                return this._TJS;
            }
            set
            {
                this._TJS = value;
                this.IsChange = true;
            }
        }

        public decimal JS
        {
            get
            {
                return this._JS;
            }
            set
            {
                this._JS = value;
                this.IsChange = true;
            }
        }

        public string Spec
        {
            get
            {
                return this._Spec;
            }
            set
            {
                this._Spec = value;
                this.IsChange = true;
            }
        }

        public string SourceAddress
        {
            get
            {
                return this._SourceAddress;
            }
            set
            {
                this._SourceAddress = value;
                this.IsChange = true;
            }
        }

        public string TargetAddress
        {
            get
            {
                return this._TargetAddress;
            }
            set
            {
                this._TargetAddress = value;
                this.IsChange = true;
            }
        }

        public decimal CID
        {
            get
            {
                return this._CID;
            }
            set
            {
                this._CID = value;
                this.IsChange = true;
            }
        }

        public int IsAdd
        {
            get
            {
                return this._IsAdd;
            }
            set
            {
                this._IsAdd = value;
                this.IsChange = true;
            }
        }

        /// <summary>
        /// Status and Cancal handle the int flags only by equality with 1. A stored value such as 2
        /// therefore reads as not set in Status.
        /// </summary>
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

        public int AccountMode
        {
            get
            {
                return this._AccountMode;
            }
            set
            {
                this._AccountMode = value;
                this.IsChange = true;
            }
        }

        public decimal R_ClientID
        {
            get
            {
                return this._R_ClientID;
            }
            set
            {
                this._R_ClientID = value;
                this.IsChange = true;
            }
        }

        public decimal R_SellMemberID
        {
            get
            {
                return this._R_SellMemberID;
            }
            set
            {
                this._R_SellMemberID = value;
                this.IsChange = true;
            }
        }

        public string R_Code
        {
            get
            {
                return this._R_Code;
            }
            set
            {
                this._R_Code = value;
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

        public string R_ReceiveName
        {
            get
            {
                return this._R_ReceiveName;
            }
            set
            {
                this._R_ReceiveName = value;
                this.IsChange = true;
            }
        }

        public string R_ReceiveAddress
        {
            get
            {
                return this._R_ReceiveAddress;
            }
            set
            {
                this._R_ReceiveAddress = value;
                this.IsChange = true;
            }
        }

        public string R_ReceiveLinkName
        {
            get
            {
                return this._R_ReceiveLinkName;
            }
            set
            {
                this._R_ReceiveLinkName = value;
                this.IsChange = true;
            }
        }

        public string R_ReceiveLinkInfo
        {
            get
            {
                return this._R_ReceiveLinkInfo;
            }
            set
            {
                this._R_ReceiveLinkInfo = value;
                this.IsChange = true;
            }
        }

        public string Locate
        {
            get
            {
                return this._Locate;
            }
            set
            {
                this._Locate = value;
                this.IsChange = true;
            }
        }

        public int IsEdit
        {
            get
            {
                return this._IsEdit;
            }
            set
            {
                this._IsEdit = value;
                this.IsChange = true;
            }
        }

        public string EditRecord
        {
            get
            {
                return this._EditRecord;
            }
            set
            {
                this._EditRecord = value;
                this.IsChange = true;
            }
        }

        public int IsDefine
        {
            get
            {
                return this._IsDefine;
            }
            set
            {
                this._IsDefine = value;
                this.IsChange = true;
            }
        }

        public int IsLoad
        {
            get
            {
                return this._IsLoad;
            }
            set
            {
                this._IsLoad = value;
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

        public int IsBegin
        {
            get
            {
                return this._IsBegin;
            }
            set
            {
                this._IsBegin = value;
                this.IsChange = true;
            }
        }

        public DateTime InputDate
        {
            get
            {
                return this._InputDate;
            }
            set
            {
                this._InputDate = value;
                this.IsChange = true;
            }
        }

        public DateTime DefineCarDate
        {
            get
            {
                return this._DefineCarDate;
            }
            set
            {
                this._DefineCarDate = value;
                this.IsChange = true;
            }
        }

        public DateTime LoadDate
        {
            get
            {
                return this._LoadDate;
            }
            set
            {
                this._LoadDate = value;
                this.IsChange = true;
            }
        }

        public DateTime BeginDate
        {
            get
            {
                return this._BeginDate;
            }
            set
            {
                this._BeginDate = value;
                this.IsChange = true;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return this._EndDate;
            }
            set
            {
                this._EndDate = value;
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

        /// <summary>
        /// TJSED, DWSED and JSED are stored independently of TJS, DWS and JS; nothing in this class
        /// keeps them in step.
        /// </summary>
        public decimal TJSED
        {
            get
            {
                return this._TJSED;
            }
            set
            {
                this._TJSED = value;
                this.IsChange = true;
            }
        }

        public decimal DWSED
        {
            get
            {
                return this._DWSED;
            }
            set
            {
                this._DWSED = value;
                this.IsChange = true;
            }
        }

        public decimal JSED
        {
            get
            {
                return this._JSED;
            }
            set
            {
                this._JSED = value;
                this.IsChange = true;
            }
        }

        /// <summary>
        /// Only this class can write the flag, and nothing here sets it back to false after
        /// construction. Once any setter runs, the item reports changed for the rest of its life.
        /// </summary>
        public bool IsChange
        {
            get => _IsChange;
            private set => _IsChange = value;
        }

        /// <summary>
        /// Fixed by whichever constructor ran; nothing changes it afterwards.
        /// </summary>
        public bool IsNewData
        {
            get => _IsNewData;
            private set => _IsNewData = value;
        }
        #endregion

        #region 公开函数

        /// <summary>
        /// 取消计划项
        /// </summary>
        public void Cancal()
        {
            // Marks as deleted the define-car lines that point at this plan item, but only where
            // the define-car header has IsLoad=0 and IsDel=0. Lines under a loaded or already
            // deleted header keep their current IsDel.
            string sql = "Update CJ_DefineCarItems set IsDel=1 where DCID in (Select DCID From CJ_DefineCar where IsLoad=0 And IsDel=0 ) And PlanItemID="
               + this.ItemID;
            Comm.DBHelper.ExecCommand(sql);
            // The in-memory flags change only after the SQL has run, which sets IsChange. Status
            // then returns 已取消 because IsDel is checked first. IsEnd is cleared, so the item no
            // longer reads as 已到达 even if IsDel is later set back to 0.
            this.IsDel = 1;
            this.IsEnd = 0;
            // The SQL command and this save are separate calls. If Edit fails, the define-car
            // lines stay deleted while the stored item keeps its old flags.
            CJ_TransPlanItemOP.Edit(this);
        }
        /// <summary>
        /// 计划项状态
        /// </summary>
        public PlanItemStatus Status
        {
            get
            {
                // Checks run in a fixed priority: IsDel, IsEnd, IsBegin, IsLoad, IsDefine, falling
                // back to 登记执行 when none of them is 1. For example, IsLoad=1 together with
                // IsBegin=1 returns 已起运, and IsDel=1 wins over every other flag. The enum numbers
                // do not follow this order (已订车 is 4, 已装车 is 5), so states should not be compared
                // numerically.
                if (this.IsDel == 1) return PlanItemStatus.已取消;
                if (this.IsEnd == 1) return PlanItemStatus.已到达;
                if (this.IsBegin == 1) return PlanItemStatus.已起运;
                if (this.IsLoad == 1) return PlanItemStatus.已装车;
                if (this.IsDefine == 1) return PlanItemStatus.已订车;
                return PlanItemStatus.登记执行;
            }
        }

        /// <summary>
        /// 更新冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            // A lookup happens only for a positive TPID. With a TPID of 0 or below, or when no
            // plan is found, the R_ client, code, link and sales fields keep their current values.
            if (this.TPID > 0)
            {
                CJ_TransPlan info = CJ_TransPlanOP.OpenOne(this.TPID);
                if (info != null)
                {
                    this.R_ClientID = info.ClientID;
                    this.R_ClientName = info.R_ClientName;
                    this.R_Code = info.Code;
                    this.R_LinkID = info.R_LinkID;
                    this.R_LinkInfo = info.R_LinkInfo;
                    this.R_LinkName = info.R_LinkName;
                    this.R_SellMemberID = info.SellMemberID;
                    this.R_SellMemberName = info.R_SellMemberName;
                    // The plan's cancellation type and reason are copied unless both IsBegin and
                    // IsEnd are 1. They are copied only when both are non-empty on the plan, so an
                    // empty pair on the plan never clears what the item already holds.
                    if (this.IsBegin == 0 || this.IsEnd == 0)
                    {
                        if (info.CancalType.Length > 0 && info.CancalReson.Length > 0)
                        {
                            this.CancalReson = info.CancalReson;
                            this.CancalType = info.CancalType;
                        }
                    }

                }
            }
            // Runs after the plan block. The R_ClientID written to the consignee below is
            // therefore the value just refreshed from the plan when one was found, or otherwise
            // whatever the item already held.
            if (this.CID > 0)
            {
                CJ_Consignee info = CJ_ConsigneeOP.OpenOne(this.CID);
                if (info != null)
                {
                    this.R_ReceiveName = info.Name;
                    this.R_ReceiveLinkName = info.LinkName;
                    this.R_ReceiveLinkInfo = info.LinkInfo;
                    this.R_ReceiveAddress = info.Address;
                    // The consignee is saved right away, but this item's refreshed fields are only
                    // in memory and need a separate save by the caller.
                    info.ClientID = this.R_ClientID;
                    CJ_ConsigneeOP.Edit(info);
                }
            }

        }


        /// <summary>
        /// 更新冗余数据到表
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
        }
        #endregion

        #region 枚举
        public enum PlanItemStatus { 登记执行 = 0, 已取消 = 1, 已到达 = 2, 已起运 = 3, 已订车 = 4, 已装车 = 5 }

        #endregion
    }
}
