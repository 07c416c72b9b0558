/*
 * Holds one wear (loss) record in memory and tracks whether it needs saving: every public property
 * setter sets IsChange, and the constructor used decides IsNewData. The R_-prefixed fields are
 * copies of names and codes that UpdateRedundanceData fills by looking up the matching ID fields.
 * UpdateRedundanceDataToTable copies Code onto the record's Stock_WearDetail rows with a direct
 * SQL update. Set the ID fields before calling UpdateRedundanceData, and set Code and WearID
 * before calling UpdateRedundanceDataToTable.
 */
using System; 
using System.Data.Linq; 

namespace JALSALIA.MeterialManage
{ 
    /// <summary>
	/// 报损单主表
	/// </summary>	
	public class Stock_Wear
	{	
					
		/// <summary>
		/// Marks an existing record as unchanged. It writes _WearID directly rather than through
		/// the WearID setter, so IsChange stays false; every other field keeps its default until
		/// assigned, and any later assignment sets IsChange to true.
		/// </summary>
		public Stock_Wear(decimal WearID)
		{							
			this.IsChange = false;
			this.IsNewData = false;
			this._WearID = WearID;
		}

		/// <summary>
		/// A new record counts as changed from the start, so it reads as needing a save even if no
		/// property is ever assigned.
		/// </summary>
		public Stock_Wear()
		{
            this.IsNewData = true;
			this.IsChange = true;
		}
		
		/// <summary>
		/// Key of the record; UpdateRedundanceDataToTable uses it to pick the detail rows it
		/// updates.
		/// </summary>
		private decimal _WearID;
		public decimal WearID
		{
			get
			{
				return _WearID;
			}
			set
			{
				_WearID = value;
				// Setters do not compare old and new values, so assigning the same value again
				// still sets IsChange; this pattern repeats for every property below.
				this.IsChange = true;
			}
		}
		/// <summary>
		/// UpdateRedundanceData uses this value as a logical depot id to fill R_LogicDepotName.
		/// </summary>
		private decimal _StockID;
		public decimal StockID
		{
			get
			{
				return _StockID;
			}
			set
			{
				_StockID = value;
				this.IsChange = true;
			}
		}
		private int _MeterialType;
		public int MeterialType
		{
			get
			{
				return _MeterialType;
			}
			set
			{
				_MeterialType = value;
				this.IsChange = true;
			}
		}
		private decimal _WearMoney;
		public decimal WearMoney
		{
			get
			{
				return _WearMoney;
			}
			set
			{
				_WearMoney = value;
				this.IsChange = true;
			}
		}
		private string _WearUnit;
		public string WearUnit
		{
			get
			{
				return _WearUnit;
			}
			set
			{
				_WearUnit = value;
				this.IsChange = true;
			}
		}
		private string _WearMember;
		public string WearMember
		{
			get
			{
				return _WearMember;
			}
			set
			{
				_WearMember = value;
				this.IsChange = true;
			}
		}

		private decimal _CompensateMoney;
		public decimal CompensateMoney
		{
			get
			{
				return _CompensateMoney;
			}
			set
			{
				_CompensateMoney = value;
				this.IsChange = true;
			}
		}

		private string _WearReson;
		public string WearReson
		{
			get
			{
				return _WearReson;
			}
			set
			{
				_WearReson = value;
				this.IsChange = true;
			}
		}
		private string _WearType;
		public string WearType
		{
			get
			{
				return _WearType;
			}
			set
			{
				_WearType = value;
				this.IsChange = true;
			}
		}
		private string _Code;
		public string Code
		{
			get
			{
				return _Code;
			}
			set
			{
				_Code = value;
				this.IsChange = true;
			}
		}
		private string _Note;
		public string Note
		{
			get
			{
				return _Note;
			}
			set
			{
				_Note = value;
				this.IsChange = true;
			}
		}
		private decimal _ManagerID;
		public decimal ManagerID
		{
			get
			{
				return _ManagerID;
			}
			set
			{
				_ManagerID = value;
				this.IsChange = true;
			}
		}
		private string _ProcessMember;
		public string ProcessMember
		{
			get
			{
				return _ProcessMember;
			}
			set
			{
				_ProcessMember = value;
				this.IsChange = true;
			}
		}
		private decimal _DiffMoney;
		public decimal DiffMoney
		{
			get
			{
				return _DiffMoney;
			}
			set
			{
				_DiffMoney = value;
				this.IsChange = true;
			}
		}
		private decimal _AccountID;
		public decimal AccountID
		{
			get
			{
				return _AccountID;
			}
			set
			{
				_AccountID = value;
				this.IsChange = true;
			}
		}
		/// <summary>
		/// The R_ fields are assigned through their setters in UpdateRedundanceData, so refreshing
		/// them also sets IsChange.
		/// </summary>
		private string _R_LogicDepotName;
		public string R_LogicDepotName
		{
			get
			{
				return _R_LogicDepotName;
			}
			set
			{
				_R_LogicDepotName = value;
				this.IsChange = true;
			}
		}
		private decimal _R_PhyDepotID;
		public decimal R_PhyDepotID
		{
			get
			{
				return _R_PhyDepotID;
			}
			set
			{
				_R_PhyDepotID = value;
				this.IsChange = true;
			}
		}
		private string _R_PhyDepotName;
		public string R_PhyDepotName
		{
			get
			{
				return _R_PhyDepotName;
			}
			set
			{
				_R_PhyDepotName = value;
				this.IsChange = true;
			}
		}
		private decimal _R_MasterManagerID;
		public decimal R_MasterManagerID
		{
			get
			{
				return _R_MasterManagerID;
			}
			set
			{
				_R_MasterManagerID = value;
				this.IsChange = true;
			}
		}
		private string _R_MasterManagerName;
		public string R_MasterManagerName
		{
			get
			{
				return _R_MasterManagerName;
			}
			set
			{
				_R_MasterManagerName = value;
				this.IsChange = true;
			}
		}
		private string _R_ManagerName;
		public string R_ManagerName
		{
			get
			{
				return _R_ManagerName;
			}
			set
			{
				_R_ManagerName = value;
				this.IsChange = true;
			}
		}

        private decimal _ProjectId;
        public decimal ProjectId
        {
            get
            {
                return _ProjectId;
            }
            set
            {
                _ProjectId = value;
                this.IsChange = true;
            }
        }

        private string _R_ProjectName;
        public string R_ProjectName
        {
            get
            {
                return _R_ProjectName;
            }
            set
            {
                _R_ProjectName = value;
                this.IsChange = true;
            }
        }
        private int _State;
        public int State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
                this.IsChange = true;
            }
        }

        private decimal _OutWearID;
        public decimal OutWearID
        {
            get
            {
                return _OutWearID;
            }
            set
            {
                _OutWearID = value;
                this.IsChange = true;
            }
        }

        private decimal _MeterialTypeID;
        public decimal MeterialTypeID
        {
            get
            {
                return _MeterialTypeID;
            }
            set
            {
                _MeterialTypeID = value;
                this.IsChange = true;
            }
        }

        private string _R_MeterialTypeName;
        public string R_MeterialTypeName
        {
            get
            {
                return _R_MeterialTypeName;
            }
            set
            {
                _R_MeterialTypeName = value;
                this.IsChange = true;
            }
        }


        private string _R_MeterialTypeCode;
        public string R_MeterialTypeCode
        {
            get
            {
                return _R_MeterialTypeCode;
            }
            set
            {
                _R_MeterialTypeCode = value;
                this.IsChange = true;
            }
        }

		/// <summary>
		/// Only this class can set the flag. No member sets it back to false except the constructor
		/// that takes an ID, so it stays true once any property is assigned.
		/// </summary>
		private bool _IsChange;
		public bool IsChange
		{
			get
			{
				return _IsChange;
			}
			private set
			{
				_IsChange = value;
			}
		}

		/// <summary>
		/// Fixed by the choice of constructor: true for the parameterless one and false for the one
		/// taking an ID; no other member changes it.
		/// </summary>
		private bool _IsNewData;
		public bool IsNewData
		{
			get
			{
				return _IsNewData;
			}
			private set
			{
				_IsNewData = value;
			}
		}

        #region 更新冗余数据

        /// <summary>
        /// Refreshes each redundant name field from its lookup. An ID of zero or less skips its
        /// lookup, and a null result leaves the field as it was, so stale names can survive. Every
        /// lookup that succeeds also sets IsChange.
        /// </summary>
        public void UpdateRedundanceData()
        {
            if (MeterialTypeID > 0)
            {
                Stock_MeterialType bean = Stock_MeterialTypeOP.OpenOne(MeterialTypeID);
                if (bean != null)
                {
                    this.R_MeterialTypeCode = bean.Code;
                    this.R_MeterialTypeName = bean.TypeName;
                }
            }
            if (ProjectId > 0)
            {
                // The explicit decimal-to-int cast drops any fraction, so 12.7 is looked up as 12;
                // a value outside the int range throws OverflowException before the lookup. The
                // same applies to the depot and manager casts below.
                Stock_Project bean = Stock_ProjectOP.OpenOne((int)ProjectId);
                if (bean != null)
                {
                    this.R_ProjectName = bean.Name;
                }
            }
            if (StockID > 0)
            {
                Stock_LogicDepot bean = Stock_LogicDepotOP.OpenOne((int)StockID);
                if (bean != null)
                {
                    this.R_LogicDepotName = bean.Name;
                }
            }
            if (R_PhyDepotID > 0)
            {
                Stock_PhysicsDepot bean = Stock_PhysicsDepotOP.OpenOne((int)R_PhyDepotID);
                if (bean != null)
                {
                    this.R_PhyDepotName = bean.Name;
                }
            }
            // Both manager name fields come from the same Stock_ManagerOP source, keyed by two
            // different IDs.
            if (R_MasterManagerID > 0)
            {
                Stock_Manager bean = Stock_ManagerOP.OpenOne((int)R_MasterManagerID);
                if (bean != null)
                {
                    this.R_MasterManagerName = bean.Name;
                }
            }
            if (ManagerID > 0)
            {
                Stock_Manager bean = Stock_ManagerOP.OpenOne((int)ManagerID);
                if (bean != null)
                {
                    this.R_ManagerName = bean.Name;
                }
            }
        }
        #endregion

        #region 更新明细冗余数据


        /// <summary>
        /// Sets R_Code to this record's Code on every Stock_WearDetail row whose WearID matches; if
        /// no rows match, nothing changes. It does not touch IsChange or any in-memory field.
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            string SqlText = "";
            // Single quotes are doubled so the value stays inside its SQL literal, for example A'B
            // becomes 'A''B'. If Code is null, this line throws before any connection is made.
            SqlText += " Update Stock_WearDetail set R_Code='"+this.Code.ToString().Replace("'", "''")+"' where WearID="+this.WearID.ToString()+"" ;
            // Creates a connection from the configured connect string and runs the statement once;
            // no row count or result is checked here.
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SqlText);
        }
        #endregion
		
	}
}
