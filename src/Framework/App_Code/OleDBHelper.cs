/*
 * Wraps OleDb access for a web request, with the connection string taken from a configuration
 * entry or the constructor. Each query method opens its own connection through OpenConn inside a
 * using block and runs one command. An OleDbException is reported by writing the HTML-encoded
 * message into the current HTTP response instead of throwing, after which the caller gets an empty
 * table, -1 or an empty string. The Conn property instead hands out opened connections that stay
 * tracked until Dispose. GetPageSql turns a query into one page of nested TOP queries plus pager
 * HTML and script.
 */
using System;
using System.Configuration;
using System.Text;
using System.Data.OleDb;
using System.Data;

namespace AppMaker
{
	public class OledbHelper
	{
        string connectionString;
        /// <summary>
        /// Connections handed out by Conn, kept open until Dispose disposes them.
        /// </summary>
        private readonly System.Collections.Generic.List<OleDbConnection> handedConns = new System.Collections.Generic.List<OleDbConnection>();
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                connectionString = value;
            }
        }
        /// <summary>
        /// 构造
        /// </summary>
        public OledbHelper()
        {
            // Throws NullReferenceException when the named connection-string entry is missing from
            // configuration.
            ConnectionString = ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString(OleDb)"].ConnectionString;
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="connectionString"></param>
        public OledbHelper(string connectionString)
        {
            ConnectionString = connectionString;
        }
        /// <summary>
        /// 连接打开数据库
        /// </summary>
        /// <param name="conn"></param>
        private void OpenConn(OleDbConnection conn)
        {
            try
            {
                // A blank connection string, or an OleDbException while opening, writes a message
                // to the current response and calls Response.End, which ends the request. Other
                // exception types propagate to the caller.
                if (conn.ConnectionString.Trim().Length > 0)
                    conn.Open();
                else
                {
                    System.Web.HttpContext.Current.Response.Write("未设置数据连接字符串!");
                    System.Web.HttpContext.Current.Response.End();

                }
            }
            catch (OleDbException ex)
            {
                System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(ex.Message));
                System.Web.HttpContext.Current.Response.End();
            }
        }
		/// <summary>
		/// 数据库对象
		/// </summary>
		public OleDbConnection Conn
		{
			get
			{
                // Each read opens a new connection, so two reads yield two open connections, and
                // all of them stay open until Dispose.
                OleDbConnection conn= new OleDbConnection(ConnectionString);
                OpenConn(conn);
                handedConns.Add(conn);
                return conn;
			}
		}
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Dispose is a plain method, since the class declares no interface, so callers must
            // call it themselves. Clearing the list keeps a second call from disposing the same
            // connections again.
            foreach (OleDbConnection c in handedConns)
                c.Dispose();
            handedConns.Clear();
        }
        /// <summary>
        /// 取得数据集
        /// </summary>
        /// <param name="sql">执行语句</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                OpenConn(conn);

                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        // On an OleDbException the message is written to the response and the
                        // table is still returned, empty unless rows were already loaded.
                        OleDbDataReader myReader = cmd.ExecuteReader();
                        dt.Load(myReader);
                        myReader.Close();
                    }
                    catch (OleDbException ex)
                    {
                        System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(ex.Message));
                    }
                    return dt;
                }
            }
        }
        /// <summary>
        /// 取得数据集
        /// </summary>
        /// <param name="sql">执行语句</param>
        /// <param name="param">待绑定参数</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, OleDbParameter[] param)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                OpenConn(conn);

                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {

                    // A null or empty array leaves the command without parameters. OleDb binds
                    // parameters by position, so the array order must follow the ? placeholders.
                    if (param != null && param.Length > 0)
                        cmd.Parameters.AddRange(param);

                    DataTable dt = new DataTable();
                    try
                    {
                        OleDbDataReader myReader = cmd.ExecuteReader();
                        dt.Load(myReader);
                        myReader.Close();
                    }
                    catch (OleDbException ex)
                    {
                        System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(ex.Message));
                    }
                    return dt;
                }
            }
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="sql">执行语句</param>
        /// <returns></returns>
        public int ExecuteSql(string sql)
        {
            // Blank or whitespace-only SQL returns 0 without opening a connection; a null string
            // throws at Trim.
            if (string.IsNullOrEmpty(sql.Trim()))
                return 0;
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                OpenConn(conn);

                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    try
                    {
                        // Returns the affected row count, or -1 after an OleDbException.
                        return cmd.ExecuteNonQuery();
                    }
                    catch (OleDbException ex)
                    {
                        System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(ex.Message));
                        return -1;
                    }
                }
            }
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="sql">执行语句</param>
        /// <param name="param">参数组</param>
        /// <returns></returns>
        public int ExecuteSql(string sql, OleDbParameter[] param)
        {
            if (string.IsNullOrEmpty(sql.Trim()))
                return 0;
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                OpenConn(conn);

                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    if (param != null && param.Length > 0)
                        cmd.Parameters.AddRange(param);
                    try
                    {
                        return cmd.ExecuteNonQuery();
                    }
                    catch (OleDbException ex)
                    {
                        System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(ex.Message));
                        return -1;
                    }
                }
            }
        }
        /// <summary>
        /// 执行Ole事物
        /// </summary>
        /// <param name="sql">语句</param>
        /// <param name="param">参数</param>
        /// <param name="maxID">最大ID</param>
        /// <returns></returns>
        public int ExecuteSql(string sql, OleDbParameter[] param, out long maxID)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                OpenConn(conn);

                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    if (param != null && param.Length > 0)
                        cmd.Parameters.AddRange(param);

                    // Starts at -1 so that a failed statement still returns -1.
                    int rows = -1;
                    try
                    {
                        rows = cmd.ExecuteNonQuery();
                    }
                    catch (OleDbException ex)
                    {
                        System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(ex.Message));
                    }
                    // The identity query reuses the same command and connection, so @@identity
                    // reports the value generated on this connection. It runs even when the
                    // statement above failed.
                    cmd.CommandText = @"select @@identity";
                    // A result that does not parse as a long sets maxID to -1.
                    if (!long.TryParse(cmd.ExecuteScalar().ToString(), out maxID))
                        maxID = -1;
                    return rows;
                }
            }
        }

        /// <summary>
        /// 取得指定列
        /// </summary>
        /// <param name="sql">执行语句</param>
        /// <returns></returns>
        public string GetOneFieldValue(string sql)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                OpenConn(conn);

                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    object obj = null;
                    try
                    {
                        obj = cmd.ExecuteScalar();
                    }
                    catch (OleDbException ex)
                    {
                        System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(ex.Message));
                    }

                    // No row gives null, and a database NULL gives DBNull, whose ToString is
                    // empty. Both therefore return an empty string, as does a failed query.
                    return obj != null ? obj.ToString() : string.Empty;
                }
            }
        }

        /// <summary>
        /// 取得指定列
        /// </summary>
        /// <param name="sql">执行语句</param>
        /// <param name="param">额外参数</param>
        /// <returns></returns>
        public string GetOneFieldValue(string sql, OleDbParameter[] param)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                OpenConn(conn);

                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    if (param != null && param.Length > 0)
                        cmd.Parameters.AddRange(param);
                    object obj = null;
                    try
                    {
                        obj = cmd.ExecuteScalar();
                    }
                    catch (OleDbException ex)
                    {
                        System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(ex.Message));
                    }

                    return obj != null ? obj.ToString() : string.Empty;
                }
            }
        }
        /// <summary>
        /// 返回形如此SQL语句的各方页面命令
        /// select 字段,字段 from 表 where 条件 order by 字段
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="orderField">排序依据字段名</param>
        /// <param name="orderType">排序类型0为asc 1为desc</param>
        /// <param name="par">SQL键值对</param>
        /// <param name="pageSize">分页尺寸</param>
        /// <param name="pageNumber">页码</param>
        /// <param name="queryString">访问参数字符串</param>
        /// <param name="pagerString">返回的分页字符串</param>
        /// <returns>查询语句</returns> 
        public string GetPageSql(string sql, string orderField, int orderType, OleDbParameter[] par, long pageSize, string pageNumber, string queryString, out string pagerString)
        {
            // A random 32-character hex suffix for the script function name, so that several
            // pagers on one page get distinct functions.
            string keyStr = System.Guid.NewGuid().ToString().ToLower().Replace("-", "");
            StringBuilder U_sb = new StringBuilder(1000);
            StringBuilder C_sb = new StringBuilder(1500);
            // The count wraps the caller's query as a derived table and binds par to it. pageCount
            // holds the record total and falls back to 0 when the result is empty or not numeric.
            string countSql = "select count(*) from (" + sql + ") temp_x";//取得总记录数

            long pageCount;
            if (!long.TryParse(GetOneFieldValue(countSql, par), out pageCount))
                pageCount = 0;

            // Page total by ceiling division: 23 records at 10 per page give 3. pageSize must be
            // positive, since 0 throws DivideByZeroException.
            long num = pageCount % pageSize == 0 ? pageCount / pageSize : pageCount / pageSize + 1;//总页数  
            long nowNum;
            if (!long.TryParse(pageNumber, out nowNum))
                nowNum = 1;

            // An unparseable page defaults to 1 and is then clamped to 1..num. With no records num
            // is 0, so the page ends at 0 and the innermost query becomes top 0.
            if (nowNum < 1)
                nowNum = 1;
            else if (nowNum > num)
                nowNum = num;

            // Three nested layers pick one page. The inner one takes the top pageSize×page rows in
            // the requested order. The middle one reverses that order and keeps the last pageSize
            // rows, or the remainder on the last page. The outer one restores the order. Example:
            // with 23 records, 10 per page and page 3, the inner top 30 returns 23, the remainder
            // is 23 % 10 = 3, the middle keeps rows 21–23, and the outer sorts them back.
            U_sb.Append("select * from (");//每页运用全关键字

            //总页数不等于当前页与总页数结合取数据
            if (nowNum < num)
                U_sb.Append("select top " + pageSize.ToString() + " * from ("); //倒着去确定数据
            else
                U_sb.Append("select top " + (pageCount % pageSize == 0 ? pageSize.ToString() : (pageCount % pageSize).ToString()) + " * from ("); //倒着去确定数据
            U_sb.Append("select top " + (pageSize * nowNum).ToString() + " * from (" + sql + ") xx "); //正着去确定数据
            // Each comma in orderField becomes a direction plus a comma, so "a,b" with orderType 0
            // becomes "a asc,b asc", and any nonzero orderType gives desc. Field names must
            // therefore not carry their own direction. Without orderField, no layer is sorted.
            if (!string.IsNullOrEmpty(orderField)) U_sb.Append(" order by " + orderField.Replace(",", (orderType == 0) ? " asc," : " desc,") + ((orderType == 0) ? " asc" : " desc"));
            U_sb.Append(") temp_xx");

            //如果没有这里的order by，会发生数据错误，或者如果有排序字段（orderField）为不唯一字段，也会发生数据错误
            if (!string.IsNullOrEmpty(orderField)) U_sb.Append(" order by " + orderField.Replace(",", (orderType == 0) ? " desc," : " asc,") + ((orderType == 0) ? " desc" : " asc"));
            U_sb.Append(") temp_xxx");
            // The middle layer above sorts the opposite way so that top keeps the page's last
            // rows; this outer sort puts them back in the requested direction.
            if (!string.IsNullOrEmpty(orderField)) U_sb.Append(" order by " + orderField.Replace(",", (orderType == 0) ? " asc," : " desc,") + ((orderType == 0) ? " asc" : " desc"));

            //只有一页的情况下直接返回查询
            if (num <= 1)
            {
                // With zero or one page, no pager markup is built and only the SQL is returned.
                pagerString = string.Empty;
                return U_sb.ToString();
            }

            // Half of this, 5, is the number of page links shown on either side of the current
            // page.
            int pageStrSize = 10;//页面分页控制位置程序控制显示个数
            C_sb.Append("<div>");//分页数据层
            C_sb.Append("<div style=\"float:left\">");
            // Changing the size box calls the script with the current page and the new size; the
            // go-to box passes the new page and the current size.
            C_sb.Append("<span>共" + pageCount.ToString() + "条数据  每页 <input type='text' style='width:30px; border:1px solid #B8B9BE;' onchange=\"javascript:_toPage_" + keyStr + "(" + nowNum + ",this.value);\" value='" + pageSize.ToString() + "' /> 条  ");
            C_sb.Append("转到 <input type='text' id='paernumbertext' value=\"" + nowNum.ToString() + "\" onchange=\"javascript:_toPage_" + keyStr + "(this.value," + pageSize.ToString() + ");\" style='width:30px; border:1px solid #B8B9BE;'/> 页</span>");
            C_sb.Append("</div>");

            C_sb.Append("<div style=\"float:right\">");
            if (nowNum > 1)
                C_sb.Append(@"<a class=""pager"" href=""javascript:_toPage_" + keyStr + "(" + (nowNum - 1) + "," + pageSize + ");\">上一页</a>"); //上一页
            long prevPageBegin, NextPageEnd;
            // From page 8 on (10 / 2 + 3), the first page is shown as "[1...]" to mark a gap.
            // Before that it is a normal link, highlighted when it is the current page.
            if (nowNum >= (pageStrSize / 2 + 3))
            {
                C_sb.Append(@"<a class=""pager"" href=""javascript:_toPage_" + keyStr + "(1," + pageSize + ");\">[1...]</a>"); //显示第一页
            }
            else
                C_sb.Append(@"<a class=""" + ((1L == nowNum) ? "pagercurrent" : "pager") + @""" href=""javascript:_toPage_" + keyStr + "(1," + pageSize + ");\">[1]</a>"); //显示第一页
            //显示其他页
            prevPageBegin = nowNum - pageStrSize / 2;
            // The window spans five pages on either side of the current one, then shifts to stay
            // within 2..num−1, because pages 1 and num have their own links. With 20 pages, page 3
            // gives −2..8, shifted to 2..12, and page 19 gives 14..24, moved to 9..19. With 4
            // pages and page 1, the window shrinks to 2..3.
            NextPageEnd = nowNum + pageStrSize / 2;
            if (prevPageBegin < 2)
            {
                NextPageEnd += 2 - prevPageBegin;
                prevPageBegin = 2;
            }
            if (NextPageEnd > num - 1)
            {
                prevPageBegin -= (NextPageEnd - (num - 1));
                NextPageEnd = (num - 1);
            }
            if (prevPageBegin < 2)
                prevPageBegin = 2;
            for (long e = prevPageBegin; e <= NextPageEnd; e++)
                C_sb.Append(@"<a class=""" + ((e == nowNum) ? "pagercurrent" : "pager") + @""" href=""javascript:_toPage_" + keyStr + "(" + e + "," + pageSize + ");\">[" + e + "]</a>");

            // Up to page num − 5, the last page shows as "[...num]". Nearer the end it is a plain
            // link, highlighted when it is the current page.
            if (nowNum <= (num - (pageStrSize / 2)))
            {
                C_sb.Append(@"<a class=""pager"" href=""javascript:_toPage_" + keyStr + "(" + num + "," + pageSize + ");\">[..." + num + "]</a>"); //显示最后一页
            }
            else
                C_sb.Append(@"<a class=""" + ((num == nowNum) ? "pagercurrent" : "pager") + @""" href=""javascript:;"" onclick=""_toPage_" + keyStr + "(" + num + "," + pageSize + ");\">[" + num + "]</a>"); //显示最后一页

            if (nowNum < num)
                C_sb.Append(@"<a class=""pager"" href=""javascript:_toPage_" + keyStr + "(" + (nowNum + 1) + "," + pageSize + ");\">下一页</a>"); //下一页
            C_sb.Append("</div>");
            C_sb.Append("</div>");//分页数据层结束

            //转到页面的脚本运行部分
            C_sb.Append("<script type=\"text/javascript\">");
            C_sb.Append("function _toPage_" + keyStr + "(page,size){");
            // queryString is appended directly after the pagesize value, so extra parameters must
            // start with &, as in "&type=2". It is escaped for the script string literal.
            C_sb.Append("var par=\"" + System.Web.HttpUtility.JavaScriptStringEncode(queryString) + "\";");
            C_sb.Append("window.location=\"?page=\"+page+\"&pagesize=\"+size+par;");
            C_sb.Append("}");
            C_sb.Append("</script>");

            pagerString = C_sb.ToString();
            // The returned SQL embeds the caller's query unchanged, so its ? placeholders must be
            // bound again when the page query runs.
            return U_sb.ToString();
        }
        
	
	}
}
