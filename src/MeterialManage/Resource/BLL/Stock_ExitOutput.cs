/*
 * Holds one stock exit order record with change tracking and runs the stock operations on it.
 * Every property setter marks the record changed, and the classes ending in OP load and save the
 * order and its detail rows. ExecCK deducts each detail's quantity from the stock rows of the
 * order's logic depot and marks the order done. TestCk runs the same lookup without writing
 * anything. DeleteCk builds a negative reversal order, which it executes at once, plus a fresh
 * unexecuted copy of the original. GetSn derives a monthly sequence number from the latest earlier
 * code, and the two UpdateRedundance methods copy related names and codes into cached fields and
 * detail rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 物资出库单
    /// </summary>
    public class Stock_ExitOutput
    { 
        #region Model
        private decimal _ExitOutputID;
        private string _Code;
        private DateTime _OutDate;
        private decimal _LogicStockID;
        private decimal _ProviderID;
        private decimal _ManagerID;
        private decimal _Money;
        private string _ExitType;
        private string _Reason;
        private int _MeterialType;
        private string _Note;
        /// <summary>
        /// The R_ fields are cached copies of related records' names, codes and IDs;
        /// UpdateRedundanceData fills them from the ID fields.
        /// </summary>
        private string _R_LogicDepotName;
        private string _R_PhyDepotName;
        private decimal _R_PhyDepotID;
        private string _R_ManagerName;
        private decimal _R_MasterManagerID;
        private string _R_MasterManagerName;
        private string _R_ProviderName;
        private string _R_ProviderCode;
        private decimal _AccountID;
        private int _ProvideMode;
        private int _State;
        /// <summary>
        /// Links orders to each other: a reversal built by DeleteCk points to the original, the
        /// original then points to itself to mark it as reversed, and the fresh copy gets 0.
        /// </summary>
        private decimal _OutExitOutPutID;
        private decimal _MeterialTypeID;
        private string _R_MeterialTypeName;
        private string _R_MeterialTypeCode;

        /// <summary>
        /// Wraps an existing record by ID: it starts unchanged and not new, and all other fields
        /// keep their defaults until set, so setting any property afterwards flips IsChange.
        /// </summary>
        public Stock_ExitOutput(decimal ExitOutputID)
        {
            this.IsChange = false;
            this.IsNewData = false;
            this._ExitOutputID = ExitOutputID;
        }

        /// <summary>
        /// Starts a record that is both new and changed; DeleteCk uses this form for the orders it
        /// passes to Stock_ExitOutputOP.Add.
        /// </summary>
        public Stock_ExitOutput()
        {
            this.IsNewData = true;
            this.IsChange = true;
        }

        public decimal ExitOutputID
        {
            set { this._ExitOutputID = value; this.IsChange = true; }
            get { return this._ExitOutputID; }
        }

        public string Code
        {
            set { this._Code = value; this.IsChange = true; }
            get { return this._Code; }
        }

        public DateTime OutDate
        {
            set { this._OutDate = value; this.IsChange = true; }
            get { return this._OutDate; }
        }

        public decimal LogicStockID
        {
            set { this._LogicStockID = value; this.IsChange = true; }
            get { return this._LogicStockID; }
        }

        public decimal ProviderID
        {
            set { this._ProviderID = value; this.IsChange = true; }
            get { return this._ProviderID; }
        }

        public decimal ManagerID
        {
            set { this._ManagerID = value; this.IsChange = true; }
            get { return this._ManagerID; }
        }

        public decimal Money
        {
            set { this._Money = value; this.IsChange = true; }
            get { return this._Money; }
        }

        public string ExitType
        {
            set { this._ExitType = value; this.IsChange = true; }
            get { return this._ExitType; }
        }
        /// <summary>
        /// 领域原因
        /// </summary>
        public string Reason
        {
            set { this._Reason = value; this.IsChange = true; }
            get { return this._Reason; }
        }

        public int MeterialType
        {
            set { this._MeterialType = value; this.IsChange = true; }
            get { return this._MeterialType; }
        }

        public string Note
        {
            set { this._Note = value; this.IsChange = true; }
            get { return this._Note; }
        }

        /// <summary>
        /// 逻辑仓库名称
        /// </summary>
        public string R_LogicDepotName
        {
            set { this._R_LogicDepotName = value; this.IsChange = true; }
            get { return this._R_LogicDepotName; }
        }

        /// <summary>
        /// 物理仓库名称
        /// </summary>
        public string R_PhyDepotName
        {
            set { this._R_PhyDepotName = value; this.IsChange = true; }
            get { return this._R_PhyDepotName; }
        }

        /// <summary>
        /// 物理仓库ID
        /// </summary>
        public decimal R_PhyDepotID
        {
            set { this._R_PhyDepotID = value; this.IsChange = true; }
            get { return this._R_PhyDepotID; }
        }

        public string R_ManagerName
        {
            set { this._R_ManagerName = value; this.IsChange = true; }
            get { return this._R_ManagerName; }
        }

        /// <summary>
        /// 仓管员ID
        /// </summary>
        public decimal R_MasterManagerID
        {
            set { this._R_MasterManagerID = value; this.IsChange = true; }
            get { return this._R_MasterManagerID; }
        }

        public string R_MasterManagerName
        {
            set { this._R_MasterManagerName = value; this.IsChange = true; }
            get { return this._R_MasterManagerName; }
        }

        public string R_ProviderName
        {
            set { this._R_ProviderName = value; this.IsChange = true; }
            get { return this._R_ProviderName; }
        }

        public string R_ProviderCode
        {
            set { this._R_ProviderCode = value; this.IsChange = true; }
            get { return this._R_ProviderCode; }
        }

        public decimal AccountID
        {
            set { this._AccountID = value; this.IsChange = true; }
            get { return this._AccountID; }
        }

        public int ProvideMode
        {
            set { this._ProvideMode = value; this.IsChange = true; }
            get { return this._ProvideMode; }
        }

        public int State
        {
            set { this._State = value; this.IsChange = true; }
            get { return this._State; }
        }

        public decimal OutExitOutPutID
        {
            set { this._OutExitOutPutID = value; this.IsChange = true; }
            get { return this._OutExitOutPutID; }
        }

        public decimal MeterialTypeID
        {
            set { this._MeterialTypeID = value; this.IsChange = true; }
            get { return this._MeterialTypeID; }
        }

        public string R_MeterialTypeName
        {
            set { this._R_MeterialTypeName = value; this.IsChange = true; }
            get { return this._R_MeterialTypeName; }
        }

        public string R_MeterialTypeCode
        {
            set { this._R_MeterialTypeCode = value; this.IsChange = true; }
            get { return this._R_MeterialTypeCode; }
        }

        /// <summary>
        /// Set to true by every property setter, including setters used while filling in a loaded
        /// record; only the ID constructor starts it at false, and nothing in this class resets it.
        /// </summary>
        public bool IsChange { get; private set; }

        /// <summary>
        /// True only for records made with the parameterless constructor.
        /// </summary>
        public bool IsNewData { get; private set; }

        #endregion Model
        #region 修改出库单中物资金额汇总

        /// <summary>
        /// 修改出库单中物资金额汇总
        /// </summary>
        public void UpMoney()
        {
            Stock_ExitOutDetailOP eod = new Stock_ExitOutDetailOP();
            // Sums the Money of every detail row of this order and saves the order; with no detail
            // rows the LINQ Sum gives 0, so the total becomes 0.
            this.Money = eod.GetData(" ExitOutputID =" + this.ExitOutputID).Sum(a=>a.Money);
            Stock_ExitOutputOP.Edit(this);
        }

        #endregion 修改出库单中物资金额汇总

        #region 检查出库单是否允许修改出库物资
        /// <summary>
        /// 检查出库单是否允许修改出库物资,已经出库则不允许修改
        /// </summary>
        /// <returns>true表示已经出库,不能修改</returns>
        public bool IsLock()
        {
            // Returns true as soon as one detail row exists for this order, whatever State holds;
            // an order with no detail rows is never locked.
            string sql = "Select top 1 *  From Stock_ExitOutDetail where ExitOutputID = " + this.ExitOutputID;
            return Comm.DBHelper.CheckDataExists(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
        }
        #endregion 检查出库单是否允许修改出库物资

        #region 执行出库操作
        /// <summary>
        /// 执行出库操作
        /// </summary>
        public string ExecCK()
        {
            string CheckRes = "";
            // The static lock is shared with TestCk across all instances in this process, so a
            // check and an execution cannot interleave here; it does not cover other processes
            // writing the same tables.
            lock (thislock)
            {
                // Re-reads the stored order instead of trusting this instance, so an order already
                // saved with State 1 is skipped and the method returns an empty string; this is
                // what keeps a second call from deducting stock twice.
                Stock_ExitOutput ckd = Stock_ExitOutputOP.OpenOne(this.ExitOutputID);
                if (ckd.State == 0)
                {
                    Stock_StoreOP sp = new Stock_StoreOP();
                    Stock_ExitOutDetailOP eo = new Stock_ExitOutDetailOP();
                    Stock_Store store = null;
                    List<Stock_ExitOutDetail> lit = eo.GetData(" ExitOutputID=" + this.ExitOutputID);
                    // Loads, in one query, the stock rows of this order's logic depot for just the
                    // materials named in its details.
                    List<Stock_Store> slit = sp.GetData(" StockDepotID=" + this.LogicStockID + " and MeterialID in (select MeterialID from Stock_ExitOutDetail where ExitOutputID=" + this.ExitOutputID + ")");
                    foreach (Stock_ExitOutDetail item in lit)
                    {
                        IEnumerable<Stock_Store> res = from storeitem in slit where storeitem.MeterialID == item.MeterialID select storeitem;
                        if (res.Count() > 0)
                        {
                            // Takes the first matching stock row. The objects in slit are reused,
                            // so when two details name the same material the second deduction
                            // starts from the already reduced count: stock 10 with details of 4
                            // and 3 ends at 3.
                            store = res.ToList()[0];
                            // Stock is deducted even when it goes below zero, and StockMoney is
                            // recomputed at the stored price: stock 10, Num 12, price 5 gives
                            // StockNum -2, StockMoney -10 and a shortage note.
                            store.StockNum = store.StockNum - item.Num;
                            store.StockMoney = store.StockNum * store.StockPrice;
                            Stock_StoreOP.Edit(store);
                            item.RealNum = item.Num;
                            if (store.StockNum < 0)
                            {
                                CheckRes += "<li> " + CkInfo.库存物资出库但库存数量不足.ToString() + "【" + item.R_MeterialName + "】";
                            }
                        }
                        else
                        {
                            // A material with no stock row in this depot is not deducted; RealNum
                            // is set to 0, and DeleteCk later uses that as the quantity to return.
                            item.RealNum = 0;
                            CheckRes += "<li> " + CkInfo.库存中没有需要出库的物资.ToString() + "【" + item.R_MeterialName + "】";
                        }
                        // Every detail is saved, matched or not, so RealNum records what was
                        // actually taken.
                        Stock_ExitOutDetailOP.Edit(item);
                    }
                    // The order is marked done even when some lines were short or missing; the
                    // notes in CheckRes are the only report of that.
                    this.State = 1;
                    if (CheckRes.Length > 0)
                    {
                        // The result is markup text: a heading followed by one <li> entry per
                        // problem line, each built from a CkInfo member name and the material
                        // name.
                        CheckRes = "<ui> 出库成功但存在下面的情况:" + CheckRes;
                    }
                    else
                    {
                        // With no problems the result is just the name of the CkInfo success
                        // member.
                        CheckRes = CkInfo.出库成功.ToString();
                    }
                    // Saves this instance rather than the reloaded ckd, so any unsaved changes on
                    // this object are written together with the new State.
                    Stock_ExitOutputOP.Edit(this);
                }
            }
            return CheckRes;
        }
        #endregion 执行出库操作
        #region 测试出库单是否可以出库

        /// <summary>
        /// 测试出库单是否可以出库
        /// </summary>
        /// <returns>返回true表示可以出库</returns>
        public bool TestCk() 
        {
            // Starts as true, so an order whose stored State is not 0, or one with no detail rows,
            // is reported as able to go out.
            bool result = true;
            lock (thislock)
            {
                Stock_ExitOutput ckd = Stock_ExitOutputOP.OpenOne(this.ExitOutputID);
                if (ckd.State == 0)
                {
                    Stock_StoreOP sp = new Stock_StoreOP();
                    Stock_ExitOutDetailOP eo = new Stock_ExitOutDetailOP();
                    Stock_Store store = null;
                    List<Stock_ExitOutDetail> lit = eo.GetData(" ExitOutputID=" + this.ExitOutputID);
                    List<Stock_Store> slit = sp.GetData(" StockDepotID=" + this.LogicStockID + " and MeterialID in (select MeterialID from Stock_ExitOutDetail where ExitOutputID=" + this.ExitOutputID + ")");
                    foreach (Stock_ExitOutDetail item in lit)
                    {
                        IEnumerable<Stock_Store> res = from storeitem in slit where storeitem.MeterialID == item.MeterialID select storeitem;
                        if (res.Count() > 0)
                        {
                            store = res.FirstOrDefault();
                            // Each detail is compared against the stored count on its own and
                            // nothing is deducted, so two details of 6 against stock 10 both pass.
                            if (store.StockNum < item.Num)
                            {
                                // Stops at the first line that is short or has no stock row in
                                // this depot.
                                result = false;
                                break;
                            }
                        }
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        #endregion 测试出库单是否可以出库
        #region 反出库
        /// <summary>
        /// 反出库
        /// </summary>
        public void DeleteCk() 
        {
            // Builds the reversal order from this order's header values, left in State 0 so ExecCK
            // below will process it.
            Stock_ExitOutput ctmp = new Stock_ExitOutput();
            ctmp.AccountID = this.AccountID;
            ctmp.Code = this.Code+"R" ;//反出库单的编号就是出库单的编号在最后面加上R就可以了。
            ctmp.MeterialType = this.MeterialType;
            ctmp.OutDate =this.OutDate;
            ctmp.ProvideMode = this.ProvideMode;
            ctmp.Money = 0-this.Money;//反出库单的金额应该是原出库单金额的负值，方便汇总统计，实际金额应该是0。
            ctmp.OutExitOutPutID = this.ExitOutputID;//指向原出库单
            ctmp.ProviderID = this.ProviderID;
            ctmp.State = 0;
            ctmp.LogicStockID = this.LogicStockID;
            ctmp.ManagerID = this.ManagerID;
            ctmp.ExitType = this.ExitType;
            ctmp.Note = this.Note;
            ctmp.Reason = this.Reason;
            ctmp.MeterialTypeID = this.MeterialTypeID;
            Stock_ExitOutputOP.Add(ctmp);
            //原出库单还原编码revert code,不允许再反出库。
            this.OutExitOutPutID = this.ExitOutputID;
            Stock_ExitOutputOP.Edit(this);

            // Builds a fresh copy of the original with the same positive total and no link; it
            // stays in State 0 and is not executed here.
            Stock_ExitOutput ctmp1 = new Stock_ExitOutput();
            ctmp1.AccountID = this.AccountID;
            ctmp1.MeterialType = this.MeterialType;
            ctmp1.OutDate = this.OutDate;
            ctmp1.ProvideMode = this.ProvideMode;
            ctmp1.Money = this.Money;
            ctmp1.OutExitOutPutID = 0;
            ctmp1.ProviderID = this.ProviderID;
            ctmp1.State = 0;
            ctmp1.LogicStockID = this.LogicStockID;
            ctmp1.ManagerID = this.ManagerID;
            ctmp1.ExitType = this.ExitType;
            ctmp1.Note = this.Note;
            ctmp1.Reason = this.Reason;
            ctmp1.MeterialTypeID = this.MeterialTypeID;
            Stock_ExitOutputOP.Add(ctmp1);
            // The code is computed only after Add, because GetSn reads this record's ExitOutputID
            // and OutDate to find the latest earlier code in the same month; the second Edit then
            // saves it.
            ctmp1.Code =  JALSALIA.MeterialManage.Base.Code.ExitOutputCode((int)ctmp1.GetSn());
            Stock_ExitOutputOP.Edit(ctmp1);


            //处理出库单清单
            foreach (Stock_ExitOutDetail vo in (new Stock_ExitOutDetailOP()).GetData(" ExitOutputID = " + this.ExitOutputID)) 
            {
                 // Reversal detail: Num is the negated RealNum of the original, so only what was
                 // actually taken goes back, and RealNum starts at 0 for ExecCK to fill.
                 Stock_ExitOutDetail vol11 = new Stock_ExitOutDetail();
                 vol11.ExitOutPutID = ctmp.ExitOutputID;
                 vol11.MeterialID = vo.MeterialID;
                 vol11.Money = 0-vo.Money;
                 vol11.Note = vo.Note;
                 vol11.Num = 0 - vo.RealNum;
                 vol11.Price = vo.Price;
                 vol11.R_BreedID = vo.R_BreedID;
                 vol11.R_ExitCode = ctmp.Code;
                 vol11.R_IsTurnOverMeterial = vo.R_IsTurnOverMeterial;
                 vol11.R_LogicDepotID = vo.R_LogicDepotID;
                 vol11.RealNum = 0;
                 vol11.ExitOutPutDate = vo.ExitOutPutDate;
                 Stock_ExitOutDetailOP.Add(vol11);
                 // Copy detail: Num is the original RealNum, so a line that found no stock
                 // (RealNum 0) is copied with quantity 0, while Money is copied unchanged.
                 Stock_ExitOutDetail vol = new Stock_ExitOutDetail();
                 vol.ExitOutPutID = ctmp1.ExitOutputID;
                 vol.MeterialID = vo.MeterialID;
                 vol.Money = vo.Money;
                 vol.Note = vo.Note;
                 vol.Num =  vo.RealNum ;
                 vol.Price = vo.Price;
                 vol.R_BreedID = vo.R_BreedID;
                 vol.R_ExitCode = ctmp1.Code;
                 vol.R_IsTurnOverMeterial = vo.R_IsTurnOverMeterial;
                 vol.R_LogicDepotID = vo.R_LogicDepotID;
                 vol.RealNum = 0;
                 vol.ExitOutPutDate = vo.ExitOutPutDate;
                 Stock_ExitOutDetailOP.Add(vol);
            }
            // Executing the reversal subtracts negative quantities, which puts stock back: RealNum
            // 5 on a stock of 3 becomes Num -5 and leaves 3 - (-5) = 8. Only the reversal is
            // executed; the copy stays pending.
            ctmp.ExecCK();
           
            
        }

        #endregion 反出库

        #region 获取序号
        /// <summary>
        /// 获取序号
        /// </summary>
        public decimal GetSn()
        {
            // Uses its own static lock, separate from the one ExecCK and TestCk take, so number
            // lookups serialize only against each other within this process.
            lock (locktmpobject) 
            {
                decimal sn = 0;
                string tmpstr = "";
                // Finds the code of the latest order with a smaller ID in the same year and month
                // as OutDate, skipping codes ending in R so reversals do not advance the sequence.
                string SqlStr = "Select top 1 Code from Stock_ExitOutput where year(OutDate)="+OutDate.Year+" and month(OutDate)="+OutDate.Month+" and ExitOutputID<"+this.ExitOutputID+" and Code not like '%R' order by ExitOutputID desc ";
                DataSet ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SqlStr);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            tmpstr = ds.Tables[0].Rows[0][0].ToString();
                            // The sequence digits start after the configured prefix plus 4
                            // characters and run for ExitCkCodeSize characters: with a prefix of
                            // length 2 and a size of 4, characters 6 to 9 are parsed, and 0007
                            // there yields 8. A code too short for that range, or not numeric
                            // there, makes Substring or decimal.Parse throw.
                            sn = decimal.Parse(tmpstr.Trim().Substring(Comm.Config.Stock_ExitOutputPreCode.Length + 4, Comm.Config.ExitCkCodeSize));
                        }
                    }
                }
                // With no earlier code in the month, sn stays 0 and the first number is 1.
                return sn + 1;
            }
        }
        #endregion 获取序号

        #region 更新冗余数据到数据库
        /// <summary>
        /// 更新冗余数据到数据库
        /// </summary>
        public void UpdateRedundanceData()
        {
            // Each lookup runs only for an ID above 0 and overwrites fields only when the record
            // is found; otherwise the cached values stay as they were. Nothing is saved here, but
            // the setters mark the record changed.
            if (this.MeterialTypeID > 0)
            {
                var tmpMT = Stock_MeterialTypeOP.OpenOne(this.MeterialTypeID);
                if (tmpMT != null)
                {
                    this.R_MeterialTypeCode = tmpMT.Code;
                    this.R_MeterialTypeName = tmpMT.TypeName;
                }
            }
            if (this.ProviderID > 0)
            {
                var tmpPro = Stock_ProviderOP.OpenOne(this.ProviderID);
                if (tmpPro != null)
                {
                    this.R_ProviderCode = tmpPro.Code;
                    this.R_ProviderName = tmpPro.Name;
                }
            }
            // Must run before the two blocks below, because it sets R_PhyDepotID and
            // R_MasterManagerID, which they read to fetch the physical depot name and the master
            // manager name.
            if (this.LogicStockID > 0)
            {
                // The decimal IDs are cast to int for these lookups, dropping any fractional part.
                var tmpLD = Stock_LogicDepotOP.OpenOne((int)this.LogicStockID);
                if (tmpLD != null)
                {
                    this.R_LogicDepotName = tmpLD.Name;
                    this.R_PhyDepotID = tmpLD.PDID;
                    this.R_MasterManagerID = tmpLD.MasterManagerID;
                }
            }
            if (this.R_PhyDepotID > 0)
            {
                var tmpPD = Stock_PhysicsDepotOP.OpenOne((int)this.R_PhyDepotID);
                if (tmpPD != null)
                {
                    this.R_PhyDepotName = tmpPD.Name;
                }
            }
            if (this.R_MasterManagerID > 0)
            {
                var tmpMM = Stock_ManagerOP.OpenOne((int)this.R_MasterManagerID);
                if (tmpMM != null)
                {
                    this.R_MasterManagerName = tmpMM.Name;
                }
            }
            if (this.ManagerID > 0)
            {
                var tmpMA = Stock_ManagerOP.OpenOne((int)this.ManagerID);
                if (tmpMA != null)
                {
                    this.R_ManagerName = tmpMA.Name;
                }
            }
        }
        #endregion  更新冗余数据到数据库

        #region 更新冗余数据到子表

        /// <summary>
        /// 更新冗余数据到子表
        /// </summary>
        public void UpdateRedundanceDataToTable() 
        {
            string tmpstr = "";
            // Writes this order's code into every detail row of the order, doubling single quotes
            // for the SQL literal; a null Code is written as an empty string.
            tmpstr = "Update Stock_ExitOutDetail set R_ExitCode='" + (this.Code ?? "").Replace("'", "''") + "' where ExitOutPutID=" + this.ExitOutputID;
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), tmpstr);
 
        }

        #endregion

        /// <summary>
        /// The member names are the message text: ExecCK puts them into its result with ToString,
        /// so renaming a member changes the message; the numeric values are not read in this class.
        /// </summary>
        public enum CkInfo
        {
            出库成功 =0,
            库存中没有需要出库的物资 = 1,
            库存物资出库但库存数量不足 = 2            
        }

        /// <summary>
        /// Static, so it is shared by every instance in the process.
        /// </summary>
        private static object thislock = new object();

        /// <summary>
        /// Guards GetSn only.
        /// </summary>
        private static Object locktmpobject = new Object(); 
  }
}
