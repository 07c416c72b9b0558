/*
 * Models one stock-check (inventory count) header and runs the operations on its detail rows and
 * on the stock table. InitCheckData builds detail rows from current stock, UpMoney totals them
 * into the header, and Process writes counted quantities back to stock once per check.
 * DeleteProcess reverses a check by creating a mirror check, processing it, and creating a
 * renumbered copy of the original. Every property setter marks the object changed, and the two
 * constructors set whether it counts as new. Saving goes through Stock_CheckOP and
 * Stock_CheckDetailOP, while some steps send raw SQL through Comm.DBHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Data.Linq;
using JALSALIA.MeterialManage.Base;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 库存盘点管理的摘要说明
    /// </summary>
    public class Stock_Check
    {
        /// <summary>
        /// Wraps an existing check by ID only and reads no other fields here. The ID goes straight
        /// into the field rather than through the property, so IsChange stays false.
        /// </summary>
        public Stock_Check(Decimal StockCheckID) 
        {
            IsChange = false;
            IsNewData = false;
            _StockCheckID = StockCheckID;
        }

        /// <summary>
        /// A new record starts with both flags true, and its ID stays 0 until something assigns it.
        /// </summary>
        public Stock_Check()
        {
            IsNewData = true;
            IsChange = true;
        }

        #region 字段
        /// <summary>
        /// Static, so it is shared by every instance: Process calls on any checks in this process
        /// run one at a time.
        /// </summary>
        private static object thislock = new object();
        /// <summary>
        /// Per-instance lock, used only by GetSn, so it does not serialize numbering across
        /// different instances.
        /// </summary>
        private object locktmpobject = new object();

        /// <summary>
        /// Each public setter below sets IsChange to true even when the assigned value equals the
        /// old one.
        /// </summary>
        private Decimal _StockCheckID;
        public Decimal StockCheckID
        {
            get { return _StockCheckID; }
            set 
            {
                _StockCheckID = value;
                IsChange = true;
            }
        }
        private String _Code;
        public String Code
        {
            get { return _Code; }
            set
            {
                _Code = value;
                IsChange = true;
            }
        }
        private DateTime _CheckDate;
        public DateTime CheckDate
        {
            get { return _CheckDate; }
            set
            {
                _CheckDate = value;
                IsChange = true;
            }
        }
        private decimal _StockDepotID;
        public decimal StockDepotID
        {
            get { return _StockDepotID; }
            set
            {
                _StockDepotID = value;
                IsChange = true;
            }
        }
        private decimal _CheckMemberID;
        public decimal CheckMemberID
        {
            get { return _CheckMemberID; }
            set
            {
                _CheckMemberID = value;
                IsChange = true;
            }
        }
        private decimal _CheckMoney;
        public decimal CheckMoney
        {
            get { return _CheckMoney; }
            set
            {
                _CheckMoney = value;
                IsChange = true;
            }
        }
        private DateTime _ProcessDate;
        public DateTime ProcessDate
        {
            get { return _ProcessDate; }
            set
            {
                _ProcessDate = value;
                IsChange = true;
            }
        }
        private Decimal _StockMoney;
        public Decimal StockMoney
        {
            get { return _StockMoney; }
            set
            {
                _StockMoney = value;
                IsChange = true;
            }
        }
        private decimal _DiffMoney;
        public Decimal DiffMoney
        {
            get { return _DiffMoney; }
            set
            {
                _DiffMoney = value;
                IsChange = true;
            }
        }
        private string _Note;
        public String Note
        {
            get { return _Note; }
            set
            {
                _Note = value;
                IsChange = true;
            }
        }
        private string _OtherMembers;
        public string OtherMembers
        {
            get { return _OtherMembers; }
            set
            {
                _OtherMembers = value;
                IsChange = true;
            }
        }
        private string _DiffAbout;
        public string DiffAbout
        {
            get { return _DiffAbout; }
            set
            {
                _DiffAbout = value;
                IsChange = true;
            }
        }
        private string _CheckType;
        public string CheckType
        {
            get { return _CheckType; }
            set
            {
                _CheckType = value;
                IsChange = true;
            }
        }
        private string _DiffType;
        public string DiffType
        {
            get { return _DiffType; }
            set
            {
                _DiffType = value;
                IsChange = true;
            }
        }
        private Int32 _MeterialType;
        public Int32 MeterialType
        {
            get { return _MeterialType; }
            set
            {
                _MeterialType = value;
                IsChange = true;
            }
        }
        private decimal _AccountID;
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
        /// The R_ fields hold copies of names and IDs from related records, and
        /// UpdateRedundanceData fills them.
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
        private decimal _R_PhyDepotID;
        public decimal R_PhyDepotID
        {
            get { return _R_PhyDepotID; }
            set
            {
                _R_PhyDepotID = value;
                IsChange = true;
            }
        }
        private string _R_PhyDepotName;
        public string R_PhyDepotName
        {
            get { return _R_PhyDepotName; }
            set
            {
                _R_PhyDepotName = value;
                IsChange = true;
            }
        }
        private decimal _R_MasterManagerID;
        public decimal R_MasterManagerID
        {
            get { return _R_MasterManagerID; }
            set
            {
                _R_MasterManagerID = value;
                IsChange = true;
            }
        }
        private string _R_MasterManagerName;
        public string R_MasterManagerName
        {
            get { return _R_MasterManagerName; }
            set
            {
                _R_MasterManagerName = value;
                IsChange = true;
            }
        }
        private string _R_CheckMemberName;
        public string R_CheckMemberName
        {
            get { return _R_CheckMemberName; }
            set
            {
                _R_CheckMemberName = value;
                IsChange = true;
            }
        }
        /// <summary>
        /// Process treats 0 as not yet applied and sets 1 after writing counts to stock.
        /// DeleteProcess creates its checks with 0.
        /// </summary>
        private Int32 _State;
        public Int32 State
        {
            get { return _State; }
            set
            {
                _State = value;
                IsChange = true;
            }
        }
        /// <summary>
        /// DeleteProcess sets this to the original check's ID, both on the original itself and on
        /// the reversal check.
        /// </summary>
        private decimal _OldCheckID;
        public decimal OldCheckID
        {
            get { return _OldCheckID; }
            set
            {
                _OldCheckID = value;
                IsChange = true;
            }
        }
        private decimal _MeterialTypeID;
        public decimal MeterialTypeID
        {
            get { return _MeterialTypeID; }
            set
            {
                _MeterialTypeID = value;
                IsChange = true;
            }
        }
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

        private bool _IsChange;
        /// <summary>
        /// Only the constructors and the property setters change this flag. Nothing in this class
        /// clears it after a save.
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
        private bool _IsNewData;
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

        #region 方法
        /// <summary>
        /// Returns true once at least one detail row exists for this check. A top-1 select is
        /// enough to decide that.
        /// </summary>
        public bool IsLock()
        {
            String SqlStr = "Select top 1 *  From Stock_CheckDetail where StockCheckID = " + StockCheckID.ToString() + "";
            return Comm.DBHelper.CheckDataExists(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SqlStr);
        }
        /// <summary>
        /// Reloads the detail rows for this check and stores the three sums on the header, then
        /// saves it with Edit. With no rows each sum is 0. For example, detail StockMoney values of
        /// 100 and 50 give StockMoney 150.
        /// </summary>
        public void UpMoney()
        {
            Stock_CheckDetailOP _stock_checkdetailOP = new Stock_CheckDetailOP();
            _stock_checkdetailOP.GetData(" StockCheckID = " + StockCheckID.ToString());
            StockMoney = _stock_checkdetailOP.List.Sum(a => a.StockMoney);
            CheckMoney = _stock_checkdetailOP.List.Sum(a => a.CheckMoney);
            DiffMoney = _stock_checkdetailOP.List.Sum(a => a.DiffMoney);

            Stock_CheckOP.Edit(this);
        }

        /// <summary>
        /// The lock keeps two calls in this process from applying the same check at once.
        /// </summary>
        public void Process()
        {
            lock (thislock)
            {
                // State comes from the stored record, not this instance. That way a call made
                // after another caller has processed the check changes nothing.
                Stock_Check CheckData = Stock_CheckOP.OpenOne(this.StockCheckID);
                // Any state other than 0 skips everything, including the save.
                if (CheckData.State == 0)
                {
                    Stock_StoreOP storeop = new Stock_StoreOP();
                    Stock_CheckDetailOP detailop = new Stock_CheckDetailOP();
                    Stock_Store storedata = null;
                    // Only detail rows with a nonzero difference touch stock.
                    List<Stock_CheckDetail> mlist = detailop.GetData(" StockCheckID=" + this.StockCheckID.ToString() + " and DiffNum<>0 ");
                    // All candidate stock rows for this depot and these materials are fetched in
                    // one query, then matched in memory per detail.
                    List<Stock_Store> mstore = storeop.GetData(" StockDepotID=" + this.StockDepotID.ToString() + " and MeterialID in (select MeterialID from Stock_CheckDetail where StockCheckID=" + this.StockCheckID + " and DiffNum<>0 )");
                    foreach (Stock_CheckDetail detailitem in mlist)
                    {
                        // One material can have several stock rows, so the turnover and leasehold
                        // flags must match too. Only the first match is updated, and a detail with
                        // no match is skipped.
                        List<Stock_Store> mstoreno = mstore.Where(i => i.MeterialID == detailitem.MeterialID && i.R_IsTurnOverMeterial == detailitem.R_IsTurnOverMeterial && i.IsLeasehold == detailitem.IsLeasehold).ToList();
                        if (mstoreno.Count > 0)
                        {
                            storedata = mstoreno[0];
                            // Stock is set to the counted quantity, not shifted by the difference.
                            // Money is then recomputed at the stock row's price: price 2.5 and
                            // CheckNum 8 give StockMoney 20.
                            storedata.StockNum = detailitem.CheckNum;
                            storedata.StockMoney = storedata.StockPrice * storedata.StockNum;
                            Stock_StoreOP.Edit(storedata);
                        }
                    }
                    // State and date are set on this instance rather than CheckData, and then this
                    // instance is saved.
                    this.State = 1;
                    this.ProcessDate = DateTime.Now;
                    Stock_CheckOP.Edit(this);
                }
            }
        }

        /// <summary>
        /// Creates a reversal check and a copy check. Reversal details swap stock and counted
        /// values and negate the differences; copy details keep the original values. Only the
        /// reversal is totalled and processed here, and the copy is left at state 0.
        /// </summary>
        public void DeleteProcess()
        {
            Stock_Check newCheck = new Stock_Check();
            newCheck.AccountID = AccountID;
            // The "R" suffix is what GetSn's "not like '%R'" filter uses to leave reversal codes
            // out of numbering.
            newCheck.Code = Code + "R";
            newCheck.CheckDate = CheckDate;
            newCheck.CheckMemberID = CheckMemberID;
            newCheck.CheckMoney = 0;
            newCheck.CheckType = CheckType;
            newCheck.DiffAbout = DiffAbout;
            newCheck.DiffMoney = 0;
            newCheck.DiffType = DiffType;
            newCheck.MeterialTypeID = MeterialTypeID;
            newCheck.MeterialType = MeterialType;
            newCheck.Note = Note + "(冲销)";
            newCheck.OldCheckID = StockCheckID;
            newCheck.State = 0;
            newCheck.OtherMembers = OtherMembers;
            newCheck.ProcessDate = DateTime.Now;
            newCheck.StockDepotID = StockDepotID;
            newCheck.StockMoney = 0;
            // The reversal detail rows below are linked through newCheck.StockCheckID after this
            // Add.
            Stock_CheckOP.Add(newCheck);


            // The original records its own ID here, which marks it as reversed.
            this.OldCheckID = StockCheckID;
            Stock_CheckOP.Edit(this);

            //生成相互冲销的单据
            Stock_Check newCheck2 = new Stock_Check();
            newCheck2.AccountID = AccountID;
            newCheck2.CheckDate = CheckDate;
            newCheck2.CheckMemberID = CheckMemberID;
            newCheck2.CheckMoney = 0;
            newCheck2.CheckType = CheckType;
            newCheck2.DiffAbout = DiffAbout;
            newCheck2.DiffMoney = 0;
            newCheck2.DiffType = DiffType;
            newCheck2.MeterialTypeID = MeterialTypeID;
            newCheck2.MeterialType = MeterialType;
            newCheck2.Note = Note + "(自动复制)";
            newCheck2.OldCheckID = 0;
            newCheck2.State = 0;
            newCheck2.OtherMembers = OtherMembers;
            newCheck2.ProcessDate = DateTime.Now;
            newCheck2.StockDepotID = StockDepotID;
            newCheck2.StockMoney = 0;
            // The copy gets its code only after Add. GetSn looks at checks with a smaller
            // StockCheckID, so it needs this check's ID first.
            Stock_CheckOP.Add(newCheck2);

            // If the latest earlier non-"R" code in that month yields 5 at the serial position,
            // GetSn returns 6 and CheckCode formats it.
            newCheck2.Code = Base.Code.CheckCode((int) newCheck2.GetSn());
            Stock_CheckOP.Edit(newCheck2);

            Stock_CheckDetailOP detailop = new Stock_CheckDetailOP();

            String wheresql = " StockCheckID = " + StockCheckID.ToString() + "  ";
            List<Stock_CheckDetail> detaildata = detailop.GetData(wheresql);

            foreach (Stock_CheckDetail detailitem in detaildata)
            {
                Stock_CheckDetail newitem = new Stock_CheckDetail();

                // The reversal row trades roles: original StockNum 10, CheckNum 7 and DiffNum -3
                // become StockNum 7, CheckNum 10 and DiffNum 3.
                decimal a = detailitem.CheckMoney;
                decimal b = detailitem.CheckNum;
                newitem.CheckMoney = detailitem.StockMoney;
                newitem.CheckNum = detailitem.StockNum;
                newitem.StockNum = b;
                newitem.StockMoney = a;
                newitem.DiffNum = 0-detailitem.DiffNum;
                newitem.DiffMoney = 0-detailitem.DiffMoney;

                newitem.IsLeasehold = detailitem.IsLeasehold;
                newitem.R_IsTurnOverMeterial = detailitem.R_IsTurnOverMeterial;
                newitem.MeterialID = detailitem.MeterialID;
                newitem.StockCheckID = newCheck.StockCheckID;
                newitem.StockPrice = detailitem.StockPrice;
                newitem.CheckDate = newCheck.CheckDate;
                newitem.ProcessDate = newCheck.ProcessDate;
                newitem.R_Code = newCheck.Code;
                Stock_CheckDetailOP.Add(newitem);

                // The same object is then refilled with the original values and linked to the copy
                // check for a second Add.
                newitem.CheckMoney = detailitem.CheckMoney;
                newitem.CheckNum = detailitem.CheckNum;
                newitem.StockNum = detailitem.StockNum;
                newitem.StockMoney = detailitem.StockMoney;
                newitem.DiffNum = detailitem.DiffNum;
                newitem.DiffMoney = detailitem.DiffMoney;

                newitem.IsLeasehold = detailitem.IsLeasehold;
                newitem.R_IsTurnOverMeterial = detailitem.R_IsTurnOverMeterial;
                newitem.MeterialID = detailitem.MeterialID;
                newitem.StockCheckID = newCheck2.StockCheckID;
                newitem.StockPrice = detailitem.StockPrice;
                newitem.ProcessDate = newCheck2.ProcessDate;
                newitem.CheckDate = newCheck2.CheckDate;
                newitem.R_Code = newCheck2.Code;
                Stock_CheckDetailOP.Add(newitem);
            }

            // Totals are computed from the new reversal details before Process. Process then sets
            // each affected stock row to the reversal's CheckNum, which is the original StockNum.
            newCheck.UpMoney();
            newCheck.Process();
        }

       
        /// <summary>
        /// Returns the next serial number for CheckDate's month. It takes the most recent non-"R"
        /// code among checks with smaller IDs, parses its serial and adds 1.
        /// </summary>
        public Decimal GetSn()
        {
            lock (locktmpobject)
            {
                Int32 year = this.CheckDate.Year;
                Int32 month = this.CheckDate.Month;


                Decimal num = (decimal)0;

                String cstr = "";
                // Checks are ordered by ID, not by code, so the previous serial comes from the
                // highest earlier ID in that year and month.
                String cmdtext = "Select top 1 Code from Stock_Check where year(CheckDate)=" + year + " and month(CheckDate)=" + month + " and StockCheckID<" + this.StockCheckID + " and Code not like '%R' order by StockCheckID desc ";

                // 设置SQL命令
                System.Data.DataSet ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdtext);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            cstr = ds.Tables[0].Rows[0][0].ToString();
                            // The serial starts after the prefix plus 4 characters and runs
                            // CheckCodeSize characters. With a 2-character prefix and size 4,
                            // characters 6 to 9 are read. Parse throws if they are not numeric or
                            // the code is too short.
                            num = decimal.Parse(cstr.Trim().Substring(Comm.Config.Stock_CheckPreCode.Length + 4, Comm.Config.CheckCodeSize));
                        }
                    }
                }
                // With no earlier code, num is still 0, so the first check of a month gets 1.
                return ++num;
            }
        }

        /// <summary>
        /// Replaces this check's detail rows with one row per matching stock row in the depot.
        /// CheckNum starts equal to StockNum and DiffNum at 0, so a fresh check shows no difference
        /// until counts are edited.
        /// </summary>
        public void InitCheckData()
        {
            String sqlstr = " Delete Stock_CheckDetail where StockCheckID=" + StockCheckID.ToString();
            // Stock rows must have R_IsTurnOverMeterial equal to MeterialType and a type code
            // starting with R_MeterialTypeCode. A null type code becomes an empty prefix, so the
            // filter is just '%'.
            sqlstr += " Insert Into Stock_CheckDetail(IsLeasehold,MeterialID,StockPrice,StockNum,CheckNum,DiffNum,StockCheckID,R_MeterialName,R_MeterialCode,R_IsTurnOverMeterial,R_LogicDepotID,R_PhyDepotID,R_LogincDepotName,R_PhyDepotName,R_MeterialTypeID,R_MeterialTypeName,R_MeterialTypeCode,R_Unit,R_Code)  select IsLeasehold,MeterialID,StockPrice,StockNum,StockNum,0," + StockCheckID.ToString() + ",R_MeterialName,R_MeterialCode,R_IsTurnOverMeterial,StockDepotID,R_PhyDepotID,R_LogincDepotName,R_PhyDepotName,R_MeterialTypeID,R_MeterialTypeName,R_MeterialTypeCode,R_Unit,'" + (Code ?? "").Replace("'", "''") + "' from Stock_Store where StockDepotID=" + StockDepotID.ToString() + " and R_IsTurnOverMeterial=" + MeterialType.ToString() + " and R_MeterialTypeCode like '" + (R_MeterialTypeCode ?? "").Replace("'", "''") + "%'";
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlstr);
            // The header totals are refreshed from the rows just inserted.
            UpMoney();
        }
        /// <summary>
        /// Writes both dates onto existing detail rows, then refreshes the in-memory R_ fields from
        /// related records. The header itself is not saved here.
        /// </summary>
        public void UpdateRedundanceData()
        {
            // 设置SQL命令
            String SqlStr = "";
            // Only a stored check (ID above 0) has detail rows to update.
            if (StockCheckID > 0)
            {
                // "d" formats with the current culture's short date pattern.
                SqlStr = "Update Stock_CheckDetail set CheckDate='" + CheckDate.ToString("d") + "',ProcessDate='" + ProcessDate.ToString("d") + "' where StockCheckID=" + StockCheckID;
                Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SqlStr);
            }

            // Each lookup runs only when its ID is positive and changes fields only if a record is
            // found, so otherwise the old values stay.
            if (MeterialTypeID > 0)
            {
                Stock_MeterialType tmpdata = Stock_MeterialTypeOP.OpenOne(MeterialTypeID);
                if (tmpdata != null)
                {
                    R_MeterialTypeCode = tmpdata.Code;
                    R_MeterialTypeName = tmpdata.TypeName;
                }
            }
            // This step has to run first: it sets R_PhyDepotID and R_MasterManagerID, which the
            // two lookups below read.
            if (StockDepotID > 0)
            {
                Stock_LogicDepot tmpdata = Stock_LogicDepotOP.OpenOne((int)StockDepotID);
                if (tmpdata != null)
                {
                    R_LogicDepotName = tmpdata.Name;
                    R_PhyDepotID = tmpdata.PDID;
                    R_MasterManagerID = tmpdata.MasterManagerID;
                }
            }

            if (R_PhyDepotID > 0)
            {
                Stock_PhysicsDepot tmpdata = Stock_PhysicsDepotOP.OpenOne((int)R_PhyDepotID);
                if (tmpdata != null)
                {
                    R_PhyDepotName = tmpdata.Name;
                }
            }

            if (R_MasterManagerID > 0)
            {
                Stock_Manager tmpdata = Stock_ManagerOP.OpenOne((int)R_MasterManagerID);
                if (tmpdata != null)
                {
                    R_MasterManagerName = tmpdata.Name;
                }
            }

            if (CheckMemberID > 0)
            {
                Stock_Manager tmpdata = Stock_ManagerOP.OpenOne((int)CheckMemberID);
                if (tmpdata != null)
                {
                    R_CheckMemberName = tmpdata.Name;
                }
            }
        }

        /// <summary>
        /// Copies Code into R_Code on every detail row of this check. A null Code throws on
        /// ToString before any SQL runs.
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            // 设置SQL命令
            String SqlStr = "";
            SqlStr += " Update Stock_CheckDetail set R_Code='" + Code.ToString().Replace("'", "''") + "' where StockCheckID=" + StockCheckID.ToString();
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SqlStr);
        }
        #endregion
    }
}
