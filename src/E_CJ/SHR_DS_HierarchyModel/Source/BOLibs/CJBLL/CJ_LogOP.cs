/*
 * Keeps an in-memory list of CJ_Log records and moves them to and from a SQL Server database,
 * mostly through the Insert_, Update_, Delete_, Select_ and SelectOne_CJ_Log stored procedures,
 * plus two hand-built SQL queries for paged reads. The instance methods share the private list:
 * both GetData overloads clear and refill it, AddNew appends to it, Remove drops from it, and
 * UpdateAll walks it to write changed items. The static methods work on single records or raw
 * DataSets and leave the list alone. Inserting takes two round trips: the insert procedure returns
 * the new key in the first cell of its first row, that key goes into ID, and Edit then rewrites
 * the record through the update procedure after UpdateRedundanceData. Each SqlException from a
 * procedure call is rethrown as a plain Exception whose message carries the procedure name, the ID
 * or the query text.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace ZENRERIX
{
    /// <summary>
    /// The only instance state is the list field, so one CJ_LogOP holds one working set of records,
    /// while the static members need no instance at all.
    /// </summary>
    public class CJ_LogOP
    {
        /// <summary>
        /// Hands out the same List object the class uses internally, so callers that add to or
        /// remove from it change what UpdateAll and GetData work on.
        /// </summary>
        public List<CJ_Log> List
        {
            get { return this.list; }
        }
        
        /// <summary>
        /// 插入一个新的数据到数据库中
        /// </summary>
        /// <param name="tmp"></param>
        public void AddNew(CJ_Log tmp)
        {
            // Only objects flagged as new are inserted; for any other object the call does
            // nothing, not even adding it to the list.
            if (tmp.IsNewData)
            {
                // The Contains check stops a second reference to the same item being added when
                // AddNew is reached from UpdateAll, whose items already sit in the list.
                if (!list.Contains(tmp)) list.Add(tmp);
                string cmd = "Insert_CJ_Log";
                // Five parameters and no @ID, because the key is produced by the database and read
                // back from the result.
                SqlParameter[] Params = new SqlParameter[5];
                Params[0] = new SqlParameter("@Type", SqlDbType.VarChar, 200);
                Params[0].Value = tmp.Type;
                Params[1] = new SqlParameter("@OwnerName", SqlDbType.VarChar, 100);
                Params[1].Value = tmp.OwnerName;
                Params[2] = new SqlParameter("@ActionInfo", SqlDbType.VarChar, 2000);
                Params[2].Value = tmp.ActionInfo;
                Params[3] = new SqlParameter("@Date", SqlDbType.DateTime);
                Params[3].Value = tmp.Date;
                Params[4] = new SqlParameter("@OwnerID", SqlDbType.UniqueIdentifier);
                Params[4].Value = tmp.OwnerID;

                DataSet ds;
                try
                {

		            // The insert procedure is expected to return a result set whose first column
		            // of the first row is the new primary key.
		            ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
                }
                catch (SqlException SqlExc)
                {
                    throw new Exception("插入新数据时错误:过程" + cmd, SqlExc);
                }

                if (null != ds)
                {
                    // Once any table comes back, Edit runs even when that table has no row, in
                    // which case the update is sent with the ID the object already held.
                    if (ds.Tables.Count > 0)
                    {
                        // 获得刚插入数据的主键值
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The key is read through ToString and decimal.Parse, so a returned
                            // cell of 42 sets ID to 42m.
                            tmp.ID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // 更新冗余字段值
                        Edit(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// 把创建的所有新数据写入到数据库中
        /// </summary>
        public void UpdateAll()
        {
            // AddNew is called on items taken from this list, and its Contains check is then true,
            // so the list is not changed while it is being enumerated.
            foreach (CJ_Log tmp in list)
            {
                if (tmp.IsChange)
                {
                    // Both conditions must hold to insert; a new object that already has a
                    // positive key goes to the update branch instead, and an unchanged object is
                    // skipped entirely.
                    if (tmp.IsNewData && tmp.ID <= 0)
                    {
                        // 增加数据
                        this.AddNew(tmp);
                    }
                    else
                    {
                        // 修改数据
                        // 更新冗余字段数据
                        tmp.UpdateRedundanceData();

                        string cmd = "Update_CJ_Log";
                        SqlParameter[] Params = new SqlParameter[6];
                        Params[0] = new SqlParameter("@Type", SqlDbType.VarChar, 200);
                        Params[0].Value = tmp.Type;
                        Params[1] = new SqlParameter("@OwnerName", SqlDbType.VarChar, 100);
                        Params[1].Value = tmp.OwnerName;
                        Params[2] = new SqlParameter("@ActionInfo", SqlDbType.VarChar, 2000);
                        Params[2].Value = tmp.ActionInfo;
                        Params[3] = new SqlParameter("@Date", SqlDbType.DateTime);
                        Params[3].Value = tmp.Date;
                        Params[4] = new SqlParameter("@OwnerID", SqlDbType.UniqueIdentifier);
                        Params[4].Value = tmp.OwnerID;
                        // Declares @ID as a nullable input decimal with precision 18 and scale 0
                        // mapped to the ID column, matching the key type used by every ID
                        // parameter in this class.
                        Params[5] = new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, 0);
                        // The key is passed as its text form, and the provider converts it back to
                        // decimal for the procedure.
                        Params[5].Value = tmp.ID.ToString();

                        try
                        {

				            // Any result set from the update is discarded; only an exception
				            // signals failure.
				            Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
                        }
                        catch (SqlException SqlExc)
                        {
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ID, SqlExc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按条件里的SQL语句，从库中获取一个List数据
        /// </summary>
        /// <param name="Where">WHERE的SQL语句部分</param>
        /// <returns>List数据集合</returns>
        public List<CJ_Log> GetData(string Where)
        {
            // The caller's filter text is not spliced in here but passed as the @Where parameter
            // of up to 7000 characters, leaving its use to the stored procedure.
            string cmd = "Select_CJ_Log";
            SqlParameter[] Params = new SqlParameter[1];
            Params[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            Params[0].Value = Where;
            DataSet ds;
            try
            {

				ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
            }
            catch (SqlException SqlExc)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, SqlExc);
            }

            // The list is cleared only after the query has succeeded, so a failed query leaves the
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
                            CJ_Log tmp;
                            // Each column is read as text, passed with a type name through
                            // Comm.Config.NullProcess, then parsed back to its type, so text that
                            // NullProcess returns unparseable makes decimal.Parse, DateTime.Parse
                            // or the Guid constructor throw FormatException.
                            tmp = new CJ_Log(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ID"].ToString())));

                            tmp.Type = Comm.Config.NullProcess("string", dr["Type"].ToString());
                            tmp.OwnerName = Comm.Config.NullProcess("string", dr["OwnerName"].ToString());
                            tmp.ActionInfo = Comm.Config.NullProcess("string", dr["ActionInfo"].ToString());
                            tmp.Date = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["Date"].ToString()));
                            tmp.OwnerID = new Guid(Comm.Config.NullProcess("Guid", dr["OwnerID"].ToString()));
                            
                            list.Add(tmp);
                        }
                    }
                }
            }
            // Returns the same list instance exposed by the List property, not a separate copy.
            return list;
        }

        /// <summary>
        /// 按条件里的SQL语句，从库中获取一个List数据、增加了关于分页控件的返回
        /// </summary>
        /// <param name="Where">WHERE的SQL语句部分</param>
        /// <param name="OrderBy">排序的SQL语句部分</param>
        /// <param name="PageSize">每一页的大小</param>
        /// <param name="PageIndex">当前页的索引</param>
        /// <param name="TotalRecordCount">返回满足条件数据的记录总数</param> 
        /// <returns>List数据集合</returns>
        public List<CJ_Log> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // Double quotes are stripped from OrderBy and it is trimmed; a null or blank value
            // falls back to ordering by ID.
            string OrderSql = "";
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    OrderSql = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    OrderSql = " Order by ID  ";
                }
            }
            else
            {
                OrderSql = " Order by ID  ";
            }


            string WhereSql = "";
            string CountSql = "";
            // The filter is cleaned the same way and used twice: as a predicate prefixed with 1=1
            // for the page query and inside a count query; a null or blank filter counts the whole
            // table.
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    WhereSql = "  1=1 and " + Where.Replace("\"", "").Trim();
                    CountSql = "select count(*) from CJ_Log where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    WhereSql = "";
                    CountSql = "select count(*) from CJ_Log  ";
                }
            }
            else
            {
                WhereSql = "";
                CountSql = "select count(*) from CJ_Log  ";
            }

            DataSet ds;
            try
            {
				// The count runs as plain SQL text on a new connection, and here every exception
				// is wrapped, not only SqlException.
				ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), CountSql);
            }
            catch (Exception exc)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + CountSql, exc);
            }

            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is assigned only when the count query returns a row;
                        // otherwise it keeps the value the caller passed in by reference.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }

            decimal MinIndex = 0;
            // Non-positive page sizes and indexes fall back to ten rows and the first page.
            if (PageSize <= 0) PageSize = 10;   // 缺省是10条记录
            if (PageIndex <= 0) PageIndex = 1;  // 缺省是第一页

            // A page past the end is clamped to the last page: with 25 records, PageSize 10 and
            // PageIndex 5, 50 exceeds 25 and 25 % 10 is 5, so PageIndex becomes 25 / 10 + 1 = 3;
            // with 0 records PageIndex becomes 0.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                // 页索引超出了范围
                if (TotalRecordCount % PageSize == 0)
                    PageIndex = TotalRecordCount / PageSize;
                else
                    PageIndex = TotalRecordCount / PageSize + 1;
            }

            // MinIndex is the number of rows to skip, so page 3 of size 10 skips 20; the
            // zero-record case gives -10, which the next line raises to 0.
            MinIndex = (PageIndex - 1) * PageSize;
            if (MinIndex < 0) MinIndex = 0;

            // Builds the page by taking the top PageSize rows in the requested order whose ID is
            // not among the first MinIndex IDs under the same order and filter; with PageSize 10
            // and MinIndex 20 this reads select top 10 with the inner select top 20, and on the
            // first page the inner select top 0 excludes nothing.
            if (WhereSql.Length == 0)
                WhereSql = "select top " + PageSize + " * from CJ_Log where ID not in (select T.ID from (select top " + MinIndex + " ID from CJ_Log " + OrderSql + " ) as T)  " + OrderSql + " ";
            else
                WhereSql = "select top " + PageSize + " * from CJ_Log where ID not in (select T.ID from (select top " + MinIndex + " ID from CJ_Log where " + WhereSql + OrderSql + " ) as T) and (" + WhereSql + ")" + OrderSql + " ";
            try
            {

				ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), WhereSql);
            }
            catch (Exception exc)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + WhereSql, exc);
            }

            // The list is refilled only after the page query succeeds, using the same column
            // mapping as the procedure-based GetData.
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
                            CJ_Log tmp = new CJ_Log(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ID"].ToString())));

                            tmp.Type = Comm.Config.NullProcess("string", dr["Type"].ToString());
                            tmp.OwnerName = Comm.Config.NullProcess("string", dr["OwnerName"].ToString());
                            tmp.ActionInfo = Comm.Config.NullProcess("string", dr["ActionInfo"].ToString());
                            tmp.Date = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["Date"].ToString()));
                            tmp.OwnerID = new Guid(Comm.Config.NullProcess("Guid", dr["OwnerID"].ToString()));
                            
                            list.Add(tmp);
                        }
                    }
                }
            }
            // The returned list holds at most PageSize records and TotalRecordCount carries the
            // full match count for the paging control.
            return list;
        }

        /// <summary>
        /// 从List列表里删除一个元素，并从数据库中删除
        /// </summary>
        /// <param name="tmp"></param>
        public void Remove(CJ_Log tmp)
        {
            // The item is taken off the list before the database delete, so if the delete throws
            // it is already gone from the list.
            list.Remove(tmp);

            // Objects still flagged as new are assumed to have no database row and are only
            // removed from the list.
            if (!tmp.IsNewData)
            {
                // 删除原数据
                string cmd = "Delete_CJ_Log";
                SqlParameter[] Params = new SqlParameter[1];
                Params[0] = new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, 0);
                // Unlike the update paths, the key is passed here as a decimal value rather than
                // text.
                Params[0].Value = tmp.ID;
                try
                {

				    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
                }
                catch (SqlException SqlExc)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ID, SqlExc);
                }
            }
        }
        #region 静态方法部分
        /// <summary>
        /// 通过存储过程直接返回一个DataSet数据集合
        /// </summary>
        /// <param name="Where">WHERE的SQL语句部分</param>
        /// <returns>DataSet数据集</returns>
        public static DataSet Open(string Where)
        {
            // Returns the raw DataSet from the select procedure without touching any list, or null
            // when the call returns no DataSet or one with no tables.
            DataSet ds;

            string cmd = "Select_CJ_Log";
            SqlParameter[] Params = new SqlParameter[1];
            Params[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            Params[0].Value = Where;

            try
            {
                
				ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
            }
            catch (SqlException SqlExc)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, SqlExc);
            }

            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    // A DataSet whose first table has no rows is still returned here, so callers
                    // must check row counts themselves.
                    return ds;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过主键值KeyID，返回唯一符合条件的一个数据
        /// </summary>
        /// <param name="KeyID">数据主键</param>
        /// <returns>满足条件的一个数据</returns>
        public static CJ_Log OpenOne(decimal KeyID)
        {
            DataSet ds;

            // Only the first returned row is mapped; null is returned when no DataSet, no table or
            // no row comes back.
            string cmd = "SelectOne_CJ_Log";
            SqlParameter[] Params = new SqlParameter[1];
            Params[0] = new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, 0);
            Params[0].Value = KeyID;

            try
            {
                
				ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
            }
            catch (SqlException SqlExc)
            {
                throw new Exception("打开一个数据时发生错误：ID:" + KeyID.ToString(), SqlExc);
            }

            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // Uses the same NullProcess-and-parse mapping as GetData, so the same
                        // FormatException cases apply.
                        CJ_Log tmp = new CJ_Log(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ID"].ToString())));
                            tmp.Type = Comm.Config.NullProcess("string", dr["Type"].ToString());
                            tmp.OwnerName = Comm.Config.NullProcess("string", dr["OwnerName"].ToString());
                            tmp.ActionInfo = Comm.Config.NullProcess("string", dr["ActionInfo"].ToString());
                            tmp.Date = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["Date"].ToString()));
                            tmp.OwnerID = new Guid(Comm.Config.NullProcess("Guid", dr["OwnerID"].ToString()));
                            
                        return tmp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 通过数据主键KeyID，删除唯一符合条件的一个数据
        /// </summary>
        /// <param name="KeyID">数据主键</param>
        public static void Del(decimal KeyID)
        {
            // Deletes by key alone; no list is updated and a key that matches no row raises no
            // error from this method.
            string cmd = "Delete_CJ_Log";
            SqlParameter[] Params = new SqlParameter[1];
            Params[0] = new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, 0);
            Params[0].Value = KeyID;
            try
            {
                
			    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
            }
            catch (SqlException SqlExc)
            {
                throw new Exception("删除数据的时候发生SQL错误：ID:" + KeyID.ToString(), SqlExc);
            }
        }
        /// <summary>
        /// 通过传入的数据对象，调用其KeyID属性，删除唯一符合条件的一个数据
        /// </summary>
        /// <param name="tmp">数据对象</param>
        public static void Del(CJ_Log tmp)
        {
            // Deletes through the object's ID only, so a CJ_LogOP list holding this object still
            // contains it afterwards.
            CJ_LogOP.Del(tmp.ID);
        }
        /// <summary>
        /// 编辑一个数据，把其变化写入数据库
        /// </summary>
        /// <param name="tmp"></param>
        public static void Edit(CJ_Log tmp)
        {
            // 更新冗余字段数据
            tmp.UpdateRedundanceData();

            string cmd = "Update_CJ_Log";
            // UpdateRedundanceData has already been called on tmp before this check is reached.
            if (null != tmp)
            {
                // Six parameters in the same order as the update in UpdateAll, with @ID selecting
                // the row to rewrite.
                SqlParameter[] Params = new SqlParameter[6];
                Params[0] = new SqlParameter("@Type", SqlDbType.VarChar, 200);
                Params[0].Value = tmp.Type;
                Params[1] = new SqlParameter("@OwnerName", SqlDbType.VarChar, 100);
                Params[1].Value = tmp.OwnerName;
                Params[2] = new SqlParameter("@ActionInfo", SqlDbType.VarChar, 2000);
                Params[2].Value = tmp.ActionInfo;
                Params[3] = new SqlParameter("@Date", SqlDbType.DateTime);
                Params[3].Value = tmp.Date;
                Params[4] = new SqlParameter("@OwnerID", SqlDbType.UniqueIdentifier);
                Params[4].Value = tmp.OwnerID;
                Params[5] = new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, 0);
                Params[5].Value = tmp.ID.ToString();
                try
                {
                    
				    // As elsewhere, the update's result set is ignored and only an exception
				    // reports failure.
				    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
                }
                catch (SqlException SqlExc)
                {
                    throw new Exception("更新数据的时候发生错误：ID:" + tmp.ID.ToString(), SqlExc);
                }
            }
        }
        /// <summary>
        /// 添加一个数据，把这个数据的值写入数据库
        /// </summary>
        /// <param name="tmp"></param>
        public static void Add(CJ_Log tmp)
        {
            // Static counterpart of AddNew that writes the record without adding it to any list;
            // objects not flagged as new are ignored.
            string cmd = "Insert_CJ_Log";
            if (tmp.IsNewData)
            {
                DataSet ds;
                SqlParameter[] Params = new SqlParameter[5];
                Params[0] = new SqlParameter("@Type", SqlDbType.VarChar, 200);
                Params[0].Value = tmp.Type;
                Params[1] = new SqlParameter("@OwnerName", SqlDbType.VarChar, 100);
                Params[1].Value = tmp.OwnerName;
                Params[2] = new SqlParameter("@ActionInfo", SqlDbType.VarChar, 2000);
                Params[2].Value = tmp.ActionInfo;
                Params[3] = new SqlParameter("@Date", SqlDbType.DateTime);
                Params[3].Value = tmp.Date;
                Params[4] = new SqlParameter("@OwnerID", SqlDbType.UniqueIdentifier);
                Params[4].Value = tmp.OwnerID;
                try
                {
                    
				    // The returned DataSet is read the same way as in AddNew, with the first cell
				    // of the first row taken as the new key.
				    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, cmd, Params);
                }
                catch (SqlException SqlExc)
                {
                    throw new Exception("增加数据的时候发生错误：过程=" + cmd, SqlExc);
                }

                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // 获得刚插入数据的主键值
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The parsed key is written back into tmp so the Edit that follows
                            // updates the row just inserted.
                            tmp.ID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // 更新冗余字段
                        Edit(tmp);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Starts empty rather than null, so List, Contains and Clear can be used on a fresh
        /// instance before any GetData call.
        /// </summary>
        private List<CJ_Log> list = new List<CJ_Log>();
    }

}
