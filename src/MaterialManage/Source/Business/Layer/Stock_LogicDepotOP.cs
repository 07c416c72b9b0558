/*
 * Maps rows of the Stock_LogicDepot table to Stock_LogicDepot objects and writes them back through
 * stored procedures named after the table (Insert_, Update_, Delete_, Select_ and SelectOne_),
 * while the two GetData overloads send select text directly. The instance methods share one
 * in-memory list: GetData refills it, AddNew appends to it and inserts, Remove drops from it and
 * deletes, and UpdateAll walks it to save changed entries. The static methods Open, OpenOne, Add,
 * Edit and Del work on a single record or query and never touch that list. An insert takes two
 * calls: the insert procedure returns the new key in the first cell of its first result, the key
 * is copied onto the object, and Edit then runs the update procedure with every field, after
 * UpdateRedundanceData has refreshed the R_ fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Comm;
using JALSALIA.MeterialManage;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// Stock_LogicDepotOP(数据操作类).
    ///
    /// 以下代码是通过代码生成器自动生成的，主要用于和数据库中的表进行映射，其中包含了基本的操作：
    /// 打开一条数据或者数据集，修改一条数据，增加一条新数据，批量修改一批数据，删除一条数据，
    /// 获取数据列表或分页或根据Where条件进行查询。Open(Where),OpenOne(ID),Edit(tmp),Add(tmp),Del(ID)是静态的方法，可以直接调用，
    /// 不需要创建对象的实例，另外还有AddNew(tmp),Remove(tmp),UpdateAll(),GetData(Where)等操作方法，该方法需要
    /// 建立对象实例进行调用
    /// 
    /// </summary>
    public class Stock_LogicDepotOP
    {

        /// <summary>
        /// 返回当前的数据列表数据
        /// </summary>
        public List<Stock_LogicDepot> List
        {
            // Returns the live list, not a copy, so a reference taken earlier changes whenever
            // GetData, AddNew or Remove runs.
            get { return list; }
        }
        /// <summary>
        /// Shared by all instance methods; both GetData overloads clear it and return this same
        /// object.
        /// </summary>
        List<Stock_LogicDepot> list = new List<Stock_LogicDepot>();

        /// <summary>
        /// 增加一条新的数据
        /// </summary>
        /// <param name="tmp"></param>
        public void AddNew(Stock_LogicDepot tmp)
        {
            // Objects not flagged IsNewData are ignored entirely: no insert is made and they are
            // not added to the list.
            if (tmp.IsNewData)
            {
                // The Contains check matters when UpdateAll calls AddNew for an item already in
                // the list; it stops a second entry and keeps the foreach in UpdateAll from seeing
                // a modified collection.
                if (!list.Contains(tmp)) list.Add(tmp);
                //存储过程命名规则 Insert_表名和Update_表名 
                //返回KeyID;
                string strSp = "Insert_Stock_LogicDepot";
                System.Data.DataSet ds = null;
                // The insert set has 13 parameters and no @LogicDepotID, because the key comes
                // back from the procedure. The indexes used below must follow this order.
                // MasterManagerID is the only Decimal, declared with precision 18 and scale 0.
                SqlParameter[] pms = 
				{
					 new SqlParameter("@Name",SqlDbType.VarChar,200)
				    , new SqlParameter("@Purpose",SqlDbType.VarChar,200)
				    , new SqlParameter("@CreateDate",SqlDbType.DateTime)
				    , new SqlParameter("@CloseDate",SqlDbType.DateTime)
				    , new SqlParameter("@State",SqlDbType.Int)
				    , new SqlParameter("@Note",SqlDbType.VarChar,500)
				    , new SqlParameter("@PDID",SqlDbType.Int)
				    , new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200)
				    , new SqlParameter("@MasterManagerID",SqlDbType.Decimal,18,ParameterDirection.Input, true, 18, 0, "MasterManagerID", DataRowVersion.Current, 0)
				    , new SqlParameter("@R_MasterManagerName",SqlDbType.VarChar,200)
				    , new SqlParameter("@PY",SqlDbType.VarChar,200)
				    , new SqlParameter("@R_PhyDepotPY",SqlDbType.VarChar,200)
				    , new SqlParameter("@R_MasterManagerPY",SqlDbType.VarChar,200)
				};
                // Values are assigned by array position, so adding or reordering a column means
                // changing the declaration above and these indexes together.
                pms[0].Value = tmp.Name;
                pms[1].Value = tmp.Purpose;
                pms[2].Value = tmp.CreateDate;
                pms[3].Value = tmp.CloseDate;
                pms[4].Value = tmp.State;
                pms[5].Value = tmp.Note;
                pms[6].Value = tmp.PDID;
                pms[7].Value = tmp.R_PhyDepotName;
                pms[8].Value = tmp.MasterManagerID;
                pms[9].Value = tmp.R_MasterManagerName;
                pms[10].Value = tmp.PY;
                pms[11].Value = tmp.R_PhyDepotPY;
                pms[12].Value = tmp.R_MasterManagerPY;
                try
                {
                    // The result is read as a data set so the returned key row can be picked up.
                    ds = DBHelper.ReadDataByStoredProcedure(
                        DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSp, pms);
                }
                catch (SqlException x)
                {
                    // Only SqlException is wrapped with the procedure name; any other exception
                    // passes through unchanged.
                    throw (new Exception("插入新数据时错误:过程" + strSp, x));
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // The first column of the first row is taken as the new key. If no row
                        // comes back, LogicDepotID keeps its previous value and Edit still runs.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            tmp.LogicDepotID = int.Parse((ds.Tables[0].Rows[0][0].ToString()));
                        }
                        // Edit resends every field under the new key after UpdateRedundanceData.
                        // This step is skipped when the data set is null or has no tables.
                        Edit(tmp);
                    }
                }
            }
        }
        /// <summary>
        /// 修改全部数据
        /// </summary>
        public void UpdateAll()
        {
            // Items are saved one at a time, in list order.
            foreach (Stock_LogicDepot tmp in list)
            {
                // Only items whose IsChange flag is set reach the database; unchanged items are
                // skipped.
                if (tmp.IsChange)
                {
                    // A new item without a positive key is inserted; every other changed item is
                    // updated. For example, IsNewData true with LogicDepotID 5 takes the update
                    // path.
                    if (tmp.IsNewData && tmp.LogicDepotID <= 0)
                    {
                        AddNew(tmp);
                    }
                    else
                    {
                        //更新数据之前将冗余数据也进行刷新
                        tmp.UpdateRedundanceData();
                        // This is the same 14-parameter update set that Edit builds, with
                        // @LogicDepotID last as the row selector.
                        string strSp = "Update_Stock_LogicDepot";
                        SqlParameter[] pms = 
				{
					 new SqlParameter("@Name",SqlDbType.VarChar,200)
				    , new SqlParameter("@Purpose",SqlDbType.VarChar,200)
				    , new SqlParameter("@CreateDate",SqlDbType.DateTime)
				    , new SqlParameter("@CloseDate",SqlDbType.DateTime)
				    , new SqlParameter("@State",SqlDbType.Int)
				    , new SqlParameter("@Note",SqlDbType.VarChar,500)
				    , new SqlParameter("@PDID",SqlDbType.Int)
				    , new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200)
				    , new SqlParameter("@MasterManagerID",SqlDbType.Decimal,18,ParameterDirection.Input, true, 18, 0, "MasterManagerID", DataRowVersion.Current, 0)
				    , new SqlParameter("@R_MasterManagerName",SqlDbType.VarChar,200)
				    , new SqlParameter("@PY",SqlDbType.VarChar,200)
				    , new SqlParameter("@R_PhyDepotPY",SqlDbType.VarChar,200)
				    , new SqlParameter("@R_MasterManagerPY",SqlDbType.VarChar,200)
				    , new SqlParameter("@LogicDepotID",SqlDbType.Int)
				};
                        pms[0].Value = tmp.Name;
                        pms[1].Value = tmp.Purpose;
                        pms[2].Value = tmp.CreateDate;
                        pms[3].Value = tmp.CloseDate;
                        pms[4].Value = tmp.State;
                        pms[5].Value = tmp.Note;
                        pms[6].Value = tmp.PDID;
                        pms[7].Value = tmp.R_PhyDepotName;
                        pms[8].Value = tmp.MasterManagerID;
                        pms[9].Value = tmp.R_MasterManagerName;
                        pms[10].Value = tmp.PY;
                        pms[11].Value = tmp.R_PhyDepotPY;
                        pms[12].Value = tmp.R_MasterManagerPY;
                        // The key is sent as its text form into a parameter declared Int.
                        pms[13].Value = tmp.LogicDepotID.ToString();

                        try
                        {
                            // Any result set is discarded; only a thrown error changes the
                            // outcome.
                            DBHelper.ReadDataByStoredProcedure(
                                DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSp, pms);
                        }
                        catch (SqlException x)
                        {
                            // The first failure ends the loop. Items earlier in the list are
                            // already saved, and later ones are never attempted.
                            throw (new Exception("更新数据时发生SQL错误:数据ID=" + tmp.LogicDepotID, x));
                        }

                    }
                }
            }

        }
        /// <summary>
        /// 获取所有的数据
        /// </summary>
        /// <returns></returns>
        public List<Stock_LogicDepot> GetData(string Where)
        {
            // Double quotes are removed from Where and it is trimmed, then appended after "where
            // 1=1 and". For example, " State=1 " gives "select * from Stock_LogicDepot where 1=1
            // and State=1". A null or blank Where reads the whole table.
            string strSql = "";
            if (null != Where)
            {
                // Quotes are stripped before the length test, so a Where made only of quotes and
                // spaces counts as blank.
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    strSql = "select * from Stock_LogicDepot where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    strSql = "select * from Stock_LogicDepot  ";
                }
            }
            else
            {
                strSql = "select * from Stock_LogicDepot  ";
            }

            System.Data.DataSet ds;
            try
            {
                // This overload runs the SQL text through ReadData rather than a stored procedure.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSql);
            }
            catch (Exception x)
            {
                // Unlike the procedure calls, any exception is wrapped here, and the message
                // carries the full SQL text.
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSql, x));
            }

            // The list is cleared only after the read succeeds, so a failed query leaves the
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
                            // Each column is read as text, passed through Config.NullProcess with
                            // a type tag, and then parsed. int.Parse, DateTime.Parse (which
                            // follows the current culture) and decimal.Parse throw on text they
                            // cannot read, and that stops the load with the list partly filled.
                            Stock_LogicDepot tmp = new Stock_LogicDepot((int.Parse(Config.NullProcess("int", dr["LogicDepotID"].ToString()))));
                            tmp.Name = Config.NullProcess("string", dr["Name"].ToString());
                            tmp.Purpose = Config.NullProcess("string", dr["Purpose"].ToString());
                            tmp.CreateDate = DateTime.Parse(Config.NullProcess("DateTime", dr["CreateDate"].ToString()));
                            tmp.CloseDate = DateTime.Parse(Config.NullProcess("DateTime", dr["CloseDate"].ToString()));
                            tmp.State = int.Parse(Config.NullProcess("int", dr["State"].ToString()));
                            tmp.Note = Config.NullProcess("string", dr["Note"].ToString());
                            tmp.PDID = int.Parse(Config.NullProcess("int", dr["PDID"].ToString()));
                            tmp.R_PhyDepotName = Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            tmp.MasterManagerID = decimal.Parse(Config.NullProcess("decimal", dr["MasterManagerID"].ToString()));
                            tmp.R_MasterManagerName = Config.NullProcess("string", dr["R_MasterManagerName"].ToString());
                            tmp.PY = Config.NullProcess("string", dr["PY"].ToString());
                            tmp.R_PhyDepotPY = Config.NullProcess("string", dr["R_PhyDepotPY"].ToString());
                            tmp.R_MasterManagerPY = Config.NullProcess("string", dr["R_MasterManagerPY"].ToString());
                            // This mapping is repeated in the paged overload and in OpenOne, so a
                            // column change must be made in all three.
                            list.Add(tmp);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 按照数据分页的方式获取数据,注意，使用该方法分页，每一次调用会进行2次数据访问查询
        /// </summary>
        /// <param name="Where">查询条件Where,如果为空则获取全部数据</param>
        /// <param name="OrderBy">根据字段排序，如果为空或者空串则根据LogicDepotID排序</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="PageIndex">当前序号</param>
        /// <param name="TotalRecordCount">出参，总数记录数</param>
        /// <returns></returns>
        public List<Stock_LogicDepot> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // The ORDER BY clause built here is placed inside ROW_NUMBER() OVER (...), so it
            // decides which rows fall on each page. A null or blank OrderBy falls back to
            // LogicDepotID.
            string strInnerOrderBy = "";
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    strInnerOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    strInnerOrderBy = " Order by LogicDepotID  ";
                }
            }
            else
            {
                strInnerOrderBy = " Order by LogicDepotID  ";
            }

            // strWhere holds only the filter, without the where keyword. The count query gets the
            // same filter in its own full statement.
            string strWhere = "";
            string strSqlGetRecordCount = "";
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    strWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    strSqlGetRecordCount = "select count(*) from Stock_LogicDepot where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    strWhere = " 1=1 ";
                    strSqlGetRecordCount = "select count(*) from Stock_LogicDepot  ";
                }
            }
            else
            {
                strWhere = " 1=1 ";
                strSqlGetRecordCount = "select count(*) from Stock_LogicDepot  ";
            }
            System.Data.DataSet ds;

            try
            {
                // The first round trip counts the matching rows, and that total drives the page
                // clamping below.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSqlGetRecordCount);
            }
            catch (Exception x)
            {
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSqlGetRecordCount, x));
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is written only when the count returns a row; otherwise
                        // the caller's value is kept and used.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }

            decimal RowNumber = 0;
            // A zero or negative PageSize becomes 10, and a zero or negative PageIndex becomes 1.
            if (!(PageSize > 0)) PageSize = 10;
            if (!(PageIndex > 0)) PageIndex = 1;
            // A request past the end is pulled back to the last page. With 25 rows and size 10,
            // index 5 gives 50 > 25, and 25 % 10 = 5, so the index becomes 2 + 1 = 3. The clamped
            // index stays local and is not returned to the caller.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                if (TotalRecordCount % PageSize == 0)
                {
                    PageIndex = TotalRecordCount / PageSize;
                }
                else
                {
                    PageIndex = (TotalRecordCount / PageSize) + 1;
                }
            }

            // This is the count of rows before the page. With 0 rows the index is clamped to 0,
            // giving -10, which the next check raises to 0 so the query returns nothing.
            RowNumber = (PageIndex - 1) * PageSize;
            if (RowNumber < 0)
            {
                RowNumber = 0;
            }

            // strWhere is reused to hold the whole paged query. With size 10 and index 2 it asks
            // for RowNumber between 10+1 and 10 + 10, and SQL Server evaluates those sums to rows
            // 11 through 20. The outer order by RowNumber keeps the page in the ranking order.
            strWhere = "select  * from (select *,(ROW_NUMBER() over (" + strInnerOrderBy + ")) as RowNumber" + " from Stock_LogicDepot where " + strWhere
                        + " ) a where a.RowNumber Between " + RowNumber + "+1 and " + RowNumber + " + " + PageSize + " order by  RowNumber  ";

            try
            {
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strWhere);
            }
            catch (Exception x)
            {
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + strWhere, x));
            }

            // As in the other overload, the list is cleared only after the page query succeeds.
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
                            // Each row uses the same column mapping as the unpaged GetData; the
                            // extra RowNumber column is not read.
                            Stock_LogicDepot tmp = new Stock_LogicDepot((int.Parse(Config.NullProcess("int", dr["LogicDepotID"].ToString()))));
                            tmp.Name = Config.NullProcess("string", dr["Name"].ToString());
                            tmp.Purpose = Config.NullProcess("string", dr["Purpose"].ToString());
                            tmp.CreateDate = DateTime.Parse(Config.NullProcess("DateTime", dr["CreateDate"].ToString()));
                            tmp.CloseDate = DateTime.Parse(Config.NullProcess("DateTime", dr["CloseDate"].ToString()));
                            tmp.State = int.Parse(Config.NullProcess("int", dr["State"].ToString()));
                            tmp.Note = Config.NullProcess("string", dr["Note"].ToString());
                            tmp.PDID = int.Parse(Config.NullProcess("int", dr["PDID"].ToString()));
                            tmp.R_PhyDepotName = Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            tmp.MasterManagerID = decimal.Parse(Config.NullProcess("decimal", dr["MasterManagerID"].ToString()));
                            tmp.R_MasterManagerName = Config.NullProcess("string", dr["R_MasterManagerName"].ToString());
                            tmp.PY = Config.NullProcess("string", dr["PY"].ToString());
                            tmp.R_PhyDepotPY = Config.NullProcess("string", dr["R_PhyDepotPY"].ToString());
                            tmp.R_MasterManagerPY = Config.NullProcess("string", dr["R_MasterManagerPY"].ToString());
                            list.Add(tmp);

                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="tmp"></param>
        public void Remove(Stock_LogicDepot tmp)
        {
            // The item leaves the list first and unconditionally. An unsaved item (IsNewData) is
            // only dropped and never reaches the database.
            list.Remove(tmp);
            if (false == tmp.IsNewData)
            {
                // This uses the same delete procedure as the static Del, keyed only by
                // LogicDepotID.
                string strSp = "Delete_Stock_LogicDepot";
                SqlParameter[] pms = 
                { 
				    new SqlParameter("@LogicDepotID",SqlDbType.Int)
			    };
                pms[0].Value = tmp.LogicDepotID;
                try
                {
                    DBHelper.ReadDataByStoredProcedure(
                        DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSp, pms);
                }
                catch (SqlException x)
                {
                    // If the delete fails, the item is already gone from the list, so the list and
                    // the table no longer match.
                    throw (new Exception("删除数据的时候发生错误:数据ID=" + tmp.LogicDepotID, x));
                }
            }
        }

        /// <summary>
        /// 返回一个数据集
        /// </summary>
        /// <param name="Where">根据where条件打开数据集</param>
        /// <returns></returns>
        public static System.Data.DataSet Open(string Where)
        {

            // The Where text is handed to the Select_ procedure as a parameter of up to 7000
            // characters. How it is applied is up to that procedure. The raw data set is returned
            // without mapping.
            string strSp = "Select_Stock_LogicDepot";
            System.Data.DataSet ds;
            SqlParameter[] pms = 
            { 
				 new SqlParameter("@Where",SqlDbType.VarChar,7000)
			};
            pms[0].Value = Where;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(
                    DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSp, pms);
            }
            catch (SqlException x)
            {
                throw (new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, x));
            }
            // The caller gets null both when no data set comes back and when it has no tables.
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
        /// 根据ID返回指定实体类
        /// </summary>
        /// <param name="KeyID">字段LogicDepotID的值</param>
        /// <returns></returns>
        public static Stock_LogicDepot OpenOne(int KeyID)
        {

            // Fetches one row by key and maps it with the same conversions GetData uses.
            string strSp = "SelectOne_Stock_LogicDepot";
            System.Data.DataSet ds;
            SqlParameter[] pms = 
            { 
				 new SqlParameter("@LogicDepotID",SqlDbType.Int)
			};
            pms[0].Value = KeyID;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(
                    DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSp, pms);
            }
            catch (SqlException x)
            {
                throw (new Exception("打开一个数据时发生错误：LogicDepotID:" + KeyID.ToString(), x));
            }

            // Null is returned when the procedure yields no table or no row, for example for a key
            // that does not exist.
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // The key goes into the constructor; the other fields are set through the
                        // object initializer.
                        return new Stock_LogicDepot(int.Parse(Config.NullProcess("int", dr["LogicDepotID"].ToString())))
                        {
                            Name = Config.NullProcess("string", dr["Name"].ToString()),
                            Purpose = Config.NullProcess("string", dr["Purpose"].ToString()),
                            CreateDate = DateTime.Parse(Config.NullProcess("DateTime", dr["CreateDate"].ToString())),
                            CloseDate = DateTime.Parse(Config.NullProcess("DateTime", dr["CloseDate"].ToString())),
                            State = int.Parse(Config.NullProcess("int", dr["State"].ToString())),
                            Note = Config.NullProcess("string", dr["Note"].ToString()),
                            PDID = int.Parse(Config.NullProcess("int", dr["PDID"].ToString())),
                            R_PhyDepotName = Config.NullProcess("string", dr["R_PhyDepotName"].ToString()),
                            MasterManagerID = decimal.Parse(Config.NullProcess("decimal", dr["MasterManagerID"].ToString())),
                            R_MasterManagerName = Config.NullProcess("string", dr["R_MasterManagerName"].ToString()),
                            PY = Config.NullProcess("string", dr["PY"].ToString()),
                            R_PhyDepotPY = Config.NullProcess("string", dr["R_PhyDepotPY"].ToString()),
                            R_MasterManagerPY = Config.NullProcess("string", dr["R_MasterManagerPY"].ToString())
                        };
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="KeyID">字段LogicDepotID的值</param>
        public static void Del(int KeyID)
        {

            // This is a static delete by key alone; no list is involved.
            string strSp = "Delete_Stock_LogicDepot";
            SqlParameter[] pms = 
            { 
				 new SqlParameter("@LogicDepotID",SqlDbType.Int)
			};
            pms[0].Value = KeyID;
            try
            {
                DBHelper.ReadDataByStoredProcedure(
                    DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSp, pms);
            }
            catch (SqlException x)
            {
                throw (new Exception("删除数据的时候发生SQL错误：LogicDepotID:" + KeyID.ToString(), x));
            }

        }
        /// <summary>
        /// Only the key of tmp is used; IsNewData is not checked here, unlike in Remove.
        /// </summary>
        public static void Del(Stock_LogicDepot tmp)
        {
            Del(tmp.LogicDepotID);
        }
        /// <summary>
        /// 编辑一条数据，根据属性LogicDepotID的值进行操作
        /// </summary>
        /// <param name="tmp"></param>
        public static void Edit(Stock_LogicDepot tmp)
        {
            // A null tmp is silently ignored. UpdateRedundanceData runs before the parameters are
            // filled so the R_ values sent are the refreshed ones. AddNew and Add also call this
            // method right after inserting.
            string strSp = "Update_Stock_LogicDepot";
            if (null != tmp)
            {
                //更新数据之前将冗余数据也进行刷新
                tmp.UpdateRedundanceData();
                SqlParameter[] pms = 
				{
					 new SqlParameter("@Name",SqlDbType.VarChar,200)
				    , new SqlParameter("@Purpose",SqlDbType.VarChar,200)
				    , new SqlParameter("@CreateDate",SqlDbType.DateTime)
				    , new SqlParameter("@CloseDate",SqlDbType.DateTime)
				    , new SqlParameter("@State",SqlDbType.Int)
				    , new SqlParameter("@Note",SqlDbType.VarChar,500)
				    , new SqlParameter("@PDID",SqlDbType.Int)
				    , new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200)
				    , new SqlParameter("@MasterManagerID",SqlDbType.Decimal,18,ParameterDirection.Input, true, 18, 0, "MasterManagerID", DataRowVersion.Current, 0)
				    , new SqlParameter("@R_MasterManagerName",SqlDbType.VarChar,200)
				    , new SqlParameter("@PY",SqlDbType.VarChar,200)
				    , new SqlParameter("@R_PhyDepotPY",SqlDbType.VarChar,200)
				    , new SqlParameter("@R_MasterManagerPY",SqlDbType.VarChar,200)
				    , new SqlParameter("@LogicDepotID",SqlDbType.Int)
				};
                pms[0].Value = tmp.Name;
                pms[1].Value = tmp.Purpose;
                pms[2].Value = tmp.CreateDate;
                pms[3].Value = tmp.CloseDate;
                pms[4].Value = tmp.State;
                pms[5].Value = tmp.Note;
                pms[6].Value = tmp.PDID;
                pms[7].Value = tmp.R_PhyDepotName;
                pms[8].Value = tmp.MasterManagerID;
                pms[9].Value = tmp.R_MasterManagerName;
                pms[10].Value = tmp.PY;
                pms[11].Value = tmp.R_PhyDepotPY;
                pms[12].Value = tmp.R_MasterManagerPY;
                // The key is the row selector, sent as text into the Int parameter.
                pms[13].Value = tmp.LogicDepotID.ToString();

                try
                {
                    DBHelper.ReadDataByStoredProcedure(
                        DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSp, pms);
                }
                catch (SqlException x)
                {
                    throw (new Exception("更新数据的时候发生错误：LogicDepotID:" + tmp.LogicDepotID.ToString(), x));
                }
            }

        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="tmp"></param>
        public static void Add(Stock_LogicDepot tmp)
        {

            //存储过程命名规则 Insert_表名和Update_表名
            string strSp = "Insert_Stock_LogicDepot";
            // This is the static counterpart of AddNew: it skips objects not flagged IsNewData and
            // does not add anything to a list.
            if (tmp.IsNewData)
            {
                System.Data.DataSet ds;
                SqlParameter[] pms = 
				{
					 new SqlParameter("@Name",SqlDbType.VarChar,200)
				    , new SqlParameter("@Purpose",SqlDbType.VarChar,200)
				    , new SqlParameter("@CreateDate",SqlDbType.DateTime)
				    , new SqlParameter("@CloseDate",SqlDbType.DateTime)
				    , new SqlParameter("@State",SqlDbType.Int)
				    , new SqlParameter("@Note",SqlDbType.VarChar,500)
				    , new SqlParameter("@PDID",SqlDbType.Int)
				    , new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200)
				    , new SqlParameter("@MasterManagerID",SqlDbType.Decimal,18,ParameterDirection.Input, true, 18, 0, "MasterManagerID", DataRowVersion.Current, 0)
				    , new SqlParameter("@R_MasterManagerName",SqlDbType.VarChar,200)
				    , new SqlParameter("@PY",SqlDbType.VarChar,200)
				    , new SqlParameter("@R_PhyDepotPY",SqlDbType.VarChar,200)
				    , new SqlParameter("@R_MasterManagerPY",SqlDbType.VarChar,200)
				};
                pms[0].Value = tmp.Name;
                pms[1].Value = tmp.Purpose;
                pms[2].Value = tmp.CreateDate;
                pms[3].Value = tmp.CloseDate;
                pms[4].Value = tmp.State;
                pms[5].Value = tmp.Note;
                pms[6].Value = tmp.PDID;
                pms[7].Value = tmp.R_PhyDepotName;
                pms[8].Value = tmp.MasterManagerID;
                pms[9].Value = tmp.R_MasterManagerName;
                pms[10].Value = tmp.PY;
                pms[11].Value = tmp.R_PhyDepotPY;
                pms[12].Value = tmp.R_MasterManagerPY;
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(
                        DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSp, pms);
                }
                catch (SqlException x)
                {
                    throw (new Exception("增加数据的时候发生错误：过程=" + strSp, x));
                }
                // A null data set or one with no tables ends the method without assigning a key or
                // calling Edit.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // As in AddNew, the first cell of the first row becomes the key; with
                            // no row the key is unchanged.
                            tmp.LogicDepotID = int.Parse((ds.Tables[0].Rows[0][0].ToString()));
                        }
                        // The follow-up Edit stores the refreshed redundant fields under the new
                        // key.
                        Edit(tmp);
                    }
                }
            }
        }
    }
}
