/*
 * Keeps a list of Stock_Check records in memory and moves them to and from the Stock_Check table.
 * Writes go through the Insert_, Update_ and Delete_Stock_Check procedures; reads go through
 * Select_ and SelectOne_Stock_Check or through select statements built here, all run by
 * Comm.DBHelper on a connection made from Comm.Config.JALSALIAApplicationConnectString. The
 * instance members share the private list: the GetData overloads clear and refill it, AddNew
 * appends to it and inserts, UpdateAll walks it and writes changed entries, and Remove drops an
 * entry and deletes its row. The static members (Open, OpenOne, Del, Edit, Add) work on single
 * records and leave every list alone. An insert takes two steps: the insert procedure returns the
 * new key, which is stored on the record, and then Edit rewrites all fields under that key.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{
	/// <summary>
	/// Instance members keep the shared list in step with the database, while the static members
	/// read or write one row at a time for callers that need no list.
	/// </summary>
	public class Stock_CheckOP
	{
        /// <summary>
        /// 初始化一个对象
        /// </summary>
        private List<Stock_Check> list = new List<Stock_Check>();
	    /// <summary>
		///获取数据列表
		/// </summary>
		public List<Stock_Check> List
		{
			 // The getter returns the live list, not a copy. Entries a caller adds or removes here
			 // are exactly what UpdateAll walks and what the next GetData call clears.
			 get { return this.list; }
		}
		
		
		/// <summary>
		/// 增加一个新列表
		/// </summary>
        public void AddNew(Stock_Check tmp)
        {
            // Only records flagged as new are inserted; calling this with a record that is already
            // stored does nothing, not even add it to the list.
            if (tmp.IsNewData)
            {
                // The check stops UpdateAll, which calls this method for entries taken from the
                // list, from adding the same entry a second time.
                if (!list.Contains(tmp)) list.Add(tmp);
                string ProcedureName = "Insert_Stock_Check";
                DataSet ds;
                // The 26 parameters match the Update_Stock_Check layout minus @StockCheckID,
                // because the key does not exist until the insert returns it.
                SqlParameter[] paramters = new SqlParameter[26];
                paramters[0] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
                paramters[0].Value = tmp.Code;
                paramters[1] = new SqlParameter("@CheckDate", SqlDbType.DateTime);
                paramters[1].Value = tmp.CheckDate;
                // The long constructor form sets size 18, input direction, nullable, precision 18,
                // scale 0, the source column name, the current row version and a value of 0. The
                // value is replaced on the next line, so only the type and scale matter here.
                paramters[2] = new SqlParameter("@StockDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "StockDepotID", DataRowVersion.Current, 0);
                paramters[2].Value = tmp.StockDepotID;
                paramters[3] = new SqlParameter("@CheckMemberID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "CheckMemberID", DataRowVersion.Current, 0);
                paramters[3].Value = tmp.CheckMemberID;
                // The money fields use scale 4, so they carry four fractional digits; the ID
                // fields beside them use scale 0.
                paramters[4] = new SqlParameter("@CheckMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4, "CheckMoney", DataRowVersion.Current, 0);
                paramters[4].Value = tmp.CheckMoney;
                paramters[5] = new SqlParameter("@ProcessDate", SqlDbType.DateTime);
                paramters[5].Value = tmp.ProcessDate;
                paramters[6] = new SqlParameter("@StockMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4, "StockMoney", DataRowVersion.Current, 0);
                paramters[6].Value = tmp.StockMoney;
                paramters[7] = new SqlParameter("@DiffMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4, "DiffMoney", DataRowVersion.Current, 0);
                paramters[7].Value = tmp.DiffMoney;
                paramters[8] = new SqlParameter("@Note", SqlDbType.VarChar, 500);
                paramters[8].Value = tmp.Note;
                paramters[9] = new SqlParameter("@OtherMembers", SqlDbType.VarChar, 200);
                paramters[9].Value = tmp.OtherMembers;
                paramters[10] = new SqlParameter("@DiffAbout", SqlDbType.VarChar, 1000);
                paramters[10].Value = tmp.DiffAbout;
                paramters[11] = new SqlParameter("@CheckType", SqlDbType.VarChar, 200);
                paramters[11].Value = tmp.CheckType;
                paramters[12] = new SqlParameter("@DiffType", SqlDbType.VarChar, 200);
                paramters[12].Value = tmp.DiffType;
                paramters[13] = new SqlParameter("@MeterialType", SqlDbType.Int);
                paramters[13].Value = tmp.MeterialType;
                paramters[14] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "AccountID", DataRowVersion.Current, 0);
                paramters[14].Value = tmp.AccountID;
                paramters[15] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
                paramters[15].Value = tmp.R_LogicDepotName;
                paramters[16] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "R_PhyDepotID", DataRowVersion.Current, 0);
                paramters[16].Value = tmp.R_PhyDepotID;
                paramters[17] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
                paramters[17].Value = tmp.R_PhyDepotName;
                paramters[18] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "R_MasterManagerID", DataRowVersion.Current, 0);
                paramters[18].Value = tmp.R_MasterManagerID;
                paramters[19] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar, 200);
                paramters[19].Value = tmp.R_MasterManagerName;
                paramters[20] = new SqlParameter("@R_CheckMemberName", SqlDbType.VarChar, 200);
                paramters[20].Value = tmp.R_CheckMemberName;
                paramters[21] = new SqlParameter("@State", SqlDbType.Int);
                paramters[21].Value = tmp.State;
                paramters[22] = new SqlParameter("@OldCheckID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "OldCheckID", DataRowVersion.Current, 0);
                paramters[22].Value = tmp.OldCheckID;
                paramters[23] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "MeterialTypeID", DataRowVersion.Current, 0);
                paramters[23].Value = tmp.MeterialTypeID;
                paramters[24] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                paramters[24].Value = tmp.R_MeterialTypeName;
                paramters[25] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                paramters[25].Value = tmp.R_MeterialTypeCode;

                try
                {
                    // ReadDataByStoredProcedure is used instead of a non-query call so that the
                    // result set carrying the new key can be read back.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),
                                                       ProcedureName,
                                                       paramters);
                    }
                catch (SqlException se)
                {
                    // Only a SqlException is rewrapped, as a plain Exception with the procedure
                    // name and the original as inner exception. Callers that catch SqlException
                    // will not see this one, and other exception types pass through unchanged.
                    throw new Exception("插入新数据时错误:过程" + ProcedureName, se);
                }
                // If no DataSet or no table comes back, the key stays as it was and the follow-up
                // Edit is skipped, so the record keeps its unsaved key.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first row is parsed as the new key. For
                            // example, a returned cell "57" sets StockCheckID to 57, and the Edit
                            // below then sends @StockCheckID = 57.
                            tmp.StockCheckID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Edit runs after any table is returned, even with no rows. It calls
                        // UpdateRedundanceData and writes every field again under the key now on
                        // the record.
                        Edit(tmp);
                    }
                }
            }
        }

		/// <summary>
		///更新数据列表
		/// </summary>
		public void UpdateAll()
		{
            // Both variables are reused on each pass; a fresh parameter array is built per entry
            // because SqlParameter objects are not shared between commands here.
            string ProcedureName;
            SqlParameter[] paramters;
            foreach (Stock_Check tmp in list)
            {
                // Entries whose IsChange flag is false are skipped entirely, so an unchanged list
                // produces no database calls.
                if (tmp.IsChange)
                {
                    // An entry goes to the insert path only when it is new and has no positive
                    // key. For example, IsNewData true with StockCheckID 0 is inserted, while
                    // IsNewData true with StockCheckID 57 falls through to the update below.
                    if (tmp.IsNewData && tmp.StockCheckID <= 0)
                    {
                        AddNew(tmp);
                        // AddNew already ends with a full Edit, so continuing avoids a second
                        // update of the same entry.
                        continue;
                    }
                    // This runs before any parameter is read, so any fields it sets on the entry
                    // are included in the update.
                    tmp.UpdateRedundanceData();
                    ProcedureName = "Update_Stock_Check";
                    // Twenty-seven parameters: the 26 insert fields in the same order, then the
                    // key at index 26 that picks the row to update.
                    paramters = new SqlParameter[27];
                    paramters[0] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
                    paramters[0].Value = tmp.Code;
                    paramters[1] = new SqlParameter("@CheckDate", SqlDbType.DateTime);
                    paramters[1].Value = tmp.CheckDate;
                    paramters[2] = new SqlParameter("@StockDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "StockDepotID", DataRowVersion.Current, 0);
                    paramters[2].Value = tmp.StockDepotID;
                    paramters[3] = new SqlParameter("@CheckMemberID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "CheckMemberID", DataRowVersion.Current, 0);
                    paramters[3].Value = tmp.CheckMemberID;
                    paramters[4] = new SqlParameter("@CheckMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4, "CheckMoney", DataRowVersion.Current, 0);
                    paramters[4].Value = tmp.CheckMoney;
                    paramters[5] = new SqlParameter("@ProcessDate", SqlDbType.DateTime);
                    paramters[5].Value = tmp.ProcessDate;
                    paramters[6] = new SqlParameter("@StockMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4, "StockMoney", DataRowVersion.Current, 0);
                    paramters[6].Value = tmp.StockMoney;
                    paramters[7] = new SqlParameter("@DiffMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4, "DiffMoney", DataRowVersion.Current, 0);
                    paramters[7].Value = tmp.DiffMoney;
                    paramters[8] = new SqlParameter("@Note", SqlDbType.VarChar, 500);
                    paramters[8].Value = tmp.Note;
                    paramters[9] = new SqlParameter("@OtherMembers", SqlDbType.VarChar, 200);
                    paramters[9].Value = tmp.OtherMembers;
                    paramters[10] = new SqlParameter("@DiffAbout", SqlDbType.VarChar, 1000);
                    paramters[10].Value = tmp.DiffAbout;
                    paramters[11] = new SqlParameter("@CheckType", SqlDbType.VarChar, 200);
                    paramters[11].Value = tmp.CheckType;
                    paramters[12] = new SqlParameter("@DiffType", SqlDbType.VarChar, 200);
                    paramters[12].Value = tmp.DiffType;
                    paramters[13] = new SqlParameter("@MeterialType", SqlDbType.Int);
                    paramters[13].Value = tmp.MeterialType;
                    paramters[14] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "AccountID", DataRowVersion.Current, 0);
                    paramters[14].Value = tmp.AccountID;
                    paramters[15] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
                    paramters[15].Value = tmp.R_LogicDepotName;
                    paramters[16] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "R_PhyDepotID", DataRowVersion.Current, 0);
                    paramters[16].Value = tmp.R_PhyDepotID;
                    paramters[17] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
                    paramters[17].Value = tmp.R_PhyDepotName;
                    paramters[18] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "R_MasterManagerID", DataRowVersion.Current, 0);
                    paramters[18].Value = tmp.R_MasterManagerID;
                    paramters[19] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar, 200);
                    paramters[19].Value = tmp.R_MasterManagerName;
                    paramters[20] = new SqlParameter("@R_CheckMemberName", SqlDbType.VarChar, 200);
                    paramters[20].Value = tmp.R_CheckMemberName;
                    paramters[21] = new SqlParameter("@State", SqlDbType.Int);
                    paramters[21].Value = tmp.State;
                    paramters[22] = new SqlParameter("@OldCheckID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "OldCheckID", DataRowVersion.Current, 0);
                    paramters[22].Value = tmp.OldCheckID;
                    paramters[23] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "MeterialTypeID", DataRowVersion.Current, 0);
                    paramters[23].Value = tmp.MeterialTypeID;
                    paramters[24] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                    paramters[24].Value = tmp.R_MeterialTypeName;
                    paramters[25] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                    paramters[25].Value = tmp.R_MeterialTypeCode;
                    paramters[26] = new SqlParameter("@StockCheckID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "StockCheckID", DataRowVersion.Current, 0);
                    // The key is assigned as its decimal text, for example "57", and the
                    // parameter's Decimal type governs how it is sent.
                    paramters[26].Value = tmp.StockCheckID.ToString();
                    try
                    {
                        // The returned DataSet is discarded; only the side effect of the procedure
                        // matters.
                        Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),
                                                       ProcedureName,
                                                       paramters);
                    }
                    catch (SqlException se)
                    {
                        // A failure ends the whole loop. Entries handled before the failing one
                        // are already written, and those after it are not attempted.
                        throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.StockCheckID, se);
                    }
				}
			}
		}

        /// <summary>
        /// 按查询条件，取数据列表
        /// </summary>
        /// <param name="Where">查询条件</param>
        public List<Stock_Check> GetData(string Where)
        {
            string Sql;

            if (Where != null)
            {
                // Double quotes are stripped and the text trimmed before use. A Where of only
                // quotes and spaces therefore counts as empty and selects every row.
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    // The "1=1 and" prefix lets the caller's text be appended as one more
                    // condition. For example, "State=1" becomes "select * from Stock_Check where
                    // 1=1 and State=1".
                    Sql = "select * from Stock_Check where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    Sql = "select * from Stock_Check  ";
                }
            }
            else
            {
                Sql = "select * from Stock_Check  ";
            }
            DataSet ds;
            try
            {
                // The statement runs as plain text, not through a stored procedure, so the
                // caller's condition reaches the server as written.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Sql);
            }
            catch (Exception e)
            {
                // Any exception is rewrapped here, not only SqlException, and the message carries
                // the full SQL text.
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Sql, e);
            }
            // The list is cleared only after the read succeeds, so a failed query leaves the
            // earlier contents in place.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dataBases = ds.Tables[0];
                        Stock_Check tmp;
                        foreach (DataRow dr in dataBases.Rows)
                        {
                            // Each column's text passes through Comm.Config.NullProcess with a
                            // type tag before parsing. A parse that throws stops the loop, leaving
                            // the list holding only the rows mapped so far.
                            tmp = new Stock_Check(decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockCheckID"].ToString())));
                            tmp.Code = Comm.Config.NullProcess("string", dr["Code"].ToString());
                            tmp.CheckDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CheckDate"].ToString()));
                            tmp.StockDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockDepotID"].ToString()));
                            tmp.CheckMemberID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckMemberID"].ToString()));
                            tmp.CheckMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckMoney"].ToString()));
                            tmp.ProcessDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["ProcessDate"].ToString()));
                            tmp.StockMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockMoney"].ToString()));
                            tmp.DiffMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["DiffMoney"].ToString()));
                            tmp.Note = Comm.Config.NullProcess("string", dr["Note"].ToString());
                            tmp.OtherMembers = Comm.Config.NullProcess("string", dr["OtherMembers"].ToString());
                            tmp.DiffAbout = Comm.Config.NullProcess("string", dr["DiffAbout"].ToString());
                            tmp.CheckType = Comm.Config.NullProcess("string", dr["CheckType"].ToString());
                            tmp.DiffType = Comm.Config.NullProcess("string", dr["DiffType"].ToString());
                            // MeterialType and State are read as int; every other numeric column
                            // is read as decimal, matching the parameter types used for writing.
                            tmp.MeterialType = int.Parse(Comm.Config.NullProcess("int", dr["MeterialType"].ToString()));
                            tmp.AccountID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["AccountID"].ToString()));
                            tmp.R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString());
                            tmp.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString()));
                            tmp.R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            tmp.R_MasterManagerID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MasterManagerID"].ToString()));
                            tmp.R_MasterManagerName = Comm.Config.NullProcess("string", dr["R_MasterManagerName"].ToString());
                            tmp.R_CheckMemberName = Comm.Config.NullProcess("string", dr["R_CheckMemberName"].ToString());
                            tmp.State = int.Parse(Comm.Config.NullProcess("int", dr["State"].ToString()));
                            tmp.OldCheckID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["OldCheckID"].ToString()));
                            tmp.MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            // Entries built here get their key through the constructor and are not
                            // otherwise flagged. The IsNewData and IsChange values they carry come
                            // from Stock_Check itself.
                            list.Add(tmp);
                        }
                    }
                }
            }
            // The shared list itself is returned, so the result changes when this object runs
            // another query.
            return list;

        }

		
		/// <summary>
		/// 按查询条件，取数据列表和记录总数
		/// </summary>
		/// <param name="Where">查询条件</param>
		/// <param name="OrderBy">排序条件</param>
		/// <param name="PageSize">一页中包含的记录数</param>
		/// <param name="PageIndex">当前页号</param>
		/// <param name="TotalRecordCount">输出参数-记录总数</param>
        public List<Stock_Check> GetData(string Where,string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // The order clause feeds ROW_NUMBER below and falls back to StockCheckID when OrderBy
            // is null or blank after stripping quotes. For example, "CheckDate desc" becomes "
            // Order by CheckDate desc".
            string _OrderBy;
            if (OrderBy != null)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    _OrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    _OrderBy = " Order by StockCheckID  ";
                }
            }
            else
            {
                _OrderBy = " Order by StockCheckID  ";
            }
             string _Where;
             string CountSql;


            // Two strings are built from one condition: _Where holds the bare filter for the paged
            // query, and CountSql counts the same rows so the total matches the pages.
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    _Where = "  1=1 and " + Where.Replace("\"", "").Trim();
                    CountSql = "select count(*) from Stock_Check where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    _Where = " 1=1 ";
                    CountSql = "select count(*) from Stock_Check  ";
                }
            }
            else
            {
                _Where = " 1=1 ";
                CountSql = "select count(*) from Stock_Check  ";
            }
            DataSet ds;
            try
            {
                // The count runs first because the page number is clamped against it before the
                // page query is built.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), CountSql);
            }
            catch (Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + CountSql, e);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is set only when a count row comes back; otherwise it
                        // keeps whatever value the caller passed in by ref.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
             }
            decimal TopBegin = new decimal(0);
            // Non-positive sizes and indexes fall back to 10 rows per page and page 1.
            if (PageSize <= 0) PageSize = 10;
            if (PageIndex <= 0) PageIndex = 1;
            // A page past the end is pulled back to the last page. For example, with 25 records,
            // PageSize 10 and PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25 / 10 +
            // 1 = 3. With 20 records it becomes 20 / 10 = 2.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                if (TotalRecordCount % PageSize == 0)
                {
                    PageIndex = TotalRecordCount / PageSize;
                }
                else
                {
                    PageIndex = TotalRecordCount / PageSize + 1;
                }
            }
            // TopBegin is the number of rows skipped. With no records, PageIndex is clamped to 0,
            // which gives (0 - 1) * 10 = -10; the next line raises that to 0.
            TopBegin = (PageIndex - 1) * PageSize;
            if (TopBegin < 0) TopBegin = 0;
            // ROW_NUMBER numbers the filtered rows from 1 in the chosen order, and the outer query
            // keeps TopBegin+1 through TopBegin+PageSize inclusive. For example, TopBegin 20 and
            // PageSize 10 give rows 21 to 30. _Where is reused to hold this full statement, and
            // the extra RowNumber column is ignored by the mapping below.
            _Where = "select  * from (select *,(ROW_NUMBER() over (" +
                 _OrderBy + ")) as RowNumber from Stock_Check where "
                 + _Where + " ) a where a.RowNumber Between " + TopBegin + "+1 and " + TopBegin + " + " +
                  PageSize.ToString() + " order by  RowNumber  ";

            try
            {
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), _Where);
            }
            catch (Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + _Where, e);
            }
            // As in the other overload, the list is cleared only after the page query succeeds.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dataBases = ds.Tables[0];
                        Stock_Check tmp;
                        foreach (DataRow dr in dataBases.Rows)
                        {
                            tmp = new Stock_Check(decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockCheckID"].ToString())));
                            tmp.Code = Comm.Config.NullProcess("string", dr["Code"].ToString());
                            tmp.CheckDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CheckDate"].ToString()));
                            tmp.StockDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockDepotID"].ToString()));
                            tmp.CheckMemberID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckMemberID"].ToString()));
                            tmp.CheckMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckMoney"].ToString()));
                            tmp.ProcessDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["ProcessDate"].ToString()));
                            tmp.StockMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockMoney"].ToString()));
                            tmp.DiffMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["DiffMoney"].ToString()));
                            tmp.Note = Comm.Config.NullProcess("string", dr["Note"].ToString());
                            tmp.OtherMembers = Comm.Config.NullProcess("string", dr["OtherMembers"].ToString());
                            tmp.DiffAbout = Comm.Config.NullProcess("string", dr["DiffAbout"].ToString());
                            tmp.CheckType = Comm.Config.NullProcess("string", dr["CheckType"].ToString());
                            tmp.DiffType = Comm.Config.NullProcess("string", dr["DiffType"].ToString());
                            tmp.MeterialType = int.Parse(Comm.Config.NullProcess("int", dr["MeterialType"].ToString()));
                            tmp.AccountID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["AccountID"].ToString()));
                            tmp.R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString());
                            tmp.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString()));
                            tmp.R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            tmp.R_MasterManagerID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MasterManagerID"].ToString()));
                            tmp.R_MasterManagerName = Comm.Config.NullProcess("string", dr["R_MasterManagerName"].ToString());
                            tmp.R_CheckMemberName = Comm.Config.NullProcess("string", dr["R_CheckMemberName"].ToString());
                            tmp.State = int.Parse(Comm.Config.NullProcess("int", dr["State"].ToString()));
                            tmp.OldCheckID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["OldCheckID"].ToString()));
                            tmp.MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            // Rows arrive ordered by RowNumber, so the list keeps the order given
                            // by OrderBy.
                            list.Add(tmp);
                        }
                    }
                }
            }


            return list;
        }


        /// <summary>
        /// 删除数据列表中的某个实体
        /// </summary>
        public void Remove(Stock_Check tmp)
        {
            // The entry leaves the list before the database call, so it stays removed even if the
            // delete below throws.
            list.Remove(tmp);
            // Only records already stored are deleted from the table; a new record is only dropped
            // from the list.
            if (!tmp.IsNewData)
            {
                string ProcedureName = "Delete_Stock_Check";
                SqlParameter[] paramters = new SqlParameter[1];
                paramters[0] = new SqlParameter("@StockCheckID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "StockCheckID", DataRowVersion.Current, 0);
                paramters[0].Value = tmp.StockCheckID;
                try
                {
                    // The key identifies the row; the procedure's result set is ignored.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),
                                                   ProcedureName,
                                                   paramters);
                }
                catch (SqlException se)
                {
                    // Only a SqlException is rewrapped, with the key in the message and the
                    // original kept as the inner exception.
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.StockCheckID, se);
                }
                }
		}
		/// <summary>
		/// 按一定条件打开数据集合
		/// </summary>
		/// <param name="Where">Where操作条件</param>
        public static DataSet Open(string Where)
        {
            // Unlike GetData, the condition goes to the Select_Stock_Check procedure as a
            // parameter, and the raw DataSet is returned without mapping or touching any list.
            string ProcedureName = "Select_Stock_Check";
            DataSet ds;
            SqlParameter[] paramters = new SqlParameter[1];
            // The condition is sent as a VarChar parameter declared with size 7000.
            paramters[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            paramters[0].Value = Where;

            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString)
                        ,ProcedureName, paramters);
            }
            catch (SqlException se)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, se);
            }
            // A DataSet with at least one table is returned even when that table has no rows;
            // callers must check the row count themselves.
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    return ds;
                } 
            }
            // Null means the call produced no DataSet or one with no tables.
            return null;
        }
		/// <summary>
		///按ID打开一个数据实体
		/// </summary>
		/// <param name="KeyID">数据ID</param>
		/// <returns>Stock_Check数据实体，如果数据不存在返回null</returns>
        public static Stock_Check OpenOne(decimal KeyID)
        {
            // SelectOne_Stock_Check is called with the key, and only the first row of its result
            // is used.
            string ProcedureName = "SelectOne_Stock_Check";
            DataSet ds;
            SqlParameter[] paramters = new SqlParameter[1];
            paramters[0] = new SqlParameter("@StockCheckID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "StockCheckID", DataRowVersion.Current, 0);
            paramters[0].Value = KeyID;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),
                                                   ProcedureName,
                                                   paramters);
            }
            catch (SqlException se)
            {
                throw new Exception("打开一个数据时发生错误：StockCheckID:" + KeyID.ToString(), se);
            }            
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // The constructor takes the key and the object initializer sets the other
                        // columns, with the same NullProcess and parse mapping that GetData uses.
                        return new Stock_Check(decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockCheckID"].ToString()))){
		Code=Comm.Config.NullProcess("string",dr["Code"].ToString()),
		CheckDate=DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["CheckDate"].ToString())),
		StockDepotID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["StockDepotID"].ToString())),
		CheckMemberID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["CheckMemberID"].ToString())),
		CheckMoney=decimal.Parse(Comm.Config.NullProcess("decimal",dr["CheckMoney"].ToString())),
		ProcessDate=DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["ProcessDate"].ToString())),
		StockMoney=decimal.Parse(Comm.Config.NullProcess("decimal",dr["StockMoney"].ToString())),
		DiffMoney=decimal.Parse(Comm.Config.NullProcess("decimal",dr["DiffMoney"].ToString())),
		Note=Comm.Config.NullProcess("string",dr["Note"].ToString()),
		OtherMembers=Comm.Config.NullProcess("string",dr["OtherMembers"].ToString()),
		DiffAbout=Comm.Config.NullProcess("string",dr["DiffAbout"].ToString()),
		CheckType=Comm.Config.NullProcess("string",dr["CheckType"].ToString()),
		DiffType=Comm.Config.NullProcess("string",dr["DiffType"].ToString()),
		MeterialType=int.Parse(Comm.Config.NullProcess("int",dr["MeterialType"].ToString())),
		AccountID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["AccountID"].ToString())),
		R_LogicDepotName=Comm.Config.NullProcess("string",dr["R_LogicDepotName"].ToString()),
		R_PhyDepotID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_PhyDepotID"].ToString())),
		R_PhyDepotName=Comm.Config.NullProcess("string",dr["R_PhyDepotName"].ToString()),
		R_MasterManagerID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_MasterManagerID"].ToString())),
		R_MasterManagerName=Comm.Config.NullProcess("string",dr["R_MasterManagerName"].ToString()),
		R_CheckMemberName=Comm.Config.NullProcess("string",dr["R_CheckMemberName"].ToString()),
		State=int.Parse(Comm.Config.NullProcess("int",dr["State"].ToString())),
		OldCheckID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["OldCheckID"].ToString())),
		MeterialTypeID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["MeterialTypeID"].ToString())),
		R_MeterialTypeName=Comm.Config.NullProcess("string",dr["R_MeterialTypeName"].ToString()),
		R_MeterialTypeCode=Comm.Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString()),
};
                    }
                }
            }
            // Null is returned when no table or no row comes back, which callers treat as a
            // missing record.
            return null;
		}
		/// <summary>
		/// 按ID删除一个实体
		/// </summary>
		/// <param name="KeyID">数据编号</param>
        public static void Del(decimal KeyID)
        {
            // Deletes by key directly, with no existence check and no change to any list; a key
            // matching no row raises no error in this code.
            string ProcedureName = "Delete_Stock_Check";
            SqlParameter[] paramters = new SqlParameter[1];
            paramters[0] = new SqlParameter("@StockCheckID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "StockCheckID", DataRowVersion.Current, 0);
            paramters[0].Value = KeyID;
            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),
                                               ProcedureName,
                                               paramters);
            }
            catch (SqlException se)
            {
                // Only a SqlException is rewrapped here, with the key in the message.
                throw new Exception("删除数据的时候发生SQL错误：StockCheckID:" + KeyID.ToString(), se);
            }            
		}
		/// <summary>
		/// 删除一个实体
		/// </summary>
		/// <param name="tmp">实体实例</param>
		public static void Del(Stock_Check tmp)
		{
			// Delegates using the record's current key. A record that was never inserted still has
			// its unsaved key, and that key is what gets sent.
			Del(tmp.StockCheckID);
		}
		/// <summary>
		/// 更新一个数据实体
		/// </summary>
		/// <param name="tmp">需要更新的Stock_Check数据实体</param>
		public static void Edit(Stock_Check tmp)
		{
			// This runs before any parameter is read, so values it sets on tmp are the ones
			// written. A null tmp throws NullReferenceException at this call.
			tmp.UpdateRedundanceData();
			string ProcedureName= "Update_Stock_Check";
			if(tmp!=null)
			{
                // Same 27-parameter layout as UpdateAll, with the key last; the two must stay in
                // step with the Update_Stock_Check signature.
                SqlParameter[] paramters = new SqlParameter[27];
				paramters[0] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
				paramters[0].Value=tmp.Code;
				paramters[1] = new SqlParameter("@CheckDate", SqlDbType.DateTime);
				paramters[1].Value=tmp.CheckDate;
				paramters[2] = new SqlParameter("@StockDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockDepotID",DataRowVersion.Current,0);
				paramters[2].Value=tmp.StockDepotID;
				paramters[3] = new SqlParameter("@CheckMemberID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CheckMemberID",DataRowVersion.Current,0);
				paramters[3].Value=tmp.CheckMemberID;
				paramters[4] = new SqlParameter("@CheckMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"CheckMoney",DataRowVersion.Current,0);
				paramters[4].Value=tmp.CheckMoney;
				paramters[5] = new SqlParameter("@ProcessDate", SqlDbType.DateTime);
				paramters[5].Value=tmp.ProcessDate;
				paramters[6] = new SqlParameter("@StockMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockMoney",DataRowVersion.Current,0);
				paramters[6].Value=tmp.StockMoney;
				paramters[7] = new SqlParameter("@DiffMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DiffMoney",DataRowVersion.Current,0);
				paramters[7].Value=tmp.DiffMoney;
				paramters[8] = new SqlParameter("@Note", SqlDbType.VarChar, 500);
				paramters[8].Value=tmp.Note;
				paramters[9] = new SqlParameter("@OtherMembers", SqlDbType.VarChar, 200);
				paramters[9].Value=tmp.OtherMembers;
				paramters[10] = new SqlParameter("@DiffAbout", SqlDbType.VarChar, 1000);
				paramters[10].Value=tmp.DiffAbout;
				paramters[11] = new SqlParameter("@CheckType", SqlDbType.VarChar, 200);
				paramters[11].Value=tmp.CheckType;
				paramters[12] = new SqlParameter("@DiffType", SqlDbType.VarChar, 200);
				paramters[12].Value=tmp.DiffType;
				paramters[13] = new SqlParameter("@MeterialType", SqlDbType.Int);
				paramters[13].Value=tmp.MeterialType;
				paramters[14] = new SqlParameter("@AccountID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"AccountID",DataRowVersion.Current,0);
				paramters[14].Value=tmp.AccountID;
				paramters[15] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
				paramters[15].Value=tmp.R_LogicDepotName;
				paramters[16] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0);
				paramters[16].Value=tmp.R_PhyDepotID;
				paramters[17] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
				paramters[17].Value=tmp.R_PhyDepotName;
				paramters[18] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MasterManagerID",DataRowVersion.Current,0);
				paramters[18].Value=tmp.R_MasterManagerID;
				paramters[19] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar, 200);
				paramters[19].Value=tmp.R_MasterManagerName;
				paramters[20] = new SqlParameter("@R_CheckMemberName", SqlDbType.VarChar, 200);
				paramters[20].Value=tmp.R_CheckMemberName;
				paramters[21] = new SqlParameter("@State", SqlDbType.Int);
				paramters[21].Value=tmp.State;
				paramters[22] = new SqlParameter("@OldCheckID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OldCheckID",DataRowVersion.Current,0);
				paramters[22].Value=tmp.OldCheckID;
				paramters[23] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialTypeID",DataRowVersion.Current,0);
				paramters[23].Value=tmp.MeterialTypeID;
				paramters[24] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
				paramters[24].Value=tmp.R_MeterialTypeName;
				paramters[25] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
				paramters[25].Value=tmp.R_MeterialTypeCode;
				paramters[26] = new SqlParameter("@StockCheckID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockCheckID",DataRowVersion.Current,0);
				paramters[26].Value=tmp.StockCheckID.ToString();
	            try
	            {
	                // The result is discarded; the update affects whichever row matches the key
	                // sent at index 26.
	                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),
	                                               ProcedureName,
	                                               paramters);
	            }
	            catch (SqlException se)
	            {
	                // Only a SqlException is rewrapped, with the key in the message.
	                throw new Exception("更新数据的时候发生错误：StockCheckID:" + tmp.StockCheckID.ToString(), se);
	            }            
			}
		}
		/// <summary>
		/// 增加一个数据实体
		/// </summary>
		/// <param name="tmp">需要增加的Stock_Check数据实体</param>
		public static void  Add(Stock_Check tmp)	
		{
			string ProcedureName= "Insert_Stock_Check";
			// Matches AddNew except that the record is not put in any list; a record not flagged
			// as new is ignored.
			if(tmp.IsNewData)
			{
				DataSet ds;
                SqlParameter[] paramters = new SqlParameter[26];
				paramters[0] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
				paramters[0].Value=tmp.Code;
				paramters[1] = new SqlParameter("@CheckDate", SqlDbType.DateTime);
				paramters[1].Value=tmp.CheckDate;
				paramters[2] = new SqlParameter("@StockDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockDepotID",DataRowVersion.Current,0);
				paramters[2].Value=tmp.StockDepotID;
				paramters[3] = new SqlParameter("@CheckMemberID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CheckMemberID",DataRowVersion.Current,0);
				paramters[3].Value=tmp.CheckMemberID;
				paramters[4] = new SqlParameter("@CheckMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"CheckMoney",DataRowVersion.Current,0);
				paramters[4].Value=tmp.CheckMoney;
				paramters[5] = new SqlParameter("@ProcessDate", SqlDbType.DateTime);
				paramters[5].Value=tmp.ProcessDate;
				paramters[6] = new SqlParameter("@StockMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockMoney",DataRowVersion.Current,0);
				paramters[6].Value=tmp.StockMoney;
				paramters[7] = new SqlParameter("@DiffMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DiffMoney",DataRowVersion.Current,0);
				paramters[7].Value=tmp.DiffMoney;
				paramters[8] = new SqlParameter("@Note", SqlDbType.VarChar, 500);
				paramters[8].Value=tmp.Note;
				paramters[9] = new SqlParameter("@OtherMembers", SqlDbType.VarChar, 200);
				paramters[9].Value=tmp.OtherMembers;
				paramters[10] = new SqlParameter("@DiffAbout", SqlDbType.VarChar, 1000);
				paramters[10].Value=tmp.DiffAbout;
				paramters[11] = new SqlParameter("@CheckType", SqlDbType.VarChar, 200);
				paramters[11].Value=tmp.CheckType;
				paramters[12] = new SqlParameter("@DiffType", SqlDbType.VarChar, 200);
				paramters[12].Value=tmp.DiffType;
				paramters[13] = new SqlParameter("@MeterialType", SqlDbType.Int);
				paramters[13].Value=tmp.MeterialType;
				paramters[14] = new SqlParameter("@AccountID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"AccountID",DataRowVersion.Current,0);
				paramters[14].Value=tmp.AccountID;
				paramters[15] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
				paramters[15].Value=tmp.R_LogicDepotName;
				paramters[16] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0);
				paramters[16].Value=tmp.R_PhyDepotID;
				paramters[17] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
				paramters[17].Value=tmp.R_PhyDepotName;
				paramters[18] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MasterManagerID",DataRowVersion.Current,0);
				paramters[18].Value=tmp.R_MasterManagerID;
				paramters[19] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar, 200);
				paramters[19].Value=tmp.R_MasterManagerName;
				paramters[20] = new SqlParameter("@R_CheckMemberName", SqlDbType.VarChar, 200);
				paramters[20].Value=tmp.R_CheckMemberName;
				paramters[21] = new SqlParameter("@State", SqlDbType.Int);
				paramters[21].Value=tmp.State;
				paramters[22] = new SqlParameter("@OldCheckID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OldCheckID",DataRowVersion.Current,0);
				paramters[22].Value=tmp.OldCheckID;
				paramters[23] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialTypeID",DataRowVersion.Current,0);
				paramters[23].Value=tmp.MeterialTypeID;
				paramters[24] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
				paramters[24].Value=tmp.R_MeterialTypeName;
				paramters[25] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
				paramters[25].Value=tmp.R_MeterialTypeCode;
	            try
	            {
	                // The result set is kept because its first cell carries the key of the new
	                // row.
	                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), 
                                                       ProcedureName,
                                                        paramters);
	            }
	            catch (SqlException se)
	            {
                    // The procedure name is written out as a literal here rather than taken from
                    // ProcedureName; both hold the same text.
                    throw new Exception("增加数据的时候发生错误：过程=" + "Insert_Stock_Check", se);
	            }
				if(null != ds)
				{
					if (ds.Tables.Count > 0)
					{
						// When no row comes back the key is left unchanged, yet the Edit below
						// still runs with that key.
						if (ds.Tables[0].Rows.Count > 0)
						{
					        tmp.StockCheckID=decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
					   }
						// The follow-up Edit writes every field again under the new key, so fields
						// set by UpdateRedundanceData reach the stored row.
						Edit(tmp);
					}
				}
			}
		}
	}
}
