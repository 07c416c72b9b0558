/*
 * Keeps a list of factory records (Stock_MeterialFactory) and moves them to and from the database
 * through stored procedures and built SQL text, all on the connection string
 * Comm.Config.JALSALIAApplicationConnectString. Instance methods keep the list in step with the
 * database: the GetData overloads clear and refill it, AddNew and UpdateAll write it, and Remove
 * drops from it. Static methods do the same reads and writes for one record and leave the list
 * alone. Inserts are two steps: the insert procedure returns the new FactoryID, then Edit writes
 * every field again through the update procedure. Each SqlException is rethrown as a plain
 * Exception whose message names the procedure, Where text or ID.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Comm;
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// An instance holds its own list, so two instances can hold different copies of the same row.
    /// </summary>
    public class Stock_MeterialFactoryOP
    {

        /// <summary>
        /// GetData returns this same list object, so any list a caller got earlier changes on the
        /// next GetData call.
        /// </summary>
        private List<Stock_MeterialFactory> list = new List<Stock_MeterialFactory>();
        public List<Stock_MeterialFactory> List
        {
            get { return list; }
        }

        /// <summary>
        /// Does nothing unless tmp.IsNewData is true; a record already loaded from the database is
        /// neither added nor written.
        /// </summary>
        public void AddNew(Stock_MeterialFactory tmp)
        {
            if (tmp.IsNewData)
            {
                // The Contains check is what lets UpdateAll call this method while it loops over
                // the list, since the item is already there and the list is not changed.
                if (!list.Contains(tmp)) list.Add(tmp);
                string strStoreProceduresName = "Insert_Stock_MeterialFactory";
                SqlParameter[] prams={
                    new SqlParameter("@Address", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@LinkInfo", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Note", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200),
                    new SqlParameter("@PY", System.Data.SqlDbType.VarChar, 200)};
				prams[0].Value = tmp.Address; 
				prams[1].Value = tmp.LinkInfo; 
				prams[2].Value = tmp.Name; 
				prams[3].Value = tmp.Note; 
				prams[4].Value = tmp.Code; 
				prams[5].Value = tmp.PY; 
				DataSet ds;
				try
				{
					ds = DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
				}
				catch (SqlException exp)
				{
					throw new Exception("插入新数据时错误:过程" + strStoreProceduresName, exp);
				}
                // If the result has no table, FactoryID stays unset and no update runs; if a table
                // has no rows, the update still runs with the old FactoryID.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first row is taken as the new key, e.g. a
                            // returned value of 42 sets FactoryID to 42 so the update that follows
                            // writes to row 42.
                            tmp.FactoryID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // The insert passes no key, so the second write by key through the update
                        // procedure is what stores the fields again after UpdateRedundanceData
                        // runs in Edit.
                        Edit(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// Writes only the records whose IsChange is true; the others are skipped with no database
        /// call.
        /// </summary>
        public void UpdateAll()
        {
            string strStoreProceduresName = "Update_Stock_MeterialFactory";
            foreach (Stock_MeterialFactory tmp in list)
            {
                if (tmp.IsChange)
                {
                    // A record counts as unsaved only when both flags agree: IsNewData is true and
                    // FactoryID is zero or less. A new record that already has a key is updated
                    // instead.
                    if (tmp.IsNewData && tmp.FactoryID <= 0)
                    {
                        AddNew(tmp);
                    }
                    else
                    {
                        // Runs before the fields are copied into the parameters, so whatever it
                        // changes on tmp is what gets written.
                        tmp.UpdateRedundanceData();
                        SqlParameter[] prams ={
                            new SqlParameter("@Address", System.Data.SqlDbType.VarChar, 1000),
                            new SqlParameter("@LinkInfo", System.Data.SqlDbType.VarChar, 1000),
                            new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 1000),
                            new SqlParameter("@Note", System.Data.SqlDbType.VarChar, 1000),
                            new SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200),
                            new SqlParameter("@PY", System.Data.SqlDbType.VarChar, 200),
                            new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "FactoryID", DataRowVersion.Current, 0)};
                        prams[0].Value = tmp.Address;
                        prams[1].Value = tmp.LinkInfo;
                        prams[2].Value = tmp.Name;
                        prams[3].Value = tmp.Note;
                        prams[4].Value = tmp.Code;
                        prams[5].Value = tmp.PY;
                        prams[6].Value = tmp.FactoryID.ToString();
						try
						{
							DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
						}
						catch (SqlException exp)
						{
							throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.FactoryID, exp);
						}
                    }
                }
            }
        }

        /// <summary>
        /// Where is handed to the select procedure as a single string of at most 7000 characters,
        /// and the procedure applies it.
        /// </summary>
        public List<Stock_MeterialFactory> GetData(string Where)
        {
            string strStoreProceduresName = "Select_Stock_MeterialFactory";
			SqlParameter[] prams ={
                new SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000)};
			prams[0].Value = Where; 
			DataSet ds;
			try
			{
				ds = DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
			}
			catch (SqlException exp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, exp);
			}
			// The list is cleared only after the call succeeds, so a failed read leaves the
			// previous contents in place.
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
							Stock_MeterialFactory tmp = new Stock_MeterialFactory(decimal.Parse(Config.NullProcess("decimal",dr["FactoryID"].ToString())));
							 tmp.Address = Config.NullProcess("string",dr["Address"].ToString()); 
							 tmp.LinkInfo = Config.NullProcess("string",dr["LinkInfo"].ToString()); 
							 tmp.Name = Config.NullProcess("string",dr["Name"].ToString()); 
							 tmp.Note = Config.NullProcess("string",dr["Note"].ToString()); 
							 tmp.Code = Config.NullProcess("string",dr["Code"].ToString()); 
							 tmp.PY = Config.NullProcess("string",dr["PY"].ToString()); 
							 list.Add(tmp);
						}
					}
				}
			}
            // Returns the list field itself; an empty result gives an empty list, not null.
            return list;
        }

        /// <summary>
        /// Builds SQL text for one page of rows and writes the count of all matching rows into
        /// TotalRecordCount. PageIndex counts from 1.
        /// </summary>
        public List<Stock_MeterialFactory> GetData(String Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            String strOrderBy = "";
            if (OrderBy != null)
            {
                // Double quotes are removed before the clause is used; an ORDER BY that is null,
                // empty or only quotes falls back to FactoryID.
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    strOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    strOrderBy = " Order by FactoryID  ";
				}
            }
            else
            {
                strOrderBy = " Order by FactoryID  ";
			}
		
            string strWhere = "";
            string strTotalCountSql = "";
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)

                {
                    // The "1=1 and" prefix becomes part of strWhere, so the filter text used later
                    // in both places already starts with it.
                    strWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    strTotalCountSql = "select count(*) from Stock_MeterialFactory where 1=1 and " + Where.Replace("\"", "").Trim();

                }
                else
                {
                    strWhere = "";
                    strTotalCountSql = "select count(*) from Stock_MeterialFactory  ";
                }
            }
            else
            {
                strWhere = "";
                strTotalCountSql = "select count(*) from Stock_MeterialFactory  ";
			}
			DataSet ds;
			try
			{
				// This first query only counts the rows; the rows themselves come from the second
				// query below.
				ds = DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strTotalCountSql);
			}
			catch (Exception exp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strTotalCountSql, exp);
			}
			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						// If the count query returns no row, TotalRecordCount keeps whatever value
						// the caller passed in.
						TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
					}
				}
			}
			decimal lowerBound=0;
			
			// A PageSize or PageIndex of zero or less is replaced, so the page math below never
			// divides by zero.
			if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // A page past the end is moved back to the last page. With 23 rows and PageSize 10,
            // PageIndex 5 gives 50 > 23, 23 % 10 = 3, so PageIndex becomes 3. With 20 rows it
            // becomes 20 / 10 = 2.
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
		     // lowerBound is the number of rows to skip, e.g. page 3 of size 10 skips 20.
		     lowerBound = (PageIndex - 1) * PageSize;
            // With zero rows the clamp above sets PageIndex to 0, making lowerBound -10, so it is
            // raised to 0 to keep "top" valid.
            if (lowerBound < 0)
            {
                lowerBound = 0;
            }

            if (strWhere.Length == 0)
            {
                // Skips rows by taking the first PageSize rows whose FactoryID is not among the
                // first lowerBound IDs in the same order. This relies on the inner and outer
                // queries using one ordering.
                strWhere = "select top " + PageSize + " * from Stock_MeterialFactory where FactoryID not in (select top " + lowerBound  +  " FactoryID from Stock_MeterialFactory " + strOrderBy + " )  " + strOrderBy + " ";
            }
            else
            {
                // The filter is applied both in the subquery, so the skipped IDs come from
                // matching rows, and in the outer query. strWhere already starts with "1=1 and".
                strWhere = "select top " + PageSize + " * from Stock_MeterialFactory where FactoryID not in (select top " + lowerBound  +  " FactoryID from Stock_MeterialFactory where " + strWhere + strOrderBy + " ) and (" + strWhere + ")" + strOrderBy + " ";
            }
			try
			{
				ds = DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strWhere);
			}
			catch (Exception exp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strWhere, exp);
			}
			// As in the other overload, the list is cleared only after a successful read and then
			// refilled from the page's rows.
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
							Stock_MeterialFactory tmp = new Stock_MeterialFactory(decimal.Parse(Config.NullProcess("decimal",dr["FactoryID"].ToString())));
							 tmp.Address = Config.NullProcess("string",dr["Address"].ToString()); 
							 tmp.LinkInfo = Config.NullProcess("string",dr["LinkInfo"].ToString()); 
							 tmp.Name = Config.NullProcess("string",dr["Name"].ToString()); 
							 tmp.Note = Config.NullProcess("string",dr["Note"].ToString()); 
							 tmp.Code = Config.NullProcess("string",dr["Code"].ToString()); 
							 tmp.PY = Config.NullProcess("string",dr["PY"].ToString()); 
							 list.Add(tmp);
						}
					}
				}
			}
			return list;
        }

        /// <summary>
        /// The item is taken from the list before the delete runs, so if the delete procedure fails
        /// it is already gone from the list.
        /// </summary>
        public void Remove(Stock_MeterialFactory tmp)
        {
            list.Remove(tmp);
            // A record still marked new is only dropped from the list, with no database call.
            if (!(tmp.IsNewData))
            {
                string strStoreProceduresName = "Delete_Stock_MeterialFactory";
                SqlParameter[] prams ={ new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "FactoryID", DataRowVersion.Current, 0)};
				prams[0].Value=tmp.FactoryID; 
				try
				{
					DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
				}
				catch (SqlException exp)
				{
					throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.FactoryID, exp);
				}
            }
        }
        //+++++++++++++++++静态函数部分开始++++++++++++++++++++++++++++++++++++++
        public static System.Data.DataSet Open(String Where)
        {
		    // Static: returns the raw DataSet from the select procedure when it has at least one
		    // table, and null when there is no result or no table.
		    string strStoreProceduresName = "Select_Stock_MeterialFactory";
			SqlParameter[] prams ={
                new SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000)};
			prams[0].Value = Where; 
			DataSet ds;
			try
			{
				ds = DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
			}
			catch (SqlException exp)
			{
				throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, exp);
			}
			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					return ds;
				}
			}
            return null;
        }

        /// <summary>
        /// Static: builds one record from the first row the procedure returns, or returns null when
        /// there is no row.
        /// </summary>
        public static Stock_MeterialFactory OpenOne(decimal KeyID)
        {
		    string strStoreProceduresName = "SelectOne_Stock_MeterialFactory";
            SqlParameter[] prams ={new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "FactoryID", DataRowVersion.Current, 0)};
			prams[0].Value=KeyID; 
			DataSet ds;
			try
			{
				ds = DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
			}
			catch (SqlException exp)
			{
				throw new Exception("打开一个数据时发生错误：FactoryID:" + KeyID.ToString(), exp);
			}
			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						DataRow dr = ds.Tables[0].Rows[0];
						return new Stock_MeterialFactory(decimal.Parse(Config.NullProcess("decimal",dr["FactoryID"].ToString())))
						{
						   Address = Config.NullProcess("string",dr["Address"].ToString()), 
						   LinkInfo = Config.NullProcess("string",dr["LinkInfo"].ToString()), 
						   Name = Config.NullProcess("string",dr["Name"].ToString()), 
						   Note = Config.NullProcess("string",dr["Note"].ToString()), 
						   Code = Config.NullProcess("string",dr["Code"].ToString()), 
						   PY = Config.NullProcess("string",dr["PY"].ToString()), 
                        };
					}
				}
			}
            return null;
        }

        /// <summary>
        /// Static delete by key; it does not check that the row exists and does not touch any
        /// instance list.
        /// </summary>
        public static void Del(decimal KeyID)
        {
            string strStoreProceduresName = "Delete_Stock_MeterialFactory";
            SqlParameter[] prams ={ new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "FactoryID", DataRowVersion.Current, 0)};
			prams[0].Value=KeyID; 
			try
			{
				DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
			}
			catch (SqlException exp)
			{
				throw new Exception("删除数据的时候发生SQL错误：FactoryID:" + KeyID.ToString(), exp);
			}
		}

        /// <summary>
        /// Deletes by tmp.FactoryID only, so a record with no key yet passes its current, unsaved
        /// value.
        /// </summary>
        public static void Del(Stock_MeterialFactory tmp)
        {
            Del(tmp.FactoryID);
		}

        /// <summary>
        /// Static update of all fields by FactoryID; AddNew and Add also call it to finish an
        /// insert.
        /// </summary>
        public static void Edit(Stock_MeterialFactory tmp)
        {
            tmp.UpdateRedundanceData();
            string strStoreProceduresName = "Update_Stock_MeterialFactory";
            if (tmp != null)
            {
                SqlParameter[] prams ={
                    new SqlParameter("@Address", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@LinkInfo", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Note", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200),
                    new SqlParameter("@PY", System.Data.SqlDbType.VarChar, 200),
                    new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "FactoryID", DataRowVersion.Current, 0)};
                prams[0].Value = tmp.Address;
                prams[1].Value = tmp.LinkInfo;
                prams[2].Value = tmp.Name;
                prams[3].Value = tmp.Note;
                prams[4].Value = tmp.Code;
                prams[5].Value = tmp.PY;
                // The key is passed as text to the decimal parameter, so FactoryID's ToString form
                // is what the provider has to convert.
                prams[6].Value = tmp.FactoryID.ToString();
                try
                {
                    DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
                }
                catch (SqlException exp)
                {
                    throw new Exception("更新数据的时候发生错误：FactoryID:" + tmp.FactoryID.ToString(), exp);
                }
            }
			return;
        }
        /// <summary>
        /// Static twin of AddNew: the same insert, key read-back and Edit, but it never adds the
        /// record to a list.
        /// </summary>
        public static void Add(Stock_MeterialFactory tmp)
        {
            
            string strStoreProceduresName = "Insert_Stock_MeterialFactory";
            // Records not marked new are ignored, so calling this on a loaded record does nothing.
            if (tmp.IsNewData)
            {
                SqlParameter[] prams ={
                    new SqlParameter("@Address", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@LinkInfo", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Note", System.Data.SqlDbType.VarChar, 1000),
                    new SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200),
                    new SqlParameter("@PY", System.Data.SqlDbType.VarChar, 200)};
                prams[0].Value = tmp.Address; 
				prams[1].Value = tmp.LinkInfo; 
				prams[2].Value = tmp.Name; 
				prams[3].Value = tmp.Note; 
				prams[4].Value = tmp.Code; 
				prams[5].Value = tmp.PY; 
				DataSet ds;
				try
				{
					ds = DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strStoreProceduresName, prams);
				}
				catch (SqlException exp)
				{
					throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_MeterialFactory", exp);
				}
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            tmp.FactoryID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // As in AddNew, the update runs whenever a table comes back, even with no
                        // rows and so no new key.
                        Edit(tmp);
					}
                }
            }
        }
        //+++++++++++++++++静态函数部分结束++++++++++++++++++++++++++++++++++++++
    }
}
