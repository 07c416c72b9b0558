/*
 * Keeps an in-memory list of Stock_Manager records and moves them to and from the Stock_Manager
 * table. Single-record work goes through stored procedures named Insert_, Update_, Select_,
 * SelectOne_ and Delete_ followed by the table name, while paging builds its own SQL text.
 * Instance methods share the list field: both GetData overloads clear and refill it, AddNew and
 * Remove add or drop entries, and UpdateAll walks it to save changed entries. The static methods
 * act on one record and leave the list alone. Each insert runs the insert procedure to get the new
 * MID, then Edit runs the update procedure with that key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{

    public class Stock_ManagerOP
    {

        /// <summary>
        /// Shared working set. List and both GetData overloads hand out this same object, so a
        /// caller holding an earlier result sees it cleared and refilled by the next GetData call.
        /// </summary>
        private List<Stock_Manager> list = new List<Stock_Manager>();


        #region ---------对象集合存取---------

        public List<Stock_Manager> List
        {
            get { return list; }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void AddNew(Stock_Manager tmp)
        {
            // Only a record flagged as new is inserted. For any other record the call does
            // nothing, and the record is not even added to the list.
            if (tmp.IsNewData == true)
            {
                // Contains stops a second entry for the same object. UpdateAll calls AddNew for
                // items already in the list; adding them again inside its foreach would change the
                // list while it is being enumerated.
                if (!list.Contains(tmp)) list.Add(tmp);
                string ProceName = "Insert_" + "Stock_Manager";
                DataSet SqlDS;
                SqlParameter[] parameters = new SqlParameter[3];
                parameters[0] = new SqlParameter("@Name", SqlDbType.VarChar, 200);
                parameters[0].Value = tmp.Name;
                parameters[1] = new SqlParameter("@PY", SqlDbType.VarChar, 200);
                parameters[1].Value = tmp.PY;
                parameters[2] = new SqlParameter("@MemberID", SqlDbType.UniqueIdentifier);
                parameters[2].Value = tmp.MemberID;

                try
                {
                    // The new key is read from the first cell of the first row that the insert
                    // procedure returns.
                    SqlDS = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
                }
                catch (SqlException ex)
                {
                    throw new Exception("插入新数据时错误:过程" + ProceName, ex);
                }
                if (SqlDS != null)
                {
                    if (SqlDS.Tables.Count > 0)
                    {
                        if (SqlDS.Tables[0].Rows.Count > 0)
                        {
                            // Stores the database key on the record. If no row comes back, MID
                            // keeps the value it had before the call.
                            tmp.MID = int.Parse(SqlDS.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs the update procedure right after the insert, using the key just
                        // read. This also runs when the table had no rows, and then it uses the
                        // unchanged MID.
                        Stock_ManagerOP.Edit(tmp);
                    }
                }

            }
        }

        /// <summary>
        /// 保存集合中的对象
        /// </summary>
        public void UpdateAll()
        {
            foreach (Stock_Manager tmp in list)
            {
                if (tmp.IsChange == true)
                {
                    // A new record without a positive key goes through AddNew. A record still
                    // flagged new but already holding a key, such as MID 5 from an earlier insert,
                    // takes the update branch instead.
                    if (tmp.IsNewData == true && tmp.MID <= 0)
                    {
                        this.AddNew(tmp);
                    }
                    else
                    {
                        // Repeats Edit's steps inline: the redundant data is refreshed first, then
                        // the update procedure runs with all four fields.
                        tmp.UpdateRedundanceData();//更新冗余信息表
                        string ProceName = "Update_" + "Stock_Manager";
                        SqlParameter[] parameters = new SqlParameter[4];
                        parameters[0] = new SqlParameter("@Name", SqlDbType.VarChar, 200);
                        parameters[0].Value = tmp.Name;
                        parameters[1] = new SqlParameter("@PY", SqlDbType.VarChar, 200);
                        parameters[1].Value = tmp.PY;
                        parameters[2] = new SqlParameter("@MemberID", SqlDbType.UniqueIdentifier);
                        parameters[2].Value = tmp.MemberID;
                        parameters[3] = new SqlParameter("@MID", SqlDbType.Int);
                        parameters[3].Value = tmp.MID.ToString();

                        try
                    {
                        Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
                    }
                    catch (SqlException ex)
                    {
                        // A failure ends the loop. Records earlier in the list stay saved, and
                        // later ones are not tried.
                        throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.MID, ex);
                    }
                    }
                }
            }
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="Where">限定条件,可用于排序,但不包括Where本身</param>
        public List<Stock_Manager> GetData(string Where)
        {
            // The condition text goes to the select procedure unchanged; per the summary it is the
            // part after WHERE.
            string ProceName = "Select_" + "Stock_Manager";
            DataSet SqlDS;
            SqlParameter[] parameters = new SqlParameter[1];

            parameters[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            parameters[0].Value = Where;

            try
            {
                SqlDS = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
            }
            catch (SqlException ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, ex);
            }
            // The list is cleared only after the read succeeds, so a failed call leaves the
            // earlier contents in place.
            list.Clear();
            if (SqlDS != null)
            {
                if (SqlDS.Tables.Count > 0)
                {
                    if (SqlDS.Tables[0].Rows.Count > 0)
                    {
                        DataTable tempDt = SqlDS.Tables[0];
                        foreach (DataRow tempRow in tempDt.Rows)
                        {
                            // Each column passes through Comm.Config.NullProcess with a type tag
                            // before it is parsed: MID as int, MemberID as a Guid.
                            Stock_Manager tmp = new Stock_Manager(
                            int.Parse(Comm.Config.NullProcess("int", tempRow["MID"].ToString()))
                            );

                            tmp.Name = Comm.Config.NullProcess("string", tempRow["Name"].ToString());

                            tmp.PY = Comm.Config.NullProcess("string", tempRow["PY"].ToString());

                            tmp.MemberID = new Guid(Comm.Config.NullProcess("Guid", tempRow["MemberID"].ToString()));

                            list.Add(tmp);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 分页显示
        /// </summary>
        /// <param name="Where">限定条件,可用于排序,但不包括Where本身</param>
        /// <param name="OrderBy">排序规则,但不包括Order By 本身</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="TotalRecordCount">总记录数,用于分页</param>
        public List<Stock_Manager> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {

            //选择排序
            string StrOrderBy = "";
            // Strips double quotes and trims. For example, "\"Name\" desc" becomes " Order by Name
            // desc". Null, empty or quote-only input falls back to ordering by MID.
            if (OrderBy != null)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    StrOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    StrOrderBy = " Order by MID  ";
                }
            }
            else
            {
                StrOrderBy = " Order by MID  ";
            }

            //选择条件
            string StrWhere = "";
            string StrCountWhere = "";
            // StrWhere holds only the condition here, prefixed with 1=1 and. It is rebuilt into
            // the full page query below, and whether it is empty decides which query shape is used
            // there.
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    StrWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    // The count query uses the same filter as the page query, so TotalRecordCount
                    // matches the rows the page is taken from.
                    StrCountWhere = "select count(*) from Stock_Manager where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    StrWhere = "";
                    StrCountWhere = "select count(*) from Stock_Manager  ";
                }
            }
            else
            {
                StrWhere = "";
                StrCountWhere = "select count(*) from Stock_Manager  ";
            }

            //总记录

            DataSet SqlDS;
            try
            {
                // A new connection is created for the count. If no row comes back,
                // TotalRecordCount keeps whatever value the caller passed in.
                SqlDS = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), StrCountWhere);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + StrCountWhere, ex);
            }
            if (SqlDS != null)
            {
                if (SqlDS.Tables.Count > 0)
                {
                    if (SqlDS.Tables[0].Rows.Count > 0)
                    {
                        TotalRecordCount = int.Parse(SqlDS.Tables[0].Rows[0][0].ToString());
                    }
                }
            }

            //定位开始索引

            decimal BeginIndex = 0;
            // Page size and index below 1 fall back to 10 rows per page and the first page.
            if (PageSize <= 0) { PageSize = 10; }
            if (PageIndex <= 0) { PageIndex = 1; }
            // A page past the end is pulled back to the last page. For example, with 23 rows,
            // PageSize 10 and PageIndex 5, 50 > 23 and 23 % 10 = 3, so PageIndex becomes 2 + 1 =
            // 3.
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

            // Rows to skip. For example, PageIndex 3 with PageSize 10 gives 20.
            BeginIndex = (PageIndex - 1) * (PageSize);
            // With zero matching rows, PageIndex was set to 0 above. That gives (0 - 1) *
            // PageSize, a negative number, which is clamped to 0 here.
            if (BeginIndex < 0) { BeginIndex = 0; }

            //获取本页数据
            if (StrWhere.Length == 0)
            {
                // Paging by exclusion: the inner query takes the first BeginIndex MIDs in sort
                // order, and the outer query takes the next PageSize rows whose MID is not among
                // them. For example, BeginIndex 20 and PageSize 10 return rows 21 to 30.
                StrWhere = "select top " + PageSize + " * from Stock_Manager where MID not in (select top " + BeginIndex + " MID from Stock_Manager " + StrOrderBy + " )  " + StrOrderBy + " ";
            }
            else
            {
                // The condition is applied both in the exclusion subquery and in the outer query,
                // so the skipped rows and the returned rows come from the same filtered, sorted
                // set.
                StrWhere = "select top " + PageSize + " * from Stock_Manager where MID not in (select top " + BeginIndex + " MID from Stock_Manager where " + StrWhere + StrOrderBy + " ) and (" + StrWhere + ")" + StrOrderBy + " ";
            }
            try
            {
                SqlDS = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), StrWhere);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + StrWhere, ex);
            }
            // Cleared only after the page query succeeds, as in the other GetData overload.
            list.Clear();
            if (SqlDS != null)
            {
                if (SqlDS.Tables.Count > 0)
                {
                    if (SqlDS.Tables[0].Rows.Count > 0)
                    {
                        DataTable tempDt = SqlDS.Tables[0];
                        foreach (DataRow tempRow in tempDt.Rows)
                        {
                            Stock_Manager tmp = new Stock_Manager(
                            int.Parse(Comm.Config.NullProcess("int", tempRow["MID"].ToString()))
                            );

                            tmp.Name = Comm.Config.NullProcess("string", tempRow["Name"].ToString());

                            tmp.PY = Comm.Config.NullProcess("string", tempRow["PY"].ToString());

                            tmp.MemberID = new Guid(Comm.Config.NullProcess("Guid", tempRow["MemberID"].ToString()));

                            list.Add(tmp);
                        }
                    }
                }
            }
            return list;



        }

        #endregion


        #region ---------对象自身存取---------

        /// <summary>
        /// 从集合中删除
        /// </summary>
        public void Remove(Stock_Manager tmp)
        {
            // The entry leaves the list first. A record flagged new is only dropped from memory;
            // any other also has its row deleted by MID. If the delete fails, the entry is already
            // gone from the list.
            list.Remove(tmp);
            if (tmp.IsNewData == false)
            {
                string ProceName = "Delete_" + "Stock_Manager";
                SqlParameter[] parameters = new SqlParameter[1];

                parameters[0] = new SqlParameter("@MID", SqlDbType.Int);
                parameters[0].Value = tmp.MID;

                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
                }
                catch (SqlException ex)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.MID, ex);
                }
            }
        }

        /// <summary>
        /// 获得数据集合
        /// </summary>
        /// <param name="Where">限定条件,可用于排序,但不包括Where本身</param>
        public static DataSet Open(string Where)
        {

            // Same procedure as GetData, but it returns the raw DataSet and leaves the list
            // untouched. Returns null when there is no DataSet or it holds no tables.
            string ProceName = "Select_" + "Stock_Manager";
            DataSet SqlDS;
            SqlParameter[] parameters = new SqlParameter[1];

            parameters[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            parameters[0].Value = Where;


            try
            {
                SqlDS = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
            }
            if (SqlDS != null)
            {
                if (SqlDS.Tables.Count > 0)
                {
                    return SqlDS;
                }
            }
            return null;
        }
        /// <summary>
        /// 获得单态数据实体
        /// </summary>
        public static Stock_Manager OpenOne(int KeyID)
        {

            // Looks up one row by MID and builds the record with the keyed constructor. Returns
            // null when no row comes back.
            string ProceName = "SelectOne_" + "Stock_Manager";
            DataSet SqlDS;
            SqlParameter[] parameters = new SqlParameter[1];

            parameters[0] = new SqlParameter("@MID", SqlDbType.Int);
            parameters[0].Value = KeyID;

            try
            {

                SqlDS = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开一个数据时发生错误：MID:" + KeyID.ToString(), ex);
            }
            if (SqlDS != null)
            {
                if (SqlDS.Tables.Count > 0)
                {
                    if (SqlDS.Tables[0].Rows.Count > 0)
                    {
                        DataRow tempRow = SqlDS.Tables[0].Rows[0];

                        return new Stock_Manager(
                        int.Parse(Comm.Config.NullProcess("int", tempRow["MID"].ToString()))
                        )
                        {

                            Name = Comm.Config.NullProcess("string", tempRow["Name"].ToString()),

                            PY = Comm.Config.NullProcess("string", tempRow["PY"].ToString()),

                            MemberID = new Guid(Comm.Config.NullProcess("Guid", tempRow["MemberID"].ToString())),

                        };
                    }
                }
            }

            return null;

        }


        /// <summary>
        /// 删除
        /// </summary>
        public static void Del(int KeyID)
        {
            string ProceName = "Delete_" + "Stock_Manager";
            SqlParameter[] parameters = new SqlParameter[1];

            parameters[0] = new SqlParameter("@MID", SqlDbType.Int);
            parameters[0].Value = KeyID;


            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
            }
            catch (SqlException ex)
            {
                throw new Exception("删除数据的时候发生SQL错误：MID:" + KeyID.ToString(), ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public static void Del(Stock_Manager tmp)
        {
            // Deletes by the record's MID whatever its IsNewData flag is, unlike Remove, and
            // leaves the list unchanged.
            Stock_ManagerOP.Del(tmp.MID);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public static void Edit(Stock_Manager tmp)
        {
            // The redundant data is refreshed before the update procedure runs, so it happens even
            // if that call then fails.
            tmp.UpdateRedundanceData();//更新冗余信息表
            string ProceName = "Update_" + "Stock_Manager";
            if (tmp != null)
            {
                SqlParameter[] parameters = new SqlParameter[4];
                parameters[0] = new SqlParameter("@Name", SqlDbType.VarChar, 200);
                parameters[0].Value = tmp.Name;
                parameters[1] = new SqlParameter("@PY", SqlDbType.VarChar, 200);
                parameters[1].Value = tmp.PY;
                parameters[2] = new SqlParameter("@MemberID", SqlDbType.UniqueIdentifier);
                parameters[2].Value = tmp.MemberID;
                parameters[3] = new SqlParameter("@MID", SqlDbType.Int);
                parameters[3].Value = tmp.MID.ToString();


                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
                }
                catch (SqlException ex)
                {
                    throw new Exception("更新数据的时候发生错误：MID:" + tmp.MID.ToString(), ex);
                }
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public static void Add(Stock_Manager tmp)
        {
            // Static counterpart of AddNew: the same insert followed by Edit, but no list is
            // touched.
            string ProceName = "Insert_" + "Stock_Manager";
            if (tmp.IsNewData == true)
            {
                DataSet SqlDS;
                SqlParameter[] parameters = new SqlParameter[3];
                parameters[0] = new SqlParameter("@Name", SqlDbType.VarChar, 200);
                parameters[0].Value = tmp.Name;
                parameters[1] = new SqlParameter("@PY", SqlDbType.VarChar, 200);
                parameters[1].Value = tmp.PY;
                parameters[2] = new SqlParameter("@MemberID", SqlDbType.UniqueIdentifier);
                parameters[2].Value = tmp.MemberID;

                try
                {
                    SqlDS = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, ProceName, parameters);
                }
                catch (SqlException ex)
                {

                    throw new Exception("增加数据的时候发生错误：过程=" + ProceName, ex);
                }
                if (SqlDS != null)
                {
                    if (SqlDS.Tables.Count > 0)
                    {
                        // As in AddNew, MID is set only when a row is returned, while Edit still
                        // runs whenever a table exists.
                        if (SqlDS.Tables[0].Rows.Count > 0)
                        {
                            tmp.MID = int.Parse(SqlDS.Tables[0].Rows[0][0].ToString());
                        }
                        Stock_ManagerOP.Edit(tmp);
                    }

                }
            }
        }

        #endregion

    }
}
