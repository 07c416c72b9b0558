/*
 * Holds one stock record of a material in a logical depot, plus copied lookup fields, prefixed R_,
 * that describe the material, its type and its depots. Every public setter raises IsChange. The
 * constructor used decides whether the object starts as a new, changed record or as an existing,
 * unchanged one. UpdateRedundanceData refills the R_ fields by loading the material, then the
 * logical depot, then that depot's physical depot, through the OpenOne helpers of the matching OP
 * classes.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using Comm;

namespace JALSALIA.MeterialManage
{
    public class Stock_Store
    {
        private decimal _StoreID;
        private decimal _StockDepotID;
        private decimal _MeterialID;
        private decimal _StockPrice;
        private decimal _StockMoney;
        private decimal _StockNum;
        /// <summary>
        /// The R_ fields copy data held by the material, material type and depot records, and
        /// UpdateRedundanceData overwrites them from those sources.
        /// </summary>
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
        private int _IsLeasehold;
        private bool _IsChange;
        /// <summary>
        /// True only for objects built with the parameterless constructor, which are not tied to an
        /// existing store ID.
        /// </summary>
        private bool _IsNewData;

        /// <summary>
        /// Writes the backing field directly rather than going through StoreID, so the object stays
        /// unchanged (IsChange false) after construction; assigning StoreID afterwards would set
        /// IsChange to true.
        /// </summary>
        public Stock_Store(decimal StoreID)
        {
            IsChange = false;
            IsNewData = false;
            _StoreID = StoreID;
        }

        /// <summary>
        /// A new record starts out marked as changed, with every numeric field at 0 and every
        /// string null until it is set.
        /// </summary>
        public Stock_Store()
        {
            IsNewData = true;
            IsChange = true;
        }

        public decimal StoreID
        {
            get { return _StoreID; }
            set
            {
                _StoreID = value;
                IsChange = true;
            }
        }

        public decimal StockDepotID
        {
            get { return _StockDepotID; }
            set
            {
                _StockDepotID = value;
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

        public decimal StockPrice
        {
            get { return _StockPrice; }
            set
            {
                _StockPrice = value;
                IsChange = true;
            }
        }

        public decimal StockMoney
        {
            get { return _StockMoney; }
            set
            {
                _StockMoney = value;
                IsChange = true;
            }
        }

        public decimal StockNum
        {
            get { return _StockNum; }
            set
            {
                _StockNum = value;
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

        public int IsLeasehold
        {
            get { return _IsLeasehold; }
            set
            {
                _IsLeasehold = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Only this class can write the flag. The ID constructor is the only place that sets it to
        /// false, so once a setter raises it, nothing in this class clears it.
        /// </summary>
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }

        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }

        /// <summary>
        /// Assigns through the public setters, so any successful lookup marks the record changed
        /// even when the copied values are identical. The order matters: the depot step fills
        /// R_PhyDepotID, which the physical-depot step then reads.
        /// </summary>
        public void UpdateRedundanceData()
        {
            //获取主材信息
            if (MeterialID > 0)
            {
                // Skipped when MeterialID is 0 or negative. If OpenOne returns null, the material
                // fields keep their previous values.
                Stock_Meterial MeterialItem = Stock_MeterialOP.OpenOne(MeterialID);
                if (MeterialItem != null)
                {
                    R_MeterialCode = MeterialItem.Code;
                    R_MeterialName = MeterialItem.Name;
                    R_MeterialTypeCode = MeterialItem.R_MeterialTypeCode;
                    R_MeterialTypeID = MeterialItem.TypeID;
                    R_MeterialTypeName = MeterialItem.R_MeterialTypeName;
                    R_Unit = MeterialItem.Unit;
                    R_IsTurnOverMeterial = MeterialItem.IsTurnOverMeterial;
                }
            }
            //获取仓库信息
            if (StockDepotID > 0)
            {
                // The decimal ID is cast to int, which drops any fraction (12.7 becomes 12). A
                // value outside the int range makes the cast throw OverflowException.
                Stock_LogicDepot LogicDepotItem = Stock_LogicDepotOP.OpenOne((int)StockDepotID);
                if (LogicDepotItem != null)
                {
                    R_LogicDepotID = LogicDepotItem.LogicDepotID;
                    R_LogincDepotName = LogicDepotItem.Name;
                    R_PhyDepotID = LogicDepotItem.PDID;
                    // Takes the logical depot's name for now; the next step replaces it when the
                    // physical depot is found.
                    R_PhyDepotName = LogicDepotItem.Name;
                }
            }

            // R_PhyDepotID may come from the step above or from an earlier assignment, because it
            // is not reset when the depot lookup is skipped or returns null.
            if (R_PhyDepotID > 0)
            {
                // The same truncating int cast as above applies to the physical depot ID.
                Stock_PhysicsDepot PhyDepotItem = Stock_PhysicsDepotOP.OpenOne((int)R_PhyDepotID);
                if (PhyDepotItem != null)
                {
                    R_PhyDepotName = PhyDepotItem.Name;
                }

            }
        }

        public void UpdateRedundanceDataToTable()
        {
        }
    }
}
