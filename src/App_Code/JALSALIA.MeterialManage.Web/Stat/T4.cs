/*
 * Builds a stock distribution report and returns it as script text that fills a grid called Grid1.
 * BindData first finds the depots linked to the project and sorts them by name; that order fixes
 * the report's columns. It then loads the stock rows that match the filters and groups them by
 * material, with one grid row per group. Last, it writes the script that sets the column count,
 * the merged title, the header row and the body rows. Head and Body are filled during the call and
 * never cleared, so each report needs a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Data;
using Microsoft.ApplicationBlocks.Data;


namespace JALSALIA.MeterialManage.Web.Stat
{
    /// <summary>
    /// Properties are the report's inputs and must be set before BindData; MeterialName must not be
    /// null, because BindData reads its Length.
    /// </summary>
    public class t4
    {
        #region 属性
        /// <summary>
        /// 计划ID
        /// </summary>
        public decimal ProjectID
        {
            get { return this.m_ProjectID; }
            set { this.m_ProjectID = value; }
        }
        /// <summary>
        /// 材料类型ID
        /// </summary>
        public decimal MeterialTypeID
        {
            get { return this.m_MeterialTypeID; }
            set { this.m_MeterialTypeID = value; }
        }
        /// <summary>
        /// 数据开始行数
        /// </summary>
        public int BeginRow
        {
            get { return this.iBeginRow; }
            set { this.iBeginRow = value; }
        }
        /// <summary>
        /// 是否核查
        /// </summary>
        public bool IsHC
        {
            get { return this.isHC; }
            set { this.isHC = value; }
        }
        /// <summary>
        /// 材料
        /// </summary>
        public bool IsZL
        {
            get { return this.isZL; }
            set { this.isZL = value; }
        }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string MeterialName
        {
            get { return this.m_MeterialName; }
            set { this.m_MeterialName = value; }
        }

        private decimal m_ProjectID;
        private decimal m_MeterialTypeID;
        private int iBeginRow;
        /// <summary>
        /// Chooses which turnover flag is queried: true filters on R_IsTurnOverMeterial=0 and false
        /// on R_IsTurnOverMeterial=1.
        /// </summary>
        private bool isHC;
        private bool isZL;
        private string m_MeterialName;
        
        /// <summary>
        /// 表头数据
        /// </summary>
        private List<string> Head
            = new List<string>();
        /// <summary>
        /// 表数据体数据
        /// </summary>
        private List<Row> Body
            = new List<Row>();

        #endregion

        /// <summary>
        /// 数据类
        /// </summary>
        public class Row
        {
            /// <summary>
            /// Cells of one body row, in the same order as Head: name, unit, then one quantity per
            /// depot.
            /// </summary>
            private List<string> list = new List<string>();
            /// <summary>
            /// 列集合
            /// </summary>
            public List<string> Cols
            {
                get { return this.list; }
                set { this.list = value; }
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>		
        public string BindData()
        {
            // Depot ids as strings. The list stays empty when ProjectID is 0 or the project has no
            // linked depots, and then the depot query below gets an empty condition.
            List<string> s = new List<string>();
            //查询计划关联仓库
            if (this.ProjectID != 0)
            {
                string conn = ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString;

                string sql = "select logincdepotid from stock_projectdepot where projectid = " + this.ProjectID;
                DataView dv = SqlHelper.ExecuteDataset(conn, CommandType.Text, sql).Tables[0].DefaultView;

                foreach (DataRowView drv in dv)
                {
                    s.Add(drv["logincdepotid"].ToString());
                }
            }

            List<Stock_LogicDepot> depot = new List<Stock_LogicDepot>();
            // The ids are joined with commas into an IN list. For example, ids 3 and 7 give "
            // logicdepotid in (3,7) ".
            if (s.Count!=0)
                depot = new Stock_LogicDepotOP()
                      .GetData(" logicdepotid in (" + string.Join(",", s.ToArray()) + ") ")
                      .OrderBy(a => a.Name)
                      .ToList();
            else
                depot = new Stock_LogicDepotOP()
                     .GetData(
                            "")
                     .OrderBy(a => a.Name)
                     .ToList();
            string imp = "";
            imp = "名称（类型）";
            Head.Add(imp);
            imp = "单位";
            Head.Add(imp);
            foreach (var item in depot)
            {
                Head.Add(item.Name);
            }
            // mt may be null; in that case no material code filter is added.
            Stock_MeterialType mt = Stock_MeterialTypeOP.OpenOne(MeterialTypeID);

            string where = "";
            // Single quotes in the name are doubled before it goes into the LIKE pattern, so
            // O'Neil becomes O''Neil.
            if (this.MeterialName.Length > 0)
            {
                where = where + " and R_MeterialName like '%" + this.MeterialName.Replace("'", "''") + "%' ";
            }
            if (this.IsHC)
            {
                where = where + " and  R_IsTurnOverMeterial=0 ";
            }
            else
            {
                where = where + " and R_IsTurnOverMeterial = 1   ";
            }
            // Prefix match on the type's code: a type coded 01 matches material codes 01, 0102 and
            // so on.
            if (mt != null)
            {
                where = where + " and  R_MeterialCode like '" + mt.Code + "%' ";
            }


            // The leading "1=1" lets every appended clause begin with " and ".
            List<Stock_Store> stores = new Stock_StoreOP()
                        .GetData(" 1=1 "+where+" ");
            // One group per material id, name and unit, sorted by name.
            var list = stores
                        .GroupBy(item => new
                        {
                            MeterialID = item.MeterialID,
                            R_MeterialName=item.R_MeterialName,
                            R_Unit=item.R_Unit
                            
                        })
                        .OrderBy(a => a.Key.R_MeterialName);

            foreach (var item in list)
            {
                Row row = new Row();
                row.Cols.Add(item.Key.R_MeterialName);
                row.Cols.Add(item.Key.R_Unit);
                foreach (var d in depot)
                {
                    // Only the first store row for this material and depot is shown. It is
                    // formatted with four decimals, so 12.5 becomes "12.5000"; when there is no
                    // row the cell is empty.
                    List<Stock_Store> large = stores.Where(a => a.MeterialID == item.Key.MeterialID && a.StockDepotID == d.LogicDepotID).ToList();
                    if (large.Count > 0)
                    {
                        row.Cols.Add(large[0].StockNum.ToString("F4"));
                    }
                    else
                    {
                        row.Cols.Add("");
                    }
                }
                Body.Add(row);
            }
            string str = "";
            // j is the grid row, starting at BeginRow for the header with body rows after it; k is
            // the 1-based column.
            int j = BeginRow;
            int k = 1;
            // Column count is 3 + depots, one more than the 2 + depots cells written per row. With
            // 4 depots the grid gets 7 columns, and the title spans columns 1 to 6 of row 1.
            str = str + "Grid1.Cols=" + (3 + depot.Count).ToString() + "\n";
            str = str + "Grid1.Cell(1,1).Text=\"库存材料分布情况\"\n";
            str = str + "Grid1.Range(1,1,1," + (2 + depot.Count).ToString() + ").Merge()\n";
            str = str + "Grid1.AddItem(\"\")\n";
            //生成表头
            foreach (string s1 in this.Head)
            {
                str = str + "Grid1.Cell(" + j.ToString() + "," + k.ToString() + ").Text=\"" + System.Web.HttpUtility.JavaScriptStringEncode(s1.ToString()) + "\"\n";
                k = k + 1;
            }
            j = j + 1;
            //生成数据体
            foreach (Row row in this.Body)
            {
                str = str + "Grid1.AddItem(\"\")\n";
                k = 1;
                foreach (string s1 in row.Cols)
                {
                    // Columns after the first two hold quantities. Each one is parsed as a decimal
                    // after Comm.Config.NullProcess, reformatted to four decimals and passed
                    // through Change, so a zero quantity shows as blank. The name and unit columns
                    // are JavaScript-escaped instead.
                    if (k > 2)
                    {
                        str = str + "Grid1.Cell(" + j.ToString() + "," + k.ToString() + ").Text=\"" + Change(decimal.Parse(Comm.Config.NullProcess(Comm.Config.DataType.数值,s1.ToString())).ToString("F4")) + "\"\n";
                    }
                    else
                    {
                        str = str + "Grid1.Cell(" + j.ToString() + "," + k.ToString() + ").Text=\"" + System.Web.HttpUtility.JavaScriptStringEncode(s1.ToString()) + "\"\n";
                    }
                    k = k + 1;
                }
                j = j + 1;
            }
            
            return str;
        }
        /// <summary>
        /// Returns "" for a null or empty input or for any value equal to zero (for example
        /// "0.0000"), and otherwise returns the input unchanged. decimal.Parse throws on text that
        /// is not numeric.
        /// </summary>
        private string Change(string x)
        {
            if (string.IsNullOrEmpty(x))
            {
                return "";
            }
            else
            {
                if (decimal.Parse(x) == 0)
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
