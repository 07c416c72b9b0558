/*
 * Represents one line of a stock-input (receiving) document, holding its own fields plus redundant
 * copies of related header, provider, depot, material, model and factory data used by queries.
 * Every property setter raises IsChange, and the two constructors decide the starting IsNewData
 * and IsChange state. UpdateRedundanceData refills the copied fields by loading each related
 * record through the OpenOne lookups, following IDs in a fixed order so that an ID filled in by
 * one lookup feeds the next.
 */
using System;
using System.Data.Linq;
using System.Data.SqlClient;
namespace JALSALIA.MeterialManage
{
    // 物料明细对象 
    public class Stock_InputDetail
    {
        /// <summary>
        /// Wraps an existing row identified by ItemID; assigning the backing field directly instead
        /// of the property keeps IsChange false, so a freshly loaded object starts unmodified.
        /// </summary>
        public Stock_InputDetail(decimal ItemID)
        {
            IsChange = false;
            IsNewData = false;
            _ItemID = ItemID;
        }

        /// <summary>
        /// Creates a record not yet stored, so it starts both new and changed.
        /// </summary>
        public Stock_InputDetail()
        {
            IsNewData = true;
            IsChange = true;
        }

        private decimal _ItemID;//明细ID
        public decimal ItemID
        {
            get { return _ItemID; }
            // Every setter in this class follows this pattern: it flags IsChange even when the new
            // value equals the old one, so any assignment, including those made by
            // UpdateRedundanceData, marks the object as modified.
            set { _ItemID = value; IsChange = true; }
        }

        private decimal _InputID;//入库单ID
        public decimal InputID
        {
            get { return _InputID; }
            set { _InputID = value; IsChange = true; }
        }

        private decimal _MeterialID;//物料ID
        public decimal MeterialID
        {
            get { return _MeterialID; }
            set { _MeterialID = value; IsChange = true; }
        }

        private decimal _MeterialBreedID;//型号ID
        public decimal MeterialBreedID
        {
            get { return _MeterialBreedID; }
            set { _MeterialBreedID = value; IsChange = true; }
        }

        private decimal _FactoryID;//厂家ID
        public decimal FactoryID
        {
            get { return _FactoryID; }
            set { _FactoryID = value; IsChange = true; }
        }
        private decimal _Num;//数量
        public decimal Num
        {
            get { return _Num; }
            set { _Num = value; IsChange = true; }
        }

        private decimal _Price;//单价
        public decimal Price
        {
            get { return _Price; }
            set { _Price = value; IsChange = true; }
        }

        /// <summary>
        /// Num, Price and Money are stored independently; nothing in this class derives Money from
        /// Num times Price.
        /// </summary>
        private decimal _Money;//金额
        public decimal Money
        {
            get { return _Money; }
            set { _Money = value; IsChange = true; }
        }

        private string _Note;//备注
        public string Note
        {
            get { return _Note; }
            set { _Note = value; IsChange = true; }
        }

        //以下为冗余字段,查询需要
        private string _R_Code;
        public string R_Code
        {
            get { return _R_Code; }
            set { _R_Code = value; IsChange = true; }
        }//入库单编号

        private string _R_OutCode;
        public string R_OutCode
        {
            get { return _R_OutCode; }
            set { _R_OutCode = value; IsChange = true; }
        }
        //出库单编码（编码规则）
        private decimal _R_ProviderID;
        public decimal R_ProviderID
        {
            get { return _R_ProviderID; }
            set { _R_ProviderID = value; IsChange = true; }
        }
        //供应商ID
        private string _R_ProviderName;
        public string R_ProviderName
        {
            get { return _R_ProviderName; }
            set { _R_ProviderName = value; IsChange = true; }
        }
        //供应商名称
        private string _R_ProviderCode;

        public string R_ProviderCode
        {
            get { return _R_ProviderCode; }
            set { _R_ProviderCode = value; IsChange = true; }
        }
        //供应商编码
        private int _R_ProvideMode;
        public int R_ProvideMode
        {
            get { return _R_ProvideMode; }
            set { _R_ProvideMode = value; IsChange = true; }
        }
        //（供给模式）1采购，2调整供给，3退货供给，4盘亏供给
        private int _R_InputMode;
        public int R_InputMode
        {
            get { return _R_InputMode; }
            set { _R_InputMode = value; IsChange = true; }
        }
        //（入库性质）1采购2调整
        private string _R_FactoryName;
        public string R_FactoryName
        {
            get { return _R_FactoryName; }
            set { _R_FactoryName = value; IsChange = true; }
        }

        private string _R_BreedName;
        public string R_BreedName
        {
            get { return _R_BreedName; }
            set { _R_BreedName = value; IsChange = true; }
        }

        private string _R_MeterialName;
        public string R_MeterialName
        {
            get { return _R_MeterialName; }
            set { _R_MeterialName = value; IsChange = true; }
        }
        private string _R_MeterialCode;
        public string R_MeterialCode
        {
            get { return _R_MeterialCode; }
            set { _R_MeterialCode = value; IsChange = true; }
        }
        private int _R_IsTurnOverMeterial;
        public int R_IsTurnOverMeterial
        {
            get { return _R_IsTurnOverMeterial; }
            set { _R_IsTurnOverMeterial = value; IsChange = true; }
        }
        private decimal _R_LogicDepotID;
        public decimal R_LogicDepotID
        {
            get { return _R_LogicDepotID; }
            set { _R_LogicDepotID = value; IsChange = true; }
        }
        private decimal _R_PhyDepotID;
        public decimal R_PhyDepotID
        {
            get { return _R_PhyDepotID; }
            set { _R_PhyDepotID = value; IsChange = true; }
        }
        private string _R_LogincDepotName;
        public string R_LogincDepotName
        {
            get { return _R_LogincDepotName; }
            set { _R_LogincDepotName = value; IsChange = true; }
        }

        private string _R_PhyDepotName;
        public string R_PhyDepotName
        {
            get { return _R_PhyDepotName; }
            set { _R_PhyDepotName = value; IsChange = true; }
        }
        private decimal _R_MeterialTypeID;
        public decimal R_MeterialTypeID
        {
            get { return _R_MeterialTypeID; }
            set { _R_MeterialTypeID = value; IsChange = true; }
        }
        private string _R_MeterialTypeName;
        public string R_MeterialTypeName
        {
            get { return _R_MeterialTypeName; }
            set { _R_MeterialTypeName = value; IsChange = true; }
        }
        private string _R_MeterialTypeCode;
        public string R_MeterialTypeCode
        {
            get { return _R_MeterialTypeCode; }
            set { _R_MeterialTypeCode = value; IsChange = true; }
        }
        private string _R_Unit;
        public string R_Unit
        {
            get { return _R_Unit; }
            set { _R_Unit = value; IsChange = true; }
        }
        private string _R_FactoryCode;
        public string R_FactoryCode
        {
            get { return _R_FactoryCode; }
            set { _R_FactoryCode = value; IsChange = true; }
        }

        /// <summary>
        /// Copied from the input header's date by UpdateRedundanceData.
        /// </summary>
        private DateTime _InputDate;
        public DateTime InputDate
        {
            get { return _InputDate; }
            set { _InputDate = value; IsChange = true; }
        }
        private string _RMFS;//入库方式
        public string RMFS
        {
            get { return _RMFS; }
            set { _RMFS = value; IsChange = true; }
        }
        /// <summary>
        /// Filled from the material's direct cost price by UpdateRedundanceData, separately from
        /// Price.
        /// </summary>
        private decimal _DirectPrice;//直接成本价
        public decimal DirectPrice
        {
            get { return _DirectPrice; }
            set { _DirectPrice = value; IsChange = true; }
        }
        /// <summary>
        /// True after any property assignment; only the ItemID constructor leaves it false at
        /// creation.
        /// </summary>
        public bool IsChange { get; private set; }     // 被修改过标志
        /// <summary>
        /// Fixed at construction: true only from the parameterless constructor.
        /// </summary>
        public bool IsNewData { get; private set; }    // 是否新数据标志

        /// <summary>
        /// Refreshes the redundant R_ fields, plus InputDate, FactoryID and DirectPrice, from
        /// related records; each lookup runs only when its ID is positive, so a zero ID leaves the
        /// matching fields untouched. Because it writes through the properties, calling it sets
        /// IsChange.
        /// </summary>
        public void UpdateRedundanceData()
        {
            // The input header is read first because it supplies the provider and depot IDs that
            // the following steps key on.
            if (this.InputID > 0)
            {
                Stock_Input input = Stock_InputOP.OpenOne(this.InputID);
                this.R_Code = input.Code;
                this.R_LogicDepotID = input.LogicDepotID;
                this.R_MeterialTypeID = input.MeterialType;
                this.R_OutCode = input.OutCode;
                this.R_PhyDepotID = input.PhyDepotID;
                this.R_ProviderID = input.ProviderID;
                this.InputDate = input.InputDate;
            }

            // Uses the R_ProviderID just copied from the header, or one set by the caller when
            // InputID is zero; a provider that is not found leaves code and name as they were.
            if (this.R_ProviderID > 0)
            {
                Stock_Provider provider = Stock_ProviderOP.OpenOne(this.R_ProviderID);
                if (provider != null)
                {
                    this.R_ProviderCode = provider.Code;
                    this.R_ProviderName = provider.Name;
                }
            }

            // The logical depot's PDID replaces the physical depot ID taken from the header, so
            // the physical-depot lookup below must come after this step; e.g. a header PhyDepotID
            // of 3 with a logical depot whose PDID is 5 yields the name of depot 5.
            if (this.R_LogicDepotID > 0)
            {
                Stock_LogicDepot logic = Stock_LogicDepotOP.OpenOne((int)this.R_LogicDepotID);
                if (logic != null)
                {
                    this.R_LogincDepotName = logic.Name;
                    this.R_PhyDepotID = logic.PDID;
                }
            }
            if (this.R_PhyDepotID > 0)
            {
                Stock_PhysicsDepot phy = Stock_PhysicsDepotOP.OpenOne((int)this.R_PhyDepotID);
                if (phy != null)
                {
                    this.R_PhyDepotName = phy.Name;
                }
            }

            // The material's TypeID overwrites the R_MeterialTypeID copied from the header's
            // MeterialType, so when the material is found its type wins; e.g. header type 2 and
            // material type 4 leaves 4.
            if (this.MeterialID > 0)
            {
                Stock_Meterial meterial = Stock_MeterialOP.OpenOne(this.MeterialID);
                if (meterial != null)
                {
                    this.R_MeterialCode = meterial.Code;
                    this.R_MeterialName = meterial.Name;
                    this.R_MeterialTypeCode = meterial.R_MeterialTypeCode;
                    this.R_MeterialTypeID = meterial.TypeID;
                    this.R_MeterialTypeName = meterial.R_MeterialTypeName;
                    this.R_Unit = meterial.Unit;
                    this.R_IsTurnOverMeterial = meterial.IsTurnOverMeterial;
                    this.DirectPrice = meterial.DirectPrice;
                }
            }

            // The model's FactoryID replaces any FactoryID already set, so the factory lookup
            // below must run after this step to read that factory's code and name.
            if (this.MeterialBreedID > 0)
            {
                Stock_MeterialBreed mBreed = Stock_MeterialBreedOP.OpenOne(this.MeterialBreedID);
                if (mBreed != null)
                {
                    this.R_BreedName = mBreed.Name;
                    this.FactoryID = mBreed.FactoryID;
                }
            }

            // Runs with the model's factory when the model exists, otherwise with whatever
            // FactoryID the caller set.
            if (this.FactoryID > 0)
            {
                Stock_MeterialFactory factory = Stock_MeterialFactoryOP.OpenOne(this.FactoryID);
                if (factory != null)
                {
                    this.R_FactoryCode = factory.Code;
                    this.R_FactoryName = factory.Name;
                }
            }
        }

        public void UpdateRedundanceDataToTable()
        {
        }
    }
}
