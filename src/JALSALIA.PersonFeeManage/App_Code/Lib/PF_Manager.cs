/*
 * Keeps rows of the PF_Manager table in memory and moves them to and from the database. PF_Manager
 * holds one row plus two flags: IsNewData (the row has not been inserted) and IsChange (a property
 * was assigned). PF_ManagerOP keeps a working list of these objects. GetData fills the list from
 * select text. UpdateAll walks the list, inserting new rows through AddNew and sending the rest to
 * Update_PF_Manager. The static methods run the same stored procedures for single objects without
 * touching any list. After an insert, the generated key is read from the first result cell, and
 * the update procedure is then run with the same row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Comm;
using System.Collections.Generic;

namespace JALSALIA.PersonFeeManage.Lib
{
    /// <summary>
    /// PF_Manager表的一行记录数据对象,用于存储一行记录数据和数据操作的（DataClass）类.
    /// </summary>
    public class PF_Manager
    {

        #region PF_Manager表的结构
        /// <summary>
        /// Primary key; stays 0 on a new object until AddNew or Add writes back the key returned by
        /// the insert procedure.
        /// </summary>
        private int _MID;		//int, NOT NULL, primary key
        private int _MemberID;		//int
        private string _Name;		//varchar(200), NOT NULL

        #endregion

        #region 构造方法
        /// <summary>
        /// 以已有主键构造（已存在的数据）
        /// </summary>
        public PF_Manager(int MID)
        {
            // Assigns the field directly instead of going through the MID property, so a loaded
            // object starts unchanged. GetData and OpenOne then assign MemberID and Name through
            // their properties, which sets IsChange to true again.
            IsChange = false;
            IsNewData = false;
            _MID = MID;

        }
        /// <summary>
        /// 默认构造方法（新数据）
        /// </summary>
        public PF_Manager()
        {
            // IsNewData makes AddNew and Add insert the object, and IsChange makes UpdateAll pick
            // it up.
            IsNewData = true;
            IsChange = true;
        }

        #endregion
        #region 公有属性
        public int MID
        {
            get { return _MID; }
            // Each setter sets IsChange even when the value is the same. AddNew and Add also use
            // this setter to store the generated key.
            set { _MID = value; IsChange = true; }
        }

        public int MemberID
        {
            get { return _MemberID; }
            set { _MemberID = value; IsChange = true; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; IsChange = true; }
        }

        private bool _IsChange;
        private bool _IsNewData;

        /// <summary>
        /// Only the constructors and property setters change these flags; no shown code clears them
        /// after a save.
        /// </summary>
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }

        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }


        #endregion
        /// <summary>
        /// 更新冗余字段值（不要更改方法名字，如果有冗余字段的话必须实现该方法。）
        /// </summary>
        public void UpdateRedundanceData()
        {

        }

        /// <summary>
        /// 以SQL方式更新冗余字段值（不要更改方法名字，如果有冗余字段的话必须实现该方法，用于修改冗余字段时直接修改数据表内容。）
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {


        }
    }
    #region Comment of PF_ManagerOP

    /// <summary>
    /// 数据对象的逻辑类，用于完成对数据的各种操作。<br />
    /// （数据表：PF_Manager，数据对象：PF_Manager）
    /// </summary>
    #endregion

    /// <summary>
    /// 管理员操作<BR/>
    /// 该类通过AddNew()，UpdateAll()，GetData()，Remove()方法实现对数据表PF_Manager中的某一个记录的增加、更新、读取、删除操作。<BR/>
    /// 它还有若干个静态方法，方便编程者不建实例就可以进行数据库操作。
    /// </summary>
    public class PF_ManagerOP
    {

        /// <summary>
        /// Working set. GetData clears and refills it, AddNew appends to it and Remove takes from
        /// it.
        /// </summary>
        private List<PF_Manager> list = new List<PF_Manager>();
        #region 公有属性
        /// <summary>
        /// 目前数据列表
        /// </summary>
        public List<PF_Manager> List
        {
            // Hands out the same list instance, so anything a caller adds here is saved by the
            // next UpdateAll.
            get { return list; }
        }


        #endregion




        #region 公开函数
        /// <summary>
        /// 增加对数据的操作（增加一条数据到数据库中）
        /// </summary>
        public void AddNew(PF_Manager tmp)
        {
            // Objects that are not new are ignored entirely: nothing is inserted and they are not
            // added to the list.
            if (tmp.IsNewData == true)
            {
                // PF_Manager does not override Equals, so Contains compares references. When
                // UpdateAll calls this for an item of the list, Contains is true and the list is
                // not modified during its enumeration.
                if (!list.Contains(tmp)) list.Add(tmp);


                string SpName = "Insert_PF_Manager";

                DataSet rdlist = new DataSet();

                // MID is not sent; the database supplies the key and returns it as the first cell
                // of the result.
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@MemberID", SqlDbType.Int);
                arParms[0].Value = tmp.MemberID;
                arParms[1] = new SqlParameter("@Name", SqlDbType.VarChar, 200);
                arParms[1].Value = tmp.Name;


                try
                {
                    // Only SqlException is wrapped with the procedure name; other exception types
                    // pass through unchanged.
                    rdlist = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SpName, arParms);

                }
                catch (SqlException e)
                {
                    throw new Exception("插入新数据时错误:过程" + SpName, e);
                }
                if (null != rdlist)
                {
                    if (rdlist.Tables.Count > 0)
                    {
                        if (rdlist.Tables[0].Rows.Count > 0)
                        {
                            // int.Parse throws if the first cell is not integer text. If the
                            // result has no rows, MID stays 0.
                            tmp.MID = int.Parse(rdlist.Tables[0].Rows[0][0].ToString());
                        }
                        //冗余字段修改
                        Edit(tmp);
                    }
                }
            }
        }
        /// <summary>
        /// 存储整个数据列表的数据到数据库（有针对性的增加，更新，或者一起做。）
        /// </summary>
        public void UpdateAll()
        {
            // Any exception stops the loop, and rows handled before it remain written.
            foreach (PF_Manager tmp in list)
            {
                if (tmp.IsChange == true)
                {
                    // Example: a new object that was never saved has MID 0 and goes to AddNew.
                    // After AddNew stores MID 42, IsNewData is still true, so the next UpdateAll
                    // takes the update branch because MID > 0.
                    if (tmp.IsNewData == true && tmp.MID <= 0)
                    {
                        //添加新的数据
                        AddNew(tmp);
                    }
                    else
                    {
                        tmp.UpdateRedundanceData();
                        //更新已有的数据
                        string SpName = "Update_PF_Manager";

                        SqlParameter[] arParms = new SqlParameter[3];
                        arParms[0] = new SqlParameter("@MemberID", SqlDbType.Int);
                        arParms[0].Value = tmp.MemberID;
                        arParms[1] = new SqlParameter("@Name", SqlDbType.VarChar, 200);
                        arParms[1].Value = tmp.Name;
                        arParms[2] = new SqlParameter("@MID", SqlDbType.Int);
                        // The key is passed as text, and the parameter is declared as Int.
                        arParms[2].Value = tmp.MID.ToString();

                        try
                        {
                            DataSet rdlist = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SpName, arParms);
                        }
                        catch (SqlException e)
                        {
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.MID, e);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 更新数据列表，并返回数据（减小数据传输量）
        /// </summary>
        /// <param name="Where">SQL语句中的Where条件</param>
        public List<PF_Manager> GetData(string Where)
        {
            // Double quotes are removed and the condition is trimmed. Example: Where =
            // "\"MemberID=5\"" gives "select * from PF_Manager where 1=1 and MemberID=5". A null
            // or blank condition selects the whole table.
            string strSql = "";
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    strSql = "select * from PF_Manager where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    strSql = "select * from PF_Manager  ";
                }
            }
            else
            {
                strSql = "select * from PF_Manager  ";
            }
            DataSet rdlist = new DataSet();
            try
            {
                rdlist = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSql);
            }
            catch (Exception e)
            {
                // Any exception type is wrapped here, and the message contains the full query
                // text.
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSql, e);
            }
            // The list is cleared only after the read succeeds, so a failed read leaves the
            // previous contents in place.
            list.Clear();
            if (null != rdlist)
            {
                if (rdlist.Tables.Count > 0)
                {
                    if (rdlist.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = rdlist.Tables[0];
                        foreach (DataRow thisrow in dt.Rows)
                        {
                            // Columns are read by name. The text of each cell goes through
                            // Config.NullProcess with the target type name before being parsed.
                            PF_Manager tmp = new PF_Manager(int.Parse(Config.NullProcess("int", thisrow["MID"].ToString())));

                            tmp.MemberID = int.Parse(Config.NullProcess("int", thisrow["MemberID"].ToString()));
                            tmp.Name = Config.NullProcess("string", thisrow["Name"].ToString());
                            list.Add(tmp);
                        }
                    }
                }
            }
            // Returns the internal list itself, so the next GetData call clears the very list the
            // caller is holding.
            return list;
        }
        /// <summary>
        /// 分页更新数据列表，并返回数据（减小数据传输量）
        /// </summary>
        /// <param name="Where">SQL语句中的Where条件</param>
        public List<PF_Manager> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // A null or blank sort expression falls back to MID. The result becomes the ORDER BY
            // inside ROW_NUMBER() OVER, not an order on the outer query.
            string strOrderBy = "";
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    strOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    strOrderBy = " Order by MID  ";
                }
            }
            else
            {
                strOrderBy = " Order by MID  ";
            }
            string strWhere = "";
            string strSqlCount = "";
            // The paging filter and the count query are built from the same cleaned condition, so
            // the total matches the rows being paged.
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    strWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    strSqlCount = "select count(*) from PF_Manager where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    strWhere = " 1=1 ";
                    strSqlCount = "select count(*) from PF_Manager  ";
                }
            }
            else
            {
                strWhere = " 1=1 ";
                strSqlCount = "select count(*) from PF_Manager  ";
            }
            DataSet rdlist = new DataSet();
            try
            {
                rdlist = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSqlCount);
            }
            catch (Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSqlCount, e);
            }
            if (null != rdlist)
            {
                if (rdlist.Tables.Count > 0)
                {
                    if (rdlist.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is written only when the count query returns a row;
                        // otherwise it keeps the caller's value.
                        TotalRecordCount = int.Parse(rdlist.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal ptyIndex = 0;
            // Page size and page index below 1 are replaced by 10 and 1.
            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // Clamps the index to the last page. With 25 rows and size 10, PageIndex 5 gives 50 >
            // 25; 25 % 10 = 5, so PageIndex becomes 3. With 0 rows, PageIndex becomes 0.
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
            // With 0 rows and size 10, this gives (0 - 1) * 10 = -10, which the next check raises
            // to 0.
            ptyIndex = (PageIndex - 1) * PageSize;
            if (ptyIndex < 0)
            {
                ptyIndex = 0;
            }
            // Rows are numbered by the order clause and the window ptyIndex+1 to ptyIndex+PageSize
            // is kept. For example, ptyIndex 20 and size 10 give rows 21 to 30.
            strWhere = "select  * from (select *,(ROW_NUMBER() over (" + strOrderBy + ")) as RowNumber from PF_Manager where " + strWhere + " ) a where a.RowNumber Between " + ptyIndex + "+1 and " + ptyIndex + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                rdlist = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strWhere);
            }
            catch (Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strWhere, e);
            }
            // As in the other GetData, the list is replaced only after the page query succeeds.
            list.Clear();
            if (null != rdlist)
            {
                if (rdlist.Tables.Count > 0)
                {
                    if (rdlist.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = rdlist.Tables[0];
                        foreach (DataRow thisrow in dt.Rows)
                        {
                            PF_Manager tmp = new PF_Manager(int.Parse(Config.NullProcess("int", thisrow["MID"].ToString())));

                            tmp.MemberID = int.Parse(Config.NullProcess("int", thisrow["MemberID"].ToString()));
                            tmp.Name = Config.NullProcess("string", thisrow["Name"].ToString());
                            list.Add(tmp);
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 删除当前一条数据记录
        /// </summary>
        public void Remove(PF_Manager tmp)
        {
            // The object leaves the list before the delete runs, so it is gone from the list even
            // if the delete throws.
            list.Remove(tmp);
            // An object that is still new is removed from the list only. An object inserted
            // through AddNew keeps IsNewData true, so it falls into this case too.
            if (tmp.IsNewData == false)
            {
                string SpName = "Delete_PF_Manager";
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = new SqlParameter("@MID", SqlDbType.Int);
                arParms[0].Value = tmp.MID;

                try
                {
                    DataSet rdlist = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SpName, arParms);
                }
                catch (SqlException e)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.MID, e);
                }
            }
        }







        #endregion
        #region 静态方法

        #region 数据集管理
        /// <summary>
        /// 打开数据集
        /// </summary>
        public static DataSet Open(string Where)
        {
            // The condition is passed to Select_PF_Manager as a parameter of up to 7000
            // characters. The DataSet is returned when it holds at least one table; otherwise the
            // result is null.
            string SpName = "Select_PF_Manager";
            DataSet rdlist = new DataSet();
            SqlParameter[] arParms = new SqlParameter[1];
            arParms[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            arParms[0].Value = Where;

            try
            {
                rdlist = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SpName, arParms);
            }
            catch (SqlException e)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, e);
            }
            if (null != rdlist)
            {
                if (rdlist.Tables.Count > 0)
                {
                    return rdlist;
                }
            }

            return null;
        }
        /// <summary>
        /// 打开特定KeyID的数据
        /// </summary>
        /// <param name="KeyID">主键</param>
        public static PF_Manager OpenOne(int KeyID)
        {
            // Returns null when no row matches; the returned object is not added to any list.
            string SpName = "SelectOne_PF_Manager";
            DataSet rdlist = new DataSet();
            SqlParameter[] arParms = new SqlParameter[1];
            arParms[0] = new SqlParameter("@MID", SqlDbType.Int);
            arParms[0].Value = KeyID;

            try
            {
                rdlist = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SpName, arParms);
            }
            catch (SqlException e)
            {
                throw new Exception("打开一个数据时发生错误：MID:" + KeyID.ToString(), e);
            }
            if (null != rdlist)
            {
                if (rdlist.Tables.Count > 0)
                {
                    if (rdlist.Tables[0].Rows.Count > 0)
                    {
                        DataRow thisrow = rdlist.Tables[0].Rows[0];

                        PF_Manager tmp = new PF_Manager(int.Parse(Config.NullProcess("int", thisrow["MID"].ToString())));

                        tmp.MemberID = int.Parse(Config.NullProcess("int", thisrow["MemberID"].ToString()));
                        tmp.Name = Config.NullProcess("string", thisrow["Name"].ToString());

                        return tmp;
                    }
                }
            }

            return null;
        }



        #endregion
        /// <summary>
        /// 删除特定KeyID的数据
        /// </summary>
        /// <param name="KeyID">主键</param>
        public static void Del(int KeyID)
        {
            // Deletes by key only; no object or list is involved.
            string SpName = "Delete_PF_Manager";
            SqlParameter[] arParms = new SqlParameter[1];
            arParms[0] = new SqlParameter("@MID", SqlDbType.Int);
            arParms[0].Value = KeyID;

            try
            {
                DataSet rdlist = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SpName, arParms);
            }
            catch (SqlException e)
            {
                throw new Exception("删除数据的时候发生SQL错误：MID:" + KeyID.ToString(), e);
            }
        }
        /// <summary>
        /// 删除特定数据对象对应的数据
        /// </summary>
        /// <param name="tmp">数据对象</param>
        public static void Del(PF_Manager tmp)
        {
            // A null argument throws NullReferenceException when MID is read.
            Del(tmp.MID);
        }
        /// <summary>
        /// 更改数据
        /// </summary>
        public static void Edit(PF_Manager tmp)
        {
            string SpName = "Update_PF_Manager";
            // A null object does nothing. Flags are not checked, so any object is sent to the
            // update procedure, including one with MID 0.
            if (tmp != null)
            {
                tmp.UpdateRedundanceData();
                SqlParameter[] arParms = new SqlParameter[3];
                arParms[0] = new SqlParameter("@MemberID", SqlDbType.Int);
                arParms[0].Value = tmp.MemberID;
                arParms[1] = new SqlParameter("@Name", SqlDbType.VarChar, 200);
                arParms[1].Value = tmp.Name;
                arParms[2] = new SqlParameter("@MID", SqlDbType.Int);
                arParms[2].Value = tmp.MID.ToString();
                try
                {
                    DataSet rdlist = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SpName, arParms);
                }
                catch (SqlException e)
                {
                    throw new Exception("更新数据的时候发生错误：MID:" + tmp.MID.ToString(), e);
                }
            }
        }
        /// <summary>
        /// 添加数据
        /// </summary>
        public static void Add(PF_Manager tmp)
        {
            // Same insert steps as AddNew without the list: objects that are not new are ignored.
            string SpName = "Insert_PF_Manager";
            if (tmp.IsNewData == true)
            {
                DataSet rdlist = new DataSet();
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@MemberID", SqlDbType.Int);
                arParms[0].Value = tmp.MemberID;
                arParms[1] = new SqlParameter("@Name", SqlDbType.VarChar, 200);
                arParms[1].Value = tmp.Name;

                try
                {
                    rdlist = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SpName, arParms);
                }
                catch (SqlException e)
                {
                    throw new Exception("增加数据的时候发生错误：过程=Insert_PF_Manager", e);
                }
                if (null != rdlist)
                {
                    if (rdlist.Tables.Count > 0)
                    {
                        if (rdlist.Tables[0].Rows.Count > 0)
                        {
                            // The key is stored through the MID setter. Edit then runs whenever at
                            // least one table came back, even when that table has no rows and MID
                            // is still 0.
                            tmp.MID = int.Parse(rdlist.Tables[0].Rows[0][0].ToString());
                        }
                        //冗余字段修改
                        Edit(tmp);
                    }
                }
            }
        }
        #endregion

    }
}
