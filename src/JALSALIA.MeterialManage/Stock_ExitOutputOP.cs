/*
 * Moves Stock_ExitOutput records between objects and the Stock_ExitOutput table through stored
 * procedures and plain SELECT text, sending every connection through Comm.DBHelper with the
 * JALSALIAApplicationConnectString setting. Instance members work on one shared list: GetData
 * clears and refills it from a query, AddNew appends to it before inserting, Remove drops from it
 * before deleting, and UpdateAll walks it writing changed entries. Static members work on single
 * objects or keys and never touch any list. Inserting is two steps: the insert procedure returns
 * the new key, and a full update follows to write the row again under that key. Only SqlException
 * is wrapped around procedure calls; query-text reads wrap any exception.
 */
namespace JALSALIA.MeterialManage
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// 这是对Stock_ExitOutput类的业务层方法集的封装类.
    /// 表对应的中文名称为：Stock_ExitOutput
    /// </summary>
    public class Stock_ExitOutputOP
    {
        #region 构造函数
        /// <summary>
        /// Holds no setup of its own; the field initializer on list gives each instance its own
        /// empty collection before this body runs.
        /// </summary>
        public Stock_ExitOutputOP()
        {
        }
        #endregion

        #region 数据属性

        /// <summary>
        /// 用来保存Stock_ExitOutput类型集合的泛型列表属性
        /// </summary>
        public List<Stock_ExitOutput> List
        {
            // Returns the field itself rather than a copy, so a caller holding this reference sees
            // it emptied and refilled by the next GetData call.
            get { return list; }
        }

        /// <summary>
        /// The working set shared by the instance methods: GetData replaces its contents, AddNew
        /// appends, Remove takes out, and UpdateAll reads it to decide what to write back.
        /// </summary>
        private List<Stock_ExitOutput> list = new List<Stock_ExitOutput>();

        #endregion


        #region 类业务方法
        /// <summary>
        /// 新建并向表中添加一条新数据。
        /// </summary>
        public void AddNew(Stock_ExitOutput tmp)
        {
            // Objects whose IsNewData flag is false are ignored entirely: they are neither added
            // to list nor inserted.
            if (!tmp.IsNewData) return;
            // The object joins list before the database call, so an exception from the insert
            // still leaves it in list, where a later UpdateAll will see it.
            list.Add(tmp);
            // Procedure names and the parameter names below must match the stored procedure's
            // declared parameters, since they are bound by name.
            string cmdText = "Insert_Stock_ExitOutput";
            DataSet ds;
            // Twenty-five slots, one per data column; @ExitOutputID is left out because the key
            // comes back from the insert rather than going in.
            SqlParameter[] prams = new SqlParameter[25];
            prams[0] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
            prams[0].Value = tmp.Code;
            prams[1] = new SqlParameter("@OutDate", SqlDbType.DateTime);
            prams[1].Value = tmp.OutDate;
            // This overload sets type Decimal, size 18, input direction, nullable, precision 18
            // and scale 0, so ID values carry no fractional part; the trailing 0 is only a
            // starting value, replaced on the next line.
            prams[2] = new SqlParameter("@LogicStockID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "LogicStockID", DataRowVersion.Current, 0);
            prams[2].Value = tmp.LogicStockID;
            prams[3] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ProviderID", DataRowVersion.Current, 0);
            prams[3].Value = tmp.ProviderID;
            prams[4] = new SqlParameter("@ManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ManagerID", DataRowVersion.Current, 0);
            prams[4].Value = tmp.ManagerID;
            // Same overload as the IDs but with scale 4, so amounts keep four decimal places, for
            // example 1234.5678.
            prams[5] = new SqlParameter("@Money", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "Money", DataRowVersion.Current, 0);
            prams[5].Value = tmp.Money;
            prams[6] = new SqlParameter("@ExitType", SqlDbType.VarChar, 100);
            prams[6].Value = tmp.ExitType;
            prams[7] = new SqlParameter("@Reason", SqlDbType.VarChar, 500);
            prams[7].Value = tmp.Reason;
            prams[8] = new SqlParameter("@MeterialType", SqlDbType.Int);
            prams[8].Value = tmp.MeterialType;
            prams[9] = new SqlParameter("@Note", SqlDbType.VarChar, 1000);
            prams[9].Value = tmp.Note;
            prams[10] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
            prams[10].Value = tmp.R_LogicDepotName;
            prams[11] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
            prams[11].Value = tmp.R_PhyDepotName;
            prams[12] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_PhyDepotID", DataRowVersion.Current, 0);
            prams[12].Value = tmp.R_PhyDepotID;
            prams[13] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar, 200);
            prams[13].Value = tmp.R_ManagerName;
            prams[14] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_MasterManagerID", DataRowVersion.Current, 0);
            prams[14].Value = tmp.R_MasterManagerID;
            prams[15] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar, 200);
            prams[15].Value = tmp.R_MasterManagerName;
            prams[16] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
            prams[16].Value = tmp.R_ProviderName;
            prams[17] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
            prams[17].Value = tmp.R_ProviderCode;
            prams[18] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "AccountID", DataRowVersion.Current, 0);
            prams[18].Value = tmp.AccountID;
            prams[19] = new SqlParameter("@ProvideMode", SqlDbType.Int);
            prams[19].Value = tmp.ProvideMode;
            prams[20] = new SqlParameter("@State", SqlDbType.Int);
            prams[20].Value = tmp.State;
            prams[21] = new SqlParameter("@OutExitOutPutID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "OutExitOutPutID", DataRowVersion.Current, 0);
            prams[21].Value = tmp.OutExitOutPutID;
            prams[22] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "MeterialTypeID", DataRowVersion.Current, 0);
            prams[22].Value = tmp.MeterialTypeID;
            prams[23] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
            prams[23].Value = tmp.R_MeterialTypeName;
            prams[24] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
            prams[24].Value = tmp.R_MeterialTypeCode;

            try
            {
                // Each call creates its own connection from the configured connection string; the
                // returned DataSet is what carries the new key.
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdText, prams);
            }
            catch (SqlException ex)
            {
                // Only SqlException is wrapped here, with the procedure name in the message and
                // the original as inner exception; other exception types pass through unchanged.
                throw new Exception("插入新数据时错误:过程" + cmdText, ex);
            }
            // Each level of nesting guards the next index: a null set, a set with no tables, or an
            // empty first table all skip key assignment.
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The key is read as the first column of the first row and parsed from its
                        // text, so a returned value of 1057 sets ExitOutputID to 1057.
                        tmp.ExitOutputID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                    // Runs whenever at least one table came back, even with no rows, in which case
                    // the update uses the key the object already had; Edit also recomputes the
                    // redundant R_ fields before writing all columns again.
                    Stock_ExitOutputOP.Edit(tmp);
                }
            }
        }

        /// <summary>
        /// Writes every changed entry of list back to the table, one database call per entry, in
        /// list order.
        /// </summary>
        public void UpdateAll()
        {
            foreach (Stock_ExitOutput tmp in list)
            {
                // Entries whose IsChange flag is false cost no database call.
                if (tmp.IsChange == false)
                    continue;

                // An entry still marked new and holding no positive key is inserted through the
                // static Add, which assigns its key but leaves list as it is, since the entry is
                // already in it.
                if (tmp.IsNewData && tmp.ExitOutputID <= 0)
                {
                    Stock_ExitOutputOP.Add(tmp);
                    continue;
                }

                // Recomputes the redundant fields first so the parameters below carry the
                // refreshed R_ values rather than the ones held before.
                tmp.UpdateRedundanceData();

                string cmdText = "Update_Stock_ExitOutput";
                // Twenty-six slots: the same 25 columns as the insert, in the same order, plus the
                // key at index 25 to pick the row.
                SqlParameter[] prams = new SqlParameter[26];

                prams[0] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
                prams[0].Value = tmp.Code;
                prams[1] = new SqlParameter("@OutDate", SqlDbType.DateTime);
                prams[1].Value = tmp.OutDate;
                prams[2] = new SqlParameter("@LogicStockID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "LogicStockID", DataRowVersion.Current, 0);
                prams[2].Value = tmp.LogicStockID;
                prams[3] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ProviderID", DataRowVersion.Current, 0);
                prams[3].Value = tmp.ProviderID;
                prams[4] = new SqlParameter("@ManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ManagerID", DataRowVersion.Current, 0);
                prams[4].Value = tmp.ManagerID;
                prams[5] = new SqlParameter("@Money", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "Money", DataRowVersion.Current, 0);
                prams[5].Value = tmp.Money;
                prams[6] = new SqlParameter("@ExitType", SqlDbType.VarChar, 100);
                prams[6].Value = tmp.ExitType;
                prams[7] = new SqlParameter("@Reason", SqlDbType.VarChar, 500);
                prams[7].Value = tmp.Reason;
                prams[8] = new SqlParameter("@MeterialType", SqlDbType.Int);
                prams[8].Value = tmp.MeterialType;
                prams[9] = new SqlParameter("@Note", SqlDbType.VarChar, 1000);
                prams[9].Value = tmp.Note;
                prams[10] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
                prams[10].Value = tmp.R_LogicDepotName;
                prams[11] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
                prams[11].Value = tmp.R_PhyDepotName;
                prams[12] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_PhyDepotID", DataRowVersion.Current, 0);
                prams[12].Value = tmp.R_PhyDepotID;
                prams[13] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar, 200);
                prams[13].Value = tmp.R_ManagerName;
                prams[14] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_MasterManagerID", DataRowVersion.Current, 0);
                prams[14].Value = tmp.R_MasterManagerID;
                prams[15] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar, 200);
                prams[15].Value = tmp.R_MasterManagerName;
                prams[16] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
                prams[16].Value = tmp.R_ProviderName;
                prams[17] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
                prams[17].Value = tmp.R_ProviderCode;
                prams[18] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "AccountID", DataRowVersion.Current, 0);
                prams[18].Value = tmp.AccountID;
                prams[19] = new SqlParameter("@ProvideMode", SqlDbType.Int);
                prams[19].Value = tmp.ProvideMode;
                prams[20] = new SqlParameter("@State", SqlDbType.Int);
                prams[20].Value = tmp.State;
                prams[21] = new SqlParameter("@OutExitOutPutID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "OutExitOutPutID", DataRowVersion.Current, 0);
                prams[21].Value = tmp.OutExitOutPutID;
                prams[22] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "MeterialTypeID", DataRowVersion.Current, 0);
                prams[22].Value = tmp.MeterialTypeID;
                prams[23] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                prams[23].Value = tmp.R_MeterialTypeName;
                prams[24] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                prams[24].Value = tmp.R_MeterialTypeCode;
                prams[25] = new SqlParameter("@ExitOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ExitOutputID", DataRowVersion.Current, 0);
                // The key is handed over as its text form and converted back to Decimal when the
                // command is sent.
                prams[25].Value = tmp.ExitOutputID.ToString();

                try
                {
                    // The returned DataSet is not used; only success or an SqlException matters
                    // here.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdText, prams);
                }
                catch (SqlException ex)
                {
                    // An exception ends the loop at this entry: entries before it are already
                    // written, entries after it are not.
                    throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ExitOutputID, ex);
                }
            }
        }

        /// <summary>
        /// 根据条件Where读取Stock_ExitOutput表中的数据到List集合
        /// </summary>
        public List<Stock_ExitOutput> GetData(string Where)
        {
                // Builds a plain SELECT from an optional condition, runs it, and rebuilds list
                // from the rows, returning list itself.
                string sql = "";
                // The first else pairs with the inner if and the second with the outer one; a null
                // or whitespace-only Where reads the whole table, while Where "State=1" yields
                // "select * from Stock_ExitOutput where 1=1 and State=1" after double-quote
                // characters are stripped and ends trimmed.
                if (Where != null)
                    if (Where.Replace("\"","").Trim().Length > 0)
                    sql = "select * from Stock_ExitOutput where 1=1 and " + Where.Replace("\"","").Trim();
                else
                    sql = "select * from Stock_ExitOutput  ";
                    else
                    sql = "select * from Stock_ExitOutput  ";
                DataSet ds;
                try
                {
                    // Runs the text query directly rather than through a stored procedure.
                    ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
                }
                catch (Exception er)
                {
                    // Any exception type is wrapped here, and the message carries the full SQL
                    // text that was sent.
                    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sql, er);
                }
                // Cleared only after the read succeeded, so a failing query leaves the previous
                // contents of list in place.
                list.Clear();
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            foreach (DataRow dr in dt.Rows)
                    {
                // Each row becomes a new object built from its ExitOutputID; every column's text
                // goes through Comm.Config.NullProcess with a type name before parsing, and a
                // database null reaches that helper as an empty string because DBNull.ToString
                // returns one.
                Stock_ExitOutput tmp = new Stock_ExitOutput(Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitOutputID"].ToString())))
                    {
                        // Column names here must exist in the result set: the DataRow indexer
                        // throws ArgumentException for a missing name, and the Parse calls throw
                        // if the helper hands back text they cannot read.
                        Code = Comm.Config.NullProcess("string", dr["Code"].ToString()),
                        OutDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["OutDate"].ToString())),
                        LogicStockID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["LogicStockID"].ToString())),
                        ProviderID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ProviderID"].ToString())),
                        ManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ManagerID"].ToString())),
                        Money = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["Money"].ToString())),
                        ExitType = Comm.Config.NullProcess("string", dr["ExitType"].ToString()),
                        Reason = Comm.Config.NullProcess("string", dr["Reason"].ToString()),
                        MeterialType = Int32.Parse(Comm.Config.NullProcess("int", dr["MeterialType"].ToString())),
                        Note = Comm.Config.NullProcess("string", dr["Note"].ToString()),
                        R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString()),
                        R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString()),
                        R_PhyDepotID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString())),
                        R_ManagerName = Comm.Config.NullProcess("string", dr["R_ManagerName"].ToString()),
                        R_MasterManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MasterManagerID"].ToString())),
                        R_MasterManagerName = Comm.Config.NullProcess("string", dr["R_MasterManagerName"].ToString()),
                        R_ProviderName = Comm.Config.NullProcess("string", dr["R_ProviderName"].ToString()),
                        R_ProviderCode = Comm.Config.NullProcess("string", dr["R_ProviderCode"].ToString()),
                        AccountID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["AccountID"].ToString())),
                        ProvideMode = Int32.Parse(Comm.Config.NullProcess("int", dr["ProvideMode"].ToString())),
                        State = Int32.Parse(Comm.Config.NullProcess("int", dr["State"].ToString())),
                        OutExitOutPutID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["OutExitOutPutID"].ToString())),
                        MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialTypeID"].ToString())),
                        R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString()),
                        R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString()),
                    };
                    // Rows are appended in the order the query returned them; with no ORDER BY
                    // that order is whatever the server produces.
                    this.list.Add(tmp);
                }
                        }
                    }
                }
                // Returns the same instance exposed by List, not a copy.
                return list;
        }

        /// <summary>
        /// 根据条件Where分页读取Stock_ExitOutput表中的数据到List集合
        /// </summary>
        public List<Stock_ExitOutput> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
                // Builds the ORDER BY clause used inside ROW_NUMBER; a null or blank OrderBy falls
                // back to ordering by ExitOutputID, and double quotes are stripped as in the
                // filter.
                string rOrderBy = "";
                if (OrderBy != null)
                    if (OrderBy.Replace("\"", "").Trim().Length > 0)
                        rOrderBy = " Order by " + OrderBy.Replace("\"","").Trim();
                else
                    rOrderBy = " Order by ExitOutputID  ";
                    else
                    rOrderBy = " Order by ExitOutputID  ";

                // rWhere feeds the inner paging query while TotalCountSql counts matching rows
                // with the same condition, so the count and the page agree.
                string rWhere = "";
                String TotalCountSql = "";
                if (Where != null)
                    if (Where.Replace("\"","").Trim().Length > 0)
                    {
                        // The leading "1=1 and" lets the caller's condition be appended unchanged,
                        // for example "1=1 and State=1".
                        rWhere = "  1=1 and " + Where.Replace("\"","").Trim();
                        TotalCountSql = "select count(*) from Stock_ExitOutput where 1=1 and " + Where.Replace("\"","").Trim();
                    }
                else
                    {
                        // With no condition, " 1=1 " keeps the paging query's WHERE clause valid
                        // while matching every row.
                        rWhere = " 1=1 ";
                        TotalCountSql = "select count(*) from Stock_ExitOutput  ";
                    }
                    else
                    {
                        rWhere = " 1=1 ";
                        TotalCountSql = "select count(*) from Stock_ExitOutput  ";
                    }
                DataSet ds;
                try
                {
                    // First of two round trips: the total count is read before the page so the
                    // requested page can be clamped against it.
                    ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), TotalCountSql);
                }
                catch (Exception er)
                {
                    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + TotalCountSql, er);
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // TotalRecordCount is updated only when the count query returns a row;
                            // otherwise it keeps whatever value the caller passed by ref.
                            TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                    }
                }
                // Kept as decimal and concatenated into the SQL text as a number below.
                decimal iStart = 0;
                // A zero or negative page size falls back to 10 rows per page.
                if (PageSize <= 0)
                    PageSize = 10;
                // Pages are numbered from 1; zero or negative indexes become the first page.
                if (PageIndex <= 0)
                    PageIndex = 1;
                // Pulls a page beyond the data back to the last page: with 25 rows and size 10,
                // PageIndex 5 gives 50 > 25, so the index becomes 3 and rows 21 to 30 are
                // requested.
                if ((PageIndex ) * PageSize > TotalRecordCount)
                {
                    // Exact multiples need no extra page: 30 rows at size 10 give last page 3.
                    if (TotalRecordCount % PageSize == 0)
                    {
                        PageIndex = (int)(TotalRecordCount / PageSize);
                    }
                    else
                    {
                        // Integer division drops the remainder, so the partial last page is added:
                        // 25 / 10 is 2, plus 1 gives 3.
                        PageIndex = (int)(TotalRecordCount / PageSize + 1);
                    }
                }
                // Offset of the first row before the page, for example (3 - 1) * 10 = 20.
                iStart = (PageIndex - 1) * PageSize;
                // Covers an empty table: total 0 sets PageIndex to 0 above, making the offset -10,
                // which is raised to 0 so rows 1 to 10 are asked for and none return.
                if (iStart < 0)
                    iStart = 0;
                // Numbers the filtered rows by the chosen order and keeps one window; offset 20
                // and size 10 produce "Between 20+1 and 20 + 10", with the arithmetic done by SQL
                // Server.
                string sql = "select  * from (select *,(ROW_NUMBER() over (" + rOrderBy + ")) as RowNumber from Stock_ExitOutput where " + rWhere + " ) a where a.RowNumber Between " + iStart + "+1 and " + iStart + " + " + PageSize + " order by  RowNumber  ";
                try
                {
                    // Second round trip for the page itself; rows added or removed between the two
                    // reads can make the count and the page disagree.
                    ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
                }
                catch (Exception er)
                {
                    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sql, er);
                }
                // Cleared only after the page query succeeded, so a failure leaves list as it was.
                list.Clear();
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            foreach (DataRow dr in dt.Rows)
                    {
                // Same row-to-object mapping as the unpaged GetData; the extra RowNumber column in
                // the result is not read.
                Stock_ExitOutput tmp = new Stock_ExitOutput(Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitOutputID"].ToString())))
                    {
                        Code = Comm.Config.NullProcess("string", dr["Code"].ToString()),
                        OutDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["OutDate"].ToString())),
                        LogicStockID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["LogicStockID"].ToString())),
                        ProviderID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ProviderID"].ToString())),
                        ManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ManagerID"].ToString())),
                        Money = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["Money"].ToString())),
                        ExitType = Comm.Config.NullProcess("string", dr["ExitType"].ToString()),
                        Reason = Comm.Config.NullProcess("string", dr["Reason"].ToString()),
                        MeterialType = Int32.Parse(Comm.Config.NullProcess("int", dr["MeterialType"].ToString())),
                        Note = Comm.Config.NullProcess("string", dr["Note"].ToString()),
                        R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString()),
                        R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString()),
                        R_PhyDepotID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString())),
                        R_ManagerName = Comm.Config.NullProcess("string", dr["R_ManagerName"].ToString()),
                        R_MasterManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MasterManagerID"].ToString())),
                        R_MasterManagerName = Comm.Config.NullProcess("string", dr["R_MasterManagerName"].ToString()),
                        R_ProviderName = Comm.Config.NullProcess("string", dr["R_ProviderName"].ToString()),
                        R_ProviderCode = Comm.Config.NullProcess("string", dr["R_ProviderCode"].ToString()),
                        AccountID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["AccountID"].ToString())),
                        ProvideMode = Int32.Parse(Comm.Config.NullProcess("int", dr["ProvideMode"].ToString())),
                        State = Int32.Parse(Comm.Config.NullProcess("int", dr["State"].ToString())),
                        OutExitOutPutID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["OutExitOutPutID"].ToString())),
                        MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialTypeID"].ToString())),
                        R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString()),
                        R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString()),
                    };
                    this.list.Add(tmp);
                }
                        }
                    }
                }
                // Returns list itself, now holding at most PageSize entries, with TotalRecordCount
                // reporting the full match count.
                return list;
        }

        /// <summary>
        /// 删除对象。同时删除List中存在的对应数据
        /// </summary>
        public void Remove(Stock_ExitOutput tmp)
        {
            // Taken out of list first, whether or not it was there; the database delete follows
            // only for stored objects.
            list.Remove(tmp);
            // Objects still flagged as new cause no database call, since nothing has been written
            // for them.
            if (!tmp.IsNewData)
            {
                string cmdText = "Delete_Stock_ExitOutput";
                SqlParameter[] prams = new SqlParameter[1];
                prams[0] = new SqlParameter("@ExitOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ExitOutputID", DataRowVersion.Current, 0);
                // The delete is keyed only by ExitOutputID.
                prams[0].Value = tmp.ExitOutputID; ;
                try
                {
                    // The returned DataSet is discarded.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdText, prams);
                }
                catch (SqlException ex)
                {
                    // If the delete fails the object has already left list, so list and table no
                    // longer match.
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ExitOutputID, ex);
                }
            }
        }

        /// <summary>
        /// 通过一个条件打开一个数据集。
        /// </summary>
        public static DataSet Open(string Where)
        {
            // Passes the condition text as one parameter to a stored procedure and hands back the
            // raw DataSet, leaving filtering to that procedure.
            string cmdText = "Select_Stock_ExitOutput";
            DataSet ds;
            SqlParameter[] prams = new SqlParameter[1];
            // The parameter is declared VarChar with size 7000, which bounds the condition text
            // sent.
            prams[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            prams[0].Value = Where;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdText, prams);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
            }
            if (null != ds)
              {
                if (ds.Tables.Count > 0)
                {
                    // Returned as soon as any table exists, even if that table is empty.
                    return ds;
                }
            }
            // Null means no result set came back at all, not merely no matching rows.
            return null;
        }

        /// <summary>
        /// 通过一个键打开对象，判断一条数据是否已经存在于数据集。如果存在返回属性填充对象，否则为空。
        /// </summary>
        public static Stock_ExitOutput OpenOne(decimal KeyID)
        {
            // Looks up one record by key through a stored procedure and returns a filled object,
            // or null when nothing matches.
            string cmdText = "SelectOne_Stock_ExitOutput";
            DataSet ds;
            SqlParameter[] prams = new SqlParameter[1];
            prams[0] = new SqlParameter("@ExitOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ExitOutputID", DataRowVersion.Current, 0);
        prams[0].Value = KeyID;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdText, prams);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开一个数据时发生错误：ExitOutputID:" + KeyID.ToString(), ex);
            }
            if (null != ds)
              {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is used; further rows, if any, are ignored.
                        DataRow dr = ds.Tables[0].Rows[0];
                        // Same column mapping as GetData, built from the row returned for the key.
                        Stock_ExitOutput tmp = new Stock_ExitOutput(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitOutputID"].ToString())))
                        {
                    Code = Comm.Config.NullProcess("string", dr["Code"].ToString()),
                    OutDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["OutDate"].ToString())),
                    LogicStockID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["LogicStockID"].ToString())),
                    ProviderID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ProviderID"].ToString())),
                    ManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ManagerID"].ToString())),
                    Money = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["Money"].ToString())),
                    ExitType = Comm.Config.NullProcess("string", dr["ExitType"].ToString()),
                    Reason = Comm.Config.NullProcess("string", dr["Reason"].ToString()),
                    MeterialType = Int32.Parse(Comm.Config.NullProcess("int", dr["MeterialType"].ToString())),
                    Note = Comm.Config.NullProcess("string", dr["Note"].ToString()),
                    R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString()),
                    R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString()),
                    R_PhyDepotID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString())),
                    R_ManagerName = Comm.Config.NullProcess("string", dr["R_ManagerName"].ToString()),
                    R_MasterManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MasterManagerID"].ToString())),
                    R_MasterManagerName = Comm.Config.NullProcess("string", dr["R_MasterManagerName"].ToString()),
                    R_ProviderName = Comm.Config.NullProcess("string", dr["R_ProviderName"].ToString()),
                    R_ProviderCode = Comm.Config.NullProcess("string", dr["R_ProviderCode"].ToString()),
                    AccountID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["AccountID"].ToString())),
                    ProvideMode = Int32.Parse(Comm.Config.NullProcess("int", dr["ProvideMode"].ToString())),
                    State = Int32.Parse(Comm.Config.NullProcess("int", dr["State"].ToString())),
                    OutExitOutPutID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["OutExitOutPutID"].ToString())),
                    MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialTypeID"].ToString())),
                    R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString()),
                    R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString())                    
                        };
                        // The object is new and unattached to any list.
                        return tmp;
                    }
                }
            }
            // Null covers a null DataSet, no tables and an empty first table alike.
            return null;
        }

        /// <summary>
        /// 删除一条数据。
        /// </summary>
        public static void Del(decimal KeyID)
        {
            // Deletes by key alone through the same procedure that Remove uses.
            string cmdText = "Delete_Stock_ExitOutput";
            SqlParameter[] prams = new SqlParameter[1];
            prams[0] = new SqlParameter("@ExitOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ExitOutputID", DataRowVersion.Current, 0);
        prams[0].Value = KeyID;
            try
            {
                // The result is discarded; the call succeeds whether or not a row with that key
                // existed, as far as this code can tell.
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdText, prams);
            }
            catch (SqlException ex)
            {
                // Only SqlException is wrapped; the message includes the key.
                throw new Exception("删除数据的时候发生SQL错误：ExitOutputID:" + KeyID.ToString(), ex);
            }
        }

        /// <summary>
        /// 删除一个Stock_ExitOutput类的对象。
        /// </summary>
        public static void Del(Stock_ExitOutput tmp)
        {
            // Delegates by key without looking at IsNewData and without touching any list, unlike
            // Remove.
            Stock_ExitOutputOP.Del(tmp.ExitOutputID);
        }

        /// <summary>
        /// 修改一条数据。
        /// </summary>
        public static void Edit(Stock_ExitOutput tmp)
        {
            // Recomputes the redundant R_ fields before the parameters are filled, so AddNew and
            // Add also persist refreshed values through this call.
            tmp.UpdateRedundanceData();

            // Uses the same update procedure as UpdateAll, with the same 26 parameters in the same
            // order.
            string cmdText = "Update_Stock_ExitOutput";
            if (tmp != null)
            {
                // Index 25 holds the key that selects the row; the first 25 mirror the insert
                // parameters.
                SqlParameter[] prams = new SqlParameter[26];
                            prams[0] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
            prams[0].Value = tmp.Code;
                    prams[1] = new SqlParameter("@OutDate", SqlDbType.DateTime);
            prams[1].Value = tmp.OutDate;
                    prams[2] = new SqlParameter("@LogicStockID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "LogicStockID", DataRowVersion.Current, 0);
            prams[2].Value = tmp.LogicStockID;
                    prams[3] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ProviderID", DataRowVersion.Current, 0);
            prams[3].Value = tmp.ProviderID;
                    prams[4] = new SqlParameter("@ManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ManagerID", DataRowVersion.Current, 0);
            prams[4].Value = tmp.ManagerID;
                    prams[5] = new SqlParameter("@Money", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "Money", DataRowVersion.Current, 0);
            prams[5].Value = tmp.Money;
                    prams[6] = new SqlParameter("@ExitType", SqlDbType.VarChar, 100);
            prams[6].Value = tmp.ExitType;
                    prams[7] = new SqlParameter("@Reason", SqlDbType.VarChar, 500);
            prams[7].Value = tmp.Reason;
                    prams[8] = new SqlParameter("@MeterialType", SqlDbType.Int);
            prams[8].Value = tmp.MeterialType;
                    prams[9] = new SqlParameter("@Note", SqlDbType.VarChar, 1000);
            prams[9].Value = tmp.Note;
                    prams[10] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
            prams[10].Value = tmp.R_LogicDepotName;
                    prams[11] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
            prams[11].Value = tmp.R_PhyDepotName;
                    prams[12] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_PhyDepotID", DataRowVersion.Current, 0);
            prams[12].Value = tmp.R_PhyDepotID;
                    prams[13] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar, 200);
            prams[13].Value = tmp.R_ManagerName;
                    prams[14] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_MasterManagerID", DataRowVersion.Current, 0);
            prams[14].Value = tmp.R_MasterManagerID;
                    prams[15] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar, 200);
            prams[15].Value = tmp.R_MasterManagerName;
                    prams[16] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
            prams[16].Value = tmp.R_ProviderName;
                    prams[17] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
            prams[17].Value = tmp.R_ProviderCode;
                    prams[18] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "AccountID", DataRowVersion.Current, 0);
            prams[18].Value = tmp.AccountID;
                    prams[19] = new SqlParameter("@ProvideMode", SqlDbType.Int);
            prams[19].Value = tmp.ProvideMode;
                    prams[20] = new SqlParameter("@State", SqlDbType.Int);
            prams[20].Value = tmp.State;
                    prams[21] = new SqlParameter("@OutExitOutPutID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "OutExitOutPutID", DataRowVersion.Current, 0);
            prams[21].Value = tmp.OutExitOutPutID;
                    prams[22] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "MeterialTypeID", DataRowVersion.Current, 0);
            prams[22].Value = tmp.MeterialTypeID;
                    prams[23] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
            prams[23].Value = tmp.R_MeterialTypeName;
                    prams[24] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
            prams[24].Value = tmp.R_MeterialTypeCode;
                prams[25] = new SqlParameter("@ExitOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ExitOutputID", DataRowVersion.Current, 0);
            // Key sent as text, as in UpdateAll.
            prams[25].Value = tmp.ExitOutputID.ToString();
                try
                {
                    // The returned DataSet is not read.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdText, prams);
                }
                catch (SqlException ex)
                {
                    // The message includes the key; other exception types pass through unwrapped.
                    throw new Exception("更新数据的时候发生错误：ExitOutputID:" + tmp.ExitOutputID.ToString(), ex);
                }
            }
        }


        /// <summary>
        /// 增加一条数据。
        /// </summary>
        public static void Add(Stock_ExitOutput tmp)
        {
            // Inserts one object without adding it to any list, then rewrites it through Edit once
            // the key is known; UpdateAll uses it for new entries.
            string cmdText = "Insert_Stock_ExitOutput";
            // Objects not flagged as new are skipped silently, with no exception.
            if (tmp.IsNewData)
            {
                DataSet ds;
                 // Same 25 parameters as AddNew, without the key.
                 SqlParameter[] prams = new SqlParameter[25];
                            prams[0] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
            prams[0].Value = tmp.Code;
                    prams[1] = new SqlParameter("@OutDate", SqlDbType.DateTime);
            prams[1].Value = tmp.OutDate;
                    prams[2] = new SqlParameter("@LogicStockID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "LogicStockID", DataRowVersion.Current, 0);
            prams[2].Value = tmp.LogicStockID;
                    prams[3] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ProviderID", DataRowVersion.Current, 0);
            prams[3].Value = tmp.ProviderID;
                    prams[4] = new SqlParameter("@ManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ManagerID", DataRowVersion.Current, 0);
            prams[4].Value = tmp.ManagerID;
                    prams[5] = new SqlParameter("@Money", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "Money", DataRowVersion.Current, 0);
            prams[5].Value = tmp.Money;
                    prams[6] = new SqlParameter("@ExitType", SqlDbType.VarChar, 100);
            prams[6].Value = tmp.ExitType;
                    prams[7] = new SqlParameter("@Reason", SqlDbType.VarChar, 500);
            prams[7].Value = tmp.Reason;
                    prams[8] = new SqlParameter("@MeterialType", SqlDbType.Int);
            prams[8].Value = tmp.MeterialType;
                    prams[9] = new SqlParameter("@Note", SqlDbType.VarChar, 1000);
            prams[9].Value = tmp.Note;
                    prams[10] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
            prams[10].Value = tmp.R_LogicDepotName;
                    prams[11] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
            prams[11].Value = tmp.R_PhyDepotName;
                    prams[12] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_PhyDepotID", DataRowVersion.Current, 0);
            prams[12].Value = tmp.R_PhyDepotID;
                    prams[13] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar, 200);
            prams[13].Value = tmp.R_ManagerName;
                    prams[14] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_MasterManagerID", DataRowVersion.Current, 0);
            prams[14].Value = tmp.R_MasterManagerID;
                    prams[15] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar, 200);
            prams[15].Value = tmp.R_MasterManagerName;
                    
                    prams[16] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
            prams[16].Value = tmp.R_ProviderName;
                    prams[17] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
            prams[17].Value = tmp.R_ProviderCode;
                    prams[18] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "AccountID", DataRowVersion.Current, 0);
            prams[18].Value = tmp.AccountID;
                    prams[19] = new SqlParameter("@ProvideMode", SqlDbType.Int);
            prams[19].Value = tmp.ProvideMode;
                    prams[20] = new SqlParameter("@State", SqlDbType.Int);
            prams[20].Value = tmp.State;
                    prams[21] = new SqlParameter("@OutExitOutPutID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "OutExitOutPutID", DataRowVersion.Current, 0);
            prams[21].Value = tmp.OutExitOutPutID;
                    prams[22] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "MeterialTypeID", DataRowVersion.Current, 0);
            prams[22].Value = tmp.MeterialTypeID;
                    prams[23] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
            prams[23].Value = tmp.R_MeterialTypeName;
                    prams[24] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
            prams[24].Value = tmp.R_MeterialTypeCode;
                
                try
                {
                    // The DataSet carries the newly assigned key.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdText, prams);
                }
                catch (SqlException ex)
                {
                    // The message names the procedure; only SqlException is wrapped.
                    throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_ExitOutput", ex);
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // First column of the first row becomes the key, parsed from its text.
                            tmp.ExitOutputID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // The follow-up update writes all columns under the new key, even when no
                        // row came back and the key is unchanged.
                        Stock_ExitOutputOP.Edit(tmp);
                    }
                }          
            }
        }
        #endregion
    }
}
