/*
 * Persists transport plans (CJ_TransPlan) to the database. The instance methods keep an in-memory
 * list: each read replaces its contents, and each write keeps it in step. The static methods act
 * on a single row, by key or by object, and never touch a list. Reads use the Select_/SelectOne_
 * stored procedures, or, for paging, SQL text built here and run through DBHelper.ReadData; each
 * row becomes an object field by field through Config.NullProcess and a Parse call. Inserts read
 * the new TPID back from the procedure's result and then call Edit, so a new row is written twice,
 * the second time after UpdateRedundanceData. A SqlException from a procedure is rethrown as a
 * plain Exception that names the procedure, condition or key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Comm;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
namespace ZENRERIX
{
    /// <summary>
    /// 运输计划数据集合类: 实现相关的集合操作和数据访问操作
    /// </summary>
    public class CJ_TransPlanOP
    {
        //内部数据列表
        private List<CJ_TransPlan> list = new List<CJ_TransPlan>();

        /// <summary>
        /// 返回内部数据列表
        /// </summary>
        public List<CJ_TransPlan> List
        {
            // Hands out the field itself, not a copy, so a caller holding this reference sees
            // every later Clear and refill done by GetData.
            get
            {
                return list;
            }
        }

        /// <summary>
        /// 添加一个运输计划到内部列表,并且增加到数据库中
        /// </summary>
        /// <param name="tmp">全局唯一的运输计划对象</param>
        public void AddNew(CJ_TransPlan tmp)
        {
            // Objects not flagged as new are ignored entirely: they are neither inserted nor added
            // to the list.
            if (tmp.IsNewData == true)
            {
                // The object joins the list before the insert runs, so it is still in the list if
                // the procedure throws. The Contains check also stops UpdateAll, which passes
                // items already in the list, from adding a duplicate while it enumerates the list.
                if (!list.Contains(tmp)) list.Add(tmp);
                string proc = "Insert_CJ_TransPlan";
                DataSet ds;
                // The insert sends 16 values and no TPID; the key comes back from the procedure
                // instead.
                SqlParameter[] spr = new SqlParameter[16];

                // IDs are declared as decimal with precision 18 and scale 0, so they travel as
                // whole numbers of up to 18 digits.
                spr[0] = new SqlParameter("@ClientID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ClientID", DataRowVersion.Current, 0);
                spr[0].Value = tmp.ClientID;
                spr[1] = new SqlParameter("@RegDate", SqlDbType.DateTime);
                spr[1].Value = tmp.RegDate;
                spr[2] = new SqlParameter("@PreSendDate", SqlDbType.DateTime);
                spr[2].Value = tmp.PreSendDate;
                spr[3] = new SqlParameter("@SellMemberID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "SellMemberID", DataRowVersion.Current, 0);
                spr[3].Value = tmp.SellMemberID;
                spr[4] = new SqlParameter("@IsDel", SqlDbType.Int);
                spr[4].Value = tmp.IsDel;
                spr[5] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
                spr[5].Value = tmp.Code;
                spr[6] = new SqlParameter("@R_ClientName", SqlDbType.VarChar, 200);
                spr[6].Value = tmp.R_ClientName;
                spr[7] = new SqlParameter("@R_SellMemberName", SqlDbType.VarChar, 200);
                spr[7].Value = tmp.R_SellMemberName;
                spr[8] = new SqlParameter("@R_LinkID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "R_LinkID", DataRowVersion.Current, 0);
                spr[8].Value = tmp.R_LinkID;
                spr[9] = new SqlParameter("@R_LinkName", SqlDbType.VarChar, 200);
                spr[9].Value = tmp.R_LinkName;
                spr[10] = new SqlParameter("@R_LinkInfo", SqlDbType.VarChar, 200);
                spr[10].Value = tmp.R_LinkInfo;
                spr[11] = new SqlParameter("@CancalType", SqlDbType.VarChar, 200);
                spr[11].Value = tmp.CancalType;
                spr[12] = new SqlParameter("@CancalReson", SqlDbType.VarChar, 2000);
                spr[12].Value = tmp.CancalReson;
                spr[13] = new SqlParameter("@IsEnd", SqlDbType.Int);
                spr[13].Value = tmp.IsEnd;
                spr[14] = new SqlParameter("@RegMember", SqlDbType.UniqueIdentifier);
                spr[14].Value = tmp.RegMember;
                spr[15] = new SqlParameter("@IsExec", SqlDbType.Int);
                spr[15].Value = tmp.IsExec;
                try
                {
                    // Only SqlException is wrapped below; any other exception from DBHelper passes
                    // through unchanged.
                    ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
                }
                catch (SqlException ex)
                {
                    throw new Exception("插入新数据时错误:过程" + proc + "", ex);
                }

                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first result row is taken as the new key. If
                            // the procedure returns no row, TPID keeps its old value, yet Edit
                            // still runs with it.
                            tmp.TPID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs Update_CJ_TransPlan on the freshly inserted row after refreshing
                        // the redundant fields. If the result has no tables at all, this second
                        // write is skipped.
                        Edit(tmp);

                    }

                }
            }
        }

        /// <summary>
        /// 更新内部每个对象的修改到数据库中
        /// </summary>
        public void UpdateAll()
        {
            // Visits every object in the list, but writes only those whose IsChange is true.
            foreach (CJ_TransPlan tmp in list)
            {
                //如果该对象发生了变化,则进行数据更新
                if (tmp.IsChange == true)
                {
                    // Only an object that is both new and still without a positive key is
                    // inserted. A new object that already has a TPID greater than 0 takes the
                    // update path instead.
                    if (tmp.IsNewData && tmp.TPID <= 0)
                    {
                        // Safe to call inside this foreach, because AddNew's Contains check leaves
                        // the list unchanged for an object taken from it.
                        AddNew(tmp);
                    }
                    else
                    {
                        //根据外键更新相关的冗余字段
                        tmp.UpdateRedundanceData();
                        string proc = "Update_CJ_TransPlan";
                        // The update sends the same 16 values as the insert, plus TPID as the 17th
                        // to identify the row.
                        SqlParameter[] spr = new SqlParameter[17];

                        spr[0] = new SqlParameter("@ClientID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ClientID", DataRowVersion.Current, 0);
                        spr[0].Value = tmp.ClientID;
                        spr[1] = new SqlParameter("@RegDate", SqlDbType.DateTime);
                        spr[1].Value = tmp.RegDate;
                        spr[2] = new SqlParameter("@PreSendDate", SqlDbType.DateTime);
                        spr[2].Value = tmp.PreSendDate;
                        spr[3] = new SqlParameter("@SellMemberID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "SellMemberID", DataRowVersion.Current, 0);
                        spr[3].Value = tmp.SellMemberID;
                        spr[4] = new SqlParameter("@IsDel", SqlDbType.Int);
                        spr[4].Value = tmp.IsDel;
                        spr[5] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
                        spr[5].Value = tmp.Code;
                        spr[6] = new SqlParameter("@R_ClientName", SqlDbType.VarChar, 200);
                        spr[6].Value = tmp.R_ClientName;
                        spr[7] = new SqlParameter("@R_SellMemberName", SqlDbType.VarChar, 200);
                        spr[7].Value = tmp.R_SellMemberName;
                        spr[8] = new SqlParameter("@R_LinkID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "R_LinkID", DataRowVersion.Current, 0);
                        spr[8].Value = tmp.R_LinkID;
                        spr[9] = new SqlParameter("@R_LinkName", SqlDbType.VarChar, 200);
                        spr[9].Value = tmp.R_LinkName;
                        spr[10] = new SqlParameter("@R_LinkInfo", SqlDbType.VarChar, 200);
                        spr[10].Value = tmp.R_LinkInfo;
                        spr[11] = new SqlParameter("@CancalType", SqlDbType.VarChar, 200);
                        spr[11].Value = tmp.CancalType;
                        spr[12] = new SqlParameter("@CancalReson", SqlDbType.VarChar, 2000);
                        spr[12].Value = tmp.CancalReson;
                        spr[13] = new SqlParameter("@IsEnd", SqlDbType.Int);
                        spr[13].Value = tmp.IsEnd;
                        spr[14] = new SqlParameter("@RegMember", SqlDbType.UniqueIdentifier);
                        spr[14].Value = tmp.RegMember;
                        spr[15] = new SqlParameter("@IsExec", SqlDbType.Int);
                        spr[15].Value = tmp.IsExec;
                        spr[16] = new SqlParameter("@TPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "TPID", DataRowVersion.Current, 0);
                        // The key is assigned as its string form; SqlClient converts it to the
                        // declared Decimal type when the command runs.
                        spr[16].Value = tmp.TPID.ToString();
                        try
                        {
                            DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
                        }
                        catch (SqlException ex)
                        {
                            // The wrapped message carries the key of the failing row. Objects
                            // later in the list are not written once one update throws.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.TPID + "", ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按条件打开数据列表到内部对象
        /// </summary>
        /// <param name="Where">sql条件语句</param>
        ///<returns>返回内部对象数据列表</returns>
        public List<CJ_TransPlan> GetData(string Where)
        {
            // Loads the plans that match a condition text passed whole to the Select_CJ_TransPlan
            // procedure, in a VarChar(7000) parameter.
            string proc = "Select_CJ_TransPlan";
            DataSet ds;
            SqlParameter[] spr = new SqlParameter[1];
            spr[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            spr[0].Value = Where;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
            }
            catch (SqlException ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, ex);
            }
            // The list is cleared only after the read has succeeded, so a failing query leaves the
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
                            // Every column goes through Config.NullProcess with a type name and
                            // then through the matching Parse or Guid constructor. A value that
                            // the parse rejects throws FormatException, and the rows read so far
                            // stay in the list.
                            CJ_TransPlan tmp = new CJ_TransPlan(decimal.Parse(Config.NullProcess("decimal", dr["TPID"].ToString())));
                            tmp.ClientID = decimal.Parse(Config.NullProcess("decimal", dr["ClientID"].ToString()));
                            tmp.RegDate = DateTime.Parse(Config.NullProcess("DateTime", dr["RegDate"].ToString()));
                            tmp.PreSendDate = DateTime.Parse(Config.NullProcess("DateTime", dr["PreSendDate"].ToString()));
                            tmp.SellMemberID = decimal.Parse(Config.NullProcess("decimal", dr["SellMemberID"].ToString()));
                            tmp.IsDel = int.Parse(Config.NullProcess("int", dr["IsDel"].ToString()));
                            tmp.Code = Config.NullProcess("string", dr["Code"].ToString());
                            tmp.R_ClientName = Config.NullProcess("string", dr["R_ClientName"].ToString());
                            tmp.R_SellMemberName = Config.NullProcess("string", dr["R_SellMemberName"].ToString());
                            tmp.R_LinkID = decimal.Parse(Config.NullProcess("decimal", dr["R_LinkID"].ToString()));
                            tmp.R_LinkName = Config.NullProcess("string", dr["R_LinkName"].ToString());
                            tmp.R_LinkInfo = Config.NullProcess("string", dr["R_LinkInfo"].ToString());
                            tmp.CancalType = Config.NullProcess("string", dr["CancalType"].ToString());
                            tmp.CancalReson = Config.NullProcess("string", dr["CancalReson"].ToString());
                            tmp.IsEnd = int.Parse(Config.NullProcess("int", dr["IsEnd"].ToString()));
                            tmp.RegMember = new Guid(Config.NullProcess("Guid", dr["RegMember"].ToString()));
                            tmp.IsExec = int.Parse(Config.NullProcess("int", dr["IsExec"].ToString()));
                            list.Add(tmp);
                        }


                    }
                }
            }
            // Returns the same list instance that the List property exposes, not a new collection.
            return list;
        }

        //分页辅助函数

        /// <summary>
        /// 分页访问函数
        /// </summary>
        /// <param name="Where">指定的Sql查询条件语句,如果没有则为""字符串(包括加上Where的语句,不要"Where"字符串)</param>
        /// <param name="OrderBy">排序语句(包括OrderBy的语句,不要“Order By”字符串) </param>
        /// <param name="PageSize">每页的记录条数</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="TotalRecordCount">输出的总记录条数</param>
        ///<returns>返回查询到的数据对象集合</returns>
        public List<CJ_TransPlan> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            //首先确定排序语句
            string order;
            // Double quotes are stripped from the sort text, and only text that still has content
            // after trimming replaces the default sort by TPID.
            if (OrderBy != null && OrderBy.Replace("\"", "").Trim().Length > 0)
            {
                order = " Order by " + OrderBy.Replace("\"", "").Trim();
            }
            else
            {
                order = " Order by TPID  ";
            }
            //计算查询语句
            string where;
            string query;
            // A non-empty condition is prefixed with "1=1 and " for both the count query and the
            // page query. An empty one leaves where blank, which later selects the unfiltered
            // query shape.
            if (Where != null && Where.Replace("\"", "").Trim().Length > 0)
            {
                where = @"  1=1 and " + Where.Replace("\"", "").Trim();
                // Counts the matching rows first, so the requested page index can be clamped to
                // pages that actually exist.
                query = "select count(*) from CJ_TransPlan where 1=1 and " + Where.Replace("\"", "").Trim();
            }
            else
            {
                where = "";
                query = "select count(*) from CJ_TransPlan  ";
            }

            //获取满足指定条件的总数量,如果直接获取数据会占用太多资源
            DataSet dsCount;
            try
            {
                // Unlike the procedure-based reads, this path catches every exception, not only
                // SqlException, and wraps it with the SQL text that failed.
                dsCount = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.ConnectString), query);
            }
            catch (Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + query + "", e);
            }
            if (null != dsCount)
            {
                if (dsCount.Tables.Count > 0)
                {
                    if (dsCount.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is a ref parameter. If the count query returns no row,
                        // it keeps whatever value the caller passed in.
                        TotalRecordCount = int.Parse(dsCount.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            //计算分页语句
            decimal topnum = 0;
            // A page size of 0 or less falls back to 10, and a page index of 0 or less falls back
            // to 1.
            if (!(PageSize > 0))
            {
                PageSize = 10;
            }
            if (!(PageIndex > 0))
            {
                PageIndex = 1;
            }

            // A page past the end is moved back to the last page. For example, with 25 rows,
            // PageSize 10 and PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25 / 10 +
            // 1 = 3.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                if (TotalRecordCount % PageSize == 0)
                {
                    // When the rows divide evenly, the last page is the quotient. For example, 20
                    // rows of 10 requested at page 3 gives page 2. With 0 rows this yields page 0.
                    PageIndex = TotalRecordCount / PageSize;
                }
                else
                {
                    PageIndex = TotalRecordCount / PageSize + 1;
                }
            }
            // For the example of page 3 with size 10, 20 rows are skipped, and the page query then
            // returns rows 21 to 25.
            topnum = (PageIndex - 1) * PageSize;//跳过前面各页的行数,从当前页第一行开始取记录

            // This guards the empty-table case. With TotalRecordCount 0, PageIndex was set to 0
            // above, so (0 - 1) * 10 = -10 would otherwise be written into the TOP clause.
            if (topnum < 0)
            {
                topnum = 0;
            }
            // The page is taken as the top PageSize rows whose TPID is not among the first topnum
            // TPIDs under the same ordering. The filter is applied both inside the subquery and to
            // the outer query, so skipped and returned rows come from the same filtered set.
            if (where.Length == 0)
            {
                where = @"select top " + PageSize + @" * from CJ_TransPlan where TPID not in (select top " + topnum + " TPID from CJ_TransPlan " + order + " )  " + order + " ";
            }
            else
            {
                where = @"select top " + PageSize + @" * from CJ_TransPlan where TPID not in (select top " + topnum + " TPID from CJ_TransPlan where " + where + order + " ) and (" + where + ")" + order + " ";
            }


            //获取指定的分页的数据集
            DataSet ds;
            try
            {
                // Runs the built page query as plain SQL text on a new connection from
                // DBHelper.CreateDataConnection, not through a stored procedure.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.ConnectString), where);
            }
            catch (Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + where + "", e);
            }
            // As in the other GetData, the list is replaced only after the page read succeeds. It
            // then holds just the rows of this one page.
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
                            CJ_TransPlan tmp = new CJ_TransPlan(decimal.Parse(Config.NullProcess("decimal", dr["TPID"].ToString())));
                            tmp.ClientID = decimal.Parse(Config.NullProcess("decimal", dr["ClientID"].ToString()));
                            tmp.RegDate = DateTime.Parse(Config.NullProcess("DateTime", dr["RegDate"].ToString()));
                            tmp.PreSendDate = DateTime.Parse(Config.NullProcess("DateTime", dr["PreSendDate"].ToString()));
                            tmp.SellMemberID = decimal.Parse(Config.NullProcess("decimal", dr["SellMemberID"].ToString()));
                            tmp.IsDel = int.Parse(Config.NullProcess("int", dr["IsDel"].ToString()));
                            tmp.Code = Config.NullProcess("string", dr["Code"].ToString());
                            tmp.R_ClientName = Config.NullProcess("string", dr["R_ClientName"].ToString());
                            tmp.R_SellMemberName = Config.NullProcess("string", dr["R_SellMemberName"].ToString());
                            tmp.R_LinkID = decimal.Parse(Config.NullProcess("decimal", dr["R_LinkID"].ToString()));
                            tmp.R_LinkName = Config.NullProcess("string", dr["R_LinkName"].ToString());
                            tmp.R_LinkInfo = Config.NullProcess("string", dr["R_LinkInfo"].ToString());
                            tmp.CancalType = Config.NullProcess("string", dr["CancalType"].ToString());
                            tmp.CancalReson = Config.NullProcess("string", dr["CancalReson"].ToString());
                            tmp.IsEnd = int.Parse(Config.NullProcess("int", dr["IsEnd"].ToString()));
                            tmp.RegMember = new Guid(Config.NullProcess("Guid", dr["RegMember"].ToString()));
                            tmp.IsExec = int.Parse(Config.NullProcess("int", dr["IsExec"].ToString()));
                            list.Add(tmp);
                        }
                    }
                }
            }
            // The caller gets the shared list. TotalRecordCount and the clamping above tell how
            // that page relates to the whole result.
            return list;
        }

        /// <summary>
        /// 从内部列表移除一个运输计划对象
        /// </summary>
        /// <param name="tmp">全局唯一的运输计划对象</param>
        public void Remove(CJ_TransPlan tmp)
        {
            // The object leaves the list first. List.Remove simply returns false when the object
            // was not there, and the delete below still runs.
            list.Remove(tmp);
            // An object still flagged as new has no row to delete, so for it the call only affects
            // the list.
            if (tmp.IsNewData == false)
            {
                //进行删除
                string proc = "Delete_CJ_TransPlan";
                SqlParameter[] spr = new SqlParameter[1];
                spr[0] = new SqlParameter("@TPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "TPID", DataRowVersion.Current, 0);
                spr[0].Value = tmp.TPID;
                try
                {
                    // The result of the delete procedure is ignored. Only a SqlException surfaces,
                    // wrapped with the key.
                    DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
                }
                catch (SqlException ex)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.TPID + "", ex);
                }
            }
        }


        /// <summary>
        /// 打开符合条件的数据集,将数据作为内存数据集返回.
        /// </summary>
        /// <param name="Where">sql条件查询语句</param>
        /// <returns>返回符合条件的数据内存集</returns>
        public static DataSet Open(string Where)
        {
            // Runs the same condition procedure as GetData, but hands back the raw DataSet and
            // leaves every list alone.
            string proc = "Select_CJ_TransPlan";
            DataSet ds;
            SqlParameter[] spr = new SqlParameter[1];
            spr[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            spr[0].Value = Where;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    // A DataSet with at least one table is returned even if that table has no
                    // rows. Only a null result or one with no tables gives null.
                    return ds;
                }
            }
            return null;
        }

        /// <summary>
        /// 打开一个指定数据ID的运输计划对象
        /// </summary>
        /// <param name="KeyID">主键ID</param>
        /// <returns>返回找到的运输计划对象</returns>
        public static CJ_TransPlan OpenOne(decimal KeyID)
        {
            // Looks up a single row by primary key through SelectOne_CJ_TransPlan.
            string proc = "SelectOne_CJ_TransPlan";
            DataSet ds;
            SqlParameter[] spr = new SqlParameter[1];
            spr[0] = new SqlParameter("@TPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "TPID", DataRowVersion.Current, 0);
            spr[0].Value = KeyID;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开一个数据时发生错误：TPID:" + KeyID.ToString() + "", ex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];

                        // Builds the object from the first row, with the same per-column
                        // conversions as GetData. Extra rows, if any, are ignored.
                        return new CJ_TransPlan(decimal.Parse(Config.NullProcess("decimal", dr["TPID"].ToString()))) { ClientID = decimal.Parse(Config.NullProcess("decimal", dr["ClientID"].ToString())), RegDate = DateTime.Parse(Config.NullProcess("DateTime", dr["RegDate"].ToString())), PreSendDate = DateTime.Parse(Config.NullProcess("DateTime", dr["PreSendDate"].ToString())), SellMemberID = decimal.Parse(Config.NullProcess("decimal", dr["SellMemberID"].ToString())), IsDel = int.Parse(Config.NullProcess("int", dr["IsDel"].ToString())), Code = Config.NullProcess("string", dr["Code"].ToString()), R_ClientName = Config.NullProcess("string", dr["R_ClientName"].ToString()), R_SellMemberName = Config.NullProcess("string", dr["R_SellMemberName"].ToString()), R_LinkID = decimal.Parse(Config.NullProcess("decimal", dr["R_LinkID"].ToString())), R_LinkName = Config.NullProcess("string", dr["R_LinkName"].ToString()), R_LinkInfo = Config.NullProcess("string", dr["R_LinkInfo"].ToString()), CancalType = Config.NullProcess("string", dr["CancalType"].ToString()), CancalReson = Config.NullProcess("string", dr["CancalReson"].ToString()), IsEnd = int.Parse(Config.NullProcess("int", dr["IsEnd"].ToString())), RegMember = new Guid(Config.NullProcess("Guid", dr["RegMember"].ToString())), IsExec = int.Parse(Config.NullProcess("int", dr["IsExec"].ToString())) };

                    }
                }
            }
            // A missing key, an empty table or a null result all end here as null, so callers must
            // check for it.
            return null;
        }

        /// <summary>
        /// 删除一个指定主键ID的运输计划对象
        /// </summary>
        /// <param name="KeyID">主键ID</param>
        public static void Del(decimal KeyID)
        {
            // Deletes by key alone. No list is touched, so an instance list still holding an
            // object with this TPID keeps it.
            string proc = "Delete_CJ_TransPlan";
            SqlParameter[] spr = new SqlParameter[1];
            spr[0] = new SqlParameter("@TPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "TPID", DataRowVersion.Current, 0);
            spr[0].Value = KeyID;
            try
            {
                DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
            }
            catch (SqlException ex)
            {
                throw new Exception("删除数据的时候发生SQL错误：TPID:" + KeyID.ToString() + "", ex);
            }
        }

        /// <summary>
        /// 删除一个指定的运输计划对象
        /// </summary>
        /// <param name="tmp">全局唯一的运输计划对象</param>
        public static void Del(CJ_TransPlan tmp)
        {
            // Uses only the object's TPID. The object's IsNewData flag is not consulted here,
            // unlike in Remove.
            Del(tmp.TPID);
        }

        /// <summary>
        /// 更新一个运输计划对象
        /// </summary>
        /// <param name="tmp">全局唯一的运输计划对象</param>
        public static void Edit(CJ_TransPlan tmp)
        {
            // Refreshes the redundant fields from their foreign keys before they are copied into
            // the parameters, so the stored R_ values match the current IDs.
            tmp.UpdateRedundanceData();
            string proc = "Update_CJ_TransPlan";
            if (tmp != null)
            {
                // Uses the same 17-value layout as UpdateAll, with TPID last as the row key.
                SqlParameter[] spr = new SqlParameter[17];

                spr[0] = new SqlParameter("@ClientID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ClientID", DataRowVersion.Current, 0);
                spr[0].Value = tmp.ClientID;
                spr[1] = new SqlParameter("@RegDate", SqlDbType.DateTime);
                spr[1].Value = tmp.RegDate;
                spr[2] = new SqlParameter("@PreSendDate", SqlDbType.DateTime);
                spr[2].Value = tmp.PreSendDate;
                spr[3] = new SqlParameter("@SellMemberID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "SellMemberID", DataRowVersion.Current, 0);
                spr[3].Value = tmp.SellMemberID;
                spr[4] = new SqlParameter("@IsDel", SqlDbType.Int);
                spr[4].Value = tmp.IsDel;
                spr[5] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
                spr[5].Value = tmp.Code;
                spr[6] = new SqlParameter("@R_ClientName", SqlDbType.VarChar, 200);
                spr[6].Value = tmp.R_ClientName;
                spr[7] = new SqlParameter("@R_SellMemberName", SqlDbType.VarChar, 200);
                spr[7].Value = tmp.R_SellMemberName;
                spr[8] = new SqlParameter("@R_LinkID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "R_LinkID", DataRowVersion.Current, 0);
                spr[8].Value = tmp.R_LinkID;
                spr[9] = new SqlParameter("@R_LinkName", SqlDbType.VarChar, 200);
                spr[9].Value = tmp.R_LinkName;
                spr[10] = new SqlParameter("@R_LinkInfo", SqlDbType.VarChar, 200);
                spr[10].Value = tmp.R_LinkInfo;
                spr[11] = new SqlParameter("@CancalType", SqlDbType.VarChar, 200);
                spr[11].Value = tmp.CancalType;
                spr[12] = new SqlParameter("@CancalReson", SqlDbType.VarChar, 2000);
                spr[12].Value = tmp.CancalReson;
                spr[13] = new SqlParameter("@IsEnd", SqlDbType.Int);
                spr[13].Value = tmp.IsEnd;
                spr[14] = new SqlParameter("@RegMember", SqlDbType.UniqueIdentifier);
                spr[14].Value = tmp.RegMember;
                spr[15] = new SqlParameter("@IsExec", SqlDbType.Int);
                spr[15].Value = tmp.IsExec;
                spr[16] = new SqlParameter("@TPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "TPID", DataRowVersion.Current, 0);
                spr[16].Value = tmp.TPID.ToString();
                try
                {
                    // The procedure's result is discarded. The update relies entirely on TPID
                    // already pointing at an existing row.
                    DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
                }
                catch (SqlException ex)
                {
                    throw new Exception("更新数据的时候发生错误：TPID:" + tmp.TPID.ToString() + "", ex);
                }
            }
        }

        /// <summary>
        /// 增加一个特定的运输计划对象到数据库,如果是新对象
        /// </summary>
        /// <param name="tmp">全局唯一的运输计划对象</param>
        public static void Add(CJ_TransPlan tmp)
        {

            // This is the static counterpart of AddNew. It inserts and then calls Edit in the same
            // way, but never touches any list.
            string proc = "Insert_CJ_TransPlan";
            // An object not flagged as new is silently skipped; no insert and no update happen.
            if (tmp.IsNewData == true)
            {
                DataSet ds;
                // Like AddNew, the insert sends 16 values without TPID and expects the key back in
                // the result.
                SqlParameter[] spr = new SqlParameter[16];

                spr[0] = new SqlParameter("@ClientID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ClientID", DataRowVersion.Current, 0);
                spr[0].Value = tmp.ClientID;
                spr[1] = new SqlParameter("@RegDate", SqlDbType.DateTime);
                spr[1].Value = tmp.RegDate;
                spr[2] = new SqlParameter("@PreSendDate", SqlDbType.DateTime);
                spr[2].Value = tmp.PreSendDate;
                spr[3] = new SqlParameter("@SellMemberID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "SellMemberID", DataRowVersion.Current, 0);
                spr[3].Value = tmp.SellMemberID;
                spr[4] = new SqlParameter("@IsDel", SqlDbType.Int);
                spr[4].Value = tmp.IsDel;
                spr[5] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
                spr[5].Value = tmp.Code;
                spr[6] = new SqlParameter("@R_ClientName", SqlDbType.VarChar, 200);
                spr[6].Value = tmp.R_ClientName;
                spr[7] = new SqlParameter("@R_SellMemberName", SqlDbType.VarChar, 200);
                spr[7].Value = tmp.R_SellMemberName;
                spr[8] = new SqlParameter("@R_LinkID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "R_LinkID", DataRowVersion.Current, 0);
                spr[8].Value = tmp.R_LinkID;
                spr[9] = new SqlParameter("@R_LinkName", SqlDbType.VarChar, 200);
                spr[9].Value = tmp.R_LinkName;
                spr[10] = new SqlParameter("@R_LinkInfo", SqlDbType.VarChar, 200);
                spr[10].Value = tmp.R_LinkInfo;
                spr[11] = new SqlParameter("@CancalType", SqlDbType.VarChar, 200);
                spr[11].Value = tmp.CancalType;
                spr[12] = new SqlParameter("@CancalReson", SqlDbType.VarChar, 2000);
                spr[12].Value = tmp.CancalReson;
                spr[13] = new SqlParameter("@IsEnd", SqlDbType.Int);
                spr[13].Value = tmp.IsEnd;
                spr[14] = new SqlParameter("@RegMember", SqlDbType.UniqueIdentifier);
                spr[14].Value = tmp.RegMember;
                spr[15] = new SqlParameter("@IsExec", SqlDbType.Int);
                spr[15].Value = tmp.IsExec;
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, proc, spr);
                }
                catch (SqlException ex)
                {
                    throw new Exception("增加数据的时候发生错误：过程=Insert_CJ_TransPlan" + "", ex);
                }

                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Writes the returned key onto the caller's object, so later Edit or
                            // Del calls on it address the inserted row.
                            tmp.TPID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs the second write that stores the redundant fields refreshed by
                        // UpdateRedundanceData. It is skipped when the insert returns no tables.
                        Edit(tmp);

                    }

                }
            }


        }
    }
}
