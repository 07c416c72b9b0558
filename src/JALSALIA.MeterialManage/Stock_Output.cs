/*
 * Models one outbound stock document (出库单) with its header fields, plus the operations that check
 * it, execute it and reverse it against stock rows. Every property setter marks the object as
 * changed, and saving goes through the Stock_OutputOP and Stock_OutDetailOP helpers. TestCk and
 * ExecCK both reload the stored header under one static lock and act only while its State is 0.
 * ExecCK deducts each detail's quantity from the depot's stock rows and then sets State to 1.
 * DeleteCk builds a negative reversal document and a positive copy from the detail lines, then
 * runs ExecCK on the reversal, while GetSn derives the next monthly serial from the latest earlier
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Comm;
using System.Data;

namespace JALSALIA.MeterialManage
{
    public class Stock_Output
    {

        /// <summary>
        /// 出库结果信息
        /// </summary>
        public enum CkInfo
        {
            /// <summary>
            /// ExecCK turns these members into message text with ToString, so renaming a member
            /// changes the text returned to callers.
            /// </summary>
            出库成功 = 0, //"出库成功"
            库存中没有需要出库的物资 = 1, //"库存中没有需要出库的物资"
            库存物资出库但库存数量不足 = 2, //"库存物资出库但库存数量不足"
        }

        /// <summary>
        /// Wraps an existing document id with both flags false; setting any property afterwards
        /// raises IsChange again.
        /// </summary>
        public Stock_Output(decimal OutputID)
        {
            IsChange = false;
            IsNewData = false;
            _OutputID = OutputID;
        }

        /// <summary>
        /// A new, unsaved document, so both flags start true.
        /// </summary>
        public Stock_Output()
        {
            IsNewData = true;
            IsChange = true;
        }

        /// <summary>
        /// Static, so it orders TestCk and ExecCK across every instance in the process, not just
        /// calls on one object.
        /// </summary>
        private static readonly object thislock = new object();
        /// <summary>
        /// 出库单Id
        /// </summary>
        private decimal _OutputID;
        /// <summary>
        /// Every setter in this class follows the same pattern: store the value, then set IsChange
        /// to true.
        /// </summary>
        public decimal OutputID
        {
            get
            {
                return _OutputID;
            }

            set
            {
                _OutputID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 库存Id
        /// </summary>
        private decimal _StockDepotID;
        public decimal StockDepotID
        {
            get
            {
                return _StockDepotID;
            }

            set
            {
                _StockDepotID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 出库单号
        /// </summary>
        private string _Code;
        public string Code
        {
            get
            {
                return _Code;
            }

            set
            {
                _Code = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 出库日期
        /// </summary>
        private DateTime _OutDate;
        public DateTime OutDate
        {
            get
            {
                return _OutDate;
            }

            set
            {
                _OutDate = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 出库单位
        /// </summary>
        private string _UseUnit;
        public string UseUnit
        {
            get
            {
                return _UseUnit;
            }

            set
            {
                _UseUnit = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 工程Id
        /// </summary>
        private decimal _ProjectID;
        public decimal ProjectID
        {
            get
            {
                return _ProjectID;
            }

            set
            {
                _ProjectID = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 物资类型
        /// </summary>
        private int _MeterialType;
        public int MeterialType
        {
            get
            {
                return _MeterialType;
            }

            set
            {
                _MeterialType = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 出库方式
        /// </summary>
        private int _OutMode;
        public int OutMode
        {
            get
            {
                return _OutMode;
            }

            set
            {
                _OutMode = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 出库金额
        /// </summary>
        private decimal _OutMoney;
        public decimal OutMoney
        {
            get
            {
                return _OutMoney;
            }

            set
            {
                _OutMoney = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 领用人
        /// </summary>
        private string _UseMember;
        public string UseMember
        {
            get
            {
                return _UseMember;
            }

            set
            {
                _UseMember = value;
                IsChange = true;
            }
        }

        /// <summary>
        /// 库管员
        /// </summary>
        private decimal _StockManagerID;
        public decimal StockManagerID
        {
            get
            {
                return _StockManagerID;
            }

            set
            {
                _StockManagerID = value;
                IsChange = true;
            }
        }

        private string _R_ManagerName;
        public string R_ManagerName
        {
            get
            {
                return _R_ManagerName;
            }

            set
            {
                _R_ManagerName = value;
                IsChange = true;
            }
        }

        private string _R_ProjectName;
        public string R_ProjectName
        {
            get
            {
                return _R_ProjectName;
            }

            set
            {
                _R_ProjectName = value;
                IsChange = true;
            }
        }

        private decimal _R_MasterManageID;
        public decimal R_MasterManageID
        {
            get
            {
                return _R_MasterManageID;
            }

            set
            {
                _R_MasterManageID = value;
                IsChange = true;
            }
        }

        private string _R_MasterManageName;
        public string R_MasterManageName
        {
            get
            {
                return _R_MasterManageName;
            }

            set
            {
                _R_MasterManageName = value;
                IsChange = true;
            }
        }

        private decimal _AccountID;
        public decimal AccountID
        {
            get
            {
                return _AccountID;
            }

            set
            {
                _AccountID = value;
                IsChange = true;
            }
        }

        private decimal _R_PhyDepotID;
        public decimal R_PhyDepotID
        {
            get
            {
                return _R_PhyDepotID;
            }

            set
            {
                _R_PhyDepotID = value;
                IsChange = true;
            }
        }

        private string _R_PhyDepotName;
        public string R_PhyDepotName
        {
            get
            {
                return _R_PhyDepotName;
            }

            set
            {
                _R_PhyDepotName = value;
                IsChange = true;
            }
        }

        private string _R_LogincDepotName;
        public string R_LogincDepotName
        {
            get
            {
                return _R_LogincDepotName;
            }

            set
            {
                _R_LogincDepotName = value;
                IsChange = true;
            }
        }

        private int _State;
        public int State
        {
            get
            {
                return _State;
            }

            set
            {
                _State = value;
                IsChange = true;
            }
        }

        private decimal _OldOutputID;
        public decimal OldOutputID
        {
            get
            {
                return _OldOutputID;
            }

            set
            {
                _OldOutputID = value;
                IsChange = true;
            }
        }

        private decimal _MeterialTypeID;
        /// <summary>
        /// 物资类别ID
        /// </summary>
        public decimal MeterialTypeID
        {
            get
            {
                return _MeterialTypeID;
            }

            set
            {
                _MeterialTypeID = value;
                IsChange = true;
            }
        }

        private string _R_MeterialTypeName;
        /// <summary>
        /// 物资类别名字
        /// </summary>
        public string R_MeterialTypeName
        {
            get
            {
                return _R_MeterialTypeName;
            }

            set
            {
                _R_MeterialTypeName = value;
                IsChange = true;
            }
        }

        private string _R_MeterialTypeCode;
        /// <summary>
        /// 物资类别编号
        /// </summary>
        public string R_MeterialTypeCode
        {
            get
            {
                return _R_MeterialTypeCode;
            }

            set
            {
                _R_MeterialTypeCode = value;
                IsChange = true;
            }
        }

        private string _PurposeType;
        /// <summary>
        /// 用途类型   collMeterialPurposeType
        /// </summary>
        public string PurposeType
        {
            get
            {
                return _PurposeType;
            }

            set
            {
                _PurposeType = value;
                IsChange = true;
            }
        }

        private object locktmpobject = new object();

        /// <summary>
        /// 重算金额
        /// </summary>
        public void UpOutputMoney()
        {
            Stock_OutDetailOP sOutDetail = new Stock_OutDetailOP();
            // Sums Money over all detail rows of this document, giving 0 when there are none, and
            // saves the new total at once through Edit.
            OutMoney = sOutDetail.GetData(" OutputID=" + OutputID.ToString()).Sum(a => a.Money);
            Stock_OutputOP.Edit(this);
        }
        /// <summary>
        /// 是否已修改
        /// </summary>
        public bool IsChange
        {
            get;
            private set;
        }
        /// <summary>
        /// 是否是新数据
        /// </summary>
        public bool IsNewData
        {
            get;
            private set;
        }

        public bool IsLock()
        {
            // Any detail row for this document counts as locked, so a document with no lines
            // returns false.
            string sql = "Select top 1 *  From Stock_OutDetail where outputid = " + OutputID.ToString();
            return DBHelper.CheckDataExists(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql);
        }

        /// <summary>
        /// 审查库存是否足够出库
        /// </summary>
        public bool TestCk()
        {
            // Stays true when the stored State is not 0, so a document that was already executed
            // passes the check.
            bool flg = true;
            lock (thislock)
            {
                // Reloads the stored header so State reflects the database rather than this
                // object; the depot id used below still comes from this instance.
                Stock_Output Opitem = Stock_OutputOP.OpenOne(OutputID);
                if (Opitem.State == 0)
                {
                    Stock_StoreOP sStore = new Stock_StoreOP();
                    Stock_OutDetailOP sOutDetail = new Stock_OutDetailOP();
                    Stock_Store item = null;
                    List<Stock_OutDetail> detailList = sOutDetail.GetData(" OutputID=" + OutputID.ToString());
                    // One query loads only this depot's stock rows for materials that appear among
                    // the document's details.
                    List<Stock_Store> storeList = sStore.GetData(" StockDepotID=" + StockDepotID.ToString()
                            + " and MeterialID in (select MeterialID from Stock_OutDetail where OutputID=" + OutputID.ToString() + ")");
                    foreach (var item3 in detailList)
                    {
                        // Only the first matching stock row is compared, and the check fails when
                        // it holds less than the detail's Num, e.g. StockNum 3 against Num 5.
                        IEnumerable<Stock_Store> q = storeList.Where(storeitem => storeitem.MeterialID == item3.MeterialID);
                        if (q.Count() > 0)
                        {
                            if (q.FirstOrDefault().StockNum < item3.Num)
                            {
                                flg = false;
                                break;
                            }
                        }
                        else
                        {
                            // A material with no stock row in this depot also fails the check.
                            flg = false;
                            break;
                        }
                    }
                }
            }
            return flg;
        }

        /// <summary>
        /// 执行出库
        /// </summary>
        public string ExecCK()
        {
            string strErr = "";
            lock (thislock)
            {
                // Same reload as in TestCk: when the stored State is not 0, nothing is touched and
                // the method returns an empty string.
                Stock_Output Opitem = Stock_OutputOP.OpenOne(OutputID);
                if (Opitem.State == 0)
                {
                    Stock_StoreOP sStore = new Stock_StoreOP();
                    Stock_OutDetailOP sOutDetail = new Stock_OutDetailOP();
                    Stock_Store item = null;
                    List<Stock_OutDetail> detailList = sOutDetail.GetData(" OutputID=" + OutputID.ToString());
                    List<Stock_Store> storeList = sStore.GetData(" StockDepotID=" + StockDepotID.ToString()
                            + " and MeterialID in (select MeterialID from Stock_OutDetail where OutputID=" + OutputID.ToString() + ")");
                    foreach (var item3 in detailList)
                    {
                        // The store rows are objects held in storeList, so when two detail lines
                        // share a material the second one subtracts from the already reduced
                        // StockNum.
                        IEnumerable<Stock_Store> q = storeList.Where(storeitem => storeitem.MeterialID == item3.MeterialID);
                        if (q.Count() > 0)
                        {
                            item = q.ToList()[0];
                            // Worked case: StockNum 10, Num 12 and StockPrice 5 give StockNum -2
                            // and StockMoney -10, and this negative balance is still saved.
                            item.StockNum = item.StockNum - item3.Num;
                            item.StockMoney = item.StockNum * item.StockPrice;
                            Stock_StoreOP.Edit(item);
                            // The full requested quantity is recorded as issued, whether or not
                            // stock covered it.
                            item3.RealNum = item3.Num;

                            // A negative balance does not stop the issue; it only appends an HTML
                            // list item naming the material.
                            if (item.StockNum < 0)
                                strErr += "<li> " + CkInfo.库存物资出库但库存数量不足.ToString() + "【" + item3.R_MeterialName + "】";
                        }
                        else
                        {
                            // Without a stock row nothing is issued, and RealNum 0 records that;
                            // DeleteCk later reverses RealNum, not Num.
                            item3.RealNum = 0;
                            strErr += "<li> " + CkInfo.库存中没有需要出库的物资.ToString()
                                + "【" + item3.R_MeterialName + "】";
                        }
                        Stock_OutDetailOP.Edit(item3);
                    }
                    // State 1 marks the document as executed, so later TestCk and ExecCK calls
                    // skip it; the value is saved with the header below.
                    State = 1;
                    // The result is either the success member's name or an HTML fragment that
                    // lists every warning collected in the loop.
                    if (strErr.Length > 0)
                        strErr = "<ui> 出库成功但存在下面的情况:" + strErr;
                    else
                        strErr = CkInfo.出库成功.ToString();
                    Stock_OutputOP.Edit(this);


                }
            }
            return strErr;
        }

        /// <summary>
        /// 重新出库
        /// </summary>
        public void DeleteCk()
        {
            // The reversal document copies the header, negates OutMoney, appends R to the code and
            // points OldOutputID at this document.
            Stock_Output newOpitem = new Stock_Output();
            newOpitem.AccountID = AccountID;
            newOpitem.Code = Code + "R";
            newOpitem.MeterialType = 0;
            newOpitem.OutDate = OutDate;
            newOpitem.OutMode = OutMode;
            newOpitem.OutMoney = 0 - OutMoney;
            newOpitem.OldOutputID = OutputID;
            newOpitem.ProjectID = ProjectID;
            newOpitem.State = 0;
            newOpitem.StockDepotID = StockDepotID;
            newOpitem.StockManagerID = StockManagerID;
            newOpitem.UseMember = UseMember;
            newOpitem.UseUnit = UseUnit;
            newOpitem.PurposeType = PurposeType;
            newOpitem.MeterialTypeID = MeterialTypeID;

            Stock_OutputOP.Add(newOpitem);
            // After this save the original points at its own id through OldOutputID.
            OldOutputID = OutputID;
            Stock_OutputOP.Edit(this);


            // The replacement repeats the original with positive money and no back link, and stays
            // at State 0 until it is executed separately.
            Stock_Output newOpitem1 = new Stock_Output();
            newOpitem1.AccountID = AccountID;
            newOpitem1.MeterialType = 0;
            newOpitem1.OutDate = OutDate;
            newOpitem1.OutMode = OutMode;
            newOpitem1.OutMoney = OutMoney;
            newOpitem1.OldOutputID = 0;
            newOpitem1.ProjectID = ProjectID;
            newOpitem1.State = 0;
            newOpitem1.StockDepotID = StockDepotID;
            newOpitem1.StockManagerID = StockManagerID;
            newOpitem1.UseMember = UseMember;
            newOpitem1.UseUnit = UseUnit;
            newOpitem1.PurposeType = PurposeType;
            newOpitem1.MeterialTypeID = MeterialTypeID;

            Stock_OutputOP.Add(newOpitem1);
            // GetSn filters on ids below newOpitem1.OutputID, so the code is built only after Add
            // and is then stored with a second Edit.
            newOpitem1.Code = MeterialManage.Base.Code.OutPutCode((int)newOpitem1.GetSn());

            Stock_OutputOP.Edit(newOpitem1);

            Stock_OutDetailOP p = new Stock_OutDetailOP();

            // Each original detail yields two rows: a negated one on the reversal and a positive
            // copy on the replacement, both sized by RealNum so only what was actually issued
            // carries over.
            foreach (Stock_OutDetail oitem in p.GetData(" OutPutId = " + OutputID.ToString()))
            {
                Stock_OutDetail n = new Stock_OutDetail();
                n.FactoryID = oitem.FactoryID;
                n.MeterialBreedID = oitem.MeterialBreedID;
                n.MeterialID = oitem.MeterialID;
                n.Money = 0 - oitem.Money;
                n.Note = oitem.Note;
                // For example, RealNum 5 becomes Num -5 on the reversal line.
                n.Num = 0 - oitem.RealNum;
                n.Price = oitem.Price;
                n.R_Code = newOpitem.Code;
                n.OutPutID = newOpitem.OutputID;
                n.OutputDate = newOpitem.OutDate;
                Stock_OutDetailOP.Add(n);

                n = new Stock_OutDetail();

                n.FactoryID = oitem.FactoryID;
                n.MeterialBreedID = oitem.MeterialBreedID;
                n.MeterialID = oitem.MeterialID;
                n.Money = oitem.Money;
                n.Note = oitem.Note;
                n.Num = oitem.RealNum;
                n.Price = oitem.Price;
                n.R_Code = newOpitem1.Code;
                n.OutPutID = newOpitem1.OutputID;
                n.OutputDate = newOpitem1.OutDate;
                Stock_OutDetailOP.Add(n);
            }

            // Executing the reversal subtracts its negative quantities, which puts stock back:
            // StockNum 3 minus -5 gives 8. The replacement is not executed here.
            newOpitem.ExecCK();
        }

        /// <summary>
        /// 获取自增编号
        /// </summary>
        public decimal GetSn()
        {
            int year, month;
            decimal sn;
            string code, sql;
            DataSet ds;
            // locktmpobject is an instance field, so this lock orders calls made on the same
            // object only.
            lock (locktmpobject)
            {
                year = OutDate.Year;
                month = OutDate.Month;
                sn = 0;
                code = "";
                // Finds the latest earlier document of the same year and month by OutputID,
                // skipping codes that end in R so reversals take no part in numbering.
                sql = "Select top 1 Code from Stock_Output where year(OutDate)="
                       + year + " and month(OutDate)=" + month + " and OutputID<" + OutputID + " and Code not like '%R' order by OutputID desc ";

                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql);

                if (ds != null)
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            code = ds.Tables[0].Rows[0][0].ToString();
                            // The serial starts after the configured prefix plus four more
                            // characters and is CkCodeSize characters long; with a two-character
                            // prefix and size 3, code AB1234005 gives 5. A code that is too short
                            // or not numeric at that spot makes Substring or Parse throw.
                            sn = decimal.Parse(code.Trim().Substring(Config.Stock_OutputPreCode.Length + 4, Config.CkCodeSize));
                        }
                // With no earlier code the serial is 1; otherwise it is the previous serial plus
                // one, so 5 gives 6.
                return ++sn;
            }
        }




        /// <summary>
        /// 更新冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            // Fills the cached R_ display fields from lookups without saving them. Each lookup
            // runs only for an id above 0, a null result leaves the old value in place, and each
            // assignment sets IsChange.
            if (MeterialTypeID > 0)
            {
                Stock_MeterialType sMtype = Stock_MeterialTypeOP.OpenOne(MeterialTypeID);
                if (sMtype != null)
                {
                    R_MeterialTypeCode = sMtype.Code;
                    R_MeterialTypeName = sMtype.TypeName;
                }
            }
            if (ProjectID > 0)
            {
                Stock_Project sProject = Stock_ProjectOP.OpenOne((int)ProjectID);
                if (sProject != null)
                {
                    R_ProjectName = sProject.Name;
                }
            }
            // Must run before the physical depot and master manager lookups below, because it
            // supplies the R_PhyDepotID and R_MasterManageID they read.
            if (StockDepotID > 0)
            {
                Stock_LogicDepot sLogic = Stock_LogicDepotOP.OpenOne((int)StockDepotID);
                if (sLogic != null)
                {
                    R_LogincDepotName = sLogic.Name;
                    R_PhyDepotID = sLogic.PDID;
                    R_MasterManageID = sLogic.MasterManagerID;
                }
            }
            if (R_PhyDepotID > 0)
            {
                Stock_PhysicsDepot sPhysic = Stock_PhysicsDepotOP.OpenOne((int)R_PhyDepotID);
                if (sPhysic != null)
                {
                    R_PhyDepotName = sPhysic.Name;
                }
            }
            if (R_MasterManageID > 0)
            {
                Stock_Manager sManger = Stock_ManagerOP.OpenOne((int)R_MasterManageID);
                if (sManger != null)
                {
                    R_MasterManageName = sManger.Name;
                }
            }
            if (StockManagerID > 0)
            {
                Stock_Manager p = Stock_ManagerOP.OpenOne((int)StockManagerID);
                if (p != null)
                {
                    R_ManagerName = p.Name;
                }
            }
        }



        /// <summary>
        /// 更新冗余数据到数据库
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            string sql = "";
            // Copies PurposeType and Code onto every detail row of this document. Quotes are
            // doubled for the SQL literal, a null PurposeType becomes empty, and Code must not be
            // null since ToString is called on it.
            sql += " Update Stock_OutDetail set R_PurposeType='" + (PurposeType ?? "").Replace("'", "''") + "', R_Code='" + Code.ToString().Replace("'", "''") + "' where OutPutID=" + OutputID.ToString();

            DBHelper.ExecCommand(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql);

        }
    }
}
