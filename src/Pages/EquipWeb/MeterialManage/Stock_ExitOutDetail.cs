/*
 * Holds one detail line of a stock exit-out record: stored values such as the parent exit-out id,
 * material id, quantity, price, money and note, plus R_-prefixed copies of data from related
 * records. Every property setter raises IsChange. The id constructor marks an existing, unchanged
 * line, and the parameterless one marks a new, changed line. UpdateRedundanceData fills the R_
 * copies by loading related records in a fixed order: parent exit-out, logic depot, physical
 * depot, material, breed, factory, provider. Some later lookups use ids that an earlier step has
 * just set, so that order matters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using JALSALIA.MeterialManage;
namespace JALSALIA.MeterialManage
{
    public class Stock_ExitOutDetail
    {
        private decimal _ItemID;
        private decimal _ExitOutPutID;
        private decimal _MeterialID;
        private decimal _Num;
        private decimal _Price;
        private decimal _Money;
        private string _Note;
        //--------------------------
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
        private string _R_ExitCode;
        private string _R_ProviderName;
        private decimal _R_ProviderID;
        private string _R_ProviderCode;
        private decimal _R_BreedID;
        private string _R_BreedName;
        private decimal _R_FactoryID;
        private string _R_FactoryName;
        private int _R_ProvideMode;
        private string _R_FactoryCode;
        private decimal _RealNum;
        /// <summary>
        /// UpdateRedundanceData copies this from the parent exit-out's OutDate.
        /// </summary>
        private DateTime _ExitOutPutDate;

        /// <summary>
        /// For a line known by id: it writes the backing field directly, so IsChange stays false.
        /// All other values are left at their defaults until the caller sets them.
        /// </summary>
        public Stock_ExitOutDetail(decimal ItemID)
        {
            IsChange = false;
            IsNewData = false;
            _ItemID = ItemID;

        }

        /// <summary>
        /// For a line not yet stored, so it starts flagged both new and changed.
        /// </summary>
        public Stock_ExitOutDetail()
        {
            IsNewData = true;
            IsChange = true;
        }

        /// <summary>
        /// Like every setter here, this raises IsChange even when the value is unchanged. Nothing
        /// in this class sets the flag back to false.
        /// </summary>
        public decimal ItemID
        {
            get { return _ItemID; }
            set
            {
                _ItemID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// UpdateRedundanceData loads the parent exit-out only when this is above zero.
        /// </summary>
        public decimal ExitOutPutID
        {
            get { return _ExitOutPutID; }
            set
            {
                _ExitOutPutID = value;
                IsChange = true;
            }
        }

        public decimal MeterialID
        {
            get { return _MeterialID; }
            set
            {
                _MeterialID = value;
                IsChange = true;
            }
        }

        public decimal Num
        {
            get { return _Num; }
            set
            {
                _Num = value;
                IsChange = true;
            }
        }

        public decimal Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Money is stored as given; setting Num or Price does not recompute it.
        /// </summary>
        public decimal Money
        {
            get { return _Money; }
            set
            {
                _Money = value;
                IsChange = true;
            }
        }

        public string Note
        {
            get { return _Note; }
            set
            {
                _Note = value;
                IsChange = true;
            }
        }

        public string R_MeterialName
        {
            get { return _R_MeterialName; }
            set
            {
                _R_MeterialName = value;
                IsChange = true;
            }
        }

        public string R_MeterialCode
        {
            get { return _R_MeterialCode; }
            set
            {
                _R_MeterialCode = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// UpdateRedundanceData first takes this from the parent's MeterialType, then overwrites it
        /// with the material's own value if the material is found.
        /// </summary>
        public int R_IsTurnOverMeterial
        {
            get { return _R_IsTurnOverMeterial; }
            set
            {
                _R_IsTurnOverMeterial = value;
                IsChange = true;
            }
        }

        public decimal R_LogicDepotID
        {
            get { return _R_LogicDepotID; }
            set
            {
                _R_LogicDepotID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// This can be set twice: from the parent exit-out, then overwritten by the logic depot's
        /// PDID.
        /// </summary>
        public decimal R_PhyDepotID
        {
            get { return _R_PhyDepotID; }
            set
            {
                _R_PhyDepotID = value;
                IsChange = true;
            }
        }

        public string R_LogincDepotName
        {
            get { return _R_LogincDepotName; }
            set
            {
                _R_LogincDepotName = value;
                IsChange = true;
            }
        }

        public string R_PhyDepotName
        {
            get { return _R_PhyDepotName; }
            set
            {
                _R_PhyDepotName = value;
                IsChange = true;
            }
        }

        public decimal R_MeterialTypeID
        {
            get { return _R_MeterialTypeID; }
            set
            {
                _R_MeterialTypeID = value;
                IsChange = true;
            }
        }

        public string R_MeterialTypeName
        {
            get { return _R_MeterialTypeName; }
            set
            {
                _R_MeterialTypeName = value;
                IsChange = true;
            }
        }

        public string R_MeterialTypeCode
        {
            get { return _R_MeterialTypeCode; }
            set
            {
                _R_MeterialTypeCode = value;
                IsChange = true;
            }
        }

        public string R_Unit
        {
            get { return _R_Unit; }
            set
            {
                _R_Unit = value;
                IsChange = true;
            }
        }

        public string R_ExitCode
        {
            get { return _R_ExitCode; }
            set
            {
                _R_ExitCode = value;
                IsChange = true;
            }
        }

        public string R_ProviderName
        {
            get { return _R_ProviderName; }
            set
            {
                _R_ProviderName = value;
                IsChange = true;
            }
        }

        public decimal R_ProviderID
        {
            get { return _R_ProviderID; }
            set
            {
                _R_ProviderID = value;
                IsChange = true;
            }
        }

        public string R_ProviderCode
        {
            get { return _R_ProviderCode; }
            set
            {
                _R_ProviderCode = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// UpdateRedundanceData reads this but never sets it, so the caller must set it first for
        /// the breed and factory lookups to run.
        /// </summary>
        public decimal R_BreedID
        {
            get { return _R_BreedID; }
            set
            {
                _R_BreedID = value;
                IsChange = true;
            }
        }

        public string R_BreedName
        {
            get { return _R_BreedName; }
            set
            {
                _R_BreedName = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Filled from the breed record, and then used to look up the factory.
        /// </summary>
        public decimal R_FactoryID
        {
            get { return _R_FactoryID; }
            set
            {
                _R_FactoryID = value;
                IsChange = true;
            }
        }

        public string R_FactoryName
        {
            get { return _R_FactoryName; }
            set
            {
                _R_FactoryName = value;
                IsChange = true;
            }
        }

        public int R_ProvideMode
        {
            get { return _R_ProvideMode; }
            set
            {
                _R_ProvideMode = value;
                IsChange = true;
            }
        }

        public string R_FactoryCode
        {
            get { return _R_FactoryCode; }
            set
            {
                _R_FactoryCode = value;
                IsChange = true;
            }
        }

        public decimal RealNum
        {
            get { return _RealNum; }
            set
            {
                _RealNum = value;
                IsChange = true;
            }
        }

        public DateTime ExitOutPutDate
        {
            get { return _ExitOutPutDate; }
            set
            {
                _ExitOutPutDate = value;
                IsChange = true;
            }
        }

        private bool _IsChange;

        /// <summary>
        /// The private setter means only this class's constructors and setters change the flag.
        /// </summary>
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }

        private bool _IsNewData;

        /// <summary>
        /// Set only by the two constructors.
        /// </summary>
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }


        /// <summary>
        /// 更新该类中冗余数据字段
        /// </summary>
        public void UpdateRedundanceData()
        {
            // Each block skips a zero or negative id, and keeps the old values when OpenOne
            // returns null. Because values are written through the setters, any successful lookup
            // sets IsChange.
            if (ExitOutPutID > 0)
            {
                Stock_ExitOutput eo = Stock_ExitOutputOP.OpenOne(ExitOutPutID);
                if (eo != null)
                {
                    R_ProviderID = eo.ProviderID;
                    R_PhyDepotID = eo.R_PhyDepotID;
                    R_LogicDepotID = eo.LogicStockID;
                    R_IsTurnOverMeterial = eo.MeterialType;
                    R_ProvideMode = eo.ProvideMode;
                    R_ExitCode = eo.Code;
                    ExitOutPutDate = eo.OutDate;
                }
            }
            // This must run after the parent block, which may have just supplied this id.
            if (R_LogicDepotID > 0)
            {
                // The explicit decimal-to-int cast drops any fraction, and throws
                // OverflowException outside the int range.
                Stock_LogicDepot ld = Stock_LogicDepotOP.OpenOne((int)R_LogicDepotID);
                if (ld != null)
                {
                    R_LogincDepotName = ld.Name;
                    // The logic depot's physical depot replaces the one copied from the parent.
                    // For example, a parent with logic depot 3 and physical depot 7, where depot 3
                    // has PDID 8, leaves R_PhyDepotID at 8.
                    R_PhyDepotID = ld.PDID;
                }
            }
            // Runs after the logic depot block, so the name loaded here matches the final physical
            // depot id.
            if (R_PhyDepotID > 0)
            {
                Stock_PhysicsDepot pd = Stock_PhysicsDepotOP.OpenOne((int)R_PhyDepotID);
                if (pd != null)
                {
                    R_PhyDepotName = pd.Name;
                }
            }
            if (MeterialID > 0)
            {        
                Stock_Meterial m = Stock_MeterialOP.OpenOne(MeterialID);
                if (m != null)
                {
                    // This replaces the value taken from the parent's MeterialType.
                    R_IsTurnOverMeterial = m.IsTurnOverMeterial;
                    R_MeterialCode = m.Code;
                    R_MeterialName = m.Name;
                    R_MeterialTypeCode = m.R_MeterialTypeCode;
                    R_MeterialTypeID = m.TypeID;
                    R_MeterialTypeName = m.R_MeterialTypeName;
                    R_Unit = m.Unit;
                }
            }
            if (R_BreedID > 0)
            {
                Stock_MeterialBreed mb = Stock_MeterialBreedOP.OpenOne(R_BreedID);
                if (mb != null)
                {
                    R_BreedName = mb.Name;
                    // Feeds the factory lookup just below, replacing any factory id already set.
                    R_FactoryID = mb.FactoryID;
                }
            }
            // Runs after the breed block, so a factory id taken from the breed is used.
            if (R_FactoryID > 0)
            {
                Stock_MeterialFactory mf = Stock_MeterialFactoryOP.OpenOne(R_FactoryID);
                if (mf != null)
                {
                    R_FactoryCode = mf.Code;
                    R_FactoryName = mf.Name;
                }
            }
            // The id comes either from the parent exit-out or from the caller.
            if (R_ProviderID > 0)
            {
                Stock_Provider sp = Stock_ProviderOP.OpenOne(R_ProviderID);
                if (sp != null)
                {
                    R_ProviderCode = sp.Code;
                    R_ProviderName = sp.Name;
                }
            }
        }

        public void UpdateRedundanceDataToTable()
        {
            
        }
    }
}
