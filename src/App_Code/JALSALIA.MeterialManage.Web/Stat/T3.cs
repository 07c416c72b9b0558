/*
 * Builds a material consumption report for one project as a block of grid-control script text.
 * BindData first loads the net quantity and money per material (outgoing detail totals minus
 * exit-input totals) from the database. It then walks the material types in code order, adding a
 * subtotal row per type and, when IsDisplayItem is set, one row per material of that type, with
 * per-area averages when the project area is positive. The collected rows are written out as
 * script statements starting at BeginRow, with blank cells for zero or missing figures and a
 * background colour for type rows of layers 1 to 3. ProjectID and MeterialCode must be set before
 * BindData runs; an empty MeterialCode means no type filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
namespace JALSALIA.MeterialManage.Web.Stat
{
    public class T3
    {
        /// <summary>
        /// 是否显示材料明细
        /// </summary>
        public Boolean IsDisplayItem { get; set; }
        /// <summary>
        /// 工程ID
        /// </summary>
        public int ProjectID { get; set; }
        /// <summary>
        /// 起始行（Excel起始行）
        /// </summary>
        public int BeginRow { get; set; }
        /// <summary>
        /// 材料类别编码
        /// </summary>
        public string MeterialCode { get; set; }
        /// <summary>
        /// Returns three spaces for each level below the first, used to indent names by depth: sn =
        /// 3 gives two groups, six spaces, while an sn of 1 or less gives an empty string.
        /// </summary>
        String space(int sn)
        {
            String rsn = "";
            for (int i = 1; i < sn; i++)
            {
                rsn += "   ";
            }
            return rsn;
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <returns></returns>
        public String BindData()
        {
            String html = "";
            List<MeterialData> mdatalist = new List<MeterialData>();
            mdatalist.Clear();
            List<Col> cols = new List<Col>();
            cols.Clear();
            // With a ProjectID of zero or less nothing is queried, and BindData returns the empty
            // string.
            if (ProjectID > 0)
            {
                // The project is loaded for its Area, which divides every total to give the
                // per-area averages.
                Stock_Project project = Stock_ProjectOP.OpenOne(ProjectID);
                //取材料数据
                String SqlString = "";
                // Single quotes are doubled so the code can sit inside the quoted LIKE patterns of
                // both the material query and the type filter.
                string escapedCode = MeterialCode.Replace("'", "''");
                if (MeterialCode.Length > 0)
                {
                    // Each inner select groups one detail table by material, and the exit-input
                    // rows are negated, so the outer sum yields net quantity and money per
                    // material. The LIKE prefix keeps only materials whose type code starts with
                    // MeterialCode.
                    SqlString = @" select R_MeterialTypeID,R_MeterialName, R_MeterialCode,Isnull(sum(TotalNum),0) as TotalNum,Isnull(sum(TotalMoney),0) as TotalMoney  from 
                            (  select R_MeterialTypeID,R_MeterialName, R_MeterialCode, isnull(sum(Num),0) as TotalNum,Isnull(sum([Money]),0) as TotalMoney from Stock_OutDetail
                            where R_ProjectID=" + ProjectID + " and R_MeterialTypeCode like '" + escapedCode + @"%' group by R_MeterialCode,R_meterialName ,R_MeterialTypeID
                            union  select R_MeterialTypeID,R_MeterialName, R_MeterialCode ,(0 - isnull(sum(Num),0)) as TotalNum,(0 - Isnull(sum([Money]),0)) as TotalMoney
                            from Stock_ExitInputDetail
                            where
                            R_ProjectID=" + ProjectID + " and R_MeterialTypeCode like '" + escapedCode + @"%' group by R_MeterialCode,R_meterialName,R_MeterialTypeID
                            ) a group by R_MeterialName, R_MeterialCode,R_MeterialTypeID";
                }
                else
                {
                    // Same net totals per material, without the type-code prefix filter.
                    SqlString = @" select R_MeterialTypeID,R_MeterialName, R_MeterialCode,Isnull(sum(TotalNum),0) as TotalNum,Isnull(sum(TotalMoney),0) as TotalMoney  from
                        (  select R_MeterialTypeID,R_MeterialName, R_MeterialCode, isnull(sum(Num),0) as TotalNum,Isnull(sum([Money]),0) as TotalMoney from Stock_OutDetail
                         where R_ProjectID=" + ProjectID + @" group by R_MeterialCode,R_meterialName ,R_MeterialTypeID
                         union  select R_MeterialTypeID,R_MeterialName, R_MeterialCode ,(0 - isnull(sum(Num),0)) as TotalNum,(0 - Isnull(sum([Money]),0)) as TotalMoney
                         from Stock_ExitInputDetail
                         where
                         R_ProjectID=" + ProjectID + @" group by R_MeterialCode,R_meterialName,R_MeterialTypeID
                         ) a group by R_MeterialName, R_MeterialCode,R_MeterialTypeID";
                }
                DataSet ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SqlString);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // One MeterialData per result row; ISNULL in the query keeps every sum
                            // non-null, so decimal.Parse always receives a number.
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                MeterialData data = new MeterialData();
                                data.Code = row["R_MeterialCode"].ToString();
                                data.Name = row["R_MeterialName"].ToString();
                                data.TotalNum = decimal.Parse(row["TotalNum"].ToString());
                                data.TotalMoney = decimal.Parse(row["TotalMoney"].ToString());
                                data.MeterialTypeID = decimal.Parse(row["R_MeterialTypeID"].ToString());
                                mdatalist.Add(data);
                            }
                        }
                    }
                }
                //取材料类型数据
                string DBWhere = "";
                // The type list is narrowed with the same prefix as the material query, so
                // subtotals and detail rows draw on the same set of types.
                if (MeterialCode.Length == 0)
                {
                    DBWhere = "";
                }
                else
                {
                    DBWhere = " Code like '" + escapedCode + "%' ";
                }
                // Ordering by Code puts each type ahead of the codes that extend it, so a parent's
                // subtotal row precedes its subtypes' rows in the output.
                var types = (new Stock_MeterialTypeOP().GetData(DBWhere)).OrderBy(a => a.Code);
                foreach (Stock_MeterialType typeitem in types)
                {
                    #region 加载材料类型
                    Col col = new Col();
                    col.Name = space(typeitem.Layer) + typeitem.TypeName;
                    col.Unit = typeitem.Unit;
                    col.Note = "";
                    // The subtotal rolls up every material whose own code starts with this type's
                    // code, so a type row also counts materials under its subtypes; for example,
                    // type 01 sums materials 0101 and 0102 but not 0201.
                    var v = mdatalist.Where(item => item.Code.IndexOf(typeitem.Code, 0) == 0).Select(item => new { num = item.TotalNum, money = item.TotalMoney });
                    // F3 keeps three decimals; the formatted string is parsed back below to
                    // compute the averages.
                    col.TotalNum = v.Sum(a => a.num).ToString("F3");
                    col.TotalMoney = v.Sum(a => a.money).ToString("F3");
                    // Averages stay null when Area is zero or negative, and Change later turns
                    // them into blank cells. Example: a total of 120.000 over an area of 40 gives
                    // 3.000.
                    if (project.Area > Decimal.Zero)
                    {
                        col.AvgNum = (decimal.Parse(col.TotalNum) / project.Area).ToString("F3");
                        col.AvgMoney = (decimal.Parse(col.TotalMoney) / project.Area).ToString("F3");
                    }
                    col.layer = typeitem.Layer;
                    col.IsType = true;
                    cols.Add(col);
                    #endregion
                    #region 加载材料记录数据
                    //输出明细
                    if (IsDisplayItem)
                    {
                        // Detail rows match by type ID rather than by code prefix, so each
                        // material appears only under its own type and not under its parent types.
                        var dataitems = mdatalist.Where(item =>
                            item.MeterialTypeID == typeitem.ID
                        );
                        foreach (MeterialData item in dataitems)
                        {
                            col = new Col();
                            // Indented one level deeper than its type row; layer 0 keeps the row
                            // out of the colouring step below.
                            col.Name = space(typeitem.Layer + 1) + item.Name;
                            col.Note = "";
                            col.Unit = typeitem.Unit;
                            col.TotalMoney = item.TotalMoney.ToString("F3");
                            col.TotalNum = item.TotalNum.ToString("F3");
                            col.IsType = false;
                            col.layer = 0;
                            if (project.Area > Decimal.Zero)
                            {
                                col.AvgNum = (decimal.Parse(col.TotalNum) / project.Area).ToString("F3");
                                col.AvgMoney = (decimal.Parse(col.TotalMoney) / project.Area).ToString("F3");
                            }
                            cols.Add(col);
                        }
                    }
                    #endregion
                }
                // Grid rows are numbered from BeginRow and advance by one per Col, in list order.
                int rowindex = this.BeginRow;
                foreach (T3.Col colitem in cols)
                {
                    html += "Grid1.AddItem(\"\")\n";
                    // Text fields pass through JavaScriptStringEncode so that quotes in names are
                    // escaped inside the script string literal; numeric fields go through Change
                    // instead.
                    html += "Grid1.Cell(" + rowindex.ToString() + ",1).Text=\"" + HttpUtility.JavaScriptStringEncode(colitem.Name) + "\"\n";
                    html += "Grid1.Cell(" + rowindex.ToString() + ",3).Text=\"" + HttpUtility.JavaScriptStringEncode(colitem.Unit) + "\"\n";
                    html += "Grid1.Cell(" + rowindex.ToString() + ",4).Text=\"" + Change(colitem.TotalNum) + "\"\n";
                    html += "Grid1.Cell(" + rowindex.ToString() + ",5).Text=\"" + Change(colitem.TotalMoney) + "\"\n";
                    html += "Grid1.Cell(" + rowindex.ToString() + ",6).Text=\"" + Change(colitem.AvgNum) + "\"\n";
                    html += "Grid1.Cell(" + rowindex.ToString() + ",7).Text=\"" + Change(colitem.AvgMoney) + "\"\n";
                    html += "Grid1.Cell(" + rowindex.ToString() + ",8).Text=\"" + HttpUtility.JavaScriptStringEncode(colitem.Note) + "\"\n";
                    // Columns 1 and 2 are merged so the indented name spans both; column 2 is
                    // never given text.
                    html += "Grid1.Range(" + rowindex.ToString() + ",1," + rowindex.ToString() + ",2).Merge()\n";
                    // Only type rows at layers 1, 2 and 3 get a colour; other layers and all
                    // detail rows keep the default background. ToOle gives the colour as an OLE
                    // integer, which is written here unsigned.
                    if (colitem.IsType)
                    {
                        if (colitem.layer == 1)
                        {
                            html += "Grid1.Range(" + rowindex.ToString() + ",1," + rowindex.ToString() + ",8).BackColor=\"" + Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow)) + "\"\n";
                        }
                        if (colitem.layer == 2)
                        {
                            html += "Grid1.Range(" + rowindex.ToString() + ",1," + rowindex.ToString() + ",8).BackColor=\"" + Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.AliceBlue)) + "\"\n";
                        }
                        if (colitem.layer == 3)
                        {
                            html += "Grid1.Range(" + rowindex.ToString() + ",1," + rowindex.ToString() + ",8).BackColor=\"" + Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray)) + "\"\n";
                        }
                    }
                    rowindex++;
                }
            }
            return html;
        }
        /// <summary>
        /// Blanks out null, empty and zero values so the grid shows nothing instead of 0.000; for
        /// example, "0.000" gives "" and "3.000" is returned as is. A non-numeric string makes
        /// decimal.Parse throw.
        /// </summary>
        String Change(String x)
        {
            if (string.IsNullOrEmpty(x))
            {
                return "";
            }
            else
            {
                if (decimal.Parse(x) == Decimal.Zero)
                {
                    return "";
                }
                else
                {
                    return x;
                }
            }
        }
        /// <summary>
        /// One material's net figures as read from the query; Code is matched against type codes
        /// for subtotals, and MeterialTypeID is matched against type IDs for detail rows.
        /// </summary>
        public class MeterialData
        {
            /// <summary>
            /// 名称
            /// </summary>
            public String Name { get; set; }
            /// <summary>
            /// 编码
            /// </summary>
            public String Code { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public Decimal TotalNum { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public Decimal TotalMoney { get; set; }
            /// <summary>
            /// 材料类别ID
            /// </summary>
            public Decimal MeterialTypeID { get; set; }
        }
        /// <summary>
        /// One output grid row, either a type subtotal or a material detail; figures are held as
        /// F3-formatted strings, and layer picks a row colour only when IsType is true.
        /// </summary>
        public class Col
        {
            /// <summary>
            /// 材料名称
            /// </summary>
            public String Name { get; set; }
            /// <summary>
            /// 单位
            /// </summary>
            public String Unit { get; set; }
            /// <summary>
            /// 总数量
            /// </summary>
            public String TotalNum { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public String TotalMoney { get; set; }
            /// <summary>
            /// 平均数量
            /// </summary>
            public String AvgNum { get; set; }
            /// <summary>
            /// 平均金额
            /// </summary>  
            public String AvgMoney { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public String Note { get; set; }
            /// <summary>
            /// 是否类型
            /// </summary>
            public Boolean IsType { get; set; }
            /// <summary>
            /// 层级
            /// </summary>
            public int layer { get; set; }
        }
    }
}
