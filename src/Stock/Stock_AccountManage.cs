/*
 * Loads, pages, inserts, updates and deletes Stock_Account records, keeping the rows an instance
 * has read in one list that it reuses. Reads build SELECT text from caller-supplied Where and
 * OrderBy strings. Writes and the key and dataset lookups run the Insert_, Update_, Delete_,
 * Select_ and SelectOne_ Stock_Account stored procedures through DBHelper, with a new connection
 * from the Config connection string on each call. The instance methods work on the list. The
 * static methods act on one object or key and never touch a list. Every database row becomes an
 * object through ReadRow, and every insert is followed by an update that uses the returned key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Comm;
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 物资核算周期表管理类
    /// </summary>
    public class Stock_AccountOP
    {
        /// <summary>
        /// Collection shared by AddNew, UpdateAll, GetData and Remove; both GetData overloads clear
        /// and refill it, so objects added earlier are dropped from it on the next read.
        /// </summary>
        private List<Stock_Account> list = new List<Stock_Account>();
        /// <summary>
        /// Returns the live list itself, so callers that change it change what UpdateAll later
        /// saves.
        /// </summary>
        public List<Stock_Account> List
        {
            get
            {
                return list;
            }
        }

        /// <summary>
        /// Inserts a new object and records it in the list; an object whose IsNewData is false is
        /// ignored entirely, neither listed nor written.
        /// </summary>
        public void AddNew(JALSALIA.MeterialManage.Stock_Account tmp)
        {
            if (tmp.IsNewData)
            {
                // Contains keeps the same object from being listed twice when it is saved more
                // than once.
                if (!list.Contains(tmp)) list.Add(tmp);
                string sqlStatement = @"Insert_Stock_Account";
								DataSet ds;
								SqlParameter[] spKeyValue = new SqlParameter[8];
								// The ten-argument constructor sets name, type, size, direction,
								// nullability, precision 18 and scale 0, source column, row
								// version and a placeholder value of 0, so Year holds whole
								// numbers of up to 18 digits; the placeholder is overwritten on
								// the next line.
								spKeyValue[0]=new SqlParameter( 
                  "@Year",  
                  SqlDbType.Decimal, 
                  18,  
                  ParameterDirection.Input, 
                  true, 
                  18, 
                  0,
                  "Year",   
                  DataRowVersion.Current,   
                  0); 
                spKeyValue[0].Value = tmp.Year;
								spKeyValue[1]=new SqlParameter( 
                  "@Month",  
                  SqlDbType.Decimal, 
                  18,  
                  ParameterDirection.Input, 
                  true, 
                  18, 
                  0,
                  "Month",   
                  DataRowVersion.Current,   
                  0); 
                spKeyValue[1].Value = tmp.Month;
								spKeyValue[2]=new SqlParameter( 
                  "@BeginDate",  
                  SqlDbType.DateTime ); 
                spKeyValue[2].Value = tmp.BeginDate;
								spKeyValue[3]=new SqlParameter( 
                  "@EndDate",  
                  SqlDbType.DateTime ); 
                spKeyValue[3].Value = tmp.EndDate;
								spKeyValue[4]=new SqlParameter( 
                  "@IsEnd",  
                  SqlDbType.Int ); 
                spKeyValue[4].Value = tmp.IsEnd;
								spKeyValue[5]=new SqlParameter( 
                  "@EndMemberID",  
                  SqlDbType.Int ); 
                spKeyValue[5].Value = tmp.EndMemberID;
								spKeyValue[6]=new SqlParameter( 
                  "@Note",  
                  SqlDbType.VarChar, 
                  2000  ); 
                spKeyValue[6].Value = tmp.Note;
								spKeyValue[7]=new SqlParameter( 
                  "@R_EndMemberName",  
                  SqlDbType.VarChar, 
                  100  ); 
                spKeyValue[7].Value = tmp.R_EndMemberName;
                // Only SqlException is wrapped with the procedure name; other failures, such as a
                // connection error of another type, propagate unchanged.
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement, spKeyValue);
                }
                catch (SqlException sqldbex)
                {
                    throw (new Exception("插入新数据时错误:过程" + sqlStatement, sqldbex));
                }
                if (null != ds)
                {
                    if (ds.Tables.Count >0)
                    {
                        // The first cell of the first returned row is taken as the new key; for
                        // example a result row with 42 in column 0 sets AccountID to 42, and any
                        // text that is not a number makes decimal.Parse throw.
                        if (ds.Tables[0].Rows.Count> 0)
                        {
                            tmp.AccountID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // After the insert, all fields are written again through Edit using the
                        // newly assigned key; this runs whenever a table came back, even if it had
                        // no rows and AccountID was left as it was. No table at all means no Edit
                        // call.
                        Edit(tmp);
                    }
                }               
            }
        }
        /// <summary>
        /// 更新当前数据表中的所有已经被修改过的行
        /// </summary>
        public void UpdateAll()
        {
            string sqlStatement;
            SqlParameter[] spKeyValue;
            // Saves every list entry whose IsChange flag is set, in list order; a failure part way
            // leaves the earlier entries already written.
            foreach (Stock_Account tmp in list)
            {
                if (tmp.IsChange)
                {
                    // An object goes through the insert path only when it is both marked new and
                    // still has no positive key; a new object that already has a key is updated
                    // instead.
                    if (tmp.IsNewData && tmp.AccountID <= 0)
                    {
                        AddNew(tmp);
                    }
                    else
                    {
                        // Same step as at the start of Edit; this branch repeats Edit's update
                        // with the same nine parameters, so the two must be changed together.
                        tmp.UpdateRedundanceData();
                        sqlStatement = @"Update_Stock_Account";
	    							    spKeyValue = new SqlParameter[9];
								        spKeyValue[0]=new SqlParameter( 
                      "@Year",  
                      SqlDbType.Decimal, 
                      18,  
                      ParameterDirection.Input, 
                      true, 
                      18, 
                      0,
                      "Year",   
                      DataRowVersion.Current,   
                      0); 
                        spKeyValue[0].Value = tmp.Year;
								        spKeyValue[1]=new SqlParameter( 
                      "@Month",  
                      SqlDbType.Decimal, 
                      18,  
                      ParameterDirection.Input, 
                      true, 
                      18, 
                      0,
                      "Month",   
                      DataRowVersion.Current,   
                      0); 
                        spKeyValue[1].Value = tmp.Month;
								        spKeyValue[2]=new SqlParameter( 
                      "@BeginDate",  
                      SqlDbType.DateTime ); 
                        spKeyValue[2].Value = tmp.BeginDate;
								        spKeyValue[3]=new SqlParameter( 
                      "@EndDate",  
                      SqlDbType.DateTime ); 
                        spKeyValue[3].Value = tmp.EndDate;
								        spKeyValue[4]=new SqlParameter( 
                      "@IsEnd",  
                      SqlDbType.Int ); 
                        spKeyValue[4].Value = tmp.IsEnd;
								        spKeyValue[5]=new SqlParameter( 
                      "@EndMemberID",  
                      SqlDbType.Int ); 
                        spKeyValue[5].Value = tmp.EndMemberID;
								        spKeyValue[6]=new SqlParameter( 
                      "@Note",  
                      SqlDbType.VarChar, 
                      2000  ); 
                        spKeyValue[6].Value = tmp.Note;
								        spKeyValue[7]=new SqlParameter( 
                      "@R_EndMemberName",  
                      SqlDbType.VarChar, 
                      100  ); 
                        spKeyValue[7].Value = tmp.R_EndMemberName;
								        spKeyValue[8]=new SqlParameter( 
                      "@AccountID",  
                      SqlDbType.Decimal, 
                      18,  
                      ParameterDirection.Input, 
                      true, 
                      18, 
                      0,
                      "AccountID",   
                      DataRowVersion.Current,   
                      0); 
                        // The key is passed as its string form to a Decimal parameter, matching
                        // Edit.
                        spKeyValue[8].Value = tmp.AccountID.ToString();
                        try
                        {
                            // The result of the update procedure is not examined; an update that
                            // touches no row is not reported.
                            DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement, spKeyValue);
                        }
                        catch (SqlException sqlex)
                        {
                            throw (new Exception("更新数据时发生SQL错误:数据ID=" + tmp.AccountID, sqlex));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 根据Where条件读取数据到当前操作对象的集合中
        /// </summary>
		/// <param name="Where">之前的条件</param>
        public List<Stock_Account> GetData(string Where)
        {
            string sqlStatement = "";
            // Double quotes are stripped from the condition before use; a null, empty or
            // quote-only condition reads the whole table.
            if (Where != null && Where.Replace("\"", "").Trim().Length > 0)
            {
                // The "1=1 and" prefix lets the caller's text be appended as a bare condition, for
                // example "Year=2020" becomes "where 1=1 and Year=2020".
                sqlStatement = "select * from Stock_Account where 1=1 and " + Where.Replace("\"", "").Trim();
            }
            else
            {
                sqlStatement = "select * from Stock_Account  ";
            }
            DataSet ds;
            try
            {
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement);
            }
            catch (Exception ex)
            {
                // Unlike the stored-procedure calls, any exception is wrapped here, with the full
                // statement in the message.
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlStatement, ex));
            }
            // The list is cleared only after a successful read, so a failed query leaves the
            // previous contents in place.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            list.Add(ReadRow(dr));
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 根据Where条件分页读取数据到当前操作对象的集合中
        /// </summary>
        public List<Stock_Account> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            string orderStatement = "";
            // OrderBy is stripped of double quotes like Where; without one, rows are numbered by
            // AccountID so the page order is stable.
            if (OrderBy != null && OrderBy.Replace("\"", "").Trim().Length > 0)
            {
                orderStatement = " Order by " + OrderBy.Replace("\"", "").Trim();
            }
            else
            {
                orderStatement = " Order by AccountID  ";
            }
            string sqlStatement = "";
            string countStatement = "";
            if (Where != null && Where.Replace("\"", "").Trim().Length > 0)
            {
                // Here only the condition is prepared; the paged SELECT around it is built further
                // down, once the page range is known.
                sqlStatement = "  1=1 and " + Where.Replace("\"", "").Trim();
                countStatement = "select count(*) from Stock_Account where 1=1 and " + Where.Replace("\"", "").Trim();
            }
            else
            {
                sqlStatement = " 1=1 ";
                countStatement = "select count(*) from Stock_Account  ";
            }
            DataSet ds;
            try
            {
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), countStatement);
            }
            catch (Exception ex)
            {
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + countStatement, ex));
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal startIndex = 0;
            // Non-positive sizes and indexes fall back to 10 rows and the first page.
            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // A page past the end is clamped to the last page. For example, with PageSize 10,
            // PageIndex 5 and 23 records, 50 > 23 and 23 % 10 = 3, so PageIndex becomes 2 + 1 = 3.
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
            // In that example startIndex is (3 - 1) * 10 = 20. With 0 records the clamp sets
            // PageIndex to 0 and startIndex to -10, which the next check raises to 0, giving an
            // empty page.
            startIndex = (PageIndex - 1) * PageSize;
            if (startIndex < 0)
            {
                startIndex = 0;
            }
            // Rows are numbered in the requested order over the filtered table, and the window is
            // emitted as text arithmetic. For startIndex 20 and PageSize 10 it reads "Between 20+1
            // and 20 + 10", selecting rows 21 through 30, of which only 21 to 23 exist in the
            // example.
            sqlStatement = "select  * from (select *,(ROW_NUMBER() over (" + orderStatement + ")) as RowNumber from Stock_Account where " + sqlStatement
                + " ) a where a.RowNumber Between " + startIndex + "+1 and " + startIndex + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement);
            }
            catch (Exception ex)
            {
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlStatement, ex));
            }
            // Like the unpaged overload, the shared list is replaced by the page just read, and
            // the same list object is returned.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            list.Add(ReadRow(dr));
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 从集合中移除对象，已存在的数据同时从数据库中删除
        /// </summary>
        public void Remove(Stock_Account tmp)
        {
            // The object leaves the list before the database delete, so a failing delete still
            // leaves it out of the list.
            list.Remove(tmp);
            // Objects never saved exist only in memory and need no delete call.
            if (!tmp.IsNewData)
            {
                string sqlStatement = @"Delete_Stock_Account";
                SqlParameter[] spKeyValue = new SqlParameter[1];
                spKeyValue[0] = new SqlParameter(
                  "@AccountID",
                  SqlDbType.Decimal,
                  18,
                  ParameterDirection.Input,
                  true,
                  18,
                  0,
                  "AccountID",
                  DataRowVersion.Current,
                  0);
                spKeyValue[0].Value = tmp.AccountID;
                try
                {
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement, spKeyValue);
                }
                catch (SqlException sqlex)
                {
                    throw (new Exception("删除数据的时候发生错误:数据ID=" + tmp.AccountID, sqlex));
                }
            }
        }
        /// <summary>
        /// 根据Where条件打开数据集
        /// </summary>
        public static DataSet Open(string Where)
        {
            // Unlike GetData, the condition is handed to a stored procedure as one VarChar
            // parameter of up to 7000 characters, with no quote stripping.
            string sqlStatement = @"Select_Stock_Account";
            DataSet ds;
            SqlParameter[] spKeyValue = new SqlParameter[1];
            spKeyValue[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            spKeyValue[0].Value = Where;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement, spKeyValue);
            }
            catch (SqlException sqlex)
            {
                throw (new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, sqlex));
            }
            // Returns the raw DataSet when it has at least one table, and null when DBHelper
            // returned nothing or no tables.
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
        /// 根据主键值打开一个对象,如果数据库中没有相应的数据则返回null
        /// </summary>
        public static Stock_Account OpenOne(decimal KeyID)
        {
            // Looks up one record by key; only the first returned row is used, and null means no
            // row came back.
            string sqlStatement = @"SelectOne_Stock_Account";
            DataSet ds;
            SqlParameter[] spKeyValue = new SqlParameter[1];
            spKeyValue[0] = new SqlParameter(
              "@AccountID",
              SqlDbType.Decimal,
              18,
              ParameterDirection.Input,
              true,
              18,
              0,
              "AccountID",
              DataRowVersion.Current,
              0);
            spKeyValue[0].Value = KeyID;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement, spKeyValue);
            }
            catch (SqlException sqlex)
            {
                throw (new Exception("打开一个数据时发生错误：AccountID:" + KeyID.ToString(), sqlex));
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Goes through ReadRow, so the object gets the same null handling and
                        // parsing as list reads.
                        return ReadRow(ds.Tables[0].Rows[0]);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 根据主键值删除数据
        /// </summary>
        public static void Del(decimal KeyID)
        {
            // Deletes by key alone; no list held by any instance is touched, so an instance
            // holding the object still lists it.
            string sqlStatement = @"Delete_Stock_Account";
            SqlParameter[] spKeyValue = new SqlParameter[1];
            spKeyValue[0] = new SqlParameter(
              "@AccountID",
              SqlDbType.Decimal,
              18,
              ParameterDirection.Input,
              true,
              18,
              0,
              "AccountID",
              DataRowVersion.Current,
              0);
            spKeyValue[0].Value = KeyID;
            try
            {
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement, spKeyValue);
            }
            catch (SqlException sqlex)
            {
                throw (new Exception("删除数据的时候发生SQL错误：AccountID:" + KeyID.ToString(), sqlex));
            }
        }
        /// <summary>
        /// 删除传过来的数据对象
        /// </summary>
        public static void Del(Stock_Account tmp)
        {
            // Uses only the object's AccountID; IsNewData is not checked here, unlike Remove.
            Del(tmp.AccountID);
        }
        /// <summary>
        /// 更新一个数据对象
        /// </summary>
        public static void Edit(Stock_Account tmp)
        {
            // Derived fields are refreshed before their values are copied into the parameters, so
            // R_EndMemberName is sent as refreshed by UpdateRedundanceData.
            tmp.UpdateRedundanceData();
            string sqlStatement = @"Update_Stock_Account";
            if (tmp != null)
            {
                // Nine parameters: the eight data fields in the insert order, then the key that
                // picks the row to update.
                SqlParameter[] spKeyValue = new SqlParameter[9];
                spKeyValue[0] = new SqlParameter(
                  "@Year",
                  SqlDbType.Decimal,
                  18,
                  ParameterDirection.Input,
                  true,
                  18,
                  0,
                  "Year",
                  DataRowVersion.Current,
                  0);
                spKeyValue[0].Value = tmp.Year;
                spKeyValue[1] = new SqlParameter(
                  "@Month",
                  SqlDbType.Decimal,
                  18,
                  ParameterDirection.Input,
                  true,
                  18,
                  0,
                  "Month",
                  DataRowVersion.Current,
                  0);
                spKeyValue[1].Value = tmp.Month;
                spKeyValue[2] = new SqlParameter(
                  "@BeginDate",
                  SqlDbType.DateTime);
                spKeyValue[2].Value = tmp.BeginDate;
                spKeyValue[3] = new SqlParameter(
                  "@EndDate",
                  SqlDbType.DateTime);
                spKeyValue[3].Value = tmp.EndDate;
                spKeyValue[4] = new SqlParameter(
                  "@IsEnd",
                  SqlDbType.Int);
                spKeyValue[4].Value = tmp.IsEnd;
                spKeyValue[5] = new SqlParameter(
                  "@EndMemberID",
                  SqlDbType.Int);
                spKeyValue[5].Value = tmp.EndMemberID;
                spKeyValue[6] = new SqlParameter(
                  "@Note",
                  SqlDbType.VarChar,
                  2000);
                spKeyValue[6].Value = tmp.Note;
                spKeyValue[7] = new SqlParameter(
                  "@R_EndMemberName",
                  SqlDbType.VarChar,
                  100);
                spKeyValue[7].Value = tmp.R_EndMemberName;
                spKeyValue[8] = new SqlParameter(
                  "@AccountID",
                  SqlDbType.Decimal,
                  18,
                  ParameterDirection.Input,
                  true,
                  18,
                  0,
                  "AccountID",
                  DataRowVersion.Current,
                  0);
                // The key is given as text to a Decimal parameter, as in UpdateAll.
                spKeyValue[8].Value = tmp.AccountID.ToString();
                try
                {
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement, spKeyValue);
                }
                catch (SqlException sqlex)
                {
                    throw (new Exception("更新数据的时候发生错误：AccountID:" + tmp.AccountID.ToString(), sqlex));
                }
            }
        }
        /// <summary>
        /// 增加一个新的数据对象并写入数据库
        /// </summary>
        public static void Add(Stock_Account tmp)
        {
            // Same insert as AddNew, but the object is not added to any list; a call on an object
            // not marked new does nothing.
            string sqlStatement = @"Insert_Stock_Account";
            if (tmp.IsNewData)
            {
                DataSet ds;
                SqlParameter[] spKeyValue = new SqlParameter[8];
                spKeyValue[0] = new SqlParameter(
                  "@Year",
                  SqlDbType.Decimal,
                  18,
                  ParameterDirection.Input,
                  true,
                  18,
                  0,
                  "Year",
                  DataRowVersion.Current,
                  0);
                spKeyValue[0].Value = tmp.Year;
                spKeyValue[1] = new SqlParameter(
                  "@Month",
                  SqlDbType.Decimal,
                  18,
                  ParameterDirection.Input,
                  true,
                  18,
                  0,
                  "Month",
                  DataRowVersion.Current,
                  0);
                spKeyValue[1].Value = tmp.Month;
                spKeyValue[2] = new SqlParameter(
                  "@BeginDate",
                  SqlDbType.DateTime);
                spKeyValue[2].Value = tmp.BeginDate;
                spKeyValue[3] = new SqlParameter(
                  "@EndDate",
                  SqlDbType.DateTime);
                spKeyValue[3].Value = tmp.EndDate;
                spKeyValue[4] = new SqlParameter(
                  "@IsEnd",
                  SqlDbType.Int);
                spKeyValue[4].Value = tmp.IsEnd;
                spKeyValue[5] = new SqlParameter(
                  "@EndMemberID",
                  SqlDbType.Int);
                spKeyValue[5].Value = tmp.EndMemberID;
                spKeyValue[6] = new SqlParameter(
                  "@Note",
                  SqlDbType.VarChar,
                  2000);
                spKeyValue[6].Value = tmp.Note;
                spKeyValue[7] = new SqlParameter(
                  "@R_EndMemberName",
                  SqlDbType.VarChar,
                  100);
                spKeyValue[7].Value = tmp.R_EndMemberName;
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlStatement, spKeyValue);
                }
                catch (SqlException sqldbex)
                {
                    // Only SqlException is wrapped; the message names the fixed procedure.
                    throw (new Exception("增加数据的时候发生错误：过程=Insert_Stock_Account", sqldbex));
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The procedure's first returned cell becomes the key, which the
                            // following Edit call uses to rewrite every field.
                            tmp.AccountID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        Edit(tmp);
                    }
                }
            }
        }
        /// <summary>
        /// 由数据行生成一个对象
        /// </summary>
        private static Stock_Account ReadRow(DataRow dr)
        {
            // Each column is read as text, passed through Config.NullProcess with a type name,
            // then parsed; if the text that comes back is not valid for the type, the Parse call
            // throws and the whole read fails.
            Stock_Account tmp = new Stock_Account(decimal.Parse(Config.NullProcess("decimal", dr["AccountID"].ToString())));
            tmp.Year = decimal.Parse(Config.NullProcess("decimal", dr["Year"].ToString()));
            tmp.Month = decimal.Parse(Config.NullProcess("decimal", dr["Month"].ToString()));
            tmp.BeginDate = DateTime.Parse(Config.NullProcess("DateTime", dr["BeginDate"].ToString()));
            tmp.EndDate = DateTime.Parse(Config.NullProcess("DateTime", dr["EndDate"].ToString()));
            tmp.IsEnd = int.Parse(Config.NullProcess("int", dr["IsEnd"].ToString()));
            tmp.EndMemberID = int.Parse(Config.NullProcess("int", dr["EndMemberID"].ToString()));
            // Note and R_EndMemberName keep the text returned by NullProcess with no further
            // parsing.
            tmp.Note = Config.NullProcess("string", dr["Note"].ToString());
            tmp.R_EndMemberName = Config.NullProcess("string", dr["R_EndMemberName"].ToString());
            return tmp;
        }
    }
}
