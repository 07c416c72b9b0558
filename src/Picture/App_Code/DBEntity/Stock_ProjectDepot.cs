/*
 * Holds one row that links a project to a logic depot and a physical depot, together with copies
 * of the names, codes and PY values of the related project, depots and manager. Each property
 * setter marks the object as changed. UpdateRedundanceData fills the copied values by loading the
 * project, the logic depot, the physical depot and the manager in that order, each step using IDs
 * written by the step before it.
 */
using System.Runtime;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.OleDb;
namespace JALSALIA.MeterialManage
{
	public class Stock_ProjectDepot
	{
		private int _ProjectDeptID;
		private int _ProjectID;
		private int _LogincDepotID;
		private int _PhyDepotID;
		private string _R_ProjectName;
		private string _R_ProjectCode;
		private string _R_LogicDepotName;
		private string _R_PhyDepotName;
		private decimal _R_ManagerID;
		private string _R_ManagerName;
		private string _R_LogicDepotPY;
		private string _R_PhyDepotPY;
		private string _R_ProjectPY;
		private string _R_ManagerPY;
		private bool _IsChange;
		private bool _IsNewData;

		/// <summary>
		/// Loads an existing row by its ID. The field is written directly, so the object starts
		/// with IsChange and IsNewData both false.
		/// </summary>
		public Stock_ProjectDepot (int ProjectDeptID)
		{
			IsChange = false;
			IsNewData = false;

			this._ProjectDeptID = ProjectDeptID;

		}

		/// <summary>
		/// Creates a new row, so the object starts with IsNewData and IsChange both true.
		/// </summary>
		public Stock_ProjectDepot()
		{
			IsNewData = true;
			IsChange = true;

		}

		public int ProjectDeptID
		{
			get
			{
				return this._ProjectDeptID;
			}
			set
			{
				this._ProjectDeptID = value;
				// Each public setter raises IsChange the same way. Nothing in the class lowers it
				// again, because its setter is private and only the constructors write it.
				IsChange = true;
			}
		}

		public int ProjectID
		{
			get
			{
				return this._ProjectID;
			}
			set
			{
				this._ProjectID = value;
				IsChange = true;
			}
		}

		public int LogincDepotID
		{
			get
			{
				return this._LogincDepotID;
			}
			set
			{
				this._LogincDepotID = value;
				IsChange = true;
			}
		}

		public int PhyDepotID
		{
			get
			{
				return this._PhyDepotID;
			}
			set
			{
				this._PhyDepotID = value;
				IsChange = true;
			}
		}

		public string R_ProjectName
		{
			get
			{
				return this._R_ProjectName;
			}
			set
			{
				this._R_ProjectName = value;
				IsChange = true;
			}
		}

		public string R_ProjectCode
		{
			get
			{
				return this._R_ProjectCode;
			}
			set
			{
				this._R_ProjectCode = value;
				IsChange = true;
			}
		}

		public string R_LogicDepotName
		{
			get
			{
				return this._R_LogicDepotName;
			}
			set
			{
				this._R_LogicDepotName = value;
				IsChange = true;
			}
		}

		public string R_PhyDepotName
		{
			get
			{
				return this._R_PhyDepotName;
			}
			set
			{
				this._R_PhyDepotName = value;
				IsChange = true;
			}
		}

		public decimal R_ManagerID
		{
			get
			{
				return this._R_ManagerID;
			}
			set
			{
				this._R_ManagerID = value;
				IsChange = true;
			}
		}

		public string R_ManagerName
		{
			get
			{
				return this._R_ManagerName;
			}
			set
			{
				this._R_ManagerName = value;
				IsChange = true;
			}
		}

		public string R_LogicDepotPY
		{
			get
			{
				return this._R_LogicDepotPY;
			}
			set
			{
				this._R_LogicDepotPY = value;
				IsChange = true;
			}
		}

		public string R_PhyDepotPY
		{
			get
			{
				return this._R_PhyDepotPY;
			}
			set
			{
				this._R_PhyDepotPY = value;
				IsChange = true;
			}
		}

		public string R_ProjectPY
		{
			get
			{
				return this._R_ProjectPY;
			}
			set
			{
				this._R_ProjectPY = value;
				IsChange = true;
			}
		}

		public string R_ManagerPY
		{
			get
			{
				return this._R_ManagerPY;
			}
			set
			{
				this._R_ManagerPY = value;
				IsChange = true;
			}
		}
		public bool IsChange
		{
			get => _IsChange;
			private set => _IsChange = value;
		}
		/// <summary>
		/// Set only by the constructors: true for the parameterless one, false for the ID one.
		/// </summary>
		public bool IsNewData
		{
			get => _IsNewData;
			private set => _IsNewData = value;
		}
		//更新本对象冗余属性值
		public void UpdateRedundanceData()
		{
			// Only these five names are cleared. The PY values and R_ManagerID keep their old
			// values when a lookup is skipped or returns null. Because these writes go through the
			// setters, every call sets IsChange.
			this.R_LogicDepotName = "";
			this.R_ManagerName = "";
			this.R_PhyDepotName = "";
			this.R_ProjectCode = "";
			this.R_ProjectName = "";
			if (this.ProjectID > 0)
			{
				Stock_Project objProj = Stock_ProjectOP.OpenOne(this.ProjectID);
				if (objProj != null)
				{
					this.R_ProjectCode = objProj.Code;
					this.R_ProjectName = objProj.Name;
					this.R_ProjectPY = objProj.PY;
				}
			}

			// A logic depot found here overwrites PhyDepotID and R_ManagerID, so the next two
			// lookups use its values. For example, LogincDepotID 5 with PDID 3 loads physical
			// depot 3.
			if (this.LogincDepotID > 0)
			{
				Stock_LogicDepot objLogicDepot = Stock_LogicDepotOP.OpenOne(this.LogincDepotID);
				if (objLogicDepot != null)
				{
					this.R_LogicDepotName = objLogicDepot.Name;
					this.R_LogicDepotPY = objLogicDepot.PY;
					this.PhyDepotID = objLogicDepot.PDID;
					this.R_ManagerID = objLogicDepot.MasterManagerID;
				}
			}

			if (this.PhyDepotID > 0)
			{

				Stock_PhysicsDepot objPhysicsDepot = Stock_PhysicsDepotOP.OpenOne(this.PhyDepotID);
				if (objPhysicsDepot != null)
				{
					this.R_PhyDepotName = objPhysicsDepot.Name;
					this.R_PhyDepotPY = objPhysicsDepot.PY;
				}
			}

			if (this.R_ManagerID > 0)
			{
				// The decimal ID is cast to int, which drops any fractional part.
				Stock_Manager objManager = Stock_ManagerOP.OpenOne((int)this.R_ManagerID);
				if (objManager != null)
				{
					this.R_ManagerName = objManager.Name;
					this.R_ManagerPY = objManager.PY;
				}
			}
		}
		public void UpdateRedundanceDataToTable()
		{
		}
	}
}
