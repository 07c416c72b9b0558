/*
 * Models one stock accounting period (year, month, date range and an IsEnd closed flag), tracks
 * whether it is new or changed, and provides static lookups that pass SQL where-fragments to
 * Stock_AccountOP.GetData. GetOtherAccount works out the year and month of a neighbouring or
 * same-month-other-year period and looks it up by those values. Proecess closes or reopens a
 * period. To close, the previous period must be absent or closed. It then rebuilds the period's
 * material and provider statistics from stored procedures, writes weighted stock prices into
 * Stock_Store and, unless run as a temporary pass, checks that no document is still pending before
 * setting IsEnd to 1. Outcomes come back as AccountInfo values.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JALSALIA.MeterialManage
{
    public class Stock_Account
    {
        #region Model
        /// <summary>
        /// Backing fields for the properties below. Assigning through a property sets IsChange,
        /// while the ID constructor writes _AccountID directly so the object starts unchanged.
        /// </summary>
        private decimal _AccountID;
        private decimal _Year;
        private decimal _Month;
        private DateTime _BeginDate;
        private DateTime _EndDate;
        /// <summary>
        /// Proecess treats 1 as closed and 0 as open. Any other value counts as open when closing,
        /// because only 1 is rejected, and as closed when reopening, because only 0 is rejected.
        /// </summary>
        private Int32 _IsEnd;
        private Int32 _EndMemberID;
        private String _Note;

        private String _R_EndMemberName;
        #endregion 
        #region Model
        /// <summary>
        /// Represents a period that already exists. Both flags start false, and the field is
        /// written directly so that IsChange is not set.
        /// </summary>
        public Stock_Account(decimal AccountID)
        {
            this.IsChange = false;
            this.IsNewData = false;
            this._AccountID = AccountID;
        }
        /// <summary>
        /// Represents a period not yet stored, so it starts both new and changed.
        /// </summary>
        public Stock_Account()
        {
            this.IsNewData = true;
            this.IsChange = true;
        }
        #endregion
        #region Properties
        /// <summary>
        /// 主键自动增长
        /// </summary>
        public decimal AccountID
        {
            // Like every setter here, this sets IsChange even when the assigned value equals the
            // old one.
            set { _AccountID = value;this.IsChange = true; }
            get { return _AccountID; }
        }
        /// <summary>
        /// 年
        /// </summary>
        public decimal Year
        {
            set { _Year = value;this.IsChange = true; }
            get { return _Year; }
        }
        /// <summary>
        /// 月
        /// </summary>
        public decimal Month
        {
            // GetOtherAccount expects a month from 1 to 12. Its wrap-around only triggers at
            // exactly 0 or 13.
            set { _Month = value;this.IsChange = true; }
            get { return _Month; }
        }
        /// <summary>
        /// 本会计期开始日期
        /// </summary>
        public DateTime BeginDate
        {
            set { _BeginDate = value;this.IsChange = true; }
            get { return _BeginDate; }
        }
        /// <summary>
        /// 本会计期结束日期
        /// </summary>
        public DateTime EndDate
        {
            set { _EndDate = value;this.IsChange = true; }
            get { return _EndDate; }
        }
        /// <summary>
        /// 本月是否处理0未处理1已处理
        /// </summary>
        public Int32 IsEnd
        {
            set { _IsEnd = value;this.IsChange = true; }
            get { return _IsEnd; }
        }
        /// <summary>
        /// 会计期结算人
        /// </summary>
        public Int32 EndMemberID
        {
            set { _EndMemberID = value;this.IsChange = true; }
            get { return _EndMemberID; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public String Note
        {
            set { _Note = value; this.IsChange = true; }
            get { return _Note; }
        }
        /// <summary>
        /// 结算人名字
        /// </summary>
        public String R_EndMemberName
        {
            set { _R_EndMemberName = value; this.IsChange = true; }
            get { return _R_EndMemberName; }
        }
        /// <summary>
        /// 是否是修改数据
        /// </summary>
        public bool IsChange { get; private set; }
        /// <summary>
        /// 是否是新数据
        /// </summary>
        public bool IsNewData { get; private set; }
        #endregion
        #region staticmethod

        /// <summary>
        /// Loads every closed period (IsEnd = 1) and returns the one with the highest AccountID, or
        /// null if none exists. For example, if closed IDs are 3 and 7, it returns 7. The order
        /// comes from AccountID, not from Year and Month.
        /// </summary>
        public static Stock_Account GetMaxProcessAccount()
        {
            Stock_AccountOP sap = new Stock_AccountOP();
            List<Stock_Account> list = sap.GetData(" IsEnd = 1 ");
            if (list.Count > 0)
            {
                return list.OrderByDescending(a => a.AccountID).ToList()[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Passes a blank where-fragment and returns the row with the highest AccountID, or null
        /// when the list is empty.
        /// </summary>
        public static Stock_Account GetMaxAccount()
        {
            Stock_AccountOP sap = new Stock_AccountOP();
            List<Stock_Account> list = sap.GetData(" ");
            if (list.Count > 0)
            {
                return list.OrderByDescending(a => a.AccountID).ToList()[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Among open periods (IsEnd = 0) it returns the lowest AccountID. For example, open IDs 5
        /// and 6 give 5. It returns null if no period is open.
        /// </summary>
        public static Stock_Account GetCurrectAccount()
        {
            Stock_AccountOP sap = new Stock_AccountOP();
            List<Stock_Account> list = sap.GetData(" IsEnd = 0 ");
            if (list.Count > 0)
            {
                return list.OrderBy(a => a.AccountID).ToList()[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The two datediff(d, ...) tests keep rows where BeginDate ≤ date ≤ EndDate, compared by
        /// day with both ends inclusive. If several periods match, the first row in GetData's order
        /// wins. The date is embedded using its default ToString form.
        /// </summary>
        public static Stock_Account GetCurrectAccount(DateTime date)
        {
            Stock_AccountOP sap = new Stock_AccountOP();
            List<Stock_Account> list = sap.GetData(" datediff(d,BeginDate,'"+date.ToString()+"')>=0 and datediff(d,'"+date.ToString()+"',EndDate)>=0 ");
            if (list.Count > 0)
            {
                return list[0]; 
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Looks a period up by its Year and Month values and returns the first match, or null if
        /// there is none.
        /// </summary>
        public static Stock_Account GetCurrectAccount(decimal Year, decimal Month)
        {
            Stock_AccountOP sap = new Stock_AccountOP();
            List<Stock_Account> list = sap.GetData(" [Year] = " + Year.ToString() + " and [Month] = " + Month.ToString());
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// currect must be non-null, because its Year and Month are read without a check. Proecess
        /// checks for null before calling. The result is whatever GetCurrectAccount(Year, Month)
        /// finds, so null means no period is stored for the computed month.
        /// </summary>
        public static Stock_Account GetOtherAccount(Stock_Account currect, OtherAccount other)
        {
            // If other is not one of the four handled values, the lookup runs with Year 0 and
            // Month 0.
            decimal lastYear = 0, lastMonth = 0;
            switch (other)
            {
                case OtherAccount.前一会计期:
                    lastYear = currect.Year;
                    lastMonth = currect.Month - 1;
                    // January steps back into December of the previous year. For example, Year Y,
                    // Month 1 becomes Year Y−1, Month 12.
                    if (lastMonth == 0)
                    {
                        lastYear--;
                        lastMonth = 12;
                    }
                    break;
                case OtherAccount.后一会计期:
                    lastYear = currect.Year;
                    lastMonth = currect.Month + 1;
                    // December steps forward into January of the next year. For example, Year Y,
                    // Month 12 becomes Year Y+1, Month 1.
                    if (lastMonth == 13)
                    {
                        lastYear++;
                        lastMonth = 1;
                    }
                    break;
                case OtherAccount.上年同期会计期:
                    lastYear = currect.Year - 1;
                    lastMonth = currect.Month;
                    break;
                case OtherAccount.下年同期会计期:
                    lastYear = currect.Year + 1;
                    lastMonth = currect.Month;
                    break;
            }
            return GetCurrectAccount(lastYear,lastMonth);
        }
        public enum OtherAccount
        {
            前一会计期,
            后一会计期,
            上年同期会计期,
            下年同期会计期
        }
        public enum ProcessMethod
        {
            结算,反结算
        }
        /// <summary>
        /// Closes (结算) or reopens (反结算) a period and reports the outcome as an AccountInfo value.
        /// When IsTmpStatDataProcess is true, closing still rebuilds the statistics and prices, but
        /// it skips the pending-document checks and leaves IsEnd as it is. Reopening then changes
        /// nothing but still reports success.
        /// </summary>
        public static AccountInfo Proecess(Stock_Account currect, ProcessMethod method, bool IsTmpStatDataProcess)
        {
            // Set to true when the neighbouring period allows the operation. For closing, the
            // previous period must be missing or closed. For reopening, the next period must be
            // missing or still open.
            bool HaveLeave = false;
            if (currect != null)
            {
                if (method == ProcessMethod.结算)
                {
                    if (currect.IsEnd == 1)
                    {
                        return AccountInfo.会计期已经处理不能重复操作;
                    }
                    else
                    {
                        // The very first period has no predecessor, so a null result allows
                        // closing it.
                        Stock_Account lastAccount = GetOtherAccount(currect, OtherAccount.前一会计期);
                        if (lastAccount == null)
                        {
                            HaveLeave = true;
                        }
                        else
                        {
                            if (lastAccount.IsEnd == 1)
                            {
                                HaveLeave = true;
                            }
                        }
                        if (HaveLeave)
                        {
                            // The period's old rows are deleted before Stock_Stat runs, so
                            // repeating the close replaces this AccountID's material statistics
                            // instead of duplicating them.
                            string sql = "Delete Stock_MeterialDetail where AccountID =" + currect.AccountID.ToString();
                            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
                            // Stock_Stat receives the period's begin and end dates in short date
                            // ("d") format.
                            sql = " Exec Stock_Stat '" + currect.BeginDate.ToString("d") + "','" + currect.EndDate.ToString("d") + "' ";
                            DataSet ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);

                            if (ds != null)
                            {
                                if (ds.Tables.Count > 0)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {

                                        // Each result row becomes one Stock_MeterialDetail. Every
                                        // column read here must hold a value, because a DBNull
                                        // converts to an empty string and Parse throws on it.
                                        foreach (DataRow dr in ds.Tables[0].Rows)
                                        {
                                            Stock_MeterialDetail sd = new Stock_MeterialDetail();
                                            sd.AccountID = currect.AccountID;
                                            sd.StockID = int.Parse(dr["LogicDepotID"].ToString());
                                            sd.MeterialID = decimal.Parse(dr["MeterialID"].ToString());
                                            sd.IsHC = decimal.Parse(dr["IsHC"].ToString());
                                            sd.IsZL = int.Parse(dr["IsZL"].ToString());
                                            sd.InputNum = decimal.Parse(dr["InputNum"].ToString());
                                            sd.InputMoney = decimal.Parse(dr["InputMoney"].ToString());
                                            sd.ExchangeInputNum = decimal.Parse(dr["ExchaneInputNum"].ToString());
                                            sd.ExchangeInputMoney = decimal.Parse(dr["ExchangeInputMoney"].ToString());
                                            sd.ExchangeOutPutNum = decimal.Parse(dr["ExchangeOutputNum"].ToString());
                                            sd.ExchangeOutPutMoney = decimal.Parse(dr["ExchangeOutputMoney"].ToString());
                                            sd.UseNum = decimal.Parse(dr["OutputNum"].ToString());
                                            sd.UseMoney = decimal.Parse(dr["OutputMoney"].ToString());
                                            sd.ExitNum = decimal.Parse(dr["ExitNum"].ToString());
                                            sd.ExitMoney = decimal.Parse(dr["ExitMoney"].ToString());
                                            sd.StoreNum = decimal.Parse(dr["StoreNum"].ToString());
                                            sd.StoreMoney = decimal.Parse(dr["StoreMoney"].ToString());
                                            // Each unit price is money divided by quantity, and is
                                            // only computed when the quantity is non-zero. For
                                            // example, InputMoney 150 with InputNum 10 gives
                                            // InputPrice 15. A zero quantity leaves that price at
                                            // its default.
                                            if (sd.InputNum != 0)
                                            {
                                                sd.InputPrice = sd.InputMoney / sd.InputNum;
                                            }
                                            if (sd.ExchangeOutPutNum != 0)
                                            {
                                                sd.ExchangeOutPrice = sd.ExchangeOutPutMoney / sd.ExchangeOutPutNum;
                                            }
                                            if (sd.ExchangeInputNum != 0)
                                            {
                                                sd.ExchangeInputPrice = sd.ExchangeInputMoney / sd.ExchangeInputNum;
                                            }
                                            if (sd.ExitNum != 0)
                                            {
                                                sd.ExitPrice = sd.ExitMoney / sd.ExitNum;
                                            }
                                            if (sd.UseNum != 0)
                                            {
                                                sd.UsePrice = sd.UseMoney / sd.UseNum;
                                            }
                                            if (sd.StoreNum != 0)
                                            {
                                                sd.StorePrice = sd.StoreMoney / sd.StoreNum;
                                            }
                                            // Rows are added one at a time as they are built.
                                            // Nothing in this method wraps them with the deletes
                                            // in a shared transaction.
                                            Stock_MeterialDetailOP.Add(sd);
                                        }
                                    }
                                }
                            }
                            // Provider statistics follow the same delete-then-rebuild pattern,
                            // using Stock_ProviderStat.
                            sql = "Delete Stock_ProviderDetail where AccountID = " + currect.AccountID.ToString();
                            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
                            sql = " Exec Stock_ProviderStat '" + currect.BeginDate.ToString("d") + "','" + currect.EndDate.ToString("d") + "' ";
                            ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);

                            Stock_ProviderDetailOP spdop = new Stock_ProviderDetailOP();
                            // The previous period's provider rows are loaded so that running
                            // totals can be carried forward. For the first period this load is
                            // skipped.
                            if (lastAccount != null)
                            {
                                spdop.GetData(" AccountID = " + lastAccount.AccountID.ToString());
                            }
                            if (ds != null)
                            {
                                if (ds.Tables.Count > 0)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {

                                        foreach (DataRow dr in ds.Tables[0].Rows)
                                        {
                                            Stock_ProviderDetail pd = new Stock_ProviderDetail();
                                            pd.AccountID = currect.AccountID;
                                            pd.MoneyByMonth = decimal.Parse(dr["M"].ToString());
                                            pd.ProviderID = decimal.Parse(dr["ProviderID"].ToString());
                                            pd.R_AccountMonth = (int)currect.Month;
                                            pd.R_AccountYear = (int)currect.Year;
                                            pd.StockID = decimal.Parse(dr["DepotID"].ToString());
                                            if (spdop.List != null)
                                            {
                                                // The running total is the matching previous row's
                                                // TotalMoney plus this month's amount. For example,
                                                // 1000 before and 200 this month give 1200. Rows
                                                // match on StockID and ProviderID, and only the
                                                // first match is used. With no match, or no list,
                                                // the total starts at this month's amount.
                                                List<Stock_ProviderDetail> preOfp = spdop.List.Where(item => item.StockID == pd.StockID && item.ProviderID == pd.ProviderID).ToList();
                                                if (preOfp.Count > 0)
                                                {
                                                    pd.TotalMoney = preOfp[0].TotalMoney + pd.MoneyByMonth;
                                                }
                                                else
                                                {
                                                    pd.TotalMoney = pd.MoneyByMonth;
                                                }
                                            }
                                            else
                                            {
                                                pd.TotalMoney = pd.MoneyByMonth;
                                            }
                                            Stock_ProviderDetailOP.Add(pd);
                                        }
                                    }
                                }
                            }
                            // The previous period's material rows supply opening stock for the
                            // weighted price below. The load is skipped when there is no previous
                            // period.
                            Stock_MeterialDetailOP smOp = new Stock_MeterialDetailOP();
                            if (lastAccount != null)
                            {
                                smOp.GetData(" AccountID = " + lastAccount.AccountID.ToString());
                            }
                            // The rows just inserted for this period are read back from the
                            // database, so each price is based on stored values.
                            foreach (Stock_MeterialDetail meterialitem in new Stock_MeterialDetailOP().GetData(" AccountID = " + currect.AccountID.ToString()))
                            {
                                decimal stockprice = 0;
                                // A previous row matches when StockID, MeterialID, IsHC and IsZL
                                // are all equal.
                                List<Stock_MeterialDetail> oldprice = smOp.List.Where(item => item.StockID == meterialitem.StockID && item.MeterialID == meterialitem.MeterialID && item.IsHC == meterialitem.IsHC && item.IsZL == meterialitem.IsZL).ToList();
                                if (oldprice.Count > 0)
                                {
                                    if (oldprice[0].StoreNum + meterialitem.InputNum != 0)
                                    {
                                        // Weighted average of opening stock plus this period's
                                        // input. For example, an opening of 10 units worth 100
                                        // plus an input of 5 units worth 80 gives 180 / 15 = 12.
                                        stockprice = (oldprice[0].StoreMoney + meterialitem.InputMoney) / (oldprice[0].StoreNum + meterialitem.InputNum);
                                    }
                                    else
                                    {
                                        // If opening plus input quantity is zero, the division is
                                        // avoided and the previous StorePrice is kept.
                                        stockprice = oldprice[0].StorePrice;
                                    }
                                }
                                else
                                {
                                    // Without a previous row, the price is this period's input
                                    // price. If there was no input, it falls back to this period's
                                    // StorePrice.
                                    if (meterialitem.InputNum != 0)
                                    {
                                        stockprice = meterialitem.InputMoney / meterialitem.InputNum;
                                    }
                                    else
                                    {
                                        stockprice = meterialitem.StorePrice;
                                    }
                                }
                                // The flags select which Stock_Store rows get the new price. IsHC
                                // 1 with IsZL 1 targets IsLeasehold 1 and R_IsTurnOverMeterial 1.
                                // IsHC 1 with any other IsZL targets IsLeasehold 0 and
                                // R_IsTurnOverMeterial 1. Any IsHC other than 1 targets 0 and 0,
                                // whatever IsZL holds.
                                if (meterialitem.IsHC == 1)
                                {
                                    if (meterialitem.IsZL == 1)
                                    {
                                        sql = " Update Stock_Store set StockPrice = " + stockprice.ToString() + "  where  StockDepotID = " + meterialitem.StockID + " and MeterialID = " + meterialitem.MeterialID.ToString() + " and IsLeasehold = 1 and R_IsTurnOverMeterial = 1";
                                    }
                                    else
                                    {
                                        sql = " Update Stock_Store set StockPrice = " + stockprice.ToString() + " where  StockDepotID = " + meterialitem.StockID + " and MeterialID = " + meterialitem.MeterialID.ToString() + " and IsLeasehold = 0 and R_IsTurnOverMeterial = 1";
                                    }
                                }
                                else
                                {
                                    sql = " Update Stock_Store set StockPrice = " + stockprice.ToString() + " where  StockDepotID = " + meterialitem.StockID + " and MeterialID = " + meterialitem.MeterialID.ToString() + " and IsLeasehold = 0 and R_IsTurnOverMeterial = 0";
                                }
                                // One UPDATE is issued per material row, and each opens a new
                                // connection from the configured connect string.
                                Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
                            }
                            // Only a real close checks for unfinished documents. These are inputs,
                            // outputs, exit inputs, exit outputs, exchanges and checks whose date
                            // falls in the period. Each later query runs only while nothing
                            // pending has been found.
                            if (!IsTmpStatDataProcess)
                            {
                                bool IsHaveNoneProcessInput = false;
                                if (!IsHaveNoneProcessInput)
                                {
                                    Stock_InputOP siop = new Stock_InputOP();
                                    // Both datediff tests together keep documents dated from
                                    // BeginDate to EndDate inclusive, and State 0 marks a document
                                    // as still open.
                                    if (siop.GetData(" State=0 and datediff(d,InputDate,'" + currect.EndDate.ToString("d") + "')>=0 and datediff(d,'" + currect.BeginDate.ToString("d") + "',InputDate) >=0  ").Count > 0)
                                    {
                                        IsHaveNoneProcessInput = true;
                                    }
                                }
                                if (!IsHaveNoneProcessInput)
                                {
                                    Stock_OutputOP soop = new Stock_OutputOP();
                                    if (soop.GetData(" State=0 and datediff(d,OutDate,'" + currect.EndDate.ToString("d") + "')>=0 and datediff(d,'" + currect.BeginDate.ToString("d") + "',OutDate) >=0  ").Count > 0)
                                    {
                                        IsHaveNoneProcessInput = true;
                                    }
                                }
                                if (!IsHaveNoneProcessInput)
                                {
                                    Stock_ExitInputOP seiop = new Stock_ExitInputOP();
                                    if (seiop.GetData(" State=0 and datediff(d,InputDate,'" + currect.EndDate.ToString("d") + "')>=0 and datediff(d,'" + currect.BeginDate.ToString("d") + "',InputDate) >=0  ").Count > 0)
                                    {
                                        IsHaveNoneProcessInput = true;
                                    }
                                }
                                if (!IsHaveNoneProcessInput)
                                {
                                    Stock_ExitOutputOP seoop = new Stock_ExitOutputOP();
                                    if (seoop.GetData(" State=0 and datediff(d,OutDate,'" + currect.EndDate.ToString("d") + "')>=0 and datediff(d,'" + currect.BeginDate.ToString("d") + "',OutDate) >=0  ").Count > 0)
                                    {
                                        IsHaveNoneProcessInput = true;
                                    }
                                }
                                if (!IsHaveNoneProcessInput)
                                {
                                    Stock_ExchangeOP se = new Stock_ExchangeOP();
                                    // For exchanges, State 1 also counts as pending, and the test
                                    // uses OutputDate.
                                    if (se.GetData(" ( State=0 or State=1) and datediff(d,OutputDate,'" + currect.EndDate.ToString("d") + "')>=0 and datediff(d,'" + currect.BeginDate.ToString("d") + "',OutputDate) >=0  ").Count > 0)
                                    {
                                        IsHaveNoneProcessInput = true;
                                    }
                                }
                                if (!IsHaveNoneProcessInput)
                                {
                                    Stock_CheckOP sc = new Stock_CheckOP();
                                    if (sc.GetData(" State=0 and datediff(d,CheckDate,'" + currect.EndDate.ToString("d") + "')>=0 and datediff(d,'" + currect.BeginDate.ToString("d") + "',CheckDate) >=0  ").Count > 0)
                                    {
                                        IsHaveNoneProcessInput = true;
                                    }
                                }
                                // When this refusal is returned, the detail rows and Stock_Store
                                // prices rebuilt above stay in place, but IsEnd remains unchanged.
                                if (IsHaveNoneProcessInput)
                                {
                                    return AccountInfo.会计期处理过程中发现存在多个单据未处理完毕会计期不能完成结算;
                                }
                                // IsEnd is set through its property, which also sets IsChange,
                                // before the period is passed to Stock_AccountOP.Edit.
                                currect.IsEnd = 1;
                                Stock_AccountOP.Edit(currect);
                            }
                            return AccountInfo.会计期处理成功;
                        }
                        else
                        {
                            // Reached when a previous period exists but its IsEnd is not 1.
                            return AccountInfo.上期会计期未结算前本期会计期不能结算;
                        }
                    }
                }
                else
                {
                    // An open period cannot be reopened, so this returns the same "already
                    // processed" result that the close branch uses.
                    if (currect.IsEnd == 0)
                    {
                        return AccountInfo.会计期已经处理不能重复操作;
                    }
                    else
                    {
                        // Reopening requires the following period to be missing or open. Otherwise
                        // periods after this one would stay closed on top of an open one.
                        Stock_Account nextAccount = GetOtherAccount(currect, OtherAccount.后一会计期);
                        if (nextAccount == null)
                        {
                            HaveLeave = true;
                        }
                        else
                        {
                            if (nextAccount.IsEnd == 0)
                            {
                                HaveLeave = true;
                            }
                        }
                        if (HaveLeave)
                        {
                            // A temporary pass leaves IsEnd untouched but still reports success.
                            if (!IsTmpStatDataProcess)
                            {
                                currect.IsEnd = 0;
                                Stock_AccountOP.Edit(currect);
                            }
                            return AccountInfo.会计期处理成功;
                        }
                        else
                        {
                            // Reached when the next period exists and its IsEnd is anything other
                            // than 0.
                            return AccountInfo.下期会计期未反结算前本期会计期不能反结算;
                        }
                    }
                }
            }
            else
            {
                return AccountInfo.会计期不存在;
            }
        }
        /// <summary>
        /// Outcome codes returned by Proecess. Only 会计期处理成功 means the requested operation ran.
        /// </summary>
        public enum AccountInfo
        {
            会计期处理成功,
            会计期不存在,
            上期会计期未结算前本期会计期不能结算,
            下期会计期未反结算前本期会计期不能反结算,
            会计期已经处理不能重复操作,
            会计期处理过程中发现存在多个单据未处理完毕会计期不能完成结算
        }
        public void UpdateRedundanceData()
        { }
        public void UpdateRedundanceDataToTable() 
        { 
        }
        #endregion
    }
}
