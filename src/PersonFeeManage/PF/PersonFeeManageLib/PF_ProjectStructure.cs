/*
 * Holds one project-structure record in memory: ids, a layer number, name, several decimal value
 * fields, owner and manager ids, and cached name strings. Two flags track whether the record is
 * new and whether it has been edited; every public setter raises the edit flag.
 * UpdateRedundanceData refreshes the cached PY and name fields from the current Name and ids.
 * CreateProjectRoot fills a new layer-one record from a Stock_Project and passes it to
 * PF_ProjectStructureOP.Add.
 */
using JALSALIA.MeterialManage;

namespace JALSALIA.PersonFeeManage.Lib
{
    public class PF_ProjectStructure
    {
        #region//成员变量
        /// <summary>
        /// Key of the record; the id constructor assigns only this field, so all other fields keep
        /// their defaults (0 or null) until set.
        /// </summary>
        decimal _PSID;
        decimal _DepID;
        int _Layer;
        string _Name;
        decimal _ComputeValue;
        decimal _InputValue;
        decimal _Num;
        decimal _TotalComputeValue;
        decimal _TotalInputValue;
        decimal _Owner;
        decimal _Manager;
        decimal _DzValue;
        decimal _PreBlanaceValue;
        decimal _PredBlanaceValue;
        decimal _WorkDrawBlanaceValue;
        decimal _WorkDrawedBlanaceValue;
        decimal _ProjectID;
        string _PY;
        string _R_ProjectName;
        string _R_OwnerName;
        string _R_ManagerName;
        /// <summary>
        /// Set to true by each public setter below; in this class only the id constructor ever sets
        /// it to false.
        /// </summary>
        bool _IsChange;
        /// <summary>
        /// Fixed at construction: true for the parameterless constructor, false for the id
        /// constructor; nothing else changes it.
        /// </summary>
        bool _IsNewData;
        #endregion
        #region//构造函数
        /// <summary>
        /// Writes _PSID directly instead of through the PSID property, because the property setter
        /// would flip IsChange back to true and the record would look edited.
        /// </summary>
        public PF_ProjectStructure(decimal PSID)
        {
            IsChange = false;
            IsNewData = false;
            _PSID = PSID;
        }
        /// <summary>
        /// A record built without an id starts both new and changed, which lets callers tell an
        /// unsaved record from one built around an existing PSID.
        /// </summary>
        public PF_ProjectStructure()
        {
            IsNewData = true;
            IsChange = true;
        }
        #endregion
        #region//属性
        /// <summary>
        /// Like every setter here, this marks the record changed even when the assigned value
        /// equals the current one; no comparison is made.
        /// </summary>
        public decimal PSID
        {
            get
            {
                return _PSID;
            }
            set
            {
                _PSID = value;
                IsChange = true;
            }
        }
        public decimal DepID
        {
            get
            {
                return _DepID;
            }
            set
            {
                _DepID = value;
                IsChange = true;
            }
        }
        public int Layer
        {
            get
            {
                return _Layer;
            }
            set
            {
                _Layer = value;
                IsChange = true;
            }
        }
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                IsChange = true;
            }
        }
        public decimal ComputeValue
        {
            get
            {
                return _ComputeValue;
            }
            set
            {
                _ComputeValue = value;
                IsChange = true;
            }
        }
        public decimal InputValue
        {
            get
            {
                return _InputValue;
            }
            set
            {
                _InputValue = value;
                IsChange = true;
            }
        }
        public decimal Num
        {
            get
            {
                return _Num;
            }
            set
            {
                _Num = value;
                IsChange = true;
            }
        }
        public decimal TotalComputeValue
        {
            get
            {
                return _TotalComputeValue;
            }
            set
            {
                _TotalComputeValue = value;
                IsChange = true;
            }
        }
        public decimal TotalInputValue
        {
            get
            {
                return _TotalInputValue;
            }
            set
            {
                _TotalInputValue = value;
                IsChange = true;
            }
        }
        public decimal Owner
        {
            get
            {
                return _Owner;
            }
            set
            {
                _Owner = value;
                IsChange = true;
            }
        }
        public decimal Manager
        {
            get
            {
                return _Manager;
            }
            set
            {
                _Manager = value;
                IsChange = true;
            }
        }
        public decimal DzValue
        {
            get
            {
                return _DzValue;
            }
            set
            {
                _DzValue = value;
                IsChange = true;
            }
        }
        public decimal PreBlanaceValue
        {
            get
            {
                return _PreBlanaceValue;
            }
            set
            {
                _PreBlanaceValue = value;
                IsChange = true;
            }
        }
        public decimal PredBlanaceValue
        {
            get
            {
                return _PredBlanaceValue;
            }
            set
            {
                _PredBlanaceValue = value;
                IsChange = true;
            }
        }
        public decimal WorkDrawBlanaceValue
        {
            get
            {
                return _WorkDrawBlanaceValue;
            }
            set
            {
                _WorkDrawBlanaceValue = value;
                IsChange = true;
            }
        }
        public decimal WorkDrawedBlanaceValue
        {
            get
            {
                return _WorkDrawedBlanaceValue;
            }
            set
            {
                _WorkDrawedBlanaceValue = value;
                IsChange = true;
            }
        }
        public decimal ProjectID
        {
            get
            {
                return _ProjectID;
            }
            set
            {
                _ProjectID = value;
                IsChange = true;
            }
        }
        public string PY
        {
            get
            {
                return _PY;
            }
            set
            {
                _PY = value;
                IsChange = true;
            }
        }
        public string R_ProjectName
        {
            get
            {
                return _R_ProjectName;
            }
            set
            {
                _R_ProjectName = value;
                IsChange = true;
            }
        }
        public string R_OwnerName
        {
            get
            {
                return _R_OwnerName;
            }
            set
            {
                _R_OwnerName = value;
                IsChange = true;
            }
        }
        public string R_ManagerName
        {
            get
            {
                return _R_ManagerName;
            }
            set
            {
                _R_ManagerName = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// The private setter means only this class can change the flag, and the only paths are the
        /// constructors and the property setters.
        /// </summary>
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
        #endregion
        #region//方法

        /// <summary>
        /// 更新冗余度数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            // PY is recomputed from whatever Name holds at call time, so Name must be set before
            // this method is called.
            this.PY = Comm.Config.GetPY(this.Name);

            // Ids of zero or below count as unset and skip the lookup. The decimal-to-int cast
            // drops any fraction (12.7 becomes 12) and throws OverflowException for values outside
            // the int range.
            if (ProjectID > 0)
            {
                Stock_Project project = JALSALIA.MeterialManage.Stock_ProjectOP.OpenOne((int)ProjectID);
                // When no project is found, R_ProjectName keeps its previous value rather than
                // being cleared.
                if (project != null)
                {
                    this.R_ProjectName = project.Name;
                }
            }
            if (Owner > 0)
            {
                // The local variable named Owner hides the Owner property inside this block, which
                // is why the id is read as this.Owner.
                PF_Manager Owner = PF_ManagerOP.OpenOne((int)this.Owner);
                if (Owner != null)
                {
                    R_OwnerName = Owner.Name;
                }
            }
            if (Manager > 0)
            {
                // Same shadowing as above: this.Manager is the decimal id, while the local Manager
                // is the looked-up record.
                PF_Manager Manager = PF_ManagerOP.OpenOne((int)this.Manager);
                if (Manager != null)
                {
                    R_ManagerName = Manager.Name;
                }
            }
        }
        public void UpdateRedundanceDataToTable()
        { }
        #endregion
        #region 将项目创建进项目结构
        /// <summary>
        /// 将项目创建进项目结构
        /// </summary>
        /// <param name="project"></param>
        public static void CreateProjectRoot(Stock_Project project)
        {
            // The parameterless constructor is used, so the record is marked new and changed
            // before any field is set.
            PF_ProjectStructure projst = new PF_ProjectStructure();
            projst.ComputeValue = 0;
            projst.DepID = 0;
            projst.DzValue = 0;
            projst.InputValue = 0;
            // The record is given Layer 1, DepID 0 and Num 1. The zero assignments match the field
            // defaults, but each one still passes through a setter.
            projst.Layer = 1;
            // The manager id comes from the project's PF_MasterManager; the Owner assignment below
            // copies it, so it must stay after this line or Owner would be 0.
            projst.Manager = project.PF_MasterManager;
            projst.Name = project.Name;
            projst.Num = 1;
            projst.Owner = projst.Manager;
            projst.PreBlanaceValue = 0;
            projst.PredBlanaceValue = 0;
            projst.ProjectID = project.ProjectID;
            // PY is copied from the project rather than computed from Name, and the R_ name fields
            // are left unset because UpdateRedundanceData is not called here.
            projst.PY = project.PY;
            projst.TotalComputeValue = 0;
            projst.TotalInputValue = 0;
            projst.WorkDrawBlanaceValue = 0;
            projst.WorkDrawedBlanaceValue = 0;
            PF_ProjectStructureOP.Add(projst);
        }
        #endregion
    }
}
