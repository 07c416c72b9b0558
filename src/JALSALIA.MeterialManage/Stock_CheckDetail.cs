/*
 * Holds one line of a stock check: the book quantity, price and money next to the counted quantity
 * and money and their differences, plus copied names and IDs from related records in the R_
 * fields. Every property setter marks the object as changed, and the two constructors set
 * IsNewData to tell a row loaded by ID from a new one. UpdateRedundanceData fills the R_ copies
 * through a chain of lookups: the parent check gives the logic depot, the logic depot gives the
 * physical depot, and the material record gives the material and type details. StockCheckID and
 * MeterialID need to be set before that call for the chain to start.
 */
using System;
using System.Web;
using System.Web.Security;

namespace JALSALIA.MeterialManage
{
    public class Stock_CheckDetail
    {
        decimal _ItemID;
        decimal _MeterialID;
        decimal _StockPrice;
        decimal _StockMoney;
        decimal _StockNum;
        decimal _CheckNum;
        decimal _CheckMoney;
        /// <summary>
        /// The difference values are only stored here; nothing in this class works them out from
        /// the stock and check values, so callers set them.
        /// </summary>
        decimal _DiffMoney;
        decimal _DiffNum;
        decimal _StockCheckID;
        /// <summary>
        /// The R_ fields are copies of data owned by other records; UpdateRedundanceData fills
        /// them, and callers can also set them directly.
        /// </summary>
        string _R_MeterialName;
        string _R_MeterialCode;
        /// <summary>
        /// Holds an int flag; UpdateRedundanceData sets it first from the check's MeterialType and
        /// then, if the material is found, from the material record.
        /// </summary>
        int _R_IsTurnOverMeterial;
        decimal _R_LogicDepotID;
        decimal _R_PhyDepotID;
        string _R_LogincDepotName;
        string _R_PhyDepotName;
        decimal _R_MeterialTypeID;
        string _R_MeterialTypeName;
        string _R_MeterialTypeCode;
        string _R_Unit;
        string _R_Code;
        /// <summary>
        /// UpdateRedundanceData does not touch this field, so it keeps whatever a caller assigned.
        /// </summary>
        int _IsLeasehold;
        DateTime _CheckDate;
        DateTime _ProcessDate;
        /// <summary>
        /// Set to true by every public property setter; only the constructors set it to false.
        /// </summary>
        private bool mIsChange;
        private bool mIsNewData;
        
        /// <summary>
        /// Writes the backing field directly instead of the ItemID property, so a row built for an
        /// existing ID starts with IsChange false.
        /// </summary>
        public Stock_CheckDetail(decimal ItemID)
        {
            this.IsChange = false;
            this.IsNewData = false;
            this._ItemID = ItemID;
        }

        //默认构造函数
        public Stock_CheckDetail()
        {
            // A row built without an ID counts as both new and changed from the start.
            this.IsNewData = true;
            this.IsChange = true;
        }

        public decimal ItemID
        {
            get { return _ItemID; }
            set
            {
                _ItemID = value;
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

        public decimal CheckNum
        {
            get { return _CheckNum; }
            set
            {
                _CheckNum = value;
                IsChange = true;
            }
        }

        public decimal CheckMoney
        {
            get { return _CheckMoney; }
            set
            {
                _CheckMoney = value;
                IsChange = true;
            }
        }

        public decimal DiffMoney
        {
            get { return _DiffMoney; }
            set
            {
                _DiffMoney = value;
                IsChange = true;
            }
        }

        public decimal DiffNum
        {
            get { return _DiffNum; }
            set
            {
                _DiffNum = value;
                IsChange = true;
            }
        }

        public decimal StockCheckID
        {
            get { return _StockCheckID; }
            set
            {
                _StockCheckID = value;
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

        public string R_Code
        {
            get { return _R_Code; }
            set
            {
                _R_Code = value;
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

        public DateTime CheckDate
        {
            get { return _CheckDate; }
            set
            {
                _CheckDate = value;
                IsChange = true;
            }
        }

        public DateTime ProcessDate
        {
            get { return _ProcessDate; }
            set
            {
                _ProcessDate = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// The private setters mean only this class can change these flags, and nothing after
        /// construction resets IsChange to false.
        /// </summary>
        public bool IsChange { get => mIsChange; private set => mIsChange = value; }
        public bool IsNewData { get => mIsNewData; private set => mIsNewData = value; }

        /// <summary>
        /// The order of the four blocks matters: the check lookup may set R_LogicDepotID, which the
        /// depot lookup reads, and that lookup sets R_PhyDepotID, which the physical depot lookup
        /// reads. A block is skipped when its ID is zero or negative or when OpenOne returns null,
        /// which leaves the earlier values in place. Because each assignment goes through a setter,
        /// any successful lookup sets IsChange even when the values are the same.
        /// </summary>
        public void UpdateRedundanceData()
        {
            if (this.StockCheckID > 0)
            {
                // For example, with StockCheckID 5 and a check whose StockDepotID is 3, this step
                // sets R_LogicDepotID to 3, and the next block then opens logic depot 3.
                Stock_Check chk = Stock_CheckOP.OpenOne(this.StockCheckID);
                if (chk != null)
                {
                    this.R_LogicDepotID = chk.StockDepotID;
                    this.R_IsTurnOverMeterial = chk.MeterialType;
                    this.R_Code = chk.Code;
                    this.CheckDate = chk.CheckDate;
                    this.ProcessDate = chk.ProcessDate;
                }
            }
            if (this.R_LogicDepotID > 0)
            {
                // The explicit decimal-to-int cast drops any fraction, so 3.9 opens depot 3, and
                // it throws OverflowException for values outside the int range.
                Stock_LogicDepot lgdepot = Stock_LogicDepotOP.OpenOne((int)this.R_LogicDepotID);
                if (lgdepot != null)
                {
                    this.R_LogincDepotName = lgdepot.Name;
                    this.R_PhyDepotID = lgdepot.PDID;
                }
            }
            if (this.R_PhyDepotID > 0)
            {
                Stock_PhysicsDepot phydepot = Stock_PhysicsDepotOP.OpenOne((int)this.R_PhyDepotID);
                if (phydepot != null)
                {
                    this.R_PhyDepotName = phydepot.Name;
                }
            }
            if (this.MeterialID > 0)
            {
                Stock_Meterial meterial = Stock_MeterialOP.OpenOne(this.MeterialID);
                if (meterial != null)
                {
                    // This overwrites the value taken from the check's MeterialType earlier in the
                    // method, so the material's own flag wins whenever the material is found.
                    this.R_IsTurnOverMeterial = meterial.IsTurnOverMeterial;
                    this.R_MeterialCode = meterial.Code;
                    this.R_MeterialName = meterial.Name;
                    this.R_MeterialTypeCode = meterial.R_MeterialTypeCode;
                    this.R_MeterialTypeID = meterial.TypeID;
                    this.R_MeterialTypeName = meterial.R_MeterialTypeName;
                    this.R_Unit = meterial.Unit;

                }
            }
        }

        /// <summary>
        /// The body is empty, so calling this method changes neither the object nor its flags.
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
           
        }

    }
}
