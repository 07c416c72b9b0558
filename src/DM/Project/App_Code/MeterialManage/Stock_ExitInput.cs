/*
 * Holds one material-return record in memory and the operations that post it to stock, reverse it,
 * number it and fill in its copied lookup names. Every public setter marks the object as changed.
 * The parameterless constructor also marks it as new. ExecExitRK adds each detail line's quantity
 * to the stock rows of the depot in StockID, then sets State to 1 so the record is not posted
 * twice. ExecDeleteExitRK builds a negated "R" copy and a fresh positive copy of the record and
 * its details, then posts the negated copy through ExecExitRK. GetSn supplies the serial number
 * for the positive copy's code.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.MeterialManage.Base;
using Comm;
/// <summary>
/// JALSALIA.MeterialManage.Stock_ExitInput 退料Entity
/// </summary>
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// The class is both the entity and a small service layer; persistence goes through
    /// Stock_ExitInputOP, and detail lines live in Stock_ExitInputDetail rows keyed by ExitInputID.
    /// </summary>
    public class Stock_ExitInput
    {
        private  decimal _ExitInputID;
        private  string  _Code;
        private  DateTime  _InputDate;
        private  string  _UnitName;
        private  decimal  _Money;
        private  decimal  _StockID;
        private  decimal  _StockManagerID;
        private  string  _Note;
        private  string  _InputMember;
        private  string  _Reson;
        private  string  _ExitInputType;
        private  int  _MeterialType;
        private  decimal  _R_MasterManagerID;
        private  string  _R_MasterManagerName;
        private  string  _R_ManagerName;
        private  decimal  _R_ProjectID;
        private  string  _R_ProjectName;
        private  decimal  _AccoutID;
        private  decimal  _R_PhyDepotID;
        private  string  _R_LogicDepotName;
        private  string  _R_PhyDepotName;
        /// <summary>
        /// 0 means not yet posted to stock; ExecExitRK only acts on a stored State of 0 and changes
        /// it to 1.
        /// </summary>
        private  int  _State= 0;
        /// <summary>
        /// Links reversal records: the negated copy stores the source record's ID here, the source
        /// stores its own ID, and the replacement copy stores 0.
        /// </summary>
        private  decimal  _OldExitInputID;
        private  decimal  _MeterialTypeID;
        private  string  _R_MeterialTypeName;
        private string _R_MeterialTypeCode;
        /// <summary>
        /// Backing field for IsChange; only the ID constructor sets it false, and every public
        /// setter sets it true.
        /// </summary>
        private bool change;
        private bool bNew;

        /// <summary>
        /// Static, so ExecExitRK calls on any instance in the process run one at a time.
        /// </summary>
        private static readonly object thislock = new object();
        /// <summary>
        /// Per-instance, so it only serializes GetSn calls made on the same object, not numbering
        /// across different records.
        /// </summary>
        private object locktmpobject = new object();

        /// <summary>
        /// Used for an existing record: only the ID is assigned, straight into the field so the
        /// object stays unchanged; the other fields keep their defaults until loaded.
        /// </summary>
        public Stock_ExitInput(decimal ExitInputID)
        {
            IsChange = false;
            IsNewData = false;
            _ExitInputID=ExitInputID;
        }

        /// <summary>
        /// A new record starts both new and changed, so it is treated as needing to be saved.
        /// </summary>
        public Stock_ExitInput()
        {
            IsNewData = true;
            IsChange = true;
        }

        public decimal ExitInputID
        {
            get { return _ExitInputID; }
            set { _ExitInputID = value; IsChange = true; }
        }

        public string Code
        {
            get { return _Code; }
            set { _Code = value; IsChange = true; }
        }

        public DateTime InputDate
        {
            get { return _InputDate; }
            set { _InputDate = value; IsChange = true; }
        }

        public string UnitName
        {
            get { return _UnitName; }
            set { _UnitName = value; IsChange = true; }
        }

        public decimal Money
        {
            get { return _Money; }
            set { _Money = value; IsChange = true; }
        }

        public decimal StockID
        {
            get { return _StockID; }
            set { _StockID = value; IsChange = true; }
        }

        public decimal StockManagerID
        {
            get { return _StockManagerID; }
            set { _StockManagerID = value; IsChange = true; }
        }

        public string Note
        {
            get { return _Note; }
            set { _Note = value; IsChange = true; }
        }

        public string InputMember
        {
            get { return _InputMember; }
            set { _InputMember = value; IsChange = true; }
        }

        public string Reson
        {
            get { return _Reson; }
            set { _Reson = value; IsChange = true; }
        }

        public string ExitInputType
        {
            get { return _ExitInputType; }
            set { _ExitInputType = value; IsChange = true; }
        }

        public int MeterialType
        {
            get { return _MeterialType; }
            set { _MeterialType = value; IsChange = true; }
        }

        public decimal R_MasterManagerID
        {
            get { return _R_MasterManagerID; }
            set { _R_MasterManagerID = value; IsChange = true; }
        }

        public string R_MasterManagerName
        {
            get { return _R_MasterManagerName; }
            set { _R_MasterManagerName = value; IsChange = true; }
        }

        public string R_ManagerName
        {
            get { return _R_ManagerName; }
            set { _R_ManagerName = value; IsChange = true; }
        }

        public decimal R_ProjectID
        {
            get { return _R_ProjectID; }
            set { _R_ProjectID = value; IsChange = true; }
        }

        public string R_ProjectName
        {
            get { return _R_ProjectName; }
            set { _R_ProjectName = value; IsChange = true; }
        }

        public decimal AccoutID
        {
            get { return _AccoutID; }
            set { _AccoutID = value; IsChange = true; }
        }

        public decimal R_PhyDepotID
        {
            get { return _R_PhyDepotID; }
            set { _R_PhyDepotID = value; IsChange = true; }
        }

        public string R_LogicDepotName
        {
            get { return _R_LogicDepotName; }
            set { _R_LogicDepotName = value; IsChange = true; }
        }

        public string R_PhyDepotName
        {
            get { return _R_PhyDepotName; }
            set { _R_PhyDepotName = value; IsChange = true; }
        }

        public int State
        {
            get { return _State; }
            set { _State = value; IsChange = true; }
        }

        public decimal OldExitInputID
        {
            get { return _OldExitInputID; }
            set { _OldExitInputID = value; IsChange = true; }
        }

        public decimal MeterialTypeID
        {
            get { return _MeterialTypeID; }
            set { _MeterialTypeID = value; IsChange = true; }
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

        public bool IsChange
        {
            get { return change; }
            private set { change = value; }
        }

        public bool IsNewData
        {
            get { return bNew; }
            private set { bNew = value; }
        }

        /// <summary>
        /// Recomputes Money as the sum of the detail lines' Money and saves the record; with no
        /// detail lines the sum is 0. Example: lines of 30 and 45.5 give Money 75.5.
        /// </summary>
        public void UpExitInputMoney()
        {
            Stock_ExitInputDetailOP sOP = new Stock_ExitInputDetailOP();
            this.Money = (from a in sOP.GetData(" ExitInputID=" + this.ExitInputID.ToString())
                          select a.Money
                                ).Sum();
            Stock_ExitInputOP.Edit(this);
        }

        /// <summary>
        /// The query fetches at most one detail row for this record, so the result only reports
        /// whether any detail lines exist.
        /// </summary>
        public bool IsLock()
        {
            string SQLString = "Select top 1 *  From Stock_ExitInputDetail where exitinputid = " + this.ExitInputID.ToString();
            return Comm.DBHelper.CheckDataExists(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SQLString);
        }

        /// <summary>
        /// 执行退料单
        /// </summary>
        public void ExecExitRK()
        {
            // Reading the stored State and updating stock both happen inside the lock, so two
            // threads cannot post the same record twice within this process.
            lock (thislock)//锁定和同步线程
            {
                Stock_StoreOP storeOP;
                Stock_ExitInputDetailOP itemOP;
                Stock_Store store;
                List<Stock_ExitInputDetail> l;
                List<Stock_Store> l2;
                // Reloads the stored copy so the State check uses the saved value rather than this
                // instance's; a record already posted is skipped and repeat calls do nothing.
                JALSALIA.MeterialManage.Stock_ExitInput item = JALSALIA.MeterialManage.Stock_ExitInputOP.OpenOne(this.ExitInputID);
                if (item.State == 0)
                {
                    storeOP = new Stock_StoreOP();
                    itemOP = new Stock_ExitInputDetailOP();
                    store = null;
                    l = itemOP.GetData(" ExitInputID=" + this.ExitInputID.ToString());
                    // One query loads the existing stock rows for this depot, limited to the
                    // materials that appear in this record's detail lines; matching is then done
                    // in memory.
                    l2 = storeOP.GetData(" StockDepotID=" + this.StockID.ToString() + " and MeterialID in (select MeterialID from Stock_ExitInputDetail where ExitInputID=" + this.ExitInputID.ToString() + ")");
                    foreach (Stock_ExitInputDetail item2 in l)
                    {
                        // Takes the first stock row for the line's material, if any.
                        IEnumerable<Stock_Store> sl = from storeitem in l2
                                                      where storeitem.MeterialID == item2.MeterialID
                                                      select storeitem;
                        if (sl.Count() > 0)
                        {
                            store = sl.ToList()[0];
                            // The quantity grows by the line's Num, but the money is recomputed at
                            // the row's existing StockPrice, not the line's price. Example:
                            // StockNum 10 at price 5 plus Num 4 at price 6 gives StockNum 14 and
                            // StockMoney 70.
                            store.StockNum = store.StockNum + item2.Num;
                            store.StockMoney = store.StockNum * store.StockPrice;
                            Stock_StoreOP.Edit(store);
                        }
                        else
                        {
                            // A material with no stock row yet gets one priced at the line's
                            // Price. Example: Num 4 at 6 gives StockMoney 24.
                            store = new Stock_Store();
                            store.StockPrice = item2.Price;
                            store.StockNum = item2.Num;
                            store.StockMoney = store.StockNum * store.StockPrice;
                            store.StockDepotID = this.StockID;
                            store.MeterialID = item2.MeterialID;
                            store.IsLeasehold = 0;
                            JALSALIA.MeterialManage.Stock_StoreOP.Add(store);
                            // Adding the new row to l2 lets a later line of the same material
                            // update it instead of inserting a second row. Example: lines of 3 and
                            // 2 give one row of 5.
                            l2.Add(store);
                        }
                    }
                    // State is set and saved only after every detail line has been applied.
                    this.State = 1;
                    JALSALIA.MeterialManage.Stock_ExitInputOP.Edit(this);
                }
            }
        }

        public void ExecDeleteExitRK()
        {
            // The negated copy mirrors this record with Money negated, State 0 and OldExitInputID
            // pointing back here. Example: Code "ABC" with Money 120 becomes "ABCR" with Money
            // -120. The trailing R keeps it out of GetSn's numbering.
            JALSALIA.MeterialManage.Stock_ExitInput item2 = new JALSALIA.MeterialManage.Stock_ExitInput();
            item2.AccoutID = this.AccoutID;
            item2.Code = this.Code + "R";
            item2.InputDate = this.InputDate;
            item2.ExitInputType = this.ExitInputType;
            item2.InputMember = this.InputMember;
            item2.MeterialType = this.MeterialType;
            item2.Money = new decimal(0) - this.Money;
            item2.Note = this.Note;
            item2.OldExitInputID = this.ExitInputID;
            item2.R_MasterManagerID = this.R_MasterManagerID;
            item2.R_ProjectID = this.R_ProjectID;
            item2.Reson = this.Reson;
            item2.State = 0;
            item2.StockID = this.StockID;
            item2.StockManagerID = this.StockManagerID;
            item2.UnitName = this.UnitName;
            item2.MeterialTypeID = this.MeterialTypeID;
            JALSALIA.MeterialManage.Stock_ExitInputOP.Add(item2);
            // The source record's OldExitInputID now equals its own ID.
            this.OldExitInputID = this.ExitInputID;
            JALSALIA.MeterialManage.Stock_ExitInputOP.Edit(this);
            // The replacement copy keeps the positive Money and OldExitInputID 0 but not the old
            // Code. Its code is built from GetSn, which compares against item's ExitInputID, so it
            // is assigned after Add and saved by a second Edit.
            JALSALIA.MeterialManage.Stock_ExitInput item = new JALSALIA.MeterialManage.Stock_ExitInput();
            item.AccoutID = this.AccoutID;
            item.InputDate = this.InputDate;
            item.ExitInputType = this.ExitInputType;
            item.InputMember = this.InputMember;
            item.MeterialType = this.MeterialType;
            item.Money = this.Money;
            item.Note = this.Note;
            item.OldExitInputID = 0;
            item.R_MasterManagerID = this.R_MasterManagerID;
            item.R_ProjectID = this.R_ProjectID;
            item.Reson = this.Reson;
            item.State = 0;
            item.StockID = this.StockID;
            item.StockManagerID = this.StockManagerID;
            item.UnitName = this.UnitName;
            item.MeterialTypeID = this.MeterialTypeID;
            JALSALIA.MeterialManage.Stock_ExitInputOP.Add(item);
            item.Code = JALSALIA.MeterialManage.Base.Code.ExitInputCode((int)item.GetSn());
            JALSALIA.MeterialManage.Stock_ExitInputOP.Edit(item);
            // Each source detail line yields two lines. The one for the negated record has Num and
            // Money negated and the same Price. The one for the replacement copies the line as is.
            // Each carries its parent's code in R_Code.
            List<JALSALIA.MeterialManage.Stock_ExitInputDetail> l = new JALSALIA.MeterialManage.Stock_ExitInputDetailOP().GetData(" ExitInputID = " + this.ExitInputID.ToString());
            foreach (JALSALIA.MeterialManage.Stock_ExitInputDetail item3 in l)
            {
                JALSALIA.MeterialManage.Stock_ExitInputDetail item5 = new JALSALIA.MeterialManage.Stock_ExitInputDetail();
                item5.ExitInputID = item2.ExitInputID;
                item5.MeterialBreedID = item3.MeterialBreedID;
                item5.MeterialID = item3.MeterialID;
                item5.Money = new decimal(0) - item3.Money;
                item5.Note = item3.Note;
                item5.Num = new decimal(0) - item3.Num;
                item5.Price = item3.Price;
                item5.R_Code = item2.Code;
                item5.ExitInputDate = item3.ExitInputDate;
                JALSALIA.MeterialManage.Stock_ExitInputDetailOP.Add(item5);
                JALSALIA.MeterialManage.Stock_ExitInputDetail item4 = new JALSALIA.MeterialManage.Stock_ExitInputDetail();
                item4.ExitInputID = item.ExitInputID;
                item4.MeterialBreedID = item3.MeterialBreedID;
                item4.MeterialID = item3.MeterialID;
                item4.Money = item3.Money;
                item4.Note = item3.Note;
                item4.Num = item3.Num;
                item4.Price = item3.Price;
                item4.R_Code = item.Code;
                item4.ExitInputDate = item3.ExitInputDate;
                JALSALIA.MeterialManage.Stock_ExitInputDetailOP.Add(item4);
            }
            // Posting the negated record adds its negative quantities, which lowers the depot's
            // stock. Example: StockNum 14 with a line of Num 4 drops to 10, with money recomputed
            // at the row's price. The replacement record is left at State 0, unposted.
            item2.ExecExitRK();
        }

        public decimal GetSn()
        {
            lock (this.locktmpobject)
            {
                int year = this.InputDate.Year;
                int month = this.InputDate.Month;
                decimal sn = 0;
                string strSn = "";
                // Finds the most recent code from the same year and month as InputDate among
                // records with a smaller ExitInputID, skipping codes that end in R.
                string SQLString = "Select top 1 Code from Stock_ExitInput where year(InputDate)=" + year + " and month(InputDate)=" + month + " and ExitInputID<" + this.ExitInputID + " and Code not like '%R' order by ExitInputID desc ";
                DataSet l = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SQLString);
                if (l != null)
                {
                    if (l.Tables.Count > 0)
                    {
                        if (l.Tables[0].Rows.Count > 0)
                        {
                            strSn = l.Tables[0].Rows[0][0].ToString();
                            // The serial digits begin after the configured prefix plus 4 more
                            // characters and span ExitRkCodeSize characters. Example: a
                            // 2-character prefix and size 4 turn "XX" + 4 characters + "0007" into
                            // Substring(6, 4) = "0007", which is 7.
                            sn = decimal.Parse(strSn.Trim().Substring((Comm.Config.Stock_ExitInputPreCode).Length + 4, Comm.Config.ExitRkCodeSize));
                        }
                    }
                }
                // When no earlier code exists in that month, sn stays 0 and the result is 1;
                // otherwise the previous serial plus one, so 7 gives 8.
                return sn + 1;
            }
        }
        /// <summary>
        /// Fills the copied name and code fields from lookups. Each lookup runs only when its ID is
        /// above 0 and the row is found; otherwise the field keeps its old value. Each assignment
        /// marks the object as changed.
        /// </summary>
        public void UpdateRedundanceData()
        {
            if (this.MeterialTypeID > 0)
            {
                JALSALIA.MeterialManage.Stock_MeterialType item = JALSALIA.MeterialManage.Stock_MeterialTypeOP.OpenOne(this.MeterialTypeID);
                if (item != null)
                {
                    this.R_MeterialTypeCode = item.Code;
                    this.R_MeterialTypeName = item.TypeName;
                }
            }
            if (this.R_ProjectID > 0)
            {
                Stock_Project item = Stock_ProjectOP.OpenOne((int)this.R_ProjectID);
                if (item != null)
                {
                    this.R_ProjectName = item.Name;
                }
            }
            // This step runs before the physical depot and master manager lookups because it sets
            // R_PhyDepotID and R_MasterManagerID from the logical depot, so those later names
            // follow the depot.
            if (this.StockID > 0)
            {
                Stock_LogicDepot item = Stock_LogicDepotOP.OpenOne((int)this.StockID);
                if (item != null)
                {
                    this.R_LogicDepotName = item.Name;
                    this.R_PhyDepotID = item.PDID;
                    this.R_MasterManagerID = item.MasterManagerID;
                }
            }
            if (this.R_PhyDepotID > 0)
            {
                Stock_PhysicsDepot item = Stock_PhysicsDepotOP.OpenOne((int)this.R_PhyDepotID);
                if (item != null)
                {
                    this.R_PhyDepotName = item.Name;
                }
            }
            if (this.R_MasterManagerID > 0)
            {
                // The explicit decimal-to-int casts here and above throw OverflowException for IDs
                // outside the int range.
                JALSALIA.MeterialManage.Stock_Manager item = JALSALIA.MeterialManage.Stock_ManagerOP.OpenOne((int)this.R_MasterManagerID);
                if (item != null)
                {
                    this.R_MasterManagerName = item.Name;
                }
            }
            if (this.StockManagerID > 0)
            {
                JALSALIA.MeterialManage.Stock_Manager item = JALSALIA.MeterialManage.Stock_ManagerOP.OpenOne((int)this.StockManagerID);
                if (item != null)
                {
                    this.R_ManagerName = item.Name;
                }
            }
        }

        /// <summary>
        /// Copies this record's Code into R_Code on all of its detail rows, doubling single quotes
        /// for the SQL literal; a null Code throws a NullReferenceException at ToString.
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            string sql = "";
            sql = sql + " Update Stock_ExitInputDetail set R_Code='" + this.Code.ToString().Replace("'", "''") + "' where ExitInputID=" + this.ExitInputID.ToString();
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
        }

    }
}
