/*
 * Holds one stock input header row and the steps that post it to stock. Every public setter raises
 * a change flag, and the two constructors mark the object as either a row loaded by InputID or a
 * new one. UpdateRedundanceData fills cached names from related tables, and UpInputMoney totals
 * the detail rows. ExecRK folds each detail line into the per-depot stock balance by weighted
 * average, issues a matching output document when InputMode is 1, and then marks the header
 * posted. DeleteRk writes a negated mirror and a fresh positive copy of the input with their
 * details, then posts the mirror; GetSn derives the next monthly serial from stored codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
///Stock_Input 的摘要说明
/// </summary>

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// Each instance mirrors one Stock_Input row; its values reach the database only through the
    /// Stock_InputOP.Add and Edit calls that the methods below make at fixed points.
    /// </summary>
    public class Stock_Input
    {
        //数据区

        //自动增号
        private decimal _InputID;
        //入库单号
        private string _Code;
        //出库单号
        private string _OutCode;
        //供应商编号*
        private decimal _ProviderID;
        //入库日期*
        private DateTime _InputDate;
        //入库金额
        private decimal _InputMoney;
        //逻辑仓库*
        private int _LogicDepotID;

        /// <summary>
        /// UpdateRedundanceData overwrites this from the logical depot's PDID whenever that depot
        /// row is found, so a value set by hand does not survive that call.
        /// </summary>
        private int _PhyDepotID;
        //保管员*
        private int _MemberID;
        //入库类型*
        private int _InputMode;
        //供货类型
        private int _ProvideMode;
        //备注
        private string _Note;
        //状态
        private int _State;
        //红字冲销时赋值
        private decimal _OldInputID;
        //送料人
        private string _SendMember;
        //车牌号
        private string _CarCode;
        //材料类型*
        private int _MeterialType;

        //以下属于冗余字段（联合Meterial和Members时）
        //供应商的名称
        private string _R_ProviderName;
        //供应商(供料单位)编号
        private string _R_ProviderCode;
        //实体仓库名称
        private string _R_PhyDepotName;
        //逻辑仓库名称
        private string _R_LogicDepotName;
        //管理员姓名
        private string _R_ManagerName;
        //会计科目ID，由材料类型带出
        private decimal _AccountID;
        //物料主管ID
        private decimal _MasterManagerID;
        //物料主管姓名
        private string _MasterManagerName;
        //物料类别ID（多种无用）
        private decimal _MeterialTypeID;
        //物料类名称
        private string _R_MeterialTypeName;
        //物料类编号
        private string _R_MeterialTypeCode;

        /// <summary>
        /// Set true by every public setter and by the parameterless constructor; only the loading
        /// constructor sets it false.
        /// </summary>
        private bool isChange;
        /// <summary>
        /// True only for objects built with the parameterless constructor; its private setter is
        /// used by the constructors alone.
        /// </summary>
        private bool isNewData;


        /// <summary>
        /// 构造(查询)
        /// </summary>
        /// <param name="InputID">自动增号</param>
        public Stock_Input(decimal InputID)
            : base()
        {
            // A loaded object starts unchanged, and _InputID is assigned directly rather than
            // through the property so IsChange stays false.
            IsChange = false;
            IsNewData = false;
            _InputID = InputID;
        }

        /// <summary>
        /// 构造() 新建
        /// </summary>
        public Stock_Input()
            : base()
        {
            // A new object counts as changed from the start, before any property is set.
            IsNewData = true;
            IsChange = true;
        }
        /// <summary>
        /// 自动增号
        /// </summary>
        public decimal InputID
        {
            // Every setter follows this pattern: store the value, then flag the object as changed,
            // even when the new value equals the old one.
            set
            {
                this._InputID = value;
                IsChange = true;
            }

            get
            {
                return this._InputID;
            }
        }
        /// <summary>
        /// 入库单号
        /// </summary>
        public string Code
        {
            // DeleteRk gives the fresh copy a code from GetSn, and UpdateRedundanceDataToTable
            // copies this value into R_Code of the detail rows.
            set
            {
                this._Code = value;
                IsChange = true;
            }

            get
            {
                return this._Code;
            }
        }
        /// <summary>
        /// 出库单号
        /// </summary>
        public string OutCode
        {
            set
            {
                this._OutCode = value;
                IsChange = true;
            }

            get
            {
                return this._OutCode;
            }
        }
        /// <summary>
        /// 供应商编号*
        /// </summary>
        public decimal ProviderID
        {
            set
            {
                this._ProviderID = value;
                IsChange = true;
            }

            get
            {
                return this._ProviderID;
            }
        }
        /// <summary>
        /// 入库日期*
        /// </summary>
        public DateTime InputDate
        {
            set
            {
                this._InputDate = value;
                IsChange = true;
            }

            get
            {
                return this._InputDate;
            }
        }
        /// <summary>
        /// 入库金额
        /// </summary>
        public decimal InputMoney
        {
            set
            {
                this._InputMoney = value;
                IsChange = true;
            }

            get
            {
                return this._InputMoney;
            }
        }
        /// <summary>
        /// 逻辑仓库*
        /// </summary>
        public int LogicDepotID
        {
            set
            {
                this._LogicDepotID = value;
                IsChange = true;
            }

            get
            {
                return this._LogicDepotID;
            }
        }
        /// <summary>
        /// There is no separate lookup for this value; UpdateRedundanceData replaces it from the
        /// logical depot before it reads the physical depot name.
        /// </summary>
        public int PhyDepotID
        {
            set
            {
                this._PhyDepotID = value;
                IsChange = true;
            }

            get
            {
                return this._PhyDepotID;
            }
        }
        /// <summary>
        /// 保管员*
        /// </summary>
        public int MemberID
        {
            set
            {
                this._MemberID = value;
                IsChange = true;
            }

            get
            {
                return this._MemberID;
            }
        }
        /// <summary>
        /// 入库类型*
        /// </summary>
        public int InputMode
        {
            set
            {
                this._InputMode = value;
                IsChange = true;
            }

            get
            {
                return this._InputMode;
            }
        }
        /// <summary>
        /// 供货类型
        /// </summary>
        public int ProvideMode
        {
            set
            {
                this._ProvideMode = value;
                IsChange = true;
            }

            get
            {
                return this._ProvideMode;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            set
            {
                this._Note = value;
                IsChange = true;
            }

            get
            {
                return this._Note;
            }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int State
        {
            set
            {
                this._State = value;
                IsChange = true;
            }

            get
            {
                return this._State;
            }
        }
        /// <summary>
        /// 红字冲销时赋值
        /// </summary>
        public decimal OldInputID
        {
            // DeleteRk sets this to the original's InputID on both the original and the negated
            // mirror, and to 0 on the fresh copy.
            set
            {
                this._OldInputID = value;
                IsChange = true;
            }

            get
            {
                return this._OldInputID;
            }
        }
        /// <summary>
        /// 送料人
        /// </summary>
        public string SendMember
        {
            set
            {
                this._SendMember = value;
                IsChange = true;
            }

            get
            {
                return this._SendMember;
            }
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string CarCode
        {
            set
            {
                this._CarCode = value;
                IsChange = true;
            }

            get
            {
                return this._CarCode;
            }
        }
        /// <summary>
        /// 材料类型*
        /// </summary>
        public int MeterialType
        {
            set
            {
                this._MeterialType = value;
                IsChange = true;
            }

            get
            {
                return this._MeterialType;
            }
        }
        /// <summary>
        /// 供应商的名称
        /// </summary>
        public string R_ProviderName
        {
            // The R_ properties and the manager and type names below are cached display copies
            // that UpdateRedundanceData refills; setting them still raises IsChange.
            set
            {
                this._R_ProviderName = value;
                IsChange = true;
            }

            get
            {
                return this._R_ProviderName;
            }
        }
        /// <summary>
        /// 供应商(供料单位)编号
        /// </summary>
        public string R_ProviderCode
        {
            set
            {
                this._R_ProviderCode = value;
                IsChange = true;
            }

            get
            {
                return this._R_ProviderCode;
            }
        }
        /// <summary>
        /// 实体仓库名称
        /// </summary>
        public string R_PhyDepotName
        {
            set
            {
                this._R_PhyDepotName = value;
                IsChange = true;
            }

            get
            {
                return this._R_PhyDepotName;
            }
        }
        /// <summary>
        /// 逻辑仓库名称
        /// </summary>
        public string R_LogicDepotName
        {
            set
            {
                this._R_LogicDepotName = value;
                IsChange = true;
            }

            get
            {
                return this._R_LogicDepotName;
            }
        }
        /// <summary>
        /// 管理员姓名
        /// </summary>
        public string R_ManagerName
        {
            set
            {
                this._R_ManagerName = value;
                IsChange = true;
            }

            get
            {
                return this._R_ManagerName;
            }
        }
        /// <summary>
        /// 会计科目ID，由材料类型带出
        /// </summary>
        public decimal AccountID
        {
            // Passed to the output document that ExecRK creates when InputMode is 1, and to both
            // copies written by DeleteRk.
            set
            {
                this._AccountID = value;
                IsChange = true;
            }

            get
            {
                return this._AccountID;
            }
        }
        /// <summary>
        /// 物料主管ID
        /// </summary>
        public decimal MasterManagerID
        {
            set
            {
                this._MasterManagerID = value;
                IsChange = true;
            }

            get
            {
                return this._MasterManagerID;
            }
        }
        /// <summary>
        /// 物料主管姓名
        /// </summary>
        public string MasterManagerName
        {
            set
            {
                this._MasterManagerName = value;
                IsChange = true;
            }

            get
            {
                return this._MasterManagerName;
            }
        }
        /// <summary>
        /// 物料类别ID（多种无用）
        /// </summary>
        public decimal MeterialTypeID
        {
            // Drives the type code and name lookup in UpdateRedundanceData and is carried over to
            // output and reversal documents.
            set
            {
                this._MeterialTypeID = value;
                IsChange = true;
            }

            get
            {
                return this._MeterialTypeID;
            }
        }
        /// <summary>
        /// 物料类名称
        /// </summary>
        public string R_MeterialTypeName
        {
            set
            {
                this._R_MeterialTypeName = value;
                IsChange = true;
            }

            get
            {
                return this._R_MeterialTypeName;
            }
        }
        /// <summary>
        /// 物料类编号
        /// </summary>
        public string R_MeterialTypeCode
        {
            set
            {
                this._R_MeterialTypeCode = value;
                IsChange = true;
            }

            get
            {
                return this._R_MeterialTypeCode;
            }
        }
        /// <summary>
        /// Static, so ExecRK calls from every instance in this process are serialized against each
        /// other.
        /// </summary>
        private static Object thislock = new Object();
        /// <summary>
        /// Per-instance, so the lock in GetSn only orders calls made on this same object.
        /// </summary>
        private Object locktmpobject = new Object();
        public bool IsChange
        {
            get { return isChange; }
            private set { isChange = value; }
        }

        public bool IsNewData
        {
            get { return isNewData; }
            private set { isNewData = value; }
        }

        /// <summary>
        /// Returns true as soon as at least one detail row references this InputID and false when
        /// none do; InputID has to be set first.
        /// </summary>
        public bool IsLock()
        {
            string stSql;
            stSql = "Select top 1 *  From Stock_InputDetail where InputID = " +
                InputID;
            return Comm.DBHelper.CheckDataExists(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), stSql);            
        }


        /// <summary>
        /// 更新所有冗余字段
        /// </summary>
        public void UpdateRedundanceData()
        {
            // Each lookup runs only for a positive ID, and a row that is not found leaves the
            // cached values as they were.
            if (MeterialTypeID > 0)
            {
                Stock_MeterialType mt = Stock_MeterialTypeOP.OpenOne(MeterialTypeID);
                if (mt != null)
                {                    
                    R_MeterialTypeCode=mt.Code;
                    R_MeterialTypeName = mt.TypeName;
                }
            }

            if (ProviderID > 0)
            {
                // The provider's code and name are both cached from the one provider row.
                Stock_Provider sp = Stock_ProviderOP.OpenOne(ProviderID);
                if (sp != null)
                {
                    R_ProviderCode = sp.Code;
                    R_ProviderName = sp.Name;
                }
            }
            // Must run before the physical depot and master manager blocks, because it replaces
            // PhyDepotID and MasterManagerID with the depot's own values, which those blocks then
            // turn into names.
            if (LogicDepotID > 0)
            {
                Stock_LogicDepot ld = Stock_LogicDepotOP.OpenOne(LogicDepotID);
                if (ld != null)
                {
                    R_LogicDepotName = ld.Name;
                    // The cast truncates PDID to int, and the setter marks the object changed.
                    PhyDepotID = (int)ld.PDID;
                    MasterManagerID = ld.MasterManagerID;
                }
            }
            if (PhyDepotID > 0)
            {
                Stock_PhysicsDepot pd = Stock_PhysicsDepotOP.OpenOne(PhyDepotID);
                if (pd != null)
                {
                    R_PhyDepotName = pd.Name;
                }
            }
            if (MasterManagerID > 0)
            {
                // MasterManagerID is a decimal and is cast to int for the lookup; MemberID below
                // is already an int and is resolved through the same manager table.
                Stock_Manager mn = Stock_ManagerOP.OpenOne((int)MasterManagerID);
                if (mn != null)
                {
                    MasterManagerName = mn.Name;
                }
            }
            if (MemberID > 0)
            {
                Stock_Manager md = Stock_ManagerOP.OpenOne(MemberID);
                if (md != null)
                {
                    R_ManagerName = md.Name;
                }
            }
        }
        /// <summary>
        /// 把当前单头的有关冗余字段更新到这个单头下的明细
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            // Every detail row of this InputID receives the header's current Code and OutCode, so
            // this should be run after either code changes to keep the details in step.
            string stSql="";
            stSql = "Update Stock_InputDetail set R_Code='" + SqlText(Code) + "',R_OutCode='" + SqlText(OutCode) + "' where InputID=" + InputID.ToString();
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),stSql);
        }

        /// <summary>
        /// Turns null into an empty string and doubles each single quote, so A'1 becomes A''1 and
        /// the value stays one literal inside the quoted SQL.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Recomputes InputMoney as the sum of Money over this input's detail rows and then saves
        /// the header; with no detail rows the sum, and so InputMoney, is 0.
        /// </summary>
        public void UpInputMoney()
        {
            Stock_InputDetailOP ido = new Stock_InputDetailOP();
            
            InputMoney = ido.GetData(" InputID=" + InputID.ToString()).Sum<Stock_InputDetail>(detail => detail.Money);
            
            Stock_InputOP.Edit(this);
        }

        /// <summary>
        /// 更新库存
        /// </summary>
        public void ExecRK()
        {
            // Posting reads State from the stored row but takes depot, mode, date, member and type
            // from this object, so this instance should hold the same values as the saved header.
            Stock_StoreOP so = new Stock_StoreOP();
            Stock_InputDetailOP ido = new Stock_InputDetailOP();
            Stock_Store s = null;
            Stock_Input si;
            List<Stock_InputDetail> iLi;
            Stock_InputDetail i;
            List<Stock_Store> sLi;
            //入库并领用相关
            Stock_Output so1;
            Stock_ProjectDepotOP pdo;

            // The State check sits inside the shared lock, so after State 1 has been saved a
            // second ExecRK on the same input does nothing.
            lock (thislock)
            {
                si = Stock_InputOP.OpenOne(InputID);
                // State 0 is the unposted state; posting ends by setting it to 1.
                if (si.State == 0)
                {
                    // The detail list is read once and reused for the stock update and, in mode 1,
                    // for the output lines.
                    iLi = ido.GetData(" InputID=" + InputID.ToString());

                    foreach (Stock_InputDetail id in iLi)
                    {
                        i = id;
                        // Stock rows are keyed by logical depot and material, and only the first
                        // matching row is updated.
                        sLi = so.GetData(" StockDepotID=" + LogicDepotID.ToString() + " and MeterialID =" + i.MeterialID.ToString() + " ");
                        //该仓库，该物料已有库存
                        if (sLi.Count > 0)
                        {
                            s = sLi[0];
                            // When the balance would land exactly on zero, quantity and money are
                            // zeroed and the old price is kept, which also avoids dividing by zero
                            // in the formula below.
                            if (s.StockNum + i.Num == 0)
                            {
                                s.StockNum = 0;
                                s.StockMoney = 0;
                            }
                            else
                            {
                                // Weighted average cost: stock of 10 worth 50 plus 5 received at
                                // price 8 gives (50+40)/(10+5)=6, then quantity 15 and money
                                // 15*6=90. Negative quantities from a reversal pass through the
                                // same formula.
                                s.StockPrice = (s.StockMoney + i.Num * i.Price) / (s.StockNum + i.Num);
                                s.StockNum = s.StockNum + i.Num;
                                // Money is recomputed as quantity times the new price instead of
                                // adding the line's own Money.
                                s.StockMoney = s.StockNum * s.StockPrice;
                            }
                            Stock_StoreOP.Edit(s);
                        }
                        else
                        {
                            // First receipt of this material in this depot, so price and quantity
                            // come straight from the detail line.
                            s = new Stock_Store();
                            s.StockPrice = i.Price;
                            s.StockNum = i.Num;
                            s.StockMoney = s.StockNum * s.StockPrice;
                            s.StockDepotID = LogicDepotID;
                            s.MeterialID = i.MeterialID;
                            s.IsLeasehold = 0;
                            Stock_StoreOP.Add(s);
                        }
                    }
            //进行指定物料的出库单的操作
                    if (InputMode == 1)
                    {
                        // With InputMode 1 the received lines are issued again at once: one output
                        // document is built with this input's depot, date, member and type, and
                        // each detail is copied into it with RealNum equal to Num.
                        so1 = new Stock_Output();
                        so1.AccountID=AccountID;
                        so1.MeterialType = MeterialType;
                        so1.OutDate = InputDate;
                        so1.OutMode = 0;
                        pdo = new Stock_ProjectDepotOP();
                        // The project comes from the first project-depot row linked to this
                        // logical depot, or is 0 when no row is linked.
                        List<Stock_ProjectDepot> pdl = pdo.GetData(" LogincDepotID =" + LogicDepotID.ToString());
                        if (pdl.Count > 0)
                        {
                            so1.ProjectID = pdl[0].ProjectID;
                        }
                        else
                        {
                            so1.ProjectID = 0;
                        }
                        so1.State = 0;
                        so1.StockDepotID = LogicDepotID;
                        so1.StockManagerID = MemberID;
                        so1.MeterialTypeID = MeterialTypeID;
                        // The code is built from GetSn after Add, so the output is first saved
                        // without a code and then saved again with it.
                        Stock_OutputOP.Add(so1);
                        so1.Code = Base.Code.OutPutCode((int)so1.GetSn());
                        Stock_OutputOP.Edit(so1);
                        foreach (Stock_InputDetail id in iLi)
                        {
                            i = id;
                            
                            Stock_OutDetailOP.Add(new Stock_OutDetail() { 
                                MeterialBreedID=i.MeterialBreedID,
                                MeterialID = i.MeterialID,
                                Note = "一进一出",
                                Num= i.Num,
                                Price= i.Price,
                                FactoryID= i.FactoryID,
                                Money=i.Money ,
                                R_IsTurnOverMeterial=i.R_IsTurnOverMeterial,
                                RealNum=i.Num,
                                OutputDate=so1.OutDate,
                                OutPutID=so1.OutputID
                            });

                        }
                        // These two run only after every detail line has been added to the output.
                        so1.UpOutputMoney();
                        so1.ExecCK();
                    }                    

                    // Saving State 1 is what stops a later ExecRK from applying the same details
                    // to stock again.
                    State = 1;
                    Stock_InputOP.Edit(this);
                }
            }
        }
        /// <summary>
        /// 执行该单的红字冲销操作
        /// </summary>
        public void DeleteRk()
        {
            // m is the negated mirror of this input: the same fields, both codes suffixed with R,
            // the note marked, and InputMoney negated.
            Stock_Input m = new Stock_Input();

            m.AccountID = AccountID;
            m.CarCode = CarCode;
            m.Code = Code+"R";
            m.InputDate = InputDate;
            m.InputMode = InputMode;
            m.InputMoney = 0-InputMoney;
            m.LogicDepotID = LogicDepotID;
            m.MeterialType = MeterialType;
            m.Note =Note+ "(红字冲销)";
            m.OutCode = OutCode+"R";
            m.ProvideMode = ProvideMode;
            m.ProviderID = ProviderID;
            m.SendMember = SendMember;
            m.State = 0;
            m.MemberID = MemberID;
            m.MeterialTypeID = MeterialTypeID;
            // OldInputID is set after Add and saved with a second Edit, which links the mirror
            // back to the original.
            Stock_InputOP.Add(m);
            m.OldInputID = InputID;
            Stock_InputOP.Edit(m);

            // The original keeps its State but records its own InputID in OldInputID.
            OldInputID = InputID;
            Stock_InputOP.Edit(this);

            // n is a fresh positive copy with OldInputID 0; it gets its code from GetSn only after
            // Add and is left unposted with State 0.
            Stock_Input n = new Stock_Input();
            n.AccountID = AccountID;
            n.CarCode = CarCode;
            n.InputDate = InputDate;
            n.InputMode = InputMode;
            n.InputMoney = InputMoney;
            n.LogicDepotID = LogicDepotID;
            n.MeterialType = MeterialType;
            n.Note = Note;
            n.OutCode = OutCode;
            n.ProvideMode = ProvideMode;
            n.ProviderID = ProviderID;
            n.SendMember = SendMember;
            n.State = 0;
            n.MemberID = MemberID;
            n.OldInputID = 0;
            n.MeterialTypeID = MeterialTypeID;
            Stock_InputOP.Add(n);
            // GetSn ignores codes ending in R, so the mirror's code does not affect the serial
            // given to n.
            n.Code=Base.Code.InputCode((int)n.GetSn());
            Stock_InputOP.Edit(n);

            Stock_InputDetailOP ido = new Stock_InputDetailOP();
            // Each original detail yields two lines, a negated one under m and an identical one
            // under n; Price and DirectPrice keep their sign while Num and Money flip together.
            foreach (Stock_InputDetail id in ido.GetData(" InputID = " + InputID.ToString()))
            {
                Stock_InputDetailOP.Add(new Stock_InputDetail()
                {
                    InputID = m.InputID,
                    MeterialBreedID = id.MeterialBreedID,
                    MeterialID = id.MeterialID,
                    Money = 0 - id.Money,
                    Note = id.Note,
                    Num = 0- id.Num,
                    Price = id.Price,
                    DirectPrice = id.DirectPrice,
                    R_Code = m.Code,
                    InputDate=m.InputDate
                });
                Stock_InputDetailOP.Add(new Stock_InputDetail()
                {
                    InputID = n.InputID,
                    MeterialBreedID = id.MeterialBreedID,
                    MeterialID = id.MeterialID,
                    Money =id.Money,
                    Note = id.Note,
                    Num = id.Num,
                    Price = id.Price,
                    DirectPrice = id.DirectPrice,
                    R_Code = n.Code,
                    InputDate = n.InputDate
                });
            }
            // Only the mirror is posted, so its negative quantities take back from stock what the
            // original added, while n waits for a separate ExecRK. In mode 1 this also builds an
            // output document from the negative lines.
            m.ExecRK();
        }
        /// <summary>
        /// 获取下一个组号号
        /// </summary>
        /// <returns>流水号</returns>
        public decimal GetSn()
        {
            int nYear;
            int nMonth;
            decimal Sn = 0;
            string stSql;
            string strCode = "";
            DataSet dsResult = null;

            // The serial restarts each month: only inputs with InputDate in the same year and
            // month and a smaller InputID are searched, and codes ending in R are skipped, so
            // InputID must already be set.
            lock (locktmpobject)
            {
                nYear = InputDate.Year;
                nMonth = InputDate.Month;

                stSql = "Select top 1 Code from Stock_Input where year(InputDate)=" + nYear + " and month(InputDate)=" + nMonth +
                    " and InputID<" + InputID + " and Code not like '%R' order by InputID desc ";

                dsResult =
                    Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), stSql);
                if (dsResult != null)
                {
                    if (dsResult.Tables.Count > 0)
                    {
                        if (dsResult.Tables[0].Rows.Count > 0)
                        {
                            strCode = dsResult.Tables[0].Rows[0][0].ToString();
                            // The serial is read from the latest matching code by skipping the
                            // configured prefix plus four more characters and taking RkCodeSize
                            // characters; if that slice is 0007, the result is 8.
                            Sn = decimal.Parse(strCode.Trim().Substring(Comm.Config.Stock_InputPreCode.Length+4, Comm.Config.RkCodeSize));
                        }
                    }
                }
                // With no earlier code in the month, Sn stays 0 and the method returns 1.
                return ++Sn;
            }
        }

    }
}
