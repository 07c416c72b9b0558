/*
 * Holds one vehicle booking record with driver, deposit, stage flags, stage dates and copied
 * driver and vehicle details, and tracks through two flags whether it is new or edited.
 * UpdateRedundanceData refreshes the copied driver fields from the referenced driver record and
 * raises the start flag when the load flag is set. Remove, Begin and End act on this record and on
 * its item records fetched by DCID, handing this record to CJ_DefineCarOP for deleting or editing.
 * Each data property setter marks the record as changed, even when the value is the same.
 */
using System;
using System.Collections.Generic;

namespace ZENRERIX
{
   public class CJ_DefineCar
    {
        private decimal _DCID;
        private decimal _PilotID;
        private DateTime _TransDate;
        private decimal _Deposit;
        private int _IsDel;
        private int _IsLoad;
        private int _IsEnd;
        private int _IsBegin;
        /// <summary>
        /// The three stage dates start at Comm.Config.MinDateTimeValue rather than
        /// default(DateTime), so an unset date carries that configured minimum.
        /// </summary>
        private DateTime _LoadDate = Comm.Config.MinDateTimeValue;
        private DateTime _BeginDate = Comm.Config.MinDateTimeValue;
        private DateTime _EndDate = Comm.Config.MinDateTimeValue;
        private string _DepositReceive;
        private decimal _ReturnDeposit;
        private string _DepositReturn;
        private string _HTCode;
        private string _Code;
        private string _R_PilotName;
        private string _R_PilotLinkInfo;
        private string _R_CarCard;
        private string _R_Owners;
        private int _IsError;
        private string _EditRecord;
        private string _BankAccount;
        private string _Bank;

        private bool _IsChange;//更改标志
        private bool _IsNewData;//新增标志



        /// <summary>
        /// Used for an existing record: both flags start false, so IsChange only turns true once a
        /// property is assigned, and the key is written straight to the field so it does not count
        /// as a change.
        /// </summary>
        public CJ_DefineCar(decimal DCID)
        {
            _IsChange = false;
            _IsNewData = false;
            _DCID = DCID;

        }//end function
        /// <summary>
        /// Used for a record not yet saved: IsNewData and IsChange both start true, and DCID stays
        /// zero until assigned.
        /// </summary>
        public CJ_DefineCar()
        {
            _IsNewData = true;
            _IsChange = true;
        }


        /// <summary>
        /// 主键   
        /// </summary>
        public decimal DCID
        {
            // Like every data setter, this marks the record changed without comparing old and new
            // values, so reassigning the same key still sets IsChange.
            set { _DCID = value; _IsChange = true; }
            get { return _DCID; }
        }
        /// <summary>
        /// 司机   
        /// </summary>
        public decimal PilotID
        {
            set { _PilotID = value; _IsChange = true; }
            get { return _PilotID; }
        }
        /// <summary>
        /// 开单日期   
        /// </summary>
        public DateTime TransDate
        {
            set { _TransDate = value; _IsChange = true; }
            get { return _TransDate; }
        }
        /// <summary>
        /// 定金   
        /// </summary>
        public decimal Deposit
        {
            set { _Deposit = value; _IsChange = true; }
            get { return _Deposit; }
        }
        /// <summary>
        /// 删除标志   
        /// </summary>
        public int IsDel
        {
            set { _IsDel = value; _IsChange = true; }
            get { return _IsDel; }
        }
        /// <summary>
        /// 已装车   
        /// </summary>
        public int IsLoad
        {
            // The stage flags are ints; this class only tests them as greater than zero or equal
            // to one, and sets them to one.
            set { _IsLoad = value; _IsChange = true; }
            get { return _IsLoad; }
        }
        /// <summary>
        /// 已到仓   
        /// </summary>
        public int IsEnd
        {
            set { _IsEnd = value; _IsChange = true; }
            get { return _IsEnd; }
        }
        /// <summary>
        /// 已发车   
        /// </summary>
        public int IsBegin
        {
            set { _IsBegin = value; _IsChange = true; }
            get { return _IsBegin; }
        }
        /// <summary>
        /// 装车完成日期   
        /// </summary>
        public DateTime LoadDate
        {
            set { _LoadDate = value; _IsChange = true; }
            get { return _LoadDate; }
        }
        /// <summary>
        /// 发车日期   
        /// </summary>
        public DateTime BeginDate
        {
            set { _BeginDate = value; _IsChange = true; }
            get { return _BeginDate; }
        }
        /// <summary>
        /// 到仓日期   
        /// </summary>
        public DateTime EndDate
        {
            set { _EndDate = value; _IsChange = true; }
            get { return _EndDate; }
        }
        /// <summary>
        /// 定金收款方式   
        /// </summary>
        public string DepositReceive
        {
            set { _DepositReceive = value; _IsChange = true; }
            get { return _DepositReceive; }
        }
        /// <summary>
        /// 还款金额   
        /// </summary>
        public decimal ReturnDeposit
        {
            set { _ReturnDeposit = value; _IsChange = true; }
            get { return _ReturnDeposit; }
        }
        /// <summary>
        /// 退款方式   
        /// </summary>
        public string DepositReturn
        {
            set { _DepositReturn = value; _IsChange = true; }
            get { return _DepositReturn; }
        }
        /// <summary>
        /// 合同号  
        /// </summary>
        public string HTCode
        {
            set { _HTCode = value; _IsChange = true; }
            get { return _HTCode; }
        }
        /// <summary>
        /// 记录单编号   
        /// </summary>
        public string Code
        {
            set { _Code = value; _IsChange = true; }
            get { return _Code; }
        }
        /// <summary>
        /// 冗余司机姓名   
        /// </summary>
        public string R_PilotName
        {
            set { _R_PilotName = value; _IsChange = true; }
            get { return _R_PilotName; }
        }
        /// <summary>
        /// 冗余司机联系方式   
        /// </summary>
        public string R_PilotLinkInfo
        {
            set { _R_PilotLinkInfo = value; _IsChange = true; }
            get { return _R_PilotLinkInfo; }
        }
        /// <summary>
        /// 冗余车牌号   
        /// </summary>
        public string R_CarCard
        {
            set { _R_CarCard = value; _IsChange = true; }
            get { return _R_CarCard; }
        }
        /// <summary>
        /// 冗余车主   
        /// </summary>
        public string R_Owners
        {
            set { _R_Owners = value; _IsChange = true; }
            get { return _R_Owners; }
        }
        /// <summary>
        /// 本车订车录入时存在问题  
        /// </summary>
        public int IsError
        {
            set { _IsError = value; _IsChange = true; }
            get { return _IsError; }
        }
        /// <summary>
        /// 修改记录   
        /// </summary>
        public string EditRecord
        {
            set { _EditRecord = value; _IsChange = true; }
            get { return _EditRecord; }
        }
        /// <summary>
        /// 银行账户   
        /// </summary>
        public string BankAccount
        {
            set { _BankAccount = value; _IsChange = true; }
            get { return _BankAccount; }
        }
        /// <summary>
        /// 银行   
        /// </summary>
        public string Bank
        {
            set { _Bank = value; _IsChange = true; }
            get { return _Bank; }
        }

        /// <summary>
        /// Read-only from outside; only the constructors and the data setters change the flag,
        /// because the private setter is not called in this class.
        /// </summary>
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }//是否更改标挣
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }//是否新数据，还未保存

        /// <summary>
        /// 根据主记录的外键更新冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            // A PilotID of zero or below means no driver, so the copied fields are left as they
            // are; they are also left unchanged when the lookup returns null.
            if (PilotID > 0)
            {
                CJ_pilot objCT = CJ_pilotOP.OpenOne(PilotID);
                if (objCT != null)
                {
                    // Each assignment goes through its setter and so marks the record changed,
                    // even when the copied value matches.
                    R_CarCard = objCT.R_CarCard;
                    R_Owners = objCT.R_Owners;
                    R_PilotLinkInfo = objCT.LinkInfo;
                    R_PilotName = objCT.Name;

                }
            }
          
            // Runs after the driver copy and whatever the PilotID: a record with IsLoad equal to 1
            // gets IsBegin 1, while any other IsLoad value leaves IsBegin untouched.
            if (IsLoad == 1)
            {
                IsBegin = 1;//如果已经装车了自动发车
            }


        }
        /// <summary>
        /// 更新冗余数据到表中
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
           
        }

        /// <summary>
        /// 判断 是否可以删除
        /// </summary>
        private bool IsCanalDel
        {
            get
            {
                // Deletion is allowed only while none of the three stage flags is above zero; for
                // example, IsLoad 1 with the others at 0 blocks it.
                if (IsBegin > 0 || IsEnd > 0 || IsLoad>0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// 取消本车录入
        /// </summary>
        public string Remove()
        {
            if (IsCanalDel)
            {
                // Item records are fetched with a filter text built from DCID, and each item's
                // Move runs before CJ_DefineCarOP.Del is given this record, so the items go first.
                List<CJ_DefineCarItems> L = new CJ_DefineCarItemsOP().GetData("dcid=" + DCID);
                foreach (CJ_DefineCarItems objItem in L)
	            {
                    objItem.Move();//删除货物
	            }
                CJ_DefineCarOP.Del(this);
                return "车辆取消成功";
            }
            else
            {
                // When blocked, nothing is fetched or deleted; the caller gets only the refusal
                // message and must inspect the returned text to tell the two outcomes apart.
                return "车辆已经起运不能取消订车/装车数据";
            }
        }
        /// <summary>
        /// 车辆发运，装车明细也自动发运
        /// </summary>
        public void Begin()
        {

            // The flag is set and this record is passed to CJ_DefineCarOP.Edit before the items
            // are fetched and started one by one, so an exception in an item call comes after this
            // record and the earlier items were already passed on.
            this.IsBegin = 1;
            CJ_DefineCarOP.Edit(this);
            // Same DCID filter as in Remove and End; the three filter texts differ only in spacing
            // and letter case.
            List<CJ_DefineCarItems> L = new CJ_DefineCarItemsOP().GetData("DCID = " + DCID);
            foreach (CJ_DefineCarItems objItem in L)
            {
                objItem.Begin();
            }

        }
        /// <summary>
        /// 到仓 车辆信息与明细自动不再停靠
        /// </summary>
        public void End()
        {
            // Same order as Begin: this record goes to CJ_DefineCarOP.Edit first, then each item's
            // End runs, and IsBegin and IsLoad are not changed here.
            IsEnd = 1;
            CJ_DefineCarOP.Edit(this);
            List<CJ_DefineCarItems> L = new CJ_DefineCarItemsOP().GetData("dcid=" + DCID);
            foreach (CJ_DefineCarItems objItem in L)
            {
                objItem.End();
            }
        }
    }
}
