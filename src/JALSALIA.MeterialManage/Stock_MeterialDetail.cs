/*
 * Holds one row of a stock ledger for one material: keys, the month-opening balance, and this
 * month's quantity, money and price for each kind of movement, plus copied descriptive fields
 * prefixed R_. Every public setter raises IsChange, and the two constructors choose the starting
 * IsNewData/IsChange state, so callers can tell a new row from a loaded one and an edited row from
 * an untouched one. UpdateRedundanceData fills the R_ fields, and MeterialTypeID, by loading the
 * account, material and logic depot records through the matching OpenOne lookups. No totals are
 * computed here; every amount is stored exactly as it is assigned.
 */
using System;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 库存物资明细账单元
    /// </summary>
    public class Stock_MeterialDetail
    {
        #region Construct

        /// <summary>
        /// Used for an existing row identified by ItemID; both flags start false, so the object
        /// reads as unchanged until a property is assigned.
        /// </summary>
        public Stock_MeterialDetail(decimal ItemID)
        {
            IsChange = false;
            IsNewData = false;
            _ItemID = ItemID;
        }

        /// <summary>
        /// Used for a row that does not exist yet; it is flagged both new and changed from the
        /// start, numeric fields begin at 0 and string fields at null.
        /// </summary>
        public Stock_MeterialDetail()
        {
            IsNewData = true;
            IsChange = true;
        }

        #endregion

        #region 属性字段


        /// <summary>
        /// Key of this ledger row; set by the keyed constructor or the ItemID setter.
        /// </summary>
        private decimal _ItemID;
        /// <summary>
        /// 单据ID,主键
        /// </summary>
        public decimal ItemID
        {
            get { return _ItemID; }
            set
            {
                _ItemID = value;
                // Every setter in this class follows this pattern: it flags the change without
                // comparing values, so assigning 5 to a field that already holds 5 still sets
                // IsChange to true.
                IsChange = true;
            }
        }

        /// <summary>
        /// Key used by UpdateRedundanceData to look up the material; 0 or less skips that lookup.
        /// </summary>
        private decimal _MeterialID;
        /// <summary>
        /// 物资ID,主键
        /// </summary>
        public decimal MeterialID
        {
            get { return _MeterialID; }
            set
            {
                _MeterialID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Besides direct assignment, this is overwritten by UpdateRedundanceData with the
        /// material's TypeID, so after that call it follows the material rather than any earlier
        /// value.
        /// </summary>
        private decimal _MeterialTypeID;
        /// <summary>
        /// 物资种类ID,主键
        /// </summary>
        public decimal MeterialTypeID
        {
            get { return _MeterialTypeID; }
            set
            {
                _MeterialTypeID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Key used by UpdateRedundanceData to fetch the accounting period that fills R_AccountYear
        /// and R_AccountMonth.
        /// </summary>
        private decimal _AccountID;
        /// <summary>
        /// 账期ID
        /// </summary>
        public decimal AccountID
        {
            get { return _AccountID; }
            set
            {
                _AccountID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Each movement has separate quantity, money and price fields; nothing here checks that
        /// money equals quantity times price, so 10 units at price 2 can be stored with any money
        /// value the caller assigns.
        /// </summary>
        private decimal _InputNum;
        /// <summary>
        /// 本月入库数量
        /// </summary>
        public decimal InputNum
        {
            get { return _InputNum; }
            set
            {
                _InputNum = value;
                IsChange = true;
            }
        }

        private decimal _InputMoney;
        /// <summary>
        ///本月入库金额
        /// </summary>
        public decimal InputMoney
        {
            get { return _InputMoney; }
            set
            {
                _InputMoney = value;
                IsChange = true;
            }
        }

        private decimal _InputPrice;
        /// <summary>
        /// 本月入库单价
        /// </summary>
        public decimal InputPrice
        {
            get { return _InputPrice; }
            set
            {
                _InputPrice = value;
                IsChange = true;
            }
        }
        private decimal _ExchangeInputNum;
        /// <summary>
        /// 本月回库数量
        /// </summary>
        public decimal ExchangeInputNum
        {
            get { return _ExchangeInputNum; }
            set
            {
                _ExchangeInputNum = value;
                IsChange = true;
            }
        }

        private decimal _ExchangeInputMoney;
        /// <summary>
        ///本月回库金额
        /// </summary>
        public decimal ExchangeInputMoney
        {
            get { return _ExchangeInputMoney; }
            set
            {
                _ExchangeInputMoney = value;
                IsChange = true;
            }
        }

        private decimal _ExchangeInputPrice;
        /// <summary>
        /// 本月回库单价
        /// </summary>
        public decimal ExchangeInputPrice
        {
            get { return _ExchangeInputPrice; }
            set
            {
                _ExchangeInputPrice = value;
                IsChange = true;
            }
        }

        private decimal _ExchangeOutPutNum;
        /// <summary>
        /// 本月退库数量
        /// </summary>
        public decimal ExchangeOutPutNum
        {
            get { return _ExchangeOutPutNum; }
            set
            {
                _ExchangeOutPutNum = value;
                IsChange = true;
            }
        }

        private decimal _ExchangeOutPutMoney;
        /// <summary>
        ///本月退库金额
        /// </summary>
        public decimal ExchangeOutPutMoney
        {
            get { return _ExchangeOutPutMoney; }
            set
            {
                _ExchangeOutPutMoney = value;
                IsChange = true;
            }
        }

        private decimal _ExchangeOutPrice;
        /// <summary>
        /// 本月退库单价
        /// </summary>
        public decimal ExchangeOutPrice
        {
            get { return _ExchangeOutPrice; }
            set
            {
                _ExchangeOutPrice = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// The month-opening balance fields are stored like the movement fields; the class does not
        /// derive them from the previous month's figures.
        /// </summary>
        private decimal _StorePrice;
        /// <summary>
        /// 月初结存单价
        /// </summary>
        public decimal StorePrice
        {
            get { return _StorePrice; }
            set
            {
                _StorePrice = value;
                IsChange = true;
            }
        }

        private decimal _StoreNum;
        /// <summary>
        /// 月初结存数量
        /// </summary>
        public decimal StoreNum
        {
            get { return _StoreNum; }
            set
            {
                _StoreNum = value;
                IsChange = true;
            }
        }

        private decimal _StoreMoney;
        /// <summary>
        ///月初结存金额
        /// </summary>
        public decimal StoreMoney
        {
            get { return _StoreMoney; }
            set
            {
                _StoreMoney = value;
                IsChange = true;
            }
        }

        private decimal _ExitNum;
        /// <summary>
        /// 本月出库数量
        /// </summary>
        public decimal ExitNum
        {
            get { return _ExitNum; }
            set
            {
                _ExitNum = value;
                IsChange = true;
            }
        }

        private decimal _ExitMoney;
        /// <summary>
        ///本月出库金额
        /// </summary>
        public decimal ExitMoney
        {
            get { return _ExitMoney; }
            set
            {
                _ExitMoney = value;
                IsChange = true;
            }
        }

        private decimal _ExitPrice;
        /// <summary>
        /// 本月出库单价
        /// </summary>
        public decimal ExitPrice
        {
            get { return _ExitPrice; }
            set
            {
                _ExitPrice = value;
                IsChange = true;
            }
        }

        private decimal _UseNum;
        /// <summary>
        /// 本月领用数量
        /// </summary>
        public decimal UseNum
        {
            get { return _UseNum; }
            set
            {
                _UseNum = value;
                IsChange = true;
            }
        }

        private decimal _UseMoney;
        /// <summary>
        ///本月领用金额
        /// </summary>
        public decimal UseMoney
        {
            get { return _UseMoney; }
            set
            {
                _UseMoney = value;
                IsChange = true;
            }
        }

        private decimal _UsePrice;
        /// <summary>
        /// 本月领用单价
        /// </summary>
        public decimal UsePrice
        {
            get { return _UsePrice; }
            set
            {
                _UsePrice = value;
                IsChange = true;
            }
        }
        private decimal _WearNum;
        /// <summary>
        /// 本月报废数量
        /// </summary>
        public decimal WearNum
        {
            get { return _WearNum; }
            set
            {
                _WearNum = value;
                IsChange = true;
            }
        }

        private decimal _WearMoney;
        /// <summary>
        ///本月报废金额
        /// </summary>
        public decimal WearMoney
        {
            get { return _WearMoney; }
            set
            {
                _WearMoney = value;
                IsChange = true;
            }
        }

        private decimal _WearPrice;
        /// <summary>
        /// 本月报废单价
        /// </summary>
        public decimal WearPrice
        {
            get { return _WearPrice; }
            set
            {
                _WearPrice = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Declared decimal although it holds a flag; UpdateRedundanceData fills it by passing the
        /// material's turnover value through Convert.ToDecimal.
        /// </summary>
        private decimal _IsHC;
        /// <summary>
        /// 本物资 是否周转材料
        /// </summary>
        public decimal IsHC
        {
            get { return _IsHC; }
            set
            {
                _IsHC = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Not touched by UpdateRedundanceData; it changes only through its own setter.
        /// </summary>
        private int _IsZL;
        public int IsZL
        {
            get { return _IsZL; }
            set
            {
                _IsZL = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// Used by UpdateRedundanceData as the ID passed to the logic depot lookup, which fills the
        /// depot name and physical depot fields.
        /// </summary>
        private int _StockID;
        /// <summary>
        /// 库存ID
        /// </summary>
        public int StockID
        {
            get { return _StockID; }
            set
            {
                _StockID = value;
                IsChange = true;
            }
        }
        /// <summary>
        /// 当前账期年
        /// </summary>
        private int _R_AccountYear;
        /// <summary>
        /// Filled from the account's Year with an explicit int cast in UpdateRedundanceData.
        /// </summary>
        public int R_AccountYear
        {
            get { return _R_AccountYear; }
            set
            {
                _R_AccountYear = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 当前月份
        /// </summary>
        private int _R_AccountMonth;
        public int R_AccountMonth
        {
            get { return _R_AccountMonth; }
            set
            {
                _R_AccountMonth = value;
                IsChange = true;
            }
        }
        /// <summary>
        /// 冗余，物资名称
        /// </summary>
        private string _R_MeterialName;
        /// <summary>
        /// The R_ text fields keep whatever the last successful lookup or direct assignment put
        /// there; they are not cleared when a lookup is skipped or finds nothing.
        /// </summary>
        public string R_MeterialName
        {
            get { return _R_MeterialName; }
            set
            {
                _R_MeterialName = value;
                IsChange = true;
            }
        }
        /// <summary>
        /// 冗余，物资代码
        /// </summary>
        private string _R_MeterialCode;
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
        /// 冗余，种类名称
        /// </summary>
        private string _R_MeterialTypeName;
        public string R_MeterialTypeName
        {
            get { return _R_MeterialTypeName; }
            set
            {
                _R_MeterialTypeName = value;
                IsChange = true;
            }
        }
        /// <summary>
        ///冗余，种类代码
        /// </summary>
        private string _R_MeterialTypeCode;
        public string R_MeterialTypeCode
        {
            get { return _R_MeterialTypeCode; }
            set
            {
                _R_MeterialTypeCode = value;
                IsChange = true;
            }
        }
        /// <summary>
        /// 冗余，逻辑库名称
        /// </summary>
        private string _R_LogicDepotName;
        public string R_LogicDepotName
        {
            get { return _R_LogicDepotName; }
            set
            {
                _R_LogicDepotName = value;
                IsChange = true;
            }
        }

        private decimal _R_PhisicsDepotID;
        /// <summary>
        /// Filled from the logic depot's PDID through Convert.ToDecimal, not looked up directly
        /// from a physical depot record.
        /// </summary>
        public decimal R_PhisicsDepotID
        {
            get { return _R_PhisicsDepotID; }
            set
            {
                _R_PhisicsDepotID = value;
                IsChange = true;
            }
        }

        private string _R_PhisicsName;
        public string R_PhisicsName
        {
            get { return _R_PhisicsName; }
            set
            {
                _R_PhisicsName = value;
                IsChange = true;
            }
        }
        /// <summary>
        /// 冗余，计量单位
        /// </summary>
        private string _R_Unit;
        public string R_Unit
        {
            get { return _R_Unit; }
            set
            {
                _R_Unit = value;
                IsChange = true;
            }
        }

        private bool _IsChange;
        /// <summary>
        /// The setter is private, so only the constructors and property setters of this class
        /// change it; nothing here sets it back to false after it becomes true.
        /// </summary>
        public bool IsChange
        {
            get { return this._IsChange; }
            private set { this._IsChange = value; }
        }

        private bool _IsNewData;
        /// <summary>
        /// Fixed by the constructor that was used: true for the parameterless one, false for the
        /// ItemID one; no other member changes it.
        /// </summary>
        public bool IsNewData
        {
            get { return this._IsNewData; }
            private set { this._IsNewData = value; }
        }

        #endregion

        #region 操作方法

        /// <summary>
        /// 更新冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            // A key of 0, the default for an unset decimal, or any negative value skips the
            // lookup, so the related fields keep their current values. Because the fields below
            // are assigned through their properties, any successful lookup sets IsChange even if
            // the copied values are identical.
            if (this.AccountID > 0)
            {
                // The lookup may return null; in that case R_AccountYear and R_AccountMonth are
                // left as they were instead of being reset.
                Stock_Account _account = Stock_AccountOP.OpenOne(this.AccountID);
                if (_account != null)
                {
                    this.R_AccountYear = (int)_account.Year;
                    this.R_AccountMonth = (int)_account.Month;
                }
               
            }
            // Same guard as the account lookup: the material is fetched only for a positive
            // MeterialID.
            if(this.MeterialID >0)
            {
                Stock_Meterial _meterial = Stock_MeterialOP.OpenOne(this.MeterialID);
                if (_meterial != null)
                {
                    // IsHC gets the material's turnover value converted to decimal, so later code
                    // compares it as a number rather than as a bool.
                    this.IsHC = Convert.ToDecimal(_meterial.IsTurnOverMeterial);
                    this.R_MeterialCode = _meterial.Code;
                    this.R_MeterialName = _meterial.Name;
                    this.R_MeterialTypeCode = _meterial.R_MeterialTypeCode;
                    // The type ID is taken from the material record, so a MeterialTypeID assigned
                    // earlier that disagrees with the material is replaced here.
                    this.MeterialTypeID = _meterial.TypeID;
                    this.R_MeterialTypeName = _meterial.R_MeterialTypeName;
                    this.R_Unit = _meterial.Unit;
                }
            }
            // StockID is passed as the logic depot ID; with the default 0 the depot name and
            // physical depot fields are not filled.
            if (this.StockID > 0)
            {
                Stock_LogicDepot _logicDepot = Stock_LogicDepotOP.OpenOne(this.StockID);
                if (_logicDepot != null)
                {
                    this.R_LogicDepotName = _logicDepot.Name;
                    // The physical depot ID and name both come from the logic depot record,
                    // keeping them consistent with R_LogicDepotName from the same lookup.
                    this.R_PhisicsDepotID = Convert.ToDecimal(_logicDepot.PDID);
                    this.R_PhisicsName = _logicDepot.R_PhyDepotName;
                }
            }

        }

        public void UpdateRedundanceDataToTable()
        {
        }
        #endregion
    }
}
