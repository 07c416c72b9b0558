/*
 * Produces a script of Grid1 calls that fills a report grid with inbound detail rows, and return
 * rows subtracted from them, for one supplier over a day range. Callers set the filter properties
 * first and then call BindData. BindData looks up the project, supplier and depot names for the
 * header cells, builds one of six UNION ALL queries from ProjectID, StockID and IsCx, and reads
 * it. It then appends one grid row per result plus a highlighted total row. Text from the database
 * goes through ScriptText before it is placed inside the script's double-quoted literals.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;

namespace JALSALIA.MeterialManage.Web.Stat
{
    /// <summary>
    /// T6 本期暂估入库数量表
    /// </summary>
    public class T6
    {
        //
        //  开始日期
        //
        private DateTime P_BeginDate;
        /// <summary>
        /// The query compares this against row dates by calendar day through Datediff(d, ...), so
        /// any time of day it carries does not move the lower bound.
        /// </summary>
        public DateTime BeginDate
        {
            get { return P_BeginDate; }
            set { P_BeginDate = value; }
        }
        //
        //  结束日期
        //
        private DateTime P_EndDate;
        public DateTime EndDate
        {
            get { return P_EndDate; }
            set { P_EndDate = value; }
        }
        //
        //  表格开始行
        //
        private int P_BeginRow;
        /// <summary>
        /// Grid row index that receives the first detail line, and BindData counts up from here.
        /// With BeginRow 5 and three result rows, the details land on rows 5, 6 and 7 and the total
        /// on row 8.
        /// </summary>
        public int BeginRow
        {
            get { return P_BeginRow; }
            set { P_BeginRow = value; }
        }
        //
        //  仓库ID
        //
        private decimal P_StockID;
        /// <summary>
        /// Used as a filter only when ProjectID is not positive and this value is above zero. It is
        /// cast to int for the depot name lookup, so any fraction is dropped there but kept in the
        /// SQL text.
        /// </summary>
        public decimal StockID
        {
            get { return P_StockID; }
            set { P_StockID = value; }
        }
        //
        //  供应商ID
        //
        private decimal P_ProviderID;
        /// <summary>
        /// Every query variant filters on this in both halves and there is no all-suppliers branch,
        /// so zero only matches rows whose R_ProviderID is zero.
        /// </summary>
        public decimal ProviderID
        {
            get { return P_ProviderID; }
            set { P_ProviderID = value; }
        }
        //
        //  项目id
        //
        private int P_ProjectID;
        /// <summary>
        /// A positive value takes precedence over StockID and restricts both halves of the query to
        /// the depots listed for the project in Stock_ProjectDepot.
        /// </summary>
        public int ProjectID
        {
            get { return P_ProjectID; }
            set { P_ProjectID = value; }
        }
        //
        //  是否包括承 兑汇票冲销入库单
        //
        private int P_IsCx;
        /// <summary>
        /// Zero leaves every input and exit row in. Any other value drops detail rows whose
        /// stock_input header has oldinputid above zero, or whose stock_exitoutput header has
        /// outexitoutputid above zero.
        /// </summary>
        public int IsCx
        {
            get { return P_IsCx; }
            set { P_IsCx = value; }
        }

        /// <summary>
        /// Selects the R_isTurnOverMeterial filter: 0 and 1 match that flag value, and any other
        /// number leaves the condition as the always-true 2&gt;1, so both kinds are listed.
        /// </summary>
        private int P_EditCheckStatus;
        public int EditCheckStatus
        {
            get { return P_EditCheckStatus; }
            set { P_EditCheckStatus = value; }
        }

        //
        //  绑定数据 返回脚本
        //
        public string BindData()
        {
            // Script text accumulates in order: header cell writes come first, then the detail
            // rows, then the total row.
            string myRet = "";
            //Provider
            Stock_Provider pro;
            // Looked up before any branching; when no supplier is found, cell (3,2) is simply not
            // written.
            pro = Stock_ProviderOP.OpenOne(ProviderID);
            Stock_Project proj;
            if (ProjectID > 0)
            {
                proj = Stock_ProjectOP.OpenOne(ProjectID);
                // A positive ProjectID with no matching project writes an empty string rather than
                // the 全部 label used when no project is chosen.
                myRet += "Grid1.Cell(2,2).Text=\"" + ScriptText(proj != null ? proj.Name : "") + "\"\n";
            }
            else
            {
                myRet += "Grid1.Cell(2,2).Text=\"全部\"\n"; 
            }
            if (pro != null)
            {
                myRet += "Grid1.Cell(3,2).Text=\"" + ScriptText(pro.Name) + "\"\n";
            }
            // The decimal StockID is truncated to int for this lookup, and a missing depot leaves
            // cell (3,5) unwritten.
            Stock_LogicDepot depot = Stock_LogicDepotOP.OpenOne((int)StockID);
            if (depot != null)
            {
                myRet += "Grid1.Cell(3,5).Text=\"" + ScriptText(depot.Name) + "\"\n";
            }
            // Dates use the current culture's short date pattern ("d"), so the header text depends
            // on the server culture.
            myRet += "Grid1.Cell(3,8).Text=\"" + BeginDate.ToString("d") + "\"\n";
            myRet += "Grid1.Cell(3,10).Text=\"" + EndDate.ToString("d") + "\"\n";
            // tpid is the WHERE fragment that every query variant starts with, and each later
            // condition is joined to it with "and". That is why its default must be a true
            // condition rather than an empty string.
            string tpid = " 2>1 ";
            if (EditCheckStatus == 0)
            {
                tpid = "  R_isTurnOverMeterial = 0 ";
            }
            else if (EditCheckStatus==1)
            {
                tpid = "  R_isTurnOverMeterial = 1 ";
            }
            //绑定表格
            string sql = "";
            // Six query variants come from IsCx (zero or not) times the scope: project depots, one
            // depot, or all depots. Each is a UNION ALL of stock_InputDetail rows and
            // Stock_ExitOutDetail rows with Num and Money negated, so returns subtract from the
            // totals. The two Datediff tests keep a row when its date falls between BeginDate and
            // EndDate by calendar day, both ends included, whatever its time of day.
            if (IsCx == 0)
            {
                // Project scope: StockID is not consulted in this branch even if it is set.
                if (ProjectID > 0)
                {
                    sql = " select r_logincDepotName as DepotName,R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note" +
                        " from stock_InputDetail" +
                        " where " + tpid +
                        " and  R_ProviderID=" + ProviderID +
                        " and R_LogicDepotID in (select LogincDepotID from dbo.Stock_ProjectDepot where ProjectID = " + ProjectID + " ) " +
                        " and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',InputDate) >=0 " +
                        "  union all " +
                        " select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note" +
                        " from dbo.Stock_ExitOutDetail" +
                        " where   " + tpid +
                        "  and  R_LogicDepotID in (select LogincDepotID from dbo.Stock_ProjectDepot where ProjectID = " + ProjectID + " ) " +
                        " and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',exitOutputDate)>=0" +
                        " and R_ProviderID=" + ProviderID + " ";
                }
                else
                {
                    // Without a project, a positive StockID narrows both halves to that one depot.
                    // Otherwise no depot condition is added at all.
                    if (StockID > 0)
                    {
                        sql = " select r_logincDepotName as DepotName, R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note" +
                        " from stock_InputDetail" +
                        " where   " + tpid +
                        "  and  R_ProviderID=" + ProviderID +
                        " and R_LogicDepotID=" + StockID +
                        " and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',InputDate) >=0 " +
                        "  union all " +
                        " select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note" +
                        " from dbo.Stock_ExitOutDetail" +
                        " where    " + tpid +
                        "  and  R_LogicDepotID=" + StockID +
                        " and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',exitOutputDate)>=0" +
                        " and R_ProviderID=" + ProviderID + " ";
                    }
                    else
                    {
                        sql = " select r_logincDepotName as DepotName, R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note" +
                        " from stock_InputDetail" +
                        " where    " + tpid +
                        "  and   R_ProviderID=" + ProviderID +
                        " and  Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',InputDate) >=0 " +
                        "  union all " +
                        " select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note" +
                        " from dbo.Stock_ExitOutDetail" +
                        " where     " + tpid +
                        "  and  Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',exitOutputDate)>=0" +
                        " and R_ProviderID=" + ProviderID + " ";
                    }
                }
            }
            else
            {
                // Same three scopes as above, plus NOT IN subqueries that remove detail rows
                // belonging to headers marked by oldinputid or outexitoutputid.
                if (ProjectID > 0)
                {
                    sql = " select r_logincDepotName as DepotName, R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note" +
                        " from stock_InputDetail" +
                        " where    " + tpid +
                        "  and  inputid not in ( select inputid from stock_input where oldinputid>0) and  R_ProviderID=" + ProviderID +
                        " and R_LogicDepotID in (select LogincDepotID from dbo.Stock_ProjectDepot where ProjectID = " + ProjectID + " )" +
                        " and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',InputDate) >=0 " +
                        "  union all " +
                        " select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note" +
                        " from dbo.Stock_ExitOutDetail" +
                        " where    " + tpid +
                        "  and   exitoutputid not in (select exitoutputid from stock_exitoutput where outexitoutputid>0) and R_LogicDepotID in (select LogincDepotID from dbo.Stock_ProjectDepot where ProjectID = " + ProjectID + " )" +
                        " and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',exitOutputDate)>=0" +
                        " and R_ProviderID=" + ProviderID + " ";
                }
                else
                {
                    if (StockID > 0)
                    {
                        sql = " select r_logincDepotName as DepotName, R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note" +
                        " from stock_InputDetail" +
                        " where    " + tpid +
                        "  and  inputid not in ( select inputid from stock_input where oldinputid>0) and  R_ProviderID=" + ProviderID +
                        " and R_LogicDepotID=" + StockID +
                        " and Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',InputDate) >=0 " +
                        "  union all " +
                        " select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note" +
                        " from dbo.Stock_ExitOutDetail" +
                        " where    " + tpid +
                        "  and   exitoutputid not in (select exitoutputid from stock_exitoutput where outexitoutputid>0) and R_LogicDepotID=" + StockID +
                        " and Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',exitOutputDate)>=0" +
                        " and R_ProviderID=" + ProviderID + " ";
                    }
                    else
                    {
                        sql = " select r_logincDepotName as DepotName,R_Code as Code,InputDate as Rq,R_MeterialName as MName,R_Unit,Num,Price,[Money] as M,R_BreedName as Breed,note as Note" +
                        " from stock_InputDetail" +
                        " where    " + tpid +
                        "  and  inputid not in ( select inputid from stock_input where oldinputid>0) and  R_ProviderID=" + ProviderID +
                        " and  Datediff(d,InputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',InputDate) >=0 " +
                        "  union all " +
                        " select r_logincDepotName as DepotName, R_ExitCode as Code,ExitOutPutDate as rq,R_MeterialName as MName,R_Unit,(0-Num) as Num,Price,(0-[Money]) as M,R_BreedName as Breed,note as Note" +
                        " from dbo.Stock_ExitOutDetail" +
                        " where    " + tpid +
                        "  and   exitoutputid not in (select exitoutputid from stock_exitoutput where outexitoutputid>0) and  Datediff(d,exitOutputDate,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, EndDate) + "')>=0" +
                        " and Datediff(d,'" + Comm.Config.NullProcess(Comm.Config.DataType.日期, BeginDate) + "',exitOutputDate)>=0" +
                        " and R_ProviderID=" + ProviderID + " ";
                    }
                }
            }
            // The first table of the result holds the unioned rows in whatever order the database
            // returns them, because the query has no ORDER BY.
            DataSet ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    // With a null result, no table or no rows, nothing more is appended. The
                    // caller gets only the header script, with no detail lines and no total row.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        int rowInd = BeginRow;
                        decimal RetMoney = 0;
                        // Each row adds a grid line, then fills columns 1 to 4 and 6 to 11. Column
                        // 5 is left empty and merged with column 4 so the material name spans
                        // both.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            myRet += "Grid1.AddItem(\"\")\n";
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",1).Text=\"" + ScriptText(dr["Code"].ToString()) + "\"\n";
                            // Rq, Num, Price and M are parsed from their string form, so they must
                            // be non-null and readable in the current culture. A database null
                            // becomes an empty string, which Parse rejects with an exception.
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",2).Text=\"" + DateTime.Parse(dr["Rq"].ToString()).ToString("d") + "\"\n";
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",3).Text=\"" + ScriptText(dr["DepotName"].ToString()) + "\"\n";
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",4).Text=\"" + ScriptText(dr["MName"].ToString()) + "\"\n";
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",6).Text=\"" + ScriptText(dr["R_Unit"].ToString()) + "\"\n";
                            // F3 prints three decimals. Exit rows arrive negated from the query,
                            // so a return of 2 units shows as -2.000.
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",7).Text=\"" + decimal.Parse(dr["Num"].ToString()).ToString("F3") + "\"\n";
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",8).Text=\"" + decimal.Parse(dr["Price"].ToString()).ToString("F3") + "\"\n";
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",9).Text=\"" + decimal.Parse(dr["M"].ToString()).ToString("F3") + "\"\n";
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",10).Text=\"" + ScriptText(dr["Breed"].ToString()) + "\"\n";
                            myRet += "Grid1.Cell(" + rowInd.ToString() + ",11).Text=\"" + ScriptText(dr["Note"].ToString()) + "\"\n";
                            myRet += "Grid1.Range(" + rowInd.ToString() + ",4," + rowInd.ToString() + ",5).Merge()\n";
                            rowInd++;
                            // The total adds the signed M values: an input of 100 and a return of
                            // 30 give 70.000.
                            RetMoney += decimal.Parse(dr["M"].ToString());
                        }
                        // The total row goes directly after the last detail row, at the rowInd
                        // left by the loop.
                        myRet += "Grid1.AddItem(\"\")\n";
                        myRet += "Grid1.Cell(" + rowInd.ToString() + ",1).Text=\"合计\"\n";
                        // Columns 2 to 8 merge into one blank span, and column 9 carries the
                        // total.
                        myRet += "Grid1.Range(" + rowInd.ToString() + ",2," + rowInd.ToString() + ",8).Merge()\n";
                        myRet += "Grid1.Cell(" + rowInd.ToString() + ",9).Text=\"" + RetMoney.ToString("F3") + "\"\n";
                        // The whole span of columns 1 to 11 is shaded with the OLE colour value of
                        // yellow, written as an unsigned decimal number.
                        myRet += "Grid1.Range(" + rowInd.ToString() + ",1," + rowInd.ToString() + ",11).BackColor=\"" + System.Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow)) + "\"\n";
                    }
                }
            }
            return myRet;
        }

        /// <summary>
        /// Escapes database text with JavaScriptStringEncode, so quotes, backslashes and line
        /// breaks do not end the double-quoted literal it is placed into or split the
        /// newline-separated statements. Numbers and formatted dates are written without it.
        /// </summary>
        private static string ScriptText(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }
    }
}
