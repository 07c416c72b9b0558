/*
 * Keeps an in-memory list of CJ_User objects in step with a database table, mostly through stored
 * procedures. The two GetData overloads clear and refill the shared list. AddNew, UpdateAll and
 * Remove then insert, update or delete its members. The static Open, OpenOne, Del, Edit and Add
 * methods work on the database only and never touch the list. Inserts take the generated key from
 * the first cell the insert procedure returns and then call Edit, which writes the same fields
 * again under that key. SQL failures are rethrown as plain Exceptions whose message names the
 * procedure, key or condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace ZENRERIX
{
    /// <summary>
    /// 用户基本信息
    /// 1.内存数据通过属性连接起来
    /// 2.数据库访问使用(Open,OpenOne,Add,AddNew,Del,Edit,GetData方法)
    /// </summary>
    public class CJ_UserOP
    {
        #region 数据列表

        /// <summary>
        /// Shared state for the instance methods. Both GetData overloads clear and reuse this same
        /// instance, so a list returned earlier changes when GetData runs again.
        /// </summary>
        private List<CJ_User> list = new List<CJ_User>();

        /// <summary>
        /// 数据清单初始化
        /// </summary>
        public List<CJ_User> List
        {
            get
            {
                // Returns the live list, not a copy. Objects a caller adds here are picked up by
                // UpdateAll.
                return this.list;
            }
        }

        #endregion

        #region 对象新数据保存

        /// <summary>
        /// 用户基本信息对象新数据保存
        /// </summary>
        /// <param name="tmp">用户基本信息</param>
        public void AddNew(CJ_User tmp)
        {
            // Objects not flagged as new are ignored completely: no insert, and they are not added
            // to the list.
            if (tmp.IsNewData)
            {
                // The Contains check stops a duplicate entry when UpdateAll calls AddNew for an
                // object already in the list.
                if (!list.Contains(tmp)) list.Add(tmp);
                string strSql = "Insert_CJ_User";

                SqlParameter[] Parameters ={
					new SqlParameter("@Name",SqlDbType.VarChar,200),
					new SqlParameter("@MemID",SqlDbType.UniqueIdentifier),
				   };
                Parameters[0].Value = tmp.Name;
                Parameters[1].Value = tmp.MemID;

                DataSet ds;
                try
                {
                    // The insert procedure is expected to return the generated key in the first
                    // column of the first row.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
                }
                catch (System.Data.SqlClient.SqlException sqlex)
                {
                    throw new Exception("插入新数据时错误:过程" + strSql, sqlex);
                }

                // If no DataSet or no table comes back, UserID is not assigned and Edit is not
                // called.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The key is parsed from text, so a non-numeric first cell throws a
                            // FormatException, which is not caught here.
                            tmp.UserID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs whenever a table came back, even one with zero rows. In that case
                        // UserID keeps its previous value and the update uses it.
                        Edit(tmp);
                    }
                }

            }

        }

        #endregion

        #region 数据整体修改

        /// <summary>
        /// 数据整体修改
        /// </summary>
        public void UpdateAll()
        {
            // For records that go through AddNew, the object is already in the list, so the
            // Contains check skips list.Add and the enumeration is not disturbed.
            foreach (CJ_User tmp in this.list)
            {
                if (tmp.IsChange)
                {
                    // Both conditions must hold. A new object that already has a positive UserID
                    // takes the update path instead of being inserted.
                    if (tmp.IsNewData && tmp.UserID <= 0)
                    {
                        this.AddNew(tmp);
                    }
                    else
                    {
                        // Runs before the parameters are filled, so any fields it sets on tmp are
                        // included in the update.
                        tmp.UpdateRedundanceData();
                        string strSql = "Update_CJ_User";
                        SqlParameter[] Parameters ={ 
					 new SqlParameter("@Name",SqlDbType.VarChar,200),
					 new SqlParameter("@MemID",SqlDbType.UniqueIdentifier),
				   	new SqlParameter("@UserID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"UserID",DataRowVersion.Current,0)			 };
                        Parameters[0].Value = tmp.Name;
                        Parameters[1].Value = tmp.MemID;
                        // UserID is passed as text into a Decimal parameter and left for the
                        // provider to convert.
                        Parameters[2].Value = tmp.UserID.ToString();
                        try
                        {
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
                        }
                        catch (System.Data.SqlClient.SqlException sqlex)
                        {
                            // The first failing update stops the loop. Records earlier in the list
                            // have already been written.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.UserID, sqlex);
                        }
                    }
                }
            }
        }



        #endregion

        #region 指定条件读取数据

        /// <summary>
        /// 指定条件读取数据
        /// </summary>
        /// <param name="Where">where 条件</param>
        /// <returns>数据清单</returns>
        public List<CJ_User> GetData(string Where)
        {
            string strSql = "Select_CJ_User";
            SqlParameter[] Parameters ={
				 new SqlParameter("@Where",SqlDbType.VarChar,7000)			                     };
            // The condition text is handed unchanged to the select procedure, limited to 7000
            // characters by the parameter size.
            Parameters[0].Value = Where;
            DataSet ds;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, sqlex);
            }
            // The list is cleared only after the read succeeded, so an exception above leaves the
            // previous contents in place.
            this.list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];

                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each column's text goes through NullProcess with a type name before
                            // parsing. UserID is set through the constructor, while Name and MemID
                            // are set through properties.
                            CJ_User tmp = new CJ_User(decimal.Parse(Comm.Config.NullProcess("decimal", dr["UserID"].ToString())));
                            tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
                            tmp.MemID = new Guid(Comm.Config.NullProcess("Guid", dr["MemID"].ToString()));
                            this.list.Add(tmp);
                        }
                    }
                }
            }
            // Returns the shared list itself, not a new list.
            return this.list;
        }

        #endregion

        #region 指定条件读取数据(分页,不包括大字段)

        /// <summary>
        /// 指定条件读取数据(分页,不包括大字段)
        /// </summary>
        /// <param name="Where">Where条件</param>
        /// <param name="OrderBy">OrderBy 条件,不输入时默认用UserID排序</param>
        /// <param name="PageSize">每页大小,不输入时默认10行</param>
        /// <param name="PageIndex">当前页面,不输入时默认第1页</param>
        /// <param name="TotalRecordCount">记录总行数</param>
        /// <returns>数据清单</returns>
        public List<CJ_User> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {


            // Double quotes are stripped and the text trimmed. Null or blank input falls back to
            // UserID order. For example, "\"Name\" desc" becomes " Order by Name desc".
            string strOrderBy = "";
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    strOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    strOrderBy = " Order by UserID  ";
                }
            }
            else
            {
                strOrderBy = " Order by UserID  ";
            }
            string strWhere = "";
            string strSqlCount = "";
            // Same quote stripping and trimming as OrderBy. A non-blank condition is prefixed with
            // "1=1 and " and reused in both the count query and the page query.
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    strWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    strSqlCount = "select count(*) from CJ_User where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    strWhere = "";
                    strSqlCount = "select count(*) from CJ_User  ";
                }
            }
            else
            {
                strWhere = "";
                strSqlCount = "select count(*) from CJ_User  ";
            }
            DataSet ds = null;
            try
            {
                // The count runs first so TotalRecordCount is known before the page is clamped. If
                // no row comes back, the caller's ref value is kept.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), strSqlCount);
            }
            catch (System.Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSqlCount, e);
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
            decimal MinUserID = 0;
            // Sizes and indexes of zero or below fall back to 10 rows and page 1.
            if (PageSize <= 0) { PageSize = 10; }
            if (PageIndex <= 0) { PageIndex = 1; }
            // Clamps PageIndex to the last page. With 25 rows, PageSize 10 and PageIndex 5, 50 >
            // 25 and 25 % 10 = 5, so PageIndex becomes 3. With 20 rows it becomes 2. With 0 rows
            // it becomes 0.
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
            // Holds the number of rows to skip, not a key value. Page 3 of size 10 gives 20. With
            // 0 rows, (0 - 1) * 10 = -10, and the next line raises that to 0.
            MinUserID = (decimal)((PageIndex - 1) * PageSize);
            if (MinUserID < 0) { MinUserID = 0; }
            //select top 4 * from 表 where 键字段 not in (select top 8 键字段 from 表 order by 字段) order by 字段
            string strSql;
            if (strWhere.Length == 0)
            {
                // Pages by exclusion: take the first PageSize rows whose UserID is not among the
                // first MinUserID UserIDs in the same order. Page 3 of size 10 reads "select top
                // 10 * ... not in (select top 20 UserID ...)".
                strSql = "select top " + PageSize + " * from CJ_User where UserID not in (select top " + MinUserID + " UserID from CJ_User " + strOrderBy + " )  " + strOrderBy + " ";
            }
            else
            {
                // The filter is applied both inside the subquery and on the outer rows, so skipped
                // rows and returned rows come from the same filtered set.
                strSql = "select top " + PageSize + " * from CJ_User where UserID not in (select top " + MinUserID + " UserID from CJ_User where " + strWhere + strOrderBy + " ) and (" + strWhere + ")" + strOrderBy + " ";
            }
            try
            {
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), strSql);
            }
            catch (System.Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSql, e);
            }
            // The list is replaced with just the current page, so it holds at most PageSize
            // objects.
            this.list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];

                        foreach (DataRow dr in dt.Rows)
                        {
                            CJ_User tmp = new CJ_User(decimal.Parse(Comm.Config.NullProcess("decimal", dr["UserID"].ToString())));
                            tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
                            tmp.MemID = new Guid(Comm.Config.NullProcess("Guid", dr["MemID"].ToString()));
                            this.list.Add(tmp);
                        }
                    }
                }
            }
            return this.list;
        }

        #endregion

        #region 删除数据Remove(CJ_User tmp)

        /// <summary>
        /// 删除数据Remove(CJ_User tmp)
        /// </summary>
        /// <param name="tmp">用户基本信息对象</param>
        public void Remove(CJ_User tmp)
        {
            // Removed from memory first, so the object is gone from the list even if the database
            // delete then throws.
            this.list.Remove(tmp);
            // Objects still flagged as new were never inserted, so they are only dropped from the
            // list.
            if (!tmp.IsNewData)
            {
                string strSql = "Delete_CJ_User";
                SqlParameter[] Parameters =
				{
					new SqlParameter("@UserID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"UserID",DataRowVersion.Current,0)		
				};
                Parameters[0].Value = tmp.UserID;
                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
                }
                catch (System.Data.SqlClient.SqlException sqlex)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.UserID, sqlex);
                }

            }
        }

        #endregion

        #region 打开数据集Open(string Where)

        /// <summary>
        /// 按条件打开数据集
        /// </summary>
        /// <param name="Where">where 条件</param>
        /// <returns>数据集,无数据时为null</returns>
        public static DataSet Open(string Where)
        {
            // Static, and does not touch the list. Returns the raw DataSet, which may contain a
            // table with zero rows.
            string strSql = "Select_CJ_User";
            SqlParameter[] Parameters ={
				 new SqlParameter("@Where",SqlDbType.VarChar,7000)			                     };
            Parameters[0].Value = Where;
            DataSet ds;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, sqlex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    return ds;
                }
            }
            // Null only when no DataSet or no table came back, not when the table is empty.
            return null;
        }

        #endregion

        #region 打开一个数据OpenOne(decimal KeyID)

        /// <summary>
        /// 按主键打开一个数据
        /// </summary>
        /// <param name="KeyID">UserID</param>
        /// <returns>用户基本信息对象,无数据时为null</returns>
        public static CJ_User OpenOne(decimal KeyID)
        {
            // Only the first returned row is mapped into an object. Any further rows are ignored.
            string strSql = "SelectOne_CJ_User";
            SqlParameter[] Parameters =
				{
					new SqlParameter("@UserID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"UserID",DataRowVersion.Current,0)		
				};
            Parameters[0].Value = KeyID;
            DataSet ds;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                throw new Exception("打开一个数据时发生错误：UserID:" + KeyID.ToString(), sqlex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        CJ_User tmp = new CJ_User(decimal.Parse(Comm.Config.NullProcess("decimal", dr["UserID"].ToString())));
                        tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
                        tmp.MemID = new Guid(Comm.Config.NullProcess("Guid", dr["MemID"].ToString()));
                        return tmp;
                    }
                }
            }
            // Null when nothing came back or the table has no rows.
            return null;
        }

        #endregion

        #region 删除数据Del

        /// <summary>
        /// 按主键删除数据
        /// </summary>
        /// <param name="KeyID">UserID</param>
        public static void Del(decimal KeyID)
        {
            string strSql = "Delete_CJ_User";
            SqlParameter[] Parameters =
				{
					new SqlParameter("@UserID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"UserID",DataRowVersion.Current,0)		
				};
            // Database only. Any CJ_UserOP list holding this record is not updated.
            Parameters[0].Value = KeyID;
            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                throw new Exception("删除数据的时候发生SQL错误：UserID:" + KeyID.ToString(), sqlex);
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="tmp">用户基本信息对象</param>
        public static void Del(CJ_User tmp)
        {
            // Forwards the object's UserID. A new object that was never inserted still sends its
            // current UserID to the delete procedure.
            Del(tmp.UserID);
        }

        #endregion

        #region 修改数据Edit(CJ_User tmp)

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="tmp">用户基本信息对象</param>
        public static void Edit(CJ_User tmp)
        {
            tmp.UpdateRedundanceData();
            // Sends all three fields, so every update overwrites Name and MemID for the row with
            // the given UserID.
            string strSql = "Update_CJ_User";
            if (tmp != null)
            {
                SqlParameter[] Parameters ={ 
					 new SqlParameter("@Name",SqlDbType.VarChar,200),
					 new SqlParameter("@MemID",SqlDbType.UniqueIdentifier),
				   	new SqlParameter("@UserID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"UserID",DataRowVersion.Current,0)			 };
                Parameters[0].Value = tmp.Name;
                Parameters[1].Value = tmp.MemID;
                // UserID is passed as text here, the same as in UpdateAll.
                Parameters[2].Value = tmp.UserID.ToString();
                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
                }
                catch (System.Data.SqlClient.SqlException sqlex)
                {
                    throw new Exception("更新数据的时候发生错误：UserID:" + tmp.UserID.ToString(), sqlex);
                }
            }
        }

        #endregion

        #region 增加数据Add(CJ_User tmp)

        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="tmp">用户基本信息对象</param>
        public static void Add(CJ_User tmp)
        {
            // Same insert-then-Edit sequence as AddNew, but static and without adding the object
            // to any list.
            string strSql = "Insert_CJ_User";
            if (tmp.IsNewData)
            {
                SqlParameter[] Parameters ={
					new SqlParameter("@Name",SqlDbType.VarChar,200),
					new SqlParameter("@MemID",SqlDbType.UniqueIdentifier),
				   };
                Parameters[0].Value = tmp.Name;
                Parameters[1].Value = tmp.MemID;

                DataSet ds;
                try
                {
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
                }
                catch (System.Data.SqlClient.SqlException sqlex)
                {
                    throw new Exception("增加数据的时候发生错误：过程=Insert_CJ_User", sqlex);
                }

                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The generated key is parsed from the first cell. A non-numeric value
                            // throws outside the try block.
                            tmp.UserID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Called whenever a table came back, even with no rows, so the update then
                        // runs with the unchanged UserID.
                        Edit(tmp);
                    }
                }
            }
        }

        #endregion
    }
}
//End
