/*
 * Builds a script string that fills a client-side grid with per-provider receipt totals for one
 * stock and accounting period, optionally followed by each provider's individual input and exit
 * documents. BindData reads provider detail rows filtered by account, stock and an optional
 * provider ID and linkman name, and turns each into a Col row. It then emits Grid1 calls row by
 * row, starting at BeginRow. ProviderID and LinkMan are read through Length, so callers must set
 * both to non-null strings, empty meaning no filter. ToScriptText escapes cell text for the
 * emitted script, and Change blanks zero amounts in detail rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using JALSALIA.MeterialManage;
using System.Drawing;
using Comm;
using JALSALIA.MeterialManage.Base;

namespace JALSALIA.MeterialManage.Web.Stat
{
    public class T2
    {
        /// <summary>
        /// One grid row. Summary rows hold provider name, totals and linkman, while detail rows put
        /// the document code in CurMoney, the amount in TotalMoney and the date in Note.
        /// </summary>
        public class Col
        {
            private string _ProviderName; //供应商
            private string _CurMoney; //本月收货合计
            private string _TotalMoney; //累计收货合计
            private string _LinkMan; //联系人
            private string _LinkInfo; //联系方式
            private string _Note; //备注
            /// <summary>
            /// True only for provider summary rows, which get the gray background.
            /// </summary>
            private bool _IsTotalData;

            public string ProviderName
            {
                get { return _ProviderName; }
                set { _ProviderName = value; }
            }

            public string CurMoney
            {
                get { return _CurMoney; }
                set { _CurMoney = value; }
            }

            public string TotalMoney
            {
                get { return _TotalMoney; }
                set { _TotalMoney = value; }
            }

            public string LinkMan
            {
                get { return _LinkMan; }
                set { _LinkMan = value; }
            }

            public string LinkInfo
            {
                get { return _LinkInfo; }
                set { _LinkInfo = value; }
            }

            public string Note
            {
                get { return _Note; }
                set { _Note = value; }
            }
            public bool IsTotalData
            {
                get { return _IsTotalData; }
                set { _IsTotalData = value; }
            }
        }


        private string _ProviderID;

        public string ProviderID
        {
            get { return _ProviderID; }
            set { _ProviderID = value; }
        }

        private string _LinkMan;

        public string LinkMan
        {
            get { return _LinkMan; }
            set { _LinkMan = value; }
        }
        private JALSALIA.MeterialManage.Stock_Account _account;

        public JALSALIA.MeterialManage.Stock_Account account
        {
            get { return _account; }
            set { _account = value; }
        }
        /// <summary>
        /// When true, input and exit documents are fetched and listed under each provider's summary
        /// row.
        /// </summary>
        private bool _IsDisplayItem;

        public bool IsDisplayItem
        {
            get { return _IsDisplayItem; }
            set { _IsDisplayItem = value; }
        }
        private int _StockID;

        public int StockID
        {
            get { return _StockID; }
            set { _StockID = value; }
        }

        /// <summary>
        /// Grid row index used for the first emitted row, and each Col after it takes the next
        /// index.
        /// </summary>
        private int _BeginRow;

        public int BeginRow
        {
            get { return _BeginRow; }
            set { _BeginRow = value; }
        }

        /// <summary>
        /// Returns an empty string when account is null or StockID is not positive.
        /// </summary>
        public string BindData()
        {
            string sRet = "";
            List<Col> all = new List<Col>();
            List<Stock_Input> liInfo = new List<Stock_Input>();
            List<Stock_ExitOutput> liOut = new List<Stock_ExitOutput>();

            all.Clear();
            if (account != null && StockID > 0)
            {
                if (IsDisplayItem)
                {
                    // Dates are kept when datediff is at least zero on both sides, so the window
                    // includes BeginDate and EndDate by day. The documents are fetched once for
                    // the stock and filtered per provider in memory.
                    liInfo = new Stock_InputOP().GetData(" state=1 and LogicDepotID = " + StockID.ToString() + " and datediff(d,InputDate,'" + account.EndDate.ToString("d") + "') >=0  and datediff(d,'" + account.BeginDate.ToString("d") + "',Inputdate)>=0 ");
                    // Uses the same date window for exit records, keyed on LogicStockID instead of
                    // LogicDepotID.
                    liOut = new Stock_ExitOutputOP().GetData(" state=1 and LogicStockID = " + StockID.ToString() + " and datediff(d,OutDate,'" + account.EndDate.ToString("d") + "') >=0  and datediff(d,'" + account.BeginDate.ToString("d") + "',OutDate)>=0 ");
                }
                Stock_ProviderDetailOP provider = new Stock_ProviderDetailOP();
                string sWhere = " AccountID =" + account.AccountID.ToString() + " and StockID=" + StockID.ToString();
                // Single quotes are doubled so the value stays inside the SQL string literal.
                if (ProviderID.Length > 0)
                    sWhere += " and ProviderID = '" + ProviderID.Replace("'", "''") + "'";
                // Keeps providers that have any linkman whose name contains the given text.
                if (LinkMan.Length > 0)
                    sWhere += " and ProviderID in (select ProviderID from Stock_ProviderLinkMan where [Name] like '%" + LinkMan.Replace("'", "''") + "%'  ) ";
                // Sorting by provider name makes the groups appear in alphabetical order.
                var all2 = from a in provider.GetData(sWhere) orderby a.R_ProviderName select a;

                foreach (Stock_ProviderDetail item in all2)
                {
                    Col one = new Col();

                    // F3 gives three decimals, so 1234.5 becomes "1234.500".
                    one.CurMoney = item.MoneyByMonth.ToString("F3");
                    one.LinkInfo = item.R_LinkManTel;
                    one.LinkMan = item.R_LinkManName;
                    one.Note = "";
                    one.ProviderName = item.R_ProviderName;
                    one.TotalMoney = item.TotalMoney.ToString("F3");
                    one.IsTotalData = true;
                    all.Add(one);

                    if (IsDisplayItem)
                    {
                        // Under each summary row, this provider's inputs come first, by ascending
                        // date, followed by its exit records.
                        var all3 = from a in liInfo.Where(tmp => tmp.ProviderID == item.ProviderID) orderby a.InputDate select a;
                        foreach (Stock_Input item3 in all3)
                        {
                            one = new Col();

                            one.CurMoney = item3.Code;
                            one.LinkInfo = "";
                            one.LinkMan = "";
                            one.Note = item3.InputDate.ToString("d");
                            one.ProviderName = "";
                            // Change turns a zero amount such as "0.000" into an empty cell, while
                            // 12.5 stays "12.500".
                            one.TotalMoney = Change(item3.InputMoney.ToString("F3"));
                            one.IsTotalData = false;
                            all.Add(one);
                        }
                        var all4 = from a in liOut.Where(tmp => tmp.ProviderID == item.ProviderID) orderby a.OutDate select a;
                        foreach (Stock_ExitOutput item3 in all4)
                        {
                            one = new Col();
                            one.CurMoney = item3.Code;
                            one.TotalMoney = Change(item3.Money.ToString("F3"));
                            one.LinkInfo = "";
                            one.LinkMan = "";
                            one.Note = item3.OutDate.ToString("d");
                            one.ProviderName = "";
                            one.IsTotalData = false;
                            all.Add(one);
                        }
                    }
                }
                int i = BeginRow;
                foreach (Col item2 in all)
                {
                    // Each Col appends an empty row and sets cells 1 and 3 to 7. Column 2 is never
                    // written because it is merged into column 1.
                    sRet += "Grid1.AddItem(\"\")\n";
                    sRet += "Grid1.Cell(" + i.ToString() + ",1).Text=\"" + ToScriptText(item2.ProviderName) + "\"\n";
                    sRet += "Grid1.Cell(" + i.ToString() + ",3).Text=\"" + ToScriptText(item2.CurMoney) + "\"\n";
                    sRet += "Grid1.Cell(" + i.ToString() + ",4).Text=\"" + ToScriptText(item2.TotalMoney) + "\"\n";
                    sRet += "Grid1.Cell(" + i.ToString() + ",5).Text=\"" + ToScriptText(item2.LinkMan) + "\"\n";
                    sRet += "Grid1.Cell(" + i.ToString() + ",6).Text=\"" + ToScriptText(item2.LinkInfo) + "\"\n";
                    sRet += "Grid1.Cell(" + i.ToString() + ",7).Text=\"" + ToScriptText(item2.Note) + "\"\n";
                    sRet += "Grid1.Range(" + i.ToString() + ",1," + i.ToString() + ",2).Merge()\n";
                    if (item2.IsTotalData)
                    {
                        // ToOle returns an OLE color integer, which is written as an unsigned
                        // number inside quotes.
                        sRet += "Grid1.Range(" + i.ToString() + ",1," + i.ToString() + ",7).BackColor=\"" + Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(Color.LightGray)) + "\"\n";
                    }
                    i = i + 1;
                }
            }
            return sRet;
        }

        /// <summary>
        /// Escapes text for a double-quoted script literal. Quotes are doubled, and CR and LF are
        /// split out as Chr(13) and Chr(10) concatenations, so a"b becomes a""b. Null or empty
        /// input yields an empty string.
        /// </summary>
        private static string ToScriptText(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            return s.Replace("\"", "\"\"")
                    .Replace("\r", "\" & Chr(13) & \"")
                    .Replace("\n", "\" & Chr(10) & \"");
        }

        /// <summary>
        /// Returns an empty string for null, empty or zero-valued text, and the input unchanged
        /// otherwise. decimal.Parse throws on non-numeric text, but both callers pass numbers
        /// already formatted with F3.
        /// </summary>
        private string Change(string x)
        {

            if (string.IsNullOrEmpty(x))
            {
                return "";
            }
            else
            {

                if (decimal.Parse(x) == 0m)
                {
                    return "";
                }
                else
                {
                    return x;
                }
            }

        }
    }
}
