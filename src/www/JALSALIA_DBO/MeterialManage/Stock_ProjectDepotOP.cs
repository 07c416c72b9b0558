/*
 * Keeps an in-memory list of Stock_ProjectDepot records and moves them between that list and the
 * Stock_ProjectDepot table. The GetData overloads clear and refill the list from SELECT queries,
 * one plain and one paged with ROW_NUMBER. AddNew, UpdateAll and Remove write list entries through
 * the insert, update and delete stored procedures. The static methods Open, OpenOne, Del, Edit and
 * Add do the same single-record work without touching any list. Each call opens a connection
 * through Comm.DBHelper with the configured connection string and wraps database errors in a plain
 * Exception whose message names the procedure, key or SQL. An insert is always followed by an Edit
 * of the same record, so the row is written a second time after UpdateRedundanceData has run and
 * the new key is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 当前程序集的数据访问层的操作类，程序将从这个类中派生，
    /// 它相当于当前程序集中所有表的数据访问类
    /// 时间:2013-09-05
    /// </summary>
    public class Stock_ProjectDepotOP
    {
        /// <summary>
        /// Shared by all instance methods: both GetData overloads clear and refill it, AddNew
        /// appends to it, Remove takes from it, and UpdateAll walks it.
        /// </summary>
        List<Stock_ProjectDepot> list = new List<Stock_ProjectDepot>();
        /// <summary>
        /// Stock_ProjectDepot的列表
        /// </summary>
        public List<Stock_ProjectDepot> List
        {
            // Returns the field itself, not a copy, so entries a caller adds or changes here are
            // the ones UpdateAll later writes.
            get { return list; }
        }

        /// <summary>
        /// 增加新数据
        /// </summary>
        public void AddNew(Stock_ProjectDepot tmp)
        {
            
            // Only records flagged IsNewData are inserted; for any other record the method does
            // nothing and raises no error.
            if (tmp.IsNewData)
            {
                // Contains compares with Stock_ProjectDepot's Equals, so a record already in the
                // list (as when UpdateAll calls this method for one of its own entries) is not
                // appended a second time.
                if (!list.Contains(tmp))
                {
                    list.Add(tmp);
                }
                // The record is appended before the insert runs, so if the procedure throws, it
                // stays in the list with IsNewData still set.
                string insert_procedurename = "Insert_Stock_ProjectDepot";
                SqlParameter[] Para;
                // Thirteen field values and no ProjectDeptID, because the insert returns the new
                // key; parameter names and sizes must match the procedure's parameters exactly as
                // written.
                Para = new SqlParameter[13];
                Para[0] = new SqlParameter("@" + "ProjectID", System.Data.SqlDbType.Int);
                Para[0].Value = tmp.ProjectID;
                Para[1] = new SqlParameter("@" + "LogincDepotID", System.Data.SqlDbType.Int);
                Para[1].Value = tmp.LogincDepotID;
                Para[2] = new SqlParameter("@" + "PhyDepotID", System.Data.SqlDbType.Int);
                Para[2].Value = tmp.PhyDepotID;
                Para[3] = new SqlParameter("@" + "R_ProjectName", System.Data.SqlDbType.VarChar, 100);
                Para[3].Value = tmp.R_ProjectName;
                Para[4] = new SqlParameter("@" + "R_ProjectCode", System.Data.SqlDbType.VarChar, 100);
                Para[4].Value = tmp.R_ProjectCode;
                Para[5] = new SqlParameter("@" + "R_LogicDepotName", System.Data.SqlDbType.VarChar, 100);
                Para[5].Value = tmp.R_LogicDepotName;
                Para[6] = new SqlParameter("@" + "R_PhyDepotName", System.Data.SqlDbType.VarChar, 100);
                Para[6].Value = tmp.R_PhyDepotName;
                // Declared as a decimal with precision 18 and scale 0, so R_ManagerID travels as a
                // whole number of up to 18 digits; the nullable flag, source column and row
                // version in this constructor only matter to a DataAdapter.
                Para[7] = new SqlParameter("@" + "R_ManagerID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_ManagerID", System.Data.DataRowVersion.Current, 0);
                Para[7].Value = tmp.R_ManagerID;
                Para[8] = new SqlParameter("@" + "R_ManagerName", System.Data.SqlDbType.VarChar, 100);
                Para[8].Value = tmp.R_ManagerName;
                Para[9] = new SqlParameter("@" + "R_LogicDepotPY", System.Data.SqlDbType.VarChar, 200);
                Para[9].Value = tmp.R_LogicDepotPY;
                Para[10] = new SqlParameter("@" + "R_PhyDepotPY", System.Data.SqlDbType.VarChar, 200);
                Para[10].Value = tmp.R_PhyDepotPY;
                Para[11] = new SqlParameter("@" + "R_ProjectPY", System.Data.SqlDbType.VarChar, 200);
                Para[11].Value = tmp.R_ProjectPY;
                Para[12] = new SqlParameter("@" + "R_ManagerPY", System.Data.SqlDbType.VarChar, 200);
                Para[12].Value = tmp.R_ManagerPY;
                // Holds the insert procedure's result set, whose first cell is taken as the new
                // key.
                System.Data.DataSet ds;
                try
                {
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), insert_procedurename, Para);
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    // Only SqlException is wrapped; any other exception from the helper reaches
                    // the caller unchanged.
                    throw (new Exception("插入新数据时错误:" + "过程" + insert_procedurename, (Exception)ex));
                }
                // If the DataSet is null or has no tables, neither the key nor the follow-up Edit
                // is applied.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Reads the first column of the first row as the key, e.g. a returned
                            // 57 sets ProjectDeptID to 57; a DBNull cell becomes an empty string
                            // and int.Parse throws FormatException.
                            tmp.ProjectDeptID = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs whenever a table came back, even with no rows, in which case the
                        // update goes out with the key the record already had.
                        Edit(tmp);
                    }
                }
            }
            
        }

        /// <summary>
        /// 更新列表中的所有数据
        /// </summary>
        public void UpdateAll()
        {
            // The loop works only because AddNew's Contains check keeps it from appending to this
            // list; a List changed during foreach throws InvalidOperationException.
            foreach (Stock_ProjectDepot tmp in list)
            {
                // Entries with IsChange false are skipped and never sent to the database.
                if (tmp.IsChange)
                {
                    // Both conditions are required: a record still flagged new but already holding
                    // a positive key goes down the update path instead of being inserted again.
                    if (tmp.IsNewData && tmp.ProjectDeptID <= 0)
                    {
                        AddNew(tmp);
                    }
                    else
                    {
                        //Apdate redundance data
                        tmp.UpdateRedundanceData();

                        // Same thirteen values as the insert, plus the key as the fourteenth
                        // parameter.
                        string update_procedurename = "Update_Stock_ProjectDepot";
                        SqlParameter[] Para;
                        Para = new SqlParameter[14];
                        Para[0] = new SqlParameter("@" + "ProjectID", System.Data.SqlDbType.Int);
                        Para[0].Value = tmp.ProjectID;
                        Para[1] = new SqlParameter("@" + "LogincDepotID", System.Data.SqlDbType.Int);
                        Para[1].Value = tmp.LogincDepotID;
                        Para[2] = new SqlParameter("@" + "PhyDepotID", System.Data.SqlDbType.Int);
                        Para[2].Value = tmp.PhyDepotID;
                        Para[3] = new SqlParameter("@" + "R_ProjectName", System.Data.SqlDbType.VarChar, 100);
                        Para[3].Value = tmp.R_ProjectName;
                        Para[4] = new SqlParameter("@" + "R_ProjectCode", System.Data.SqlDbType.VarChar, 100);
                        Para[4].Value = tmp.R_ProjectCode;
                        Para[5] = new SqlParameter("@" + "R_LogicDepotName", System.Data.SqlDbType.VarChar, 100);
                        Para[5].Value = tmp.R_LogicDepotName;
                        Para[6] = new SqlParameter("@" + "R_PhyDepotName", System.Data.SqlDbType.VarChar, 100);
                        Para[6].Value = tmp.R_PhyDepotName;
                        Para[7] = new SqlParameter("@" + "R_ManagerID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_ManagerID", System.Data.DataRowVersion.Current, 0);
                        Para[7].Value = tmp.R_ManagerID;
                        Para[8] = new SqlParameter("@" + "R_ManagerName", System.Data.SqlDbType.VarChar, 100);
                        Para[8].Value = tmp.R_ManagerName;
                        Para[9] = new SqlParameter("@" + "R_LogicDepotPY", System.Data.SqlDbType.VarChar, 200);
                        Para[9].Value = tmp.R_LogicDepotPY;
                        Para[10] = new SqlParameter("@" + "R_PhyDepotPY", System.Data.SqlDbType.VarChar, 200);
                        Para[10].Value = tmp.R_PhyDepotPY;
                        Para[11] = new SqlParameter("@" + "R_ProjectPY", System.Data.SqlDbType.VarChar, 200);
                        Para[11].Value = tmp.R_ProjectPY;
                        Para[12] = new SqlParameter("@" + "R_ManagerPY", System.Data.SqlDbType.VarChar, 200);
                        Para[12].Value = tmp.R_ManagerPY;
                        Para[13] = new SqlParameter("@" + "ProjectDeptID", System.Data.SqlDbType.Int);
                        // The key is given as a string, e.g. 57 as "57", and SqlClient converts it
                        // to the declared Int type when sending.
                        Para[13].Value = tmp.ProjectDeptID.ToString();
                        try
                        {
                            // The procedure's result is discarded, so an update that matches no
                            // row is not noticed here.
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), update_procedurename, Para);
                        }
                        catch (SqlException ex)
                        {
                            // The first failure stops the loop: earlier entries are already
                            // written, later ones are not.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ProjectDeptID, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获得符合条件的数据列表
        /// </summary>
        public List<Stock_ProjectDepot> GetData(string Where)
        {
            // Where is a raw SQL condition appended after "where 1=1 and" once double quotes are
            // stripped and it is trimmed, e.g. "ProjectID=3" gives "select * from
            // Stock_ProjectDepot where 1=1 and ProjectID=3".
            string sql = "";
            if (Where != null)
            {
                // A condition that is empty, only whitespace or only double quotes selects the
                // whole table, the same as null.
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sql = "select * from Stock_ProjectDepot where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sql = "select * from Stock_ProjectDepot  ";
                }
            }
            else
            {
                sql = "select * from Stock_ProjectDepot  ";
            }
            System.Data.DataSet ds;
            try
            {
                // Catches every exception type, unlike the procedure methods, and puts the full
                // SQL text in the message.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("读取数据列表时发生数据访问错误:" + "Where条件:" + sql, ex);
            }
            // Cleared only after the read succeeded, so a failing query leaves the previous
            // contents in place.
            list.Clear();

            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        Stock_ProjectDepot tmp;

                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each cell is turned into a string and passed through
                            // Comm.Config.NullProcess with a type name before parsing; a DBNull
                            // cell reaches NullProcess as an empty string, so whether parsing
                            // succeeds depends on what NullProcess returns for that type.
                            tmp = new Stock_ProjectDepot(int.Parse(Comm.Config.NullProcess("int", dr["ProjectDeptID"].ToString())));
                            tmp.ProjectID = int.Parse(Comm.Config.NullProcess("int", dr["ProjectID"].ToString()));
                            tmp.LogincDepotID = int.Parse(Comm.Config.NullProcess("int", dr["LogincDepotID"].ToString()));
                            tmp.PhyDepotID = int.Parse(Comm.Config.NullProcess("int", dr["PhyDepotID"].ToString()));
                            tmp.R_ProjectName = Comm.Config.NullProcess("string", dr["R_ProjectName"].ToString());
                            tmp.R_ProjectCode = Comm.Config.NullProcess("string", dr["R_ProjectCode"].ToString());
                            tmp.R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString());
                            tmp.R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            // Parsed as decimal, matching the Decimal parameter used when
                            // R_ManagerID is written.
                            tmp.R_ManagerID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_ManagerID"].ToString()));
                            tmp.R_ManagerName = Comm.Config.NullProcess("string", dr["R_ManagerName"].ToString());
                            tmp.R_LogicDepotPY = Comm.Config.NullProcess("string", dr["R_LogicDepotPY"].ToString());
                            tmp.R_PhyDepotPY = Comm.Config.NullProcess("string", dr["R_PhyDepotPY"].ToString());
                            tmp.R_ProjectPY = Comm.Config.NullProcess("string", dr["R_ProjectPY"].ToString());
                            tmp.R_ManagerPY = Comm.Config.NullProcess("string", dr["R_ManagerPY"].ToString());
                            list.Add(tmp);
                        }
                    }
                }
            }
            // Returns the shared field, so a later GetData call on this instance changes the list
            // this caller holds.
            return list;
        }

        /// <summary>
        /// 获得分页的符合条件的数据列表
        /// </summary>
        public List<Stock_ProjectDepot> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // ROW_NUMBER needs an ORDER BY inside OVER, so a null, blank or quotes-only OrderBy
            // falls back to ordering by ProjectDeptID.
            string sqlorderby = "";
            if (OrderBy != null)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    sqlorderby = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    sqlorderby = " Order by ProjectDeptID  ";
                }
            }
            else
            {
                sqlorderby = " Order by ProjectDeptID  ";
            }
            string sql = "";
            string sqlcount = "";
            // Here sql holds only the condition that goes into the inner query; sqlcount is a
            // complete count query with the same filter.
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sql = "  1=1 and " + Where.Replace("\"", "").Trim();
                    sqlcount = "select count(*) from Stock_ProjectDepot where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sql = " 1=1 ";
                    sqlcount = "select count(*) from Stock_ProjectDepot  ";
                }
            }
            else
            {
                sql = " 1=1 ";
                sqlcount = "select count(*) from Stock_ProjectDepot  ";
            }
            System.Data.DataSet ds;
            try
            {
                // The count runs first because the page clamping below depends on the total.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlcount);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("读取数据列表时发生数据访问错误:" + "Where条件:" + sqlcount, ex);
            }

            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // If the count returns no row, TotalRecordCount keeps whatever value the
                        // caller passed in.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal iPageBegin = 0;
            // PageSize and PageIndex are passed by value, so these defaults (10 and 1) and the
            // clamping below are not reported back to the caller.
            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // A page past the end is moved to the last page: with 25 rows and PageSize 10,
            // PageIndex 5 gives 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25 / 10 + 1 = 3;
            // with 20 rows it becomes 20 / 10 = 2.
            if ((PageIndex * PageSize) > TotalRecordCount)
            {
                if ((TotalRecordCount % PageSize) == 0)
                {
                    PageIndex = (TotalRecordCount) / PageSize;
                }
                else
                {
                    PageIndex = (TotalRecordCount) / PageSize + 1;
                }
            }
            // Number of rows before the page, e.g. page 3 of size 10 gives 20.
            iPageBegin = (decimal)((PageIndex - 1) * PageSize);
            // With zero rows the clamp above sets PageIndex to 0, giving (0 - 1) * 10 = -10, which
            // is raised to 0 here so the first page is requested.
            if (iPageBegin < 0)
            {
                iPageBegin = 0;
            }
            // Numbers the filtered rows in the chosen order and keeps RowNumber between offset + 1
            // and offset + PageSize, with the sums done by SQL Server, e.g. "Between 20+1 and 20 +
            // 10" selects rows 21 to 30; the extra RowNumber column is ignored by the mapping
            // below.
            sql = "select  * from (select *,(ROW_NUMBER() over (" + sqlorderby + ")) as RowNumber from Stock_ProjectDepot where " + sql +" ) a where a.RowNumber Between " + (iPageBegin) + "+1 and " + (iPageBegin) + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("读取数据列表时发生数据访问错误:" + "Where条件:" + sql, ex);
            }
            // As in the other overload, the list is replaced only after the page query succeeded.
            list.Clear();

            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        Stock_ProjectDepot tmp;

                        foreach (DataRow dr in dt.Rows)
                        {
                            tmp = new Stock_ProjectDepot(int.Parse(Comm.Config.NullProcess("int", dr["ProjectDeptID"].ToString())));
                            tmp.ProjectID = int.Parse(Comm.Config.NullProcess("int", dr["ProjectID"].ToString()));
                            tmp.LogincDepotID = int.Parse(Comm.Config.NullProcess("int", dr["LogincDepotID"].ToString()));
                            tmp.PhyDepotID = int.Parse(Comm.Config.NullProcess("int", dr["PhyDepotID"].ToString()));
                            tmp.R_ProjectName = Comm.Config.NullProcess("string", dr["R_ProjectName"].ToString());
                            tmp.R_ProjectCode = Comm.Config.NullProcess("string", dr["R_ProjectCode"].ToString());
                            tmp.R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString());
                            tmp.R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            tmp.R_ManagerID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_ManagerID"].ToString()));
                            tmp.R_ManagerName = Comm.Config.NullProcess("string", dr["R_ManagerName"].ToString());
                            tmp.R_LogicDepotPY = Comm.Config.NullProcess("string", dr["R_LogicDepotPY"].ToString());
                            tmp.R_PhyDepotPY = Comm.Config.NullProcess("string", dr["R_PhyDepotPY"].ToString());
                            tmp.R_ProjectPY = Comm.Config.NullProcess("string", dr["R_ProjectPY"].ToString());
                            tmp.R_ManagerPY = Comm.Config.NullProcess("string", dr["R_ManagerPY"].ToString());
                            list.Add(tmp);
                        }
                    }
                }
            }
            // The same shared list, now holding at most PageSize records.
            return list;
        }

        /// <summary>
        /// 从列表中删除一个数据并在数据库中做删除标记
        /// </summary>
        public void Remove(Stock_ProjectDepot tmp)
        {
            // The entry leaves the list before the database call, so it stays removed even if the
            // delete then throws; a record not in the list is ignored by List.Remove.
            list.Remove(tmp);
            // A record still flagged new has no stored row, so only the in-memory removal happens.
            if (!tmp.IsNewData)  //在数据库中删除
            {
                string delete_procedurename = "Delete_Stock_ProjectDepot";
                SqlParameter[] Para;
                Para = new SqlParameter[1];
                Para[0] = new SqlParameter("@" + "ProjectDeptID", System.Data.SqlDbType.Int);
                Para[0].Value = tmp.ProjectDeptID;
                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), delete_procedurename, Para);
                }
                catch (SqlException ex)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ProjectDeptID, ex);
                }
            }
        }

        #region 存储过程
        /// <summary>
        /// 打开数据集
        /// </summary>
        public static DataSet Open(string Where)
        {
            // The condition goes to the procedure as a VarChar parameter of up to 7000 characters
            // instead of being spliced into SQL here.
            string procedurename = "Select_Stock_ProjectDepot";
            DataSet ds;
            SqlParameter[] Para;
            Para = new SqlParameter[1];
            Para[0] = new SqlParameter("@" + "Where", System.Data.SqlDbType.VarChar, 7000);
            Para[0].Value = Where;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedurename, Para);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:" + "Where条件:" + Where, ex);
            }
            // Any DataSet with at least one table is returned, even when that table has no rows.
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    return ds;
                }
            }
            // Null means the helper returned nothing or a DataSet with no tables; callers must
            // check for it.
            return null;
        }

        /// <summary>
        /// 打开一个数据对象
        /// </summary>
        public static Stock_ProjectDepot OpenOne(int KeyID)
        {
            // Looks up one record by key and maps only the first row if several come back.
            string procedurename = "SelectOne_Stock_ProjectDepot";
            DataSet ds;
            SqlParameter[] Para;
            Para = new SqlParameter[1];
            Para[0] = new SqlParameter("@" + "ProjectDeptID", System.Data.SqlDbType.Int);
            Para[0].Value = KeyID;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedurename, Para);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开一个数据时发生错误：" + "ProjectDeptID:" + KeyID, ex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        Stock_ProjectDepot tmp;
                        tmp = new Stock_ProjectDepot(int.Parse(Comm.Config.NullProcess("int", dr["ProjectDeptID"].ToString())));
                        tmp.ProjectID = int.Parse(Comm.Config.NullProcess("int", dr["ProjectID"].ToString()));
                        tmp.LogincDepotID = int.Parse(Comm.Config.NullProcess("int", dr["LogincDepotID"].ToString()));
                        tmp.PhyDepotID = int.Parse(Comm.Config.NullProcess("int", dr["PhyDepotID"].ToString()));
                        tmp.R_ProjectName = Comm.Config.NullProcess("string", dr["R_ProjectName"].ToString());
                        tmp.R_ProjectCode = Comm.Config.NullProcess("string", dr["R_ProjectCode"].ToString());
                        tmp.R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString());
                        tmp.R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                        tmp.R_ManagerID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_ManagerID"].ToString()));
                        tmp.R_ManagerName = Comm.Config.NullProcess("string", dr["R_ManagerName"].ToString());
                        tmp.R_LogicDepotPY = Comm.Config.NullProcess("string", dr["R_LogicDepotPY"].ToString());
                        tmp.R_PhyDepotPY = Comm.Config.NullProcess("string", dr["R_PhyDepotPY"].ToString());
                        tmp.R_ProjectPY = Comm.Config.NullProcess("string", dr["R_ProjectPY"].ToString());
                        tmp.R_ManagerPY = Comm.Config.NullProcess("string", dr["R_ManagerPY"].ToString());
                        return tmp;
                    }
                }
            }
            // Null when no row matched the key.
            return null;
        }

        /// <summary>
        /// 根据主键删除一个数据对象
        /// </summary>
        public static void Del(int KeyID)
        {
            // Same delete procedure that Remove uses, but no list is touched.
            string procedurename = "Delete_Stock_ProjectDepot";
            SqlParameter[] Para;
            Para = new SqlParameter[1];
            Para[0] = new SqlParameter("@" + "ProjectDeptID", System.Data.SqlDbType.Int);
            Para[0].Value = KeyID;
            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedurename, Para);
            }
            catch (SqlException ex)
            {
                throw new Exception("删除数据的时候发生SQL错误：" + "ProjectDeptID:" + KeyID, ex);
            }
        }

        /// <summary>
        /// 根据主键删除一个数据对象
        /// </summary>
        public static void Del(Stock_ProjectDepot tmp)
        {
            // Uses only the key, without checking IsNewData, so an unsaved record's key is sent as
            // it stands.
            Del(tmp.ProjectDeptID);
        }

        /// <summary>
        /// 更新一个数据对象
        /// </summary>
        public static void Edit(Stock_ProjectDepot tmp)
        {
            //Apdate redundance data
            tmp.UpdateRedundanceData();
            
            // Called by AddNew and Add right after an insert as well as directly by callers; it
            // sends all thirteen values plus the key, like UpdateAll's update path.
            string update_procedurename = "Update_Stock_ProjectDepot";
            if (tmp != null)
            {
                SqlParameter[] Para;
                Para = new SqlParameter[14];
                Para[0] = new SqlParameter("@" + "ProjectID", System.Data.SqlDbType.Int);
                Para[0].Value = tmp.ProjectID;
                Para[1] = new SqlParameter("@" + "LogincDepotID", System.Data.SqlDbType.Int);
                Para[1].Value = tmp.LogincDepotID;
                Para[2] = new SqlParameter("@" + "PhyDepotID", System.Data.SqlDbType.Int);
                Para[2].Value = tmp.PhyDepotID;
                Para[3] = new SqlParameter("@" + "R_ProjectName", System.Data.SqlDbType.VarChar, 100);
                Para[3].Value = tmp.R_ProjectName;
                Para[4] = new SqlParameter("@" + "R_ProjectCode", System.Data.SqlDbType.VarChar, 100);
                Para[4].Value = tmp.R_ProjectCode;
                Para[5] = new SqlParameter("@" + "R_LogicDepotName", System.Data.SqlDbType.VarChar, 100);
                Para[5].Value = tmp.R_LogicDepotName;
                Para[6] = new SqlParameter("@" + "R_PhyDepotName", System.Data.SqlDbType.VarChar, 100);
                Para[6].Value = tmp.R_PhyDepotName;
                Para[7] = new SqlParameter("@" + "R_ManagerID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_ManagerID", System.Data.DataRowVersion.Current, 0);
                Para[7].Value = tmp.R_ManagerID;
                Para[8] = new SqlParameter("@" + "R_ManagerName", System.Data.SqlDbType.VarChar, 100);
                Para[8].Value = tmp.R_ManagerName;
                Para[9] = new SqlParameter("@" + "R_LogicDepotPY", System.Data.SqlDbType.VarChar, 200);
                Para[9].Value = tmp.R_LogicDepotPY;
                Para[10] = new SqlParameter("@" + "R_PhyDepotPY", System.Data.SqlDbType.VarChar, 200);
                Para[10].Value = tmp.R_PhyDepotPY;
                Para[11] = new SqlParameter("@" + "R_ProjectPY", System.Data.SqlDbType.VarChar, 200);
                Para[11].Value = tmp.R_ProjectPY;
                Para[12] = new SqlParameter("@" + "R_ManagerPY", System.Data.SqlDbType.VarChar, 200);
                Para[12].Value = tmp.R_ManagerPY;
                Para[13] = new SqlParameter("@" + "ProjectDeptID", System.Data.SqlDbType.Int);
                // As in UpdateAll, the key is passed as a string and converted to Int by
                // SqlClient.
                Para[13].Value = tmp.ProjectDeptID.ToString();
                try
                {
                    // Result discarded; only SqlException is wrapped, with the key in the message.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), update_procedurename, Para);
                }
                catch (SqlException ex)
                {
                    throw new Exception("更新数据的时候发生错误：" + "ProjectDeptID:" + tmp.ProjectDeptID, ex);
                }
            }
        }

        /// <summary>
        /// 加入一个数据对象
        /// </summary>
        public static void Add(Stock_ProjectDepot tmp)
        {
            // Static counterpart of AddNew: it inserts without adding the record to any list, and
            // ignores records whose IsNewData is false.
            string insert_procedurename = "Insert_Stock_ProjectDepot";
            if (tmp.IsNewData)
            {
                System.Data.DataSet ds;
                SqlParameter[] Para;
                Para = new SqlParameter[13];
                Para[0] = new SqlParameter("@" + "ProjectID", System.Data.SqlDbType.Int);
                Para[0].Value = tmp.ProjectID;
                Para[1] = new SqlParameter("@" + "LogincDepotID", System.Data.SqlDbType.Int);
                Para[1].Value = tmp.LogincDepotID;
                Para[2] = new SqlParameter("@" + "PhyDepotID", System.Data.SqlDbType.Int);
                Para[2].Value = tmp.PhyDepotID;
                Para[3] = new SqlParameter("@" + "R_ProjectName", System.Data.SqlDbType.VarChar, 100);
                Para[3].Value = tmp.R_ProjectName;
                Para[4] = new SqlParameter("@" + "R_ProjectCode", System.Data.SqlDbType.VarChar, 100);
                Para[4].Value = tmp.R_ProjectCode;
                Para[5] = new SqlParameter("@" + "R_LogicDepotName", System.Data.SqlDbType.VarChar, 100);
                Para[5].Value = tmp.R_LogicDepotName;
                Para[6] = new SqlParameter("@" + "R_PhyDepotName", System.Data.SqlDbType.VarChar, 100);
                Para[6].Value = tmp.R_PhyDepotName;
                Para[7] = new SqlParameter("@" + "R_ManagerID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_ManagerID", System.Data.DataRowVersion.Current, 0);
                Para[7].Value = tmp.R_ManagerID;
                Para[8] = new SqlParameter("@" + "R_ManagerName", System.Data.SqlDbType.VarChar, 100);
                Para[8].Value = tmp.R_ManagerName;
                Para[9] = new SqlParameter("@" + "R_LogicDepotPY", System.Data.SqlDbType.VarChar, 200);
                Para[9].Value = tmp.R_LogicDepotPY;
                Para[10] = new SqlParameter("@" + "R_PhyDepotPY", System.Data.SqlDbType.VarChar, 200);
                Para[10].Value = tmp.R_PhyDepotPY;
                Para[11] = new SqlParameter("@" + "R_ProjectPY", System.Data.SqlDbType.VarChar, 200);
                Para[11].Value = tmp.R_ProjectPY;
                Para[12] = new SqlParameter("@" + "R_ManagerPY", System.Data.SqlDbType.VarChar, 200);
                Para[12].Value = tmp.R_ManagerPY;
                try
                {
                    // The insert's first result set supplies the new key, as in AddNew.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), insert_procedurename, Para);
                }
                catch (SqlException ex)
                {
                    throw new Exception("增加数据的时候发生错误：" + "过程=" + insert_procedurename, ex);
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Same key read as AddNew, e.g. a returned 58 sets ProjectDeptID to
                            // 58; a non-numeric or DBNull cell makes int.Parse throw.
                            tmp.ProjectDeptID = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs whenever a table came back, so the inserted row is immediately
                        // updated with the same values and its new key.
                        Edit(tmp);
                    }
                }
            }
        }
        #endregion
    }
}
