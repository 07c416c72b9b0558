/*
 * Models one stock-transfer record that moves materials from the depot in OutputStockID to the
 * depot in InputStockID, with a change-tracking flag set by every property setter. The record
 * moves through State 0 (not yet out), 1 (taken out of the source stock) and 2 (put into the
 * destination stock): ExecExchangeOut lowers source store rows and prices each detail line, and
 * ExecExchangeIn raises or creates destination store rows at a weighted average price. Both steps
 * reload the record first, so each runs only from the right state, and both end with UpMoney,
 * which totals the detail money onto the header. ExecDelete writes a negated copy with an "R" code
 * plus a fresh copy, then replays whichever steps the original had done so the stock moves back.
 * GetSn derives the next monthly serial number from earlier codes, and the UpdateRedundanceData
 * methods fill cached display values.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.MeterialManage.Base;
using Comm;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// Stock_Exchange 的摘要说明
    /// </summary>
    public class Stock_Exchange
    {
        //定义变量
        private decimal _ExchangID;
        /// <summary>
        /// Every field below is read and written only through its matching property; the R_ fields
        /// hold cached names and IDs that UpdateRedundanceData looks up from the ID fields.
        /// </summary>
        private string _Code;
        private decimal _InputStockID;
        private decimal _OutputStockID;
        private decimal _InputManagerID;
        private decimal _OutputManagerID;
        private decimal _InputMoney;
        private decimal _OutMoney;
        private DateTime _OutputDate;
        private DateTime _InputDate;
        private String _Note;
        private int _MeterialType;
        private int _InputType;
        private int _State;
        /// <summary>
        /// R_InPhyDepotID and R_OutPhyDepotID are filled from the logical depot lookups and are
        /// then used in turn to look up the physical depot names.
        /// </summary>
        private String _R_InLogicDepotName;
        private decimal _R_InPhyDepotID;
        private String _R_InPhyDepotName;
        private String _R_OutLogicDepotName;
        private String _R_OutPhyDepotName;
        private decimal _R_OutPhyDepotID;
        private String _R_InManagerName;
        private decimal _R_InMasterManagerID;
        private String _R_InMasterManagerName;
        private String _R_OutManagerName;
        private decimal _R_OutMasterManagerID;
        private String _R_OutMasterManagerName;
        private decimal _AccountID;
        private decimal _ProvideMode;
        private decimal _OldExchangeID;
        private decimal _MeterialTypeID;
        private String _R_MeterialTypeName;
        private string _R_MeterialTypeCode;

        /// <summary>
        /// 出库结果信息
        /// </summary>
        public enum CkInfo {
            /// <summary>
            /// The member names themselves are the user-facing message text, because
            /// ExecExchangeOut builds its result string with ToString() on these values.
            /// </summary>
            调拨出库成功,
            库存中没有需要调拨出库的物资,
            库存物资已调拨出库但库存数量不足
        }


        /// <summary>
        /// 锁定
        /// </summary>
        private static object thislock = new object();
        /// <summary>
        /// Separate static locks: thislock is shared by ExecExchangeOut and TestExchangeOut,
        /// lockobject guards ExecExchangeIn, and locktmpobject guards GetSn, so an out step and an
        /// in step do not exclude each other.
        /// </summary>
        private static object lockobject = new object();
        private static object locktmpobject = new object();


        /// <summary>
        /// 读取数据库信息
        /// </summary>
        public Stock_Exchange(decimal ExchangID)
        {
            // Sets the field directly rather than through the property, so a record opened by ID
            // starts with IsChange false.
            IsChange = false;
            IsNewData = false;
            _ExchangID = ExchangID;
        }

        /// <summary>
        /// 添加新信息
        /// </summary>
        public Stock_Exchange()
        {
            // A blank record counts as both new and changed.
            IsNewData = true;
            IsChange = true;
        }

        /// <summary>
        /// Every setter below also sets IsChange to true, including when the same value is assigned
        /// again.
        /// </summary>
        public decimal ExchangID
        {
            set
            {
                _ExchangID = value;
                IsChange = true;
            }
            get
            {
                return _ExchangID;
            }
        }

        public String Code
        {
            set
            {
                _Code = value;
                IsChange = true;
            }
            get
            {
                return _Code;
            }
        }

        public decimal InputStockID
        {
            set
            {
                _InputStockID = value;
                IsChange = true;
            }
            get
            {
                return _InputStockID;
            }
        }

        public decimal OutputStockID
        {
            set
            {
                _OutputStockID = value;
                IsChange = true;
            }
            get
            {
                return _OutputStockID;
            }
        }

        public decimal InputManagerID
        {
            set
            {
                _InputManagerID = value;
                IsChange = true;
            }
            get
            {
                return _InputManagerID;
            }
        }

        public decimal OutputManagerID
        {
            set
            {
                _OutputManagerID = value;
                IsChange = true;
            }
            get
            {
                return _OutputManagerID;
            }
        }

        public decimal InputMoney
        {
            set
            {
                _InputMoney = value;
                IsChange = true;
            }
            get
            {
                return _InputMoney;
            }
        }

        public decimal OutMoney
        {
            set
            {
                _OutMoney = value;
                IsChange = true;
            }
            get
            {
                return _OutMoney;
            }
        }

        public DateTime OutputDate
        {
            set
            {
                _OutputDate = value;
                IsChange = true;
            }
            get
            {
                return _OutputDate;
            }
        }

        public DateTime InputDate
        {
            set
            {
                _InputDate = value;
                IsChange = true;
            }
            get
            {
                return _InputDate;
            }
        }

        public String Note
        {
            set
            {
                _Note = value;
                IsChange = true;
            }
            get
            {
                return _Note;
            }
        }

        public int MeterialType
        {
            set
            {
                _MeterialType = value;
                IsChange = true;
            }
            get
            {
                return _MeterialType;
            }
        }

        public int InputType
        {
            set
            {
                _InputType = value;
                IsChange = true;
            }
            get
            {
                return _InputType;
            }
        }

        public int State
        {
            set
            {
                _State = value;
                IsChange = true;
            }
            get
            {
                return _State;
            }
        }

        public String R_InLogicDepotName
        {
            set
            {
                _R_InLogicDepotName = value;
                IsChange = true;
            }
            get
            {
                return _R_InLogicDepotName;
            }
        }

        public decimal R_InPhyDepotID
        {
            set
            {
                _R_InPhyDepotID = value;
                IsChange = true;
            }
            get
            {
                return _R_InPhyDepotID;
            }
        }

        public String R_InPhyDepotName
        {
            set
            {
                _R_InPhyDepotName = value;
                IsChange = true;
            }
            get
            {
                return _R_InPhyDepotName;
            }
        }

        public String R_OutLogicDepotName
        {
            set
            {
                _R_OutLogicDepotName = value;
                IsChange = true;
            }
            get
            {
                return _R_OutLogicDepotName;
            }
        }

        public String R_OutPhyDepotName
        {
            set
            {
                _R_OutPhyDepotName = value;
                IsChange = true;
            }
            get
            {
                return _R_OutPhyDepotName;
            }
        }

        public decimal R_OutPhyDepotID
        {
            set
            {
                _R_OutPhyDepotID = value;
                IsChange = true;
            }
            get
            {
                return _R_OutPhyDepotID;
            }
        }

        public String R_InManagerName
        {
            set
            {
                _R_InManagerName = value;
                IsChange = true;
            }
            get
            {
                return _R_InManagerName;
            }
        }

        public decimal R_InMasterManagerID
        {
            set
            {
                _R_InMasterManagerID = value;
                IsChange = true;
            }
            get
            {
                return _R_InMasterManagerID;
            }
        }

        public String R_InMasterManagerName
        {
            set
            {
                _R_InMasterManagerName = value;
                IsChange = true;
            }
            get
            {
                return _R_InMasterManagerName;
            }
        }

        public String R_OutManagerName
        {
            set
            {
                _R_OutManagerName = value;
                IsChange = true;
            }
            get
            {
                return _R_OutManagerName;
            }
        }

        public decimal R_OutMasterManagerID
        {
            set
            {
                _R_OutMasterManagerID = value;
                IsChange = true;
            }
            get
            {
                return _R_OutMasterManagerID;
            }
        }

        public String R_OutMasterManagerName
        {
            set
            {
                _R_OutMasterManagerName = value;
                IsChange = true;
            }
            get
            {
                return _R_OutMasterManagerName;
            }
        }

        public decimal AccountID
        {
            set
            {
                _AccountID = value;
                IsChange = true;
            }
            get
            {
                return _AccountID;
            }
        }

        public decimal ProvideMode
        {
            set
            {
                _ProvideMode = value;
                IsChange = true;
            }
            get
            {
                return _ProvideMode;
            }
        }

        public decimal OldExchangeID
        {
            set
            {
                _OldExchangeID = value;
                IsChange = true;
            }
            get
            {
                return _OldExchangeID;
            }
        }

        public decimal MeterialTypeID
        {
            set
            {
                _MeterialTypeID = value;
                IsChange = true;
            }
            get
            {
                return _MeterialTypeID;
            }
        }

        public String R_MeterialTypeName
        {
            set
            {
                _R_MeterialTypeName = value;
                IsChange = true;
            }
            get
            {
                return _R_MeterialTypeName;
            }
        }

        public string R_MeterialTypeCode
        {
            set
            {
                _R_MeterialTypeCode = value;
                IsChange = true;
            }
            get
            {
                return _R_MeterialTypeCode;
            }
        }


        /// <summary>
        /// Backing field for IsChange; only this class can set it, through the property setters and
        /// the constructors.
        /// </summary>
        bool change;
        /// <summary>
        /// 是否改变
        /// </summary>
        public bool IsChange { get => change; private set => change = value; }

        /// <summary>
        /// Backing field for IsNewData; only the constructors set it.
        /// </summary>
        bool newdata;
        /// <summary>
        /// 是否是新数据
        /// </summary>
        public bool IsNewData { get => newdata; private set => newdata = value; }


        /// <summary>
        /// 更新明细金额
        /// </summary>
        public void UpMoney()
        {
            // Recomputes the header totals from the detail rows of this transfer and then hands
            // the record to Stock_ExchangeOP.Edit; it is called at the end of both the out and the
            // in steps.
            Stock_ExchageDetailOP op = new Stock_ExchageDetailOP();
            // Sums over all detail rows with this ExchangeID, so an empty detail list gives 0. The
            // detail rows are fetched twice, once for each total.
            InputMoney = op.GetData(" ExchangeID = " + ExchangID.ToString()).Sum(detail => detail.InputMoney);
            OutMoney = op.GetData(" ExchangeID = " + ExchangID.ToString()).Sum(detail => detail.OutMoney);
            Stock_ExchangeOP.Edit(this);
        }

        /// <summary>
        /// 判断是否已经锁定
        /// </summary>
        /// <returns>是否已经锁定</returns>
        public bool IsLock()
        {
            // Returns true as soon as any detail row exists for this transfer. The query stops at
            // one row, so the number of rows does not change the result.
            string sql = "Select top 1 *  From Stock_ExchageDetail where ExchangeID = " + ExchangID.ToString();
            return DBHelper.CheckDataExists(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql);
        }

        /// <summary>
        /// 调拨出库
        /// </summary>
        public string ExecExchangeOut()
        {
            // Stays empty and is returned as is when the stored record is not in State 0, so an
            // empty string means nothing was done.
            string strResult = "";
            lock (thislock)
            {
                Stock_Exchange exchange;
                // Reloads the stored record to check its State under the lock, but the stock IDs
                // and the final save below use this instance's values.
                exchange = Stock_ExchangeOP.OpenOne(ExchangID);
                if (exchange.State == 0)               //如果未出库
                {
                    Stock_StoreOP storeop = new Stock_StoreOP();
                    Stock_ExchageDetailOP exchangedetailop = new Stock_ExchageDetailOP();

                    Stock_Store store = null;
                    List<Stock_ExchageDetail> exchangelist;

                    // Takes all detail lines of this transfer, then only the store rows in the
                    // source depot whose material appears on this transfer.
                    exchangelist = exchangedetailop.GetData(" ExchangeID=" + ExchangID.ToString());
                    //获得该库房中改出库单中材料的库存信息
                    var storelist = storeop.GetData(" StockDepotID=" + OutputStockID.ToString() + " and MeterialID in (select MeterialID from Stock_ExchageDetail where ExchangeID=" + ExchangID.ToString() + ")");
                    foreach (Stock_ExchageDetail item in exchangelist)
                    {
                        // Matches store rows to the detail line by MeterialID; when several match,
                        // only the first one is used.
                        var storeitems = storelist.Where(storeitem => storeitem.MeterialID == item.MeterialID);
                        if (storeitems.Count() > 0)
                        {
                            store = storeitems.ToList()[0];
                            // The deduction goes ahead even if it drives StockNum below zero. For
                            // example, StockNum 10 at price 5 with ExchangeNum 12 leaves StockNum
                            // -2 and StockMoney -10; the line gets RealNum 12, OutPrice 5 and
                            // OutMoney 60, and a shortage warning is added.
                            store.StockNum -= item.ExchangeNum;
                            // Stock value is recomputed from the current unit price and not
                            // reduced by a separate amount, so StockPrice stays as it was.
                            store.StockMoney = store.StockNum * store.StockPrice;
                            Stock_StoreOP.Edit(store);
                            // The full requested quantity is recorded as moved, and it is priced
                            // at the source store's unit price.
                            item.RealNum = item.ExchangeNum;
                            item.OutPrice = store.StockPrice;
                            if (store.StockNum < 0)
                            {
                                strResult += "<li> " + CkInfo.库存物资已调拨出库但库存数量不足.ToString() + "【" + item.R_MeterialName + "】";
                            }
                        }
                        else
                        {
                            // A material with no store row in the source depot moves nothing and
                            // costs nothing, and it is listed in the result message.
                            item.RealNum = 0;
                            item.OutPrice = 0;
                            strResult += "<li> " + CkInfo.库存中没有需要调拨出库的物资.ToString() + "【" + item.R_MeterialName + "】";
                        }
                        // Line money is quantity times price; it is 0 for a line with no store
                        // row.
                        item.OutMoney = item.RealNum * item.OutPrice;
                        Stock_ExchageDetailOP.Edit(item);
                    }
                    // Marks the record as taken out; the stored State changes only with the Edit
                    // call below.
                    State = 1;      //已经完成一出库
                    // The warnings are HTML list items, so a non-empty strResult here means at
                    // least one line had a problem, and the heading is put in front of them.
                    if (strResult.Length > 0)
                    {
                        strResult = "<ui> 出库成功但存在下面的情况:" + strResult;
                    }
                    else
                    {
                        strResult = CkInfo.调拨出库成功.ToString();
                    }
                    // The save happens before UpMoney, and UpMoney saves again once it has set the
                    // money totals.
                    OutputDate = DateTime.Now;
                    Stock_ExchangeOP.Edit(this);
                    UpMoney();
                }
            }
            return strResult;
        }


        /// <summary>
        /// 测试出库是否可以
        /// </summary>
        /// <returns>是否可以</returns>
        public bool TestExchangeOut()
        {
            // Starts as true, so the method also returns true when the record is not in State 0 or
            // has no detail lines.
            bool hasrow = true;  //出库前，测试是否有库存记录
            lock (thislock)
            {
                Stock_Exchange exchange;
                exchange = Stock_ExchangeOP.OpenOne(ExchangID);
                // Same state check and data fetch as ExecExchangeOut, under the same lock, but
                // nothing is changed.
                if (exchange.State == 0)                       //如果未出库
                {
                    Stock_StoreOP storeop = new Stock_StoreOP();
                    Stock_ExchageDetailOP exchangedetailop = new Stock_ExchageDetailOP();

                    Stock_Store store = null;
                    List<Stock_ExchageDetail> exchangelist;

                    exchangelist = exchangedetailop.GetData(" ExchangeID=" + ExchangID.ToString());
                    //获得该库房中改出库单中材料的库存信息
                    var storelist = storeop.GetData(" StockDepotID=" + OutputStockID.ToString() + " and MeterialID in (select MeterialID from Stock_ExchageDetail where ExchangeID=" + ExchangID.ToString() + ")");

                    foreach (Stock_ExchageDetail item in exchangelist)
                    {
                        var storeitems = storelist.Where(storeitem => storeitem.MeterialID == item.MeterialID);
                        if (storeitems.Count() > 0)
                        {
                            store = storeitems.FirstOrDefault();
                            // Fails as soon as one line asks for more than the first matching
                            // store row holds. For example, StockNum 3 against ExchangeNum 5 gives
                            // false; StockNum 5 against ExchangeNum 5 passes.
                            if (store.StockNum < item.ExchangeNum)
                            {
                                hasrow = false;
                                break;            //出库数量大于库存数量则无法出库
                            }
                        }
                        else
                        {
                            // A material with no store row in the source depot also makes the test
                            // fail, unlike ExecExchangeOut, which still posts such a line with
                            // zero quantity.
                            hasrow = false;
                            break;                //没有库存记录则无法出库
                        }

                    }
                }
            }
            return hasrow;
        }


        /// <summary>
        /// 调拨入库
        /// </summary>
        public void ExecExchangeIn()
        {
            lock (lockobject)
            {
                var exchange = Stock_ExchangeOP.OpenOne(ExchangID);
                // Runs only after a completed out step, so calling it twice, or before
                // ExecExchangeOut, does nothing.
                if (exchange.State == 1)              //如果已出库
                {
                    Stock_StoreOP storeop = new Stock_StoreOP();
                    Stock_ExchageDetailOP exchangedetailop = new Stock_ExchageDetailOP();
                    Stock_Store store = null;
                    // Store rows are taken from the destination depot this time, and quantities
                    // come from RealNum, which the out step filled in.
                    var exchangelist = exchangedetailop.GetData(" ExchangeID=" + ExchangID.ToString());
                    //获得该库房中改出库单中材料的库存信息
                    var storelist = storeop.GetData(" StockDepotID=" + InputStockID.ToString() + " and MeterialID in (select MeterialID from Stock_ExchageDetail where ExchangeID=" + ExchangID.ToString() + ")");
                    foreach (Stock_ExchageDetail item in exchangelist)
                    {
                        var storeitems = storelist.Where(storeitem => storeitem.MeterialID == item.MeterialID);
                        if (storeitems.Count() > 0)
                        {
                            store = storeitems.ToList()[0];

                            // Guards the average-price division below. When the incoming quantity
                            // exactly cancels the stock, for example StockNum -5 plus RealNum 5,
                            // the row is zeroed and StockPrice keeps its old value.
                            if (store.StockNum + item.RealNum == 0)
                            {
                                store.StockNum = 0;
                                store.StockMoney = 0;
                            }
                            else
                            {
                                // Weighted average cost. For example, StockNum 10 with StockMoney
                                // 50, receiving RealNum 5 at OutPrice 8, gives (50 + 40) / 15 = 6,
                                // then StockNum 15 and StockMoney 90.
                                store.StockPrice = (store.StockMoney + item.RealNum * item.OutPrice) / (store.StockNum + item.RealNum);
                                store.StockNum += item.RealNum;
                                store.StockMoney = store.StockNum * store.StockPrice;
                            }
                            Stock_StoreOP.Edit(store);
                            // The line is valued at the store's price after the merge and not at
                            // the price it left the source with; in the zero case that is the
                            // unchanged old price.
                            item.InputPrice = store.StockPrice;
                        }
                        else
                        {
                            // With no destination row, a new store row is created for the
                            // material, using the detail line's InputStockID as depot and the
                            // outgoing price as its price.
                            store = new Stock_Store();
                            store.MeterialID = item.MeterialID;
                            // Copies this transfer's MeterialType onto the new store row, and sets
                            // IsLeasehold to 0 for it.
                            store.R_IsTurnOverMeterial = MeterialType;
                            store.IsLeasehold = 0;
                            store.StockNum = item.RealNum;
                            store.StockPrice = item.OutPrice;
                            store.StockDepotID = item.InputStockID;
                            item.InputPrice = item.OutPrice;
                            Stock_StoreOP.Add(store);
                        }
                        // Line input money uses whichever InputPrice was chosen above.
                        item.InputMoney = item.InputPrice * item.RealNum;
                        Stock_ExchageDetailOP.Edit(item);
                    }

                    // Marks the record as received; as in the out step, Edit saves it before
                    // UpMoney recalculates and saves again.
                    State = 2;        //已经完成入库处理
                    InputDate = DateTime.Now;
                    Stock_ExchangeOP.Edit(this);
                    UpMoney();
                }
            }
        }


        /// <summary>
        /// 删除调拨单
        /// </summary>
        public void ExecDelete()
        {
            // Reversal record: copies the header, adds "R" to the code, negates both money totals,
            // starts at State 0 and points OldExchangeID back at this record.
            Stock_Exchange neg = new Stock_Exchange();
            neg.AccountID = this.AccountID;
            // GetSn skips codes ending in R, so reversal records do not affect later serial
            // numbers.
            neg.Code = this.Code + "R";                  //加一个R
            neg.MeterialType = this.MeterialType;
            neg.InputDate = this.InputDate;
            neg.InputManagerID = this.InputManagerID;
            neg.InputMoney = 0 - this.InputMoney;
            neg.InputStockID = this.InputStockID;
            neg.InputType = this.InputType;
            neg.Note = this.Note;
            neg.OldExchangeID = this.ExchangID;
            neg.OutMoney = 0 - this.OutMoney;
            neg.OutputDate = this.OutputDate;
            neg.OutputManagerID = this.OutputManagerID;
            neg.OutputStockID = this.OutputStockID;
            neg.ProvideMode = this.ProvideMode;
            neg.State = 0;
            neg.MeterialTypeID = this.MeterialTypeID;
            Stock_ExchangeOP.Add(neg);
            // Links the original to itself through OldExchangeID after the reversal has been
            // added.
            this.OldExchangeID = this.ExchangID;
            Stock_ExchangeOP.Edit(this);

            // Replacement record: an unlinked copy of the header with the same amounts, also
            // starting at State 0, which leaves it ready to be taken out again.
            Stock_Exchange nw = new Stock_Exchange();
            nw.AccountID = this.AccountID;
            nw.MeterialType = this.MeterialType;
            nw.InputDate = this.InputDate;
            nw.InputManagerID = this.InputManagerID;
            nw.InputMoney = this.InputMoney;
            nw.InputStockID = this.InputStockID;
            nw.InputType = this.InputType;
            nw.Note = this.Note;
            nw.OldExchangeID = 0;
            nw.OutMoney = this.OutMoney;
            nw.OutputDate = this.OutputDate;
            nw.OutputManagerID = this.OutputManagerID;
            nw.OutputStockID = this.OutputStockID;
            nw.ProvideMode = this.ProvideMode;
            nw.State = 0;
            nw.MeterialTypeID = this.MeterialTypeID;
            // The code is set after Add because GetSn filters on nw.ExchangID and uses
            // nw.OutputDate, so a second Edit is needed to save it.
            Stock_ExchangeOP.Add(nw);
            nw.Code = Base.Code.ExchangeCode((int)nw.GetSn());
            Stock_ExchangeOP.Edit(nw);

            Stock_ExchageDetailOP detailop = new Stock_ExchageDetailOP();
            // Every detail line of the original is copied twice: once negated under the reversal,
            // and once unchanged under the replacement.
            var detaillist = detailop.GetData(" ExchangeID = " + ExchangID.ToString());
            foreach (Stock_ExchageDetail item in detaillist)
            {
                Stock_ExchageDetail negitem = new Stock_ExchageDetail();
                negitem.FactoryID = item.FactoryID;
                negitem.MeterialBreedID = item.MeterialBreedID;
                negitem.MeterialID = item.MeterialID;
                // Quantities and money are negated, but prices are kept, so a price times a
                // negative quantity still gives the negated money.
                negitem.RealNum = -item.RealNum;
                negitem.R_Unit = item.R_Unit;
                negitem.OutPutStockID = item.OutPutStockID;
                negitem.OutPrice = item.OutPrice;
                negitem.OutMoney = -item.OutMoney;
                negitem.InputStockID = item.InputStockID;
                negitem.InputPrice = item.InputPrice;
                negitem.InputMoney = -item.InputMoney;
                negitem.ExchangeNum = -item.ExchangeNum;
                // Ties the negated line to the reversal using neg.ExchangID as it stands after
                // Stock_ExchangeOP.Add.
                negitem.ExchangeID = neg.ExchangID;
                negitem.OutPutDate = item.OutPutDate;
                negitem.InputDate = item.InputDate;
                Stock_ExchageDetailOP.Add(negitem);

                Stock_ExchageDetail newitem = new Stock_ExchageDetail();
                newitem.FactoryID = item.FactoryID;
                newitem.MeterialBreedID = item.MeterialBreedID;
                newitem.MeterialID = item.MeterialID;
                newitem.RealNum = item.RealNum;
                newitem.R_Unit = item.R_Unit;
                newitem.OutPutStockID = item.OutPutStockID;
                newitem.OutPrice = item.OutPrice;
                newitem.OutMoney = item.OutMoney;
                newitem.InputStockID = item.InputStockID;
                newitem.InputPrice = item.InputPrice;
                newitem.InputMoney = item.InputMoney;
                newitem.ExchangeNum = item.ExchangeNum;
                newitem.ExchangeID = nw.ExchangID;
                newitem.OutPutDate = item.OutPutDate;
                newitem.InputDate = item.InputDate;
                Stock_ExchageDetailOP.Add(newitem);
            }

            // Replays on the reversal only the steps the original had completed; nothing is
            // replayed when State is 0. With a negative ExchangeNum, ExecExchangeOut subtracts a
            // negative amount, so 5 units that left the source go back into it.
            if (State == 1)
            {
                neg.ExecExchangeOut();      //出库
            }
            if (State == 2)
            {
                // Both steps run in order because ExecExchangeIn acts only once the reversal's
                // stored State is 1; the negative RealNum then takes the units back out of the
                // destination stock.
                neg.ExecExchangeOut();
                neg.ExecExchangeIn();       //入库
            }
        }

        /// <summary>
        /// 返回流水号
        /// </summary>
        public decimal GetSn()
        {
            // Serial numbers restart each month of OutputDate: the method finds the latest earlier
            // record (by ExchangID) in that year and month whose code does not end in R, and adds
            // one to its number.
            lock (locktmpobject)
            {
                int year = OutputDate.Year;
                int month = OutputDate.Month;
                // Stays 0 when no earlier record is found, so the first record of a month gets 1.
                decimal result = 0;
                string resultstr = "";
                var sql = "Select top 1 Code from Stock_Exchange where year(OutputDate)=" + year + " and month(OutputDate)=" + month + " and ExchangID<" + ExchangID.ToString() + " and Code not like '%R' order by ExchangID desc ";
                var ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            resultstr = ds.Tables[0].Rows[0][0].ToString();
                            // The number is read from the trimmed code, starting at the prefix
                            // length plus 4, for ExchangeCodeSize characters. For example, with a
                            // 2-character prefix and a size of 4, characters 6 to 9 are read;
                            // "0007" parses to 7, so 8 is returned. A code too short or not
                            // numeric at that place throws.
                            result = decimal.Parse(resultstr.Trim().Substring(Config.Stock_ExchangePreCode.Length + 4, int.Parse(Config.ExchangeCodeSize.ToString())));
                        }
                    }
                }
                return ++result;
            }
        }


        /// <summary>
        /// 根据ID的关联关系更新冗余数据。
        /// </summary>
        public void UpdateRedundanceData()
        {
            // Each lookup runs only for a positive ID; if a lookup returns null, the cached values
            // keep whatever they held before.
            if (MeterialTypeID > 0)
            {
                Stock_MeterialType item1 = Stock_MeterialTypeOP.OpenOne(MeterialTypeID);
                if (item1 != null)
                {
                    R_MeterialTypeCode = item1.Code;
                    R_MeterialTypeName = item1.TypeName;
                }
            }
            // Must run before the physical-depot and master-manager lookups below, because it
            // fills R_InPhyDepotID and R_InMasterManagerID, which those lookups test.
            if (InputStockID > 0)
            {
                Stock_LogicDepot item1 = new Stock_LogicDepot();
                // The decimal ID is cast to int for the lookup, which drops any fractional part.
                item1 = Stock_LogicDepotOP.OpenOne((int)InputStockID);
                if (item1 != null)
                {
                    R_InLogicDepotName = item1.Name;
                    R_InPhyDepotID = item1.PDID;
                    R_InMasterManagerID = item1.MasterManagerID;
                }
            }

            if (R_InPhyDepotID > 0)
            {
                Stock_PhysicsDepot item1 = new Stock_PhysicsDepot();
                item1 = Stock_PhysicsDepotOP.OpenOne((int)R_InPhyDepotID);
                if (item1 != null)
                {
                    R_InPhyDepotName = item1.Name;
                }
            }

            // Same chain for the source side: the logical depot supplies R_OutPhyDepotID and
            // R_OutMasterManagerID for the lookups that follow.
            if (OutputStockID > 0)
            {
                Stock_LogicDepot item1 = new Stock_LogicDepot();
                item1 = Stock_LogicDepotOP.OpenOne((int)OutputStockID);
                if (item1 != null)
                {
                    R_OutLogicDepotName = item1.Name;
                    R_OutMasterManagerID = item1.MasterManagerID;
                    R_OutPhyDepotID = item1.PDID;
                }
            }

            if (R_OutPhyDepotID > 0)
            {
                Stock_PhysicsDepot item1 = new Stock_PhysicsDepot();
                item1 = Stock_PhysicsDepotOP.OpenOne((int)R_OutPhyDepotID);
                if (item1 != null)
                {
                    R_OutPhyDepotName = item1.Name;
                }
            }

            // Manager names are looked up separately for the two handling managers and the two
            // depot master managers, all through Stock_ManagerOP.
            if (InputManagerID > 0)
            {
                Stock_Manager item1 = new Stock_Manager();
                item1 = Stock_ManagerOP.OpenOne((int)InputManagerID);
                if (item1 != null)
                {
                    R_InManagerName = item1.Name;
                }
            }

            if (OutputManagerID > 0)
            {
                Stock_Manager item1 = new Stock_Manager();
                item1 = Stock_ManagerOP.OpenOne((int)OutputManagerID);
                if (item1 != null)
                {
                    R_OutManagerName = item1.Name;
                }
            }

            // Uses the master-manager ID just taken from the input depot, or the value it held
            // before when that depot was not found.
            if (R_InMasterManagerID > 0)
            {
                Stock_Manager item1 = new Stock_Manager();
                item1 = Stock_ManagerOP.OpenOne((int)R_InMasterManagerID);
                if (item1 != null)
                {
                    R_InMasterManagerName = item1.Name;
                }
            }

            if (R_OutMasterManagerID > 0)
            {
                Stock_Manager item1 = new Stock_Manager();
                item1 = Stock_ManagerOP.OpenOne((int)R_OutMasterManagerID);
                if (item1 != null)
                {
                    R_OutMasterManagerName = item1.Name;
                }
            }
        }

        public void UpdateRedundanceDataToTable()
        {
            // Copies this record's Code into the R_Code column of all its detail rows. Code must
            // not be null, because Code.ToString() is called.
            string strexec = "";
            // Single quotes in the code are doubled so they stay inside the SQL string literal.
            strexec += " Update Stock_ExchageDetail set R_Code='" + Code.ToString().Replace("'", "''") + "' where ExchangeID=" + ExchangID.ToString();
            DBHelper.ExecCommand(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strexec);
        }
    }
}
