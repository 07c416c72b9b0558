/*
 * Holds one detail line of a stock wear record: material, wear and pay quantities, prices and
 * money amounts, differences, and a set of copied descriptive values prefixed R_ (depot, material,
 * type, wear code and project names). Every property setter raises IsChange. The constructor used
 * decides the starting flags: loading by ItemID starts unchanged and not new, while the
 * parameterless one starts new and changed. UpdateRedundanceData refills the R_ values by looking
 * up depots, material, wear record and project from their IDs, which in turn marks the object
 * changed whenever any lookup succeeds.
 */
namespace JALSALIA.MeterialManage
{
    public class Stock_WearDetail
    {
        #region 定义属性
        /// <summary>
        /// _ItemID stays 0 for objects made with the parameterless constructor; only the ItemID
        /// constructor or setter gives it another value.
        /// </summary>
        private decimal _ItemID = 0;
        private decimal _MeterialID;
        private decimal _WearNum;//报废数量
        private decimal _PayNum;//核减数量
        private decimal _WearPrice;
        private decimal _PayPrice;
        private decimal _WearMoney;
        private decimal _PayMoney;
        private decimal _DiffNum;
        private decimal _DiffMoney;
        private decimal _WearID;
        //以下属性为冗余项目
        private string _R_MeterialName;
        private string _R_MeterialCode;
        private int _R_IsTurnOverMeterial;
        private decimal _R_LogicDepotID;
        private decimal _R_PhyDepotID;
        private string _R_LogincDepotName;
        private string _R_PhyDepotName;
        private decimal _R_MeterialTypeID;
        private string _R_MeterialTypeName;
        private string _R_MeterialTypeCode;
        private string _R_Unit;
        private string _R_Code;
        private string _R_ProjectName;
        private decimal _R_ProjectID;

        #endregion 定义属性

        #region 公共属性
        /// <summary>
        /// ItemID
        /// </summary>
        public decimal ItemID
        {
            get { return _ItemID; }
            // Every setter marks the object changed even when the new value equals the old one, so
            // assigning the same value still sets IsChange.
            set { _ItemID = value; IsChange = true; }
        }
        /// <summary>
        /// MeterialID
        /// </summary>
        public decimal MeterialID
        {
            get { return _MeterialID; }
            set { _MeterialID = value; IsChange = true; }
        }
        /// <summary>
        /// WearNum
        /// </summary>
        public decimal WearNum
        {
            get { return _WearNum; }
            set { _WearNum = value; IsChange = true; }
        }
        /// <summary>
        /// PayNum
        /// </summary>
        public decimal PayNum
        {
            get { return _PayNum; }
            set { _PayNum = value; IsChange = true; }
        }
        /// <summary>
        /// WearPrice
        /// </summary>
        public decimal WearPrice
        {
            get { return _WearPrice; }
            set { _WearPrice = value; IsChange = true; }
        }
        /// <summary>
        /// PayPrice
        /// </summary>
        public decimal PayPrice
        {
            get { return _PayPrice; }
            set { _PayPrice = value; IsChange = true; }
        }
        /// <summary>
        /// WearMoney
        /// </summary>
        public decimal WearMoney
        {
            get { return _WearMoney; }
            set { _WearMoney = value; IsChange = true; }
        }
        /// <summary>
        /// PayMoney
        /// </summary>
        public decimal PayMoney
        {
            get { return _PayMoney; }
            set { _PayMoney = value; IsChange = true; }
        }
        /// <summary>
        /// DiffNum
        /// </summary>
        public decimal DiffNum
        {
            get { return _DiffNum; }
            set { _DiffNum = value; IsChange = true; }
        }
        /// <summary>
        /// DiffMoney
        /// </summary>
        public decimal DiffMoney
        {
            get { return _DiffMoney; }
            set { _DiffMoney = value; IsChange = true; }
        }
        /// <summary>
        /// WearID
        /// </summary>
        public decimal WearID
        {
            get { return _WearID; }
            set { _WearID = value; IsChange = true; }
        }
        /// <summary>
        /// The R_ properties copy values held by other records; UpdateRedundanceData overwrites
        /// them from their source IDs when a lookup succeeds, so values set by hand can be replaced
        /// by that call.
        /// </summary>
        public string R_MeterialName
        {
            get { return _R_MeterialName; }
            set { _R_MeterialName = value; IsChange = true; }
        }
        public string R_MeterialCode
        {
            get { return _R_MeterialCode; }
            set { _R_MeterialCode = value; IsChange = true; }
        }
        public int R_IsTurnOverMeterial
        {
            get { return _R_IsTurnOverMeterial; }
            set { _R_IsTurnOverMeterial = value; IsChange = true; }
        }
        /// <summary>
        /// R_LogicDepotID, R_PhyDepotID and R_ProjectID are decimals but are truncated to int
        /// before lookup in UpdateRedundanceData, so an ID of 12.7 looks up record 12.
        /// </summary>
        public decimal R_LogicDepotID
        {
            get { return _R_LogicDepotID; }
            set { _R_LogicDepotID = value; IsChange = true; }
        }
        public decimal R_PhyDepotID
        {
            get { return _R_PhyDepotID; }
            set { _R_PhyDepotID = value; IsChange = true; }
        }
        public string R_LogincDepotName
        {
            get { return _R_LogincDepotName; }
            set { _R_LogincDepotName = value; IsChange = true; }
        }
        public string R_PhyDepotName
        {
            get { return _R_PhyDepotName; }
            set { _R_PhyDepotName = value; IsChange = true; }
        }
        public decimal R_MeterialTypeID
        {
            get { return _R_MeterialTypeID; }
            set { _R_MeterialTypeID = value; IsChange = true; }
        }
        public string R_MeterialTypeName
        {
            get { return _R_MeterialTypeName; }
            set { _R_MeterialTypeName = value; IsChange = true; }
        }
        public string R_MeterialTypeCode
        {
            get { return _R_MeterialTypeCode; }
            set { _R_MeterialTypeCode = value; IsChange = true; }
        }
        public string R_Unit {
            get { return _R_Unit; }
            set { _R_Unit = value; IsChange = true; }
        }
        public string R_Code {
            get { return _R_Code; }
            set { _R_Code = value; IsChange = true; }
        }
        public string R_ProjectName
        {
            get { return _R_ProjectName; }
            set { _R_ProjectName = value; IsChange = true; }
        }
        public decimal R_ProjectID
        {
            get { return _R_ProjectID; }
            set { _R_ProjectID = value; IsChange = true; }
        }
        #endregion 公共属性

        #region 标记属性
        private bool _pChange;
        /// <summary>
        /// IsChange
        /// </summary>
        public bool IsChange
        {
            get { return _pChange; }
            // The setter is private, so outside code can only read the flag; inside the class it
            // is raised by every property setter and cleared only by the ItemID constructor.
            private set { _pChange = value; }
        }
        private bool _pNewData;
        /// <summary>
        /// IsNewData
        /// </summary>
        public bool IsNewData
        {
            get { return _pNewData; }
            // IsNewData is fixed by the constructor chosen and is not changed afterwards by any
            // code in this class.
            private set { _pNewData = value; }
        }
        #endregion 标记属性
        #region 构造函数
        /// <summary>
        /// Used for a record that already has an ItemID: both flags start false, and _ItemID is set
        /// through the field rather than the property so that IsChange stays false.
        /// </summary>
        public Stock_WearDetail(decimal ItemID)
        {
            IsChange = false;
            IsNewData = false;
            _ItemID = ItemID;
        }
        /// <summary>
        /// Used for a new record: IsNewData and IsChange both start true and ItemID stays 0.
        /// </summary>
        public Stock_WearDetail()
        {
            IsNewData = true;
            IsChange = true;
        }
        #endregion 构造函数
        #region 方法

        /// <summary>
        /// Refreshes the copied R_ values from their sources. Each lookup runs only for an ID above
        /// 0, and when a lookup returns null the matching R_ values keep what they held. Because
        /// refreshed values go through the setters, a loaded object with MeterialID 5 whose
        /// material is found ends with IsChange true.
        /// </summary>
        public void UpdateRedundanceData()
        {
            if (R_LogicDepotID > 0)
            {
                // The (int) cast drops the fractional part of the decimal ID.
                Stock_LogicDepot sld = Stock_LogicDepotOP.OpenOne((int)R_LogicDepotID);
                if (sld != null)
                {
                    R_LogincDepotName = sld.Name;
                }
            }
            if (R_PhyDepotID > 0)
            {
                Stock_PhysicsDepot spd = Stock_PhysicsDepotOP.OpenOne((int)R_PhyDepotID);
                if (spd != null)
                {
                    R_PhyDepotName = spd.Name;
                }
            }
            if (MeterialID > 0)
            {
                // Unlike the depot and project lookups, MeterialID here and WearID below are
                // passed as decimals without a cast.
                Stock_Meterial meterial = Stock_MeterialOP.OpenOne(MeterialID);
                if (meterial != null)
                {
                    // All seven material-derived values come from the same looked-up material, so
                    // they stay consistent with one another.
                    R_IsTurnOverMeterial = meterial.IsTurnOverMeterial;
                    R_MeterialCode = meterial.Code;
                    R_MeterialName = meterial.Name;
                    R_MeterialTypeCode = meterial.R_MeterialTypeCode;
                    R_MeterialTypeID = meterial.TypeID;
                    R_MeterialTypeName = meterial.R_MeterialTypeName;
                    R_Unit = meterial.Unit;
                }
            }
            if (WearID > 0)
            {
                Stock_Wear wear = Stock_WearOP.OpenOne(WearID);
                if (wear != null)
                {
                    R_Code = wear.Code;
                }
            }
            if (R_ProjectID > 0)
            {
                Stock_Project project = Stock_ProjectOP.OpenOne((int)R_ProjectID);
                if (project != null)
                {
                    R_ProjectName = project.Name;
                }
            }
            
        }
        public void UpdateRedundanceDataToTable()
        {
        }

        #endregion 方法

    }


}
