/*
 * Builds a block of script text that fills a grid named Grid1 with a provider's stock ledger for a
 * date range. The caller sets the filter properties on T7 and then calls BindData. BindData looks
 * up header names, runs a payment total query and a detail query, and returns one script statement
 * per line. Detail rows combine stock inputs with exit-out records whose quantity and money are
 * negated, so the running total nets exits against inputs. A closing row shows the payable total,
 * the amount paid in the range and their difference.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JALSALIA.MeterialManage;

namespace JALSALIA.MeterialManage.Web.Stat
{
    /// <summary>
    /// Holds the report filters as plain properties. None is validated, so BindData uses whatever
    /// values are set, including the zero defaults.
    /// </summary>
    public class T7
    {
        private DateTime _BeginDate;
        /// <summary>
        /// Inclusive start day. Both queries compare it with Datediff in days, so its time part is
        /// ignored. It is printed in cell (3,8) with the short date format.
        /// </summary>
        public DateTime BeginDate
        {
            get
            {
                return _BeginDate;
            }
            set
            {
                _BeginDate = value;
            }
        }

        private DateTime _EndDate;
        /// <summary>
        /// Inclusive end day, compared in whole days like BeginDate and shown in cell (3,10). An
        /// EndDate before BeginDate matches no rows.
        /// </summary>
        public DateTime EndDate
        {
            get
            {

                return _EndDate;
            }
            set
            {
                _EndDate = value;
            }
        }

        private int _BeginRow;
        /// <summary>
        /// Grid row index where the first detail row is written. Each result row takes the next
        /// index, and the totals row follows the last one.
        /// </summary>
        public int BeginRow
        {
            get
            {
                return _BeginRow;
            }
            set
            {
                _BeginRow = value;
            }
        }

        private decimal _StockID;
        /// <summary>
        /// Depot id that limits rows to one depot when above 0, but only if ProjectID is 0 or less.
        /// It is also cast to int for the header lookup, so a value outside the int range throws
        /// OverflowException.
        /// </summary>
        public decimal StockID
        {
            get
            {
                return _StockID;
            }
            set
            {
                _StockID = value;
            }
        }

        private decimal _ProviderID;
        /// <summary>
        /// Provider id used by every query: it filters both detail tables and the payment sum.
        /// </summary>
        public decimal ProviderID
        {
            get
            {
                return _ProviderID;
            }
            set
            {
                _ProviderID = value;
            }
        }

        private int _ProjectID;
        /// <summary>
        /// When above 0, restricts rows to the depots listed for this project in Stock_ProjectDepot
        /// and takes precedence over StockID. It also narrows the payment sum to that project.
        /// </summary>
        public int ProjectID
        {
            get
            {
                return _ProjectID;
            }
            set
            {
                _ProjectID = value;
            }
        }

        private int _IsCx;
        /// <summary>
        /// With 0, all matching records are included. With any other value, inputs whose
        /// stock_input row has oldinputid &gt; 0 and exits whose stock_exitoutput row has
        /// outexitoutputid &gt; 0 are dropped. It has no effect on the payment sum.
        /// </summary>
        public int IsCx
        {
            get
            {
                return _IsCx;
            }
            set
            {
                _IsCx = value;
            }
        }

        private int _EditCheckStatus;
        /// <summary>
        /// With 0 or 1, both detail tables are filtered on R_isTurnOverMeterial equal to that
        /// value; any other value applies no such filter.
        /// </summary>
        public int EditCheckStatus
        {
            get
            {
                return _EditCheckStatus;
            }
            set
            {
                _EditCheckStatus = value;
            }
        }

        /// <summary>
        /// Returns newline-separated statements in the order the grid must run them. Header cells
        /// come first, then each detail row as an AddItem followed by its cell writes, then the
        /// totals row. The database is read on every call and nothing is kept on the instance.
        /// </summary>
        public string BindData()
        {
            string returnvalue = "";
            // When this lookup returns null, the provider cell (3,2) is simply not written.
            JALSALIA.MeterialManage.Stock_Provider op = JALSALIA.MeterialManage.Stock_ProviderOP.OpenOne(this.ProviderID);
            JALSALIA.MeterialManage.Stock_Project op1;
            // With a project filter, the project name is written, or an empty string if the
            // project is not found; without one, the label 全部 is written.
            if (this.ProjectID > 0)
            {
                op1 = JALSALIA.MeterialManage.Stock_ProjectOP.OpenOne(this.ProjectID);
                returnvalue += "Grid1.Cell(2,2).Text=\"" + HttpUtility.JavaScriptStringEncode(op1 != null ? op1.Name : "") + "\"\n";
            }
            else
            {
                returnvalue += "Grid1.Cell(2,2).Text=\"全部\"\n";
            }
            if (op != null)
            {
                returnvalue += "Grid1.Cell(3,2).Text=\"" + HttpUtility.JavaScriptStringEncode(op.Name) + "\"\n";
            }
            // The decimal StockID is truncated to int for this lookup. The depot name is still
            // shown when ProjectID is set, even though the detail query then ignores StockID.
            JALSALIA.MeterialManage.Stock_LogicDepot op2 = JALSALIA.MeterialManage.Stock_LogicDepotOP.OpenOne((int)this.StockID);
            if (op2 != null)
            {
                returnvalue += "Grid1.Cell(3,5).Text=\"" + HttpUtility.JavaScriptStringEncode(op2.Name) + "\"\n";
            }
            // Both dates use the current culture's short date pattern.
            returnvalue += "Grid1.Cell(3,8).Text=\"" + this.BeginDate.ToString("d") + "\"\n";
            returnvalue += "Grid1.Cell(3,10).Text=\"" + this.EndDate.ToString("d") + "\"\n";
            // The default condition is always true, so further 'and' clauses can follow it after
            // 'where' when EditCheckStatus is neither 0 nor 1.
            string strwhere = " 2>1 ";
            if (this.EditCheckStatus == 0)
            {
                strwhere = "  R_isTurnOverMeterial = 0 ";
            }
            else if (this.EditCheckStatus == 1)
            {
                strwhere = "  R_isTurnOverMeterial = 1 ";
            }
            string strSql = "";
            #region 合计金额查询sql语句
            string strSql1 = "";
            // Sums payments whose paydate falls between BeginDate and EndDate inclusive, counted
            // in whole days. For example, a range from the 1st to the 31st keeps paydates on both
            // of those days. Here the provider id is compared as a quoted literal.
            strSql1 = "select sum(price) as price from stock_payment where Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + "',paydate)>=0 and Datediff(d,paydate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + "')>=0 and providerid = '" + this.ProviderID + "'";
            if (this.ProjectID > 0)
            {
                strSql1 = strSql1 + " and projectid = '" + this.ProjectID + "'";
            }
            // The payment query runs before the detail query, but its result is read only if
            // detail rows come back.
            System.Data.DataSet ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSql1);
            #endregion
            // There are six query variants. IsCx decides whether the exclusion subqueries are
            // added, then ProjectID > 0 wins over StockID > 0, and with neither set every depot of
            // the provider is included. Every variant gives both union halves the same aliases,
            // which the loop reads by name.
            if (this.IsCx == 0) 
            {
                if (this.ProjectID > 0)
                {
                    // Depot membership comes from Stock_ProjectDepot, so a project with no depots
                    // listed yields no rows.
                    strSql = @" select r_logincDepotName as DepotName,R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note from stock_InputDetail where " + strwhere + @" and 
 R_ProviderID=" + this.ProviderID + @" and R_LogicDepotID in (select LogincDepotID from dbo.Stock_ProjectDepot where ProjectID = " + this.ProjectID + @" )  and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',InputDate) >=0 
 union all 
 select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note from dbo.Stock_ExitOutDetail where  " + strwhere + @"
 and R_LogicDepotID in (select LogincDepotID from dbo.Stock_ProjectDepot where ProjectID = " + this.ProjectID + @" )  and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',exitOutputDate)>=0 and R_ProviderID=" + this.ProviderID + @" ";
                }
                else
                {
                    if (this.StockID > 0)
                    {
                        strSql = @" select r_logincDepotName as DepotName, R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note from stock_InputDetail where  " + strwhere + @" 
 and R_ProviderID=" + this.ProviderID + @" and R_LogicDepotID=" + this.StockID + @" and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',InputDate) >=0 
 union all 
 select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note from dbo.Stock_ExitOutDetail where  " + strwhere + @" 
 and R_LogicDepotID=" + this.StockID + @" and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',exitOutputDate)>=0 and R_ProviderID=" + this.ProviderID + @" ";

                    }
                    else
                    {
                        strSql = @" select r_logincDepotName as DepotName, R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note from stock_InputDetail where  " + strwhere + @" 
 and R_ProviderID=" + this.ProviderID + @" and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',InputDate) >=0 
 union all 
 select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note from dbo.Stock_ExitOutDetail where  " + strwhere + @"
 and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',exitOutputDate)>=0 and R_ProviderID=" + this.ProviderID + @" ";
                    }
                }
            }
            else if (this.ProjectID > 0)
            {
                // Same filters as the project variant above, plus the two not-in subqueries
                // selected by a nonzero IsCx.
                strSql = @" select r_logincDepotName as DepotName, R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note from stock_InputDetail where  " + strwhere + @" 
 and  inputid not in ( select inputid from stock_input where oldinputid>0) and  R_ProviderID=" + this.ProviderID + @" and R_LogicDepotID in (select LogincDepotID from dbo.Stock_ProjectDepot where ProjectID = " + this.ProjectID + @" ) and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',InputDate) >=0 
 union all 
 select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note from dbo.Stock_ExitOutDetail where  " + strwhere + @" 
 and  exitoutputid not in (select exitoutputid from stock_exitoutput where outexitoutputid>0) and R_LogicDepotID in (select LogincDepotID from dbo.Stock_ProjectDepot where ProjectID = " + this.ProjectID + @" ) and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',exitOutputDate)>=0 and R_ProviderID=" + this.ProviderID + @" ";
            }
            else
            {
                if (this.StockID > 0)
                {
                    strSql = @" select r_logincDepotName as DepotName, R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note from stock_InputDetail where  " + strwhere + @" 
 and  inputid not in ( select inputid from stock_input where oldinputid>0) and  R_ProviderID=" + this.ProviderID + @" and R_LogicDepotID=" + this.StockID + @" and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',InputDate) >=0 
 union all 
 select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note from dbo.Stock_ExitOutDetail where  " + strwhere + @" 
 and  exitoutputid not in (select exitoutputid from stock_exitoutput where outexitoutputid>0) and R_LogicDepotID=" + this.StockID + @" and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',exitOutputDate)>=0 and R_ProviderID=" + this.ProviderID + @" ";

                }
                else
                {
                    // Neither project nor depot is set, so only the provider, date range, status
                    // and IsCx exclusions apply.
                    strSql = @" select r_logincDepotName as DepotName,R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note from stock_InputDetail where  " + strwhere + @" 
 and  inputid not in ( select inputid from stock_input where oldinputid>0) and  R_ProviderID=" + this.ProviderID + @" and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',InputDate) >=0 
 union all 
 select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note from dbo.Stock_ExitOutDetail where  " + strwhere + @" 
 and  exitoutputid not in (select exitoutputid from stock_exitoutput where outexitoutputid>0) and  Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.EndDate) + @"')>=0 and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, this.BeginDate) + @"',exitOutputDate)>=0 and R_ProviderID=" + this.ProviderID + @" ";
                }
            }
            DataSet ds1;
            ds1 = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSql);
            // With no detail rows, only the header statements are returned; no totals row is
            // written even if payments exist in the range.
            if (ds1 != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
            {
                int irow = this.BeginRow;
                decimal sum = 0m; 
                foreach (DataRow drow in ds1.Tables[0].Rows)
                {
                    // AddItem comes first so the row exists before its cells are set. Column 5
                    // gets no text because columns 4 and 5 are merged for the material name.
                    returnvalue += "Grid1.AddItem(\"\")\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",1).Text=\"" + HttpUtility.JavaScriptStringEncode(drow["Code"].ToString()) + "\"\n";
                    // Rq is converted to text and reparsed with the current culture before being
                    // formatted as a short date.
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",2).Text=\"" + DateTime.Parse(drow["Rq"].ToString()).ToString("d") + "\"\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",3).Text=\"" + HttpUtility.JavaScriptStringEncode(drow["DepotName"].ToString()) + "\"\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",4).Text=\"" + HttpUtility.JavaScriptStringEncode(drow["MName"].ToString()) + "\"\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",6).Text=\"" + HttpUtility.JavaScriptStringEncode(drow["R_Unit"].ToString()) + "\"\n";
                    // Num, Price and M go through decimal.Parse, so a database NULL, whose text is
                    // empty, throws FormatException. Values print with three decimals; for
                    // example, 12.5 becomes 12.500.
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",7).Text=\"" + decimal.Parse(drow["Num"].ToString()).ToString("F3") + "\"\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",8).Text=\"" + decimal.Parse(drow["Price"].ToString()).ToString("F3") + "\"\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",9).Alignment=\"14\"\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",9).Text=\"" + decimal.Parse(drow["M"].ToString()).ToString("F3") + "\"\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",10).Text=\"" + HttpUtility.JavaScriptStringEncode(drow["Breed"].ToString()) + "\"\n";
                    returnvalue += "Grid1.Cell(" + irow.ToString() + ",11).Text=\"" + HttpUtility.JavaScriptStringEncode(drow["Note"].ToString()) + "\"\n";
                    returnvalue += "Grid1.Range(" + irow.ToString() + ",4," + irow.ToString() + ",5).Merge()\n";
                    irow++;
                    // Exit rows carry negated money, so an input of 100 and an exit of 30 give a
                    // sum of 70.
                    sum += decimal.Parse(drow["M"].ToString());
                }
                decimal paid = 0m;
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // SUM yields NULL when no payment matches. Its empty text fails TryParse,
                    // leaving paid at 0, which is also its value when the payment result set is
                    // empty.
                    decimal.TryParse(ds.Tables[0].Rows[0][0].ToString(), out paid);
                }
                // The totals row uses the index after the last detail row, since irow was already
                // incremented past it.
                returnvalue += "Grid1.AddItem(\"\")\n";
                // Merged pairs 2-3, 5-6, 7-8 and 9-10 hold the payable total, the paid amount, the
                // remaining label and the remaining value.
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",1).Text=\"应付金额\"\n";
                returnvalue += "Grid1.Range(" + irow.ToString() + ",2," + irow.ToString() + ",3).Merge()\n";
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",2).Alignment=\"14\"\n";
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",2).Text=\"" + sum.ToString("F3") + "\"\n";
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",4).Text=\"已付金额\"\n";
                returnvalue += "Grid1.Range(" + irow.ToString() + ",5," + irow.ToString() + ",6).Merge()\n";
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",5).Alignment=\"14\"\n";
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",5).Text=\"" + paid.ToString("F3") + "\"\n";
                returnvalue += "Grid1.Range(" + irow.ToString() + ",7," + irow.ToString() + ",8).Merge()\n";
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",7).Text=\"剩余金额\"\n";
                returnvalue += "Grid1.Range(" + irow.ToString() + ",9," + irow.ToString() + ",10).Merge()\n";
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",9).Alignment=\"14\"\n";
                // The remaining value is sum minus paid; for example, 70 minus 50 prints 20.000.
                // It goes negative when payments exceed the net amount.
                returnvalue += "Grid1.Cell(" + irow.ToString() + ",9).Text=\"" + (sum - paid).ToString("F3") + "\"\n";

                // The whole row, columns 1 to 11, is colored yellow. ToOle gives the color as an
                // int, which Convert.ToUInt32 writes as an unsigned number.
                returnvalue += "Grid1.Range(" + irow.ToString() + ",1," + irow.ToString() + ",11).BackColor=\"" + Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow)) + "\"\n";
            }
            // The string always holds at least the project and date header statements.
            return returnvalue;
        }
    }
}
