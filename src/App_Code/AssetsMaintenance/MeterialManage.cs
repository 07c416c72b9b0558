/*
 * Keeps depot records from the Stock_PhysicsDepot table in memory and moves them to and from SQL
 * Server. Stock_PhysicsDepot holds one row and tracks IsChange and IsNewData through its two
 * constructors and its property setters. Stock_PhysicsDepotOP loads rows into one shared list via
 * GetData, writes them back through stored procedures in AddNew, UpdateAll, Edit, Add and Remove,
 * and offers static lookups and deletes that bypass the list. Every insert is followed by Edit, so
 * PY, recomputed from Name, is written together with the new id. UpdateRedundanceDataToTable
 * copies Name and PY into related stock tables in one batch, and each database call builds a
 * connection from Comm.Config.JALSALIAApplicationConnectString through Comm.DBHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    ///货仓类:Stock_PhysicsDepot
    ///设计文件版本:Design_20130520
    /// </summary>
    [Serializable]
    public class Stock_PhysicsDepot
    {

        /// <summary>
        /// 构造函数:Stock_PhysicsDepot
        /// </summary>
        public Stock_PhysicsDepot(int PhyDepotID)
        {
            //begin initial primary data
            IsChange = false;
            // Used for rows that already exist. IsNewData false makes Remove call the delete
            // procedure and makes UpdateAll update rather than insert. The loaders here assign
            // properties after this constructor, and each setter sets IsChange to true, so loaded
            // objects end up marked as changed.
            IsNewData = false;
            _PhyDepotID = PhyDepotID;
            //initial primary data end
        }

        /// <summary>
        /// 构造函数:Stock_PhysicsDepot
        /// </summary>
        public Stock_PhysicsDepot()
        {
            // For records not yet stored: PhyDepotID stays 0, which is what routes the object to
            // AddNew in UpdateAll. IsNewData has a private setter and nothing in this file sets it
            // back to false, so it stays true even after an insert assigns an id.
            IsNewData = true;
            IsChange=true;
        }

        //begin field code
        //属性：PhyDepotID

        private int _PhyDepotID;
        /// <summary>
        /// 获取或设置:PhyDepotID
        /// 货仓id
        /// </summary>
        public int PhyDepotID
        {
            get { return _PhyDepotID; }
            // Like every setter in this class, this flags IsChange; AddNew and Add go through it
            // when they store the id returned by the insert procedure.
            set { _PhyDepotID = value; IsChange = true; }
        }
        //属性：货仓名称
        private string _Name;
        /// <summary>
        /// 获取或设置:货仓名称
        /// 货仓名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; IsChange = true; }
        }
        //属性：地址
        private string _Address;
        /// <summary>
        /// 获取或设置:地址
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _Address; }
            set { _Address = value; IsChange = true; }
        }
        //属性：备注
        private string _Note;
        /// <summary>
        /// 获取或设置:备注
        /// 备注
        /// </summary>
        public string Note
        {
            get { return _Note; }
            set { _Note = value; IsChange = true; }
        }
        //属性：状态
        private int _State;
        /// <summary>
        /// 获取或设置:状态
        /// 状态:0正常 1关闭
        /// </summary>
        public int State
        {
            get { return _State; }
            set { _State = value; IsChange = true; }
        }
        //属性：建立日期
        private DateTime _CreateDate;
        /// <summary>
        /// 获取或设置:建立日期
        /// 建立日期
        /// </summary>
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; IsChange = true; }
        }
        //属性：关闭日期
        private DateTime _CloseDate;
        /// <summary>
        /// 获取或设置:关闭日期
        /// 关闭日期
        /// </summary>
        public DateTime CloseDate
        {
            get { return _CloseDate; }
            set { _CloseDate = value; IsChange = true; }
        }
        //属性：名称拼音简码
        private string _PY;
        /// <summary>
        /// 获取或设置:名称拼音简码
        /// 名称拼音简码
        /// </summary>
        public string PY
        {
            get { return _PY; }
            set { _PY = value; IsChange = true; }
        }
        //end field code


        //begin private field

        /// <summary>
        /// 类对象的数据是否发生变化
        /// </summary>
        public bool IsChange { get; private set; }

        /// <summary>
        /// 是新数据？
        /// </summary>
        public bool IsNewData { get; private set; }


        //update Redundance Field
        //end private field
        public void UpdateRedundanceData()
        {
                //refresh py
                PY = Comm.Config.GetPY(Name);
        }

        public void UpdateRedundanceDataToTable()
        {
            // Single quotes are doubled because these values are pasted inside quoted SQL
            // literals, so a name like Depot'A becomes Depot''A and stays within the literal. A
            // null Name or PY is written as an empty string.
            string SafeName = Name == null ? "" : Name.Replace("'", "''");
            string SafePY = PY == null ? "" : PY.Replace("'", "''");
            // All statements are appended into one space-separated string and sent in a single
            // ExecCommand call. The column holding the depot id differs by table: PDID, PhyDepotID
            // or R_PhyDepotID.
            string SQL = "";
            //属性：R_PhyDepotPY
            SQL+= " Update Stock_LogicDepot set R_PhyDepotPY='"+SafePY+"',R_PhyDepotName='"+SafeName+"' where  PDID="+PhyDepotID.ToString();
            SQL += " Update Stock_DepotManage set R_PhyDepotPY='" + SafePY + "',R_PhyDepotName='" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();
            SQL += " Update Stock_ProjectDepot set R_PhyDepotPY='" + SafePY + "',R_PhyDepotName='" + SafeName + "' where PhyDepotID=" + PhyDepotID.ToString();

            // Header and detail tables of each document kind are updated as pairs; from here on
            // only the name is copied, not PY.
            SQL += " Update Stock_Input set R_PhyDepotName='" + SafeName + "' where PhyDepotID =" + PhyDepotID.ToString();
            SQL += " UPdate Stock_InputDetail set R_PhyDepotName = '" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();

            SQL += " Update Stock_Output set R_PhyDepotName='" + SafeName + "' where R_PhyDepotID =" + PhyDepotID.ToString();
            SQL += " UPdate Stock_OutDetail set R_PhyDepotName = '" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();

            SQL += " Update Stock_ExitInput set R_PhyDepotName='" + SafeName + "' where R_PhyDepotID =" + PhyDepotID.ToString();
            SQL += " UPdate Stock_ExitInputDetail set R_PhyDepotName = '" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();

            SQL += " Update Stock_ExitOutput set R_PhyDepotName='" + SafeName + "' where R_PhyDepotID =" + PhyDepotID.ToString();
            SQL += " UPdate Stock_ExitOutDetail set R_PhyDepotName = '" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();

            SQL += " Update Stock_Check set R_PhyDepotName='" + SafeName + "' where R_PhyDepotID =" + PhyDepotID.ToString();
            SQL += " UPdate Stock_CheckDetail set R_PhyDepotName = '" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();

            // Exchange records refer to two depots, so the in-side and out-side name columns are
            // each matched against their own id column; a depot on both sides gets both columns
            // updated.
            SQL += " Update Stock_Exchange set R_InPhyDepotName='" + SafeName + "' where R_InPhyDepotID =" + PhyDepotID.ToString();
            SQL += " Update Stock_Exchange set R_OutPhyDepotName='" + SafeName + "' where R_OutPhyDepotID =" + PhyDepotID.ToString();
            SQL += " UPdate Stock_ExchageDetail set R_InPhyDepotName = '" + SafeName + "' where R_InPhyDepotID=" + PhyDepotID.ToString();
            SQL += " Update Stock_ExchageDetail set R_OutPhyDepotName='" + SafeName + "' where R_OutPhyDepotID =" + PhyDepotID.ToString();

            SQL += " UPdate Stock_Wear set R_PhyDepotName = '" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();
            SQL += " UPdate Stock_WearDetail set R_PhyDepotName = '" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();

            SQL += " UPdate Stock_Store set R_PhyDepotName = '" + SafeName + "' where R_PhyDepotID=" + PhyDepotID.ToString();


            // The id is an int, so ToString gives plain digits and only the two text values needed
            // quoting. The whole batch runs on a connection created for this call.
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SQL);
        }
    }

    /// <summary>
    ///货仓操作类:Stock_PhysicsDepotOP
    ///设计文件版本:Design_20130520
    /// </summary>
    public class Stock_PhysicsDepotOP
    {
        //item List
        private List<Stock_PhysicsDepot> list = new List<Stock_PhysicsDepot>();
        /// <summary>
        /// Exposes the same list instance that both GetData overloads clear and refill and that
        /// UpdateAll walks, so a list a caller kept from an earlier GetData changes on the next
        /// load.
        /// </summary>
        public List<Stock_PhysicsDepot> List
        {
            get { return list; }
        }
        /// <summary>
        /// 构造函数:Stock_PhysicsDepotOP
        /// </summary>
        public Stock_PhysicsDepotOP()
        {
        }


        /// <summary>
        /// 增加
        /// </summary>
        public void AddNew(Stock_PhysicsDepot tmp)
        {
            //if is a new Stock_PhysicsDepot
            if (tmp.IsNewData == true)
            {
                //add to List
                if (!list.Contains(tmp)) list.Add(tmp);
                //设置存储过程名称：Insert_Stock_PhysicsDepot
                string ProcName = "Insert_Stock_PhysicsDepot";
                // Reached only for objects whose IsNewData is true; others pass through AddNew
                // untouched. The Contains check above matters when UpdateAll calls this inside its
                // foreach over the same list, since adding to the list there would break the
                // enumeration.
                DataSet ds;
                // PhyDepotID is not sent; the new id is read back from the procedure's result set
                // below. PY goes in as the object holds it now, possibly null for a fresh object,
                // and the Edit call after the insert replaces it with the value computed from
                // Name.
                SqlParameter[] ps ={
new SqlParameter("@Name",System.Data.SqlDbType.VarChar,200),
new SqlParameter("@Address",System.Data.SqlDbType.VarChar,200),
new SqlParameter("@Note",System.Data.SqlDbType.VarChar,1000),
new SqlParameter("@State",System.Data.SqlDbType.Int),
new SqlParameter("@CreateDate",System.Data.SqlDbType.DateTime),
new SqlParameter("@CloseDate",System.Data.SqlDbType.DateTime),
new SqlParameter("@PY",System.Data.SqlDbType.VarChar,200)
};
                ////属性：货仓名称
                ps[0].Value = tmp.Name;

                ////属性：地址
                ps[1].Value = tmp.Address;

                ////属性：备注
                ps[2].Value = tmp.Note;

                ////属性：状态
                ps[3].Value = tmp.State;

                ////属性：建立日期
                ps[4].Value = tmp.CreateDate;

                ////属性：关闭日期
                ps[5].Value = tmp.CloseDate;

                ////属性：名称拼音简码
                ps[6].Value = tmp.PY;
                // Only SqlException is wrapped with the procedure name; any other exception
                // reaches the caller unchanged.
                try
                {
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, ps);
                }
                catch (SqlException ex)
                {
                    throw new Exception("插入新数据时错误:过程" + ProcName, ex);
                }
                //read new id
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first column of the first row is taken as the new id, e.g. a
                            // result of 15 sets PhyDepotID to 15 and IsChange to true. int.Parse
                            // throws if that cell is empty or not a number.
                            tmp.PhyDepotID = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Edit runs whenever at least one table came back, even with no rows, and
                        // then updates using the id the object already had. It recomputes PY from
                        // Name and writes all fields again, so the stored PY follows the name.
                        Edit(tmp);
                    }
                }
            }
        }
        /// <summary>
        /// 更新全部（只更新已经读取的项目）
        /// </summary>
        public void UpdateAll()
        {
            //遍历
            foreach (Stock_PhysicsDepot tmp in list)
            {
                //如果数据是更改过的
                if (tmp.IsChange == true)
                {
                    //如果是新增加的数据
                    if (tmp.IsNewData == true && tmp.PhyDepotID <= 0)
                    {
                        //增加
                        AddNew(tmp);
                    }
                    else
                    {
                        //更新冗余数据
                        tmp.UpdateRedundanceData();

                        //设置存储过程名称
                        string ProcName = "Update_Stock_PhysicsDepot";
                        // Reached for changed items that are either loaded rows or new items that
                        // already have an id, e.g. a new object whose insert returned 15 fails the
                        // PhyDepotID <= 0 test and is updated here instead of inserted again. New
                        // items with id 0 went to AddNew, which ends with Edit. Because loaders
                        // set properties after construction, every loaded item counts as changed
                        // and is sent. IsChange is never reset after a write.
                        SqlParameter[] ps ={
new SqlParameter("@Name",System.Data.SqlDbType.VarChar,200),
new SqlParameter("@Address",System.Data.SqlDbType.VarChar,200),
new SqlParameter("@Note",System.Data.SqlDbType.VarChar,1000),
new SqlParameter("@State",System.Data.SqlDbType.Int),
new SqlParameter("@CreateDate",System.Data.SqlDbType.DateTime),
new SqlParameter("@CloseDate",System.Data.SqlDbType.DateTime),
new SqlParameter("@PY",System.Data.SqlDbType.VarChar,200)
,
new SqlParameter("@PhyDepotID",System.Data.SqlDbType.Int)
};
                        ////属性：货仓名称
                        ps[0].Value = tmp.Name;

                        ////属性：地址
                        ps[1].Value = tmp.Address;

                        ////属性：备注
                        ps[2].Value = tmp.Note;

                        ////属性：状态
                        ps[3].Value = tmp.State;

                        ////属性：建立日期
                        ps[4].Value = tmp.CreateDate;

                        ////属性：关闭日期
                        ps[5].Value = tmp.CloseDate;

                        ////属性：名称拼音简码
                        ps[6].Value = tmp.PY;

                        // UpdateRedundanceData just ran, so the PY sent here is the one computed
                        // from the current Name; the id goes last as the key of the row to update.
                        ps[7].Value=tmp.PhyDepotID.ToString();


                        try
                        {
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, ps);
                        }
                        catch(SqlException ex)
                        {
                            // The wrapped message carries the failing id; items earlier in the
                            // list are already written and later ones are not attempted.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.PhyDepotID, ex);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 根据提供的过滤条件装入Stock_PhysicsDepot的列表
        /// </summary>
        public List<Stock_PhysicsDepot> GetData(string Where)
        {
            // Where is a raw SQL condition appended after "where 1=1 and". Double quote characters
            // are removed and the text trimmed first, so a null or blank filter, or one made only
            // of double quotes, loads the whole table. Example: State=0 yields select * from
            // Stock_PhysicsDepot where 1=1 and State=0.
            string sql;
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sql = "select * from Stock_PhysicsDepot where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sql = "select * from Stock_PhysicsDepot  ";
                }
            }
            else
            {
                sql = "select * from Stock_PhysicsDepot  ";
            }

            DataSet ds;
            try
            {
                // Any exception here is wrapped with the SQL text. Because list.Clear comes after
                // the read, a failed read leaves the previous contents of the list in place.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
            }
            catch(Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sql, ex);
            }
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataTable dt = ds.Tables[0];
                        foreach(System.Data.DataRow dr in dt.Rows)
                        {
                            // Each column passes through Comm.Config.NullProcess with a type name
                            // before parsing. int.Parse and DateTime.Parse throw unless it returns
                            // text they accept, which would stop the load partway with the list
                            // partly filled.
                            Stock_PhysicsDepot tmp = new Stock_PhysicsDepot(int.Parse(Comm.Config.NullProcess("int", dr["PhyDepotID"].ToString())));
                            tmp.Name = (Comm.Config.NullProcess("string", dr["Name"].ToString()));
                            tmp.Address = (Comm.Config.NullProcess("string", dr["Address"].ToString()));
                            tmp.Note = (Comm.Config.NullProcess("string", dr["Note"].ToString()));
                            tmp.State = int.Parse(Comm.Config.NullProcess("int", dr["State"].ToString()));
                            tmp.CreateDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CreateDate"].ToString()));
                            tmp.CloseDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CloseDate"].ToString()));
                            tmp.PY = (Comm.Config.NullProcess("string", dr["PY"].ToString()));

                            list.Add(tmp);
                        }


                    }
                }
            }
            // The result is the shared list, not a copy; it is empty when the query returned no
            // rows.
            return list;
        }

        /// <summary>
        /// 根据提供的过滤条件装入Stock_PhysicsDepot的列表
        /// </summary>
        public List<Stock_PhysicsDepot> GetData(string Where,string OrderBy,int PageSize,int PageIndex,ref int TotalRecordCount)
        {
            // OrderBy is raw SQL placed inside the ROW_NUMBER window after double quotes are
            // stripped; when missing or blank, rows are numbered by PhyDepotID. OrderSQL begins
            // with " Order by", which fits directly inside over( ... ).
            string OrderSQL;
            if (OrderBy != null)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    OrderSQL =" Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                   OrderSQL =" Order by PhyDepotID  ";
                }
            }
            else
            {
               OrderSQL =" Order by PhyDepotID  ";
            }
            string sql;
            string TotalsqlStr;
            // The same cleaned filter feeds both the count query and the page query, so
            // TotalRecordCount and the numbered rows cover the same set.
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sql = "  1=1 and " + Where.Replace("\"", "").Trim();
                    TotalsqlStr = "select count(*) from Stock_PhysicsDepot where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sql = " 1=1 ";
                    TotalsqlStr = "select count(*) from Stock_PhysicsDepot  ";
                }
            }
            else
            {
                sql = " 1=1 ";
                TotalsqlStr = "select count(*) from Stock_PhysicsDepot  ";
            }

            DataSet ds;
            try
            {
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), TotalsqlStr);
            }
            catch(Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + TotalsqlStr, ex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is assigned only when the count query returns a row;
                        // otherwise it keeps whatever value the caller passed in by ref.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            //deal with totalcount
            decimal StartIndex = 0;

            // A non-positive size falls back to 10 rows per page and a non-positive index to the
            // first page.
            if (PageSize <=0)
            {
                PageSize = 10;
            }

            if(PageIndex <=0)
            {
                PageIndex =1;
            }

            // A page past the end is pulled back to the last page. Example: 25 records, PageSize
            // 10, PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25/10 + 1 = 3. With
            // 30 records and PageIndex 4 it becomes 30/10 = 3.
            if(PageIndex * PageSize  > TotalRecordCount)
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


            // Continuing the example, page 3 of size 10 gives StartIndex 20. With zero records
            // PageIndex becomes 0 and StartIndex -10, which the check below raises to 0, so rows 1
            // to 10 are requested and none come back.
            StartIndex = (PageIndex - 1) * PageSize; 
            if (StartIndex < 0)
            {
                StartIndex = 0;
            }


            // The window numbers the filtered rows from 1. The Between bounds are left as
            // arithmetic for SQL Server, e.g. 20+1 and 20 + 10 selects rows 21 to 30, and the
            // outer order by RowNumber keeps the page in window order.
            sql = "select  * from (select *,(ROW_NUMBER() over ("+OrderSQL+")) as RowNumber from Stock_PhysicsDepot where " + sql + " ) a where a.RowNumber Between " + StartIndex + "+1 and " + StartIndex + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
            }
            catch(Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sql, ex);
            }
            // As in the other overload, the shared list is cleared only after the page query
            // succeeds, then refilled with that page alone.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataTable dt = ds.Tables[0];
                        foreach(System.Data.DataRow dr in dt.Rows)
                        {
                            Stock_PhysicsDepot tmp = new Stock_PhysicsDepot(int.Parse(Comm.Config.NullProcess("int", dr["PhyDepotID"].ToString())));
                            tmp.Name = (Comm.Config.NullProcess("string", dr["Name"].ToString()));
                            tmp.Address = (Comm.Config.NullProcess("string", dr["Address"].ToString()));
                            tmp.Note = (Comm.Config.NullProcess("string", dr["Note"].ToString()));
                            tmp.State = int.Parse(Comm.Config.NullProcess("int", dr["State"].ToString()));
                            tmp.CreateDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CreateDate"].ToString()));
                            tmp.CloseDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CloseDate"].ToString()));
                            tmp.PY = (Comm.Config.NullProcess("string", dr["PY"].ToString()));

                            list.Add(tmp);
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 删除 根据Stock_PhysicsDepot
        /// </summary>
        public void Remove(Stock_PhysicsDepot tmp)
        {
            // The list entry is removed first, and the delete procedure runs only for objects from
            // the id constructor. Objects from the parameterless constructor keep IsNewData true
            // even after an insert gave them an id, so for them only the list entry goes; Del(tmp)
            // deletes by id regardless.
            list.Remove(tmp);
            if (tmp.IsNewData == false)
            {

                //设置存储过程名称：Delete_Stock_PhysicsDepot
                string ProcName = "Delete_Stock_PhysicsDepot";
                SqlParameter[] ps ={
new SqlParameter("@PhyDepotID",System.Data.SqlDbType.Int)
};
                ps[0].Value=tmp.PhyDepotID;


                try
                {
                    // If the procedure fails, the object is already gone from the list but its row
                    // remains in the table.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, ps);
                }
                catch (SqlException ex)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.PhyDepotID, ex);
                }
            }
        }

        /// <summary>
        /// Returns the raw DataSet from Select_Stock_PhysicsDepot, which gets Where as a
        /// VarChar(7000) parameter. Unlike GetData the filter text is passed unchanged and its use
        /// is up to the procedure. Null comes back when no DataSet or one without tables is
        /// returned. Static, so the shared list is untouched.
        /// </summary>
        public static DataSet Open(string Where)
        {
            //设置存储过程名称：Select_Stock_PhysicsDepot
            string ProcName = "Select_Stock_PhysicsDepot";


            SqlParameter[] ps ={ 
			new SqlParameter("@Where",System.Data.SqlDbType.VarChar,7000)
};
            ps[0].Value = Where;

            try
            {
                DataSet ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, ps);
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        return ds;
                    }
                }
            }
            catch(SqlException ex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
            }
            return null;
        }

        /// <summary>
        /// 根据PhyDepotID序号 获取一个Stock_PhysicsDepot对象
        /// </summary>
        public static Stock_PhysicsDepot OpenOne(int KeyID)
        {
            //设置存储过程名称：SelectOne_Stock_PhysicsDepot
            string ProcName = "SelectOne_Stock_PhysicsDepot";


            SqlParameter[] ps ={ 
			new SqlParameter("@PhyDepotID",System.Data.SqlDbType.Int)
};
            ps[0].Value = KeyID;

            try
            {
                DataSet ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, ps);
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            System.Data.DataRow dr = ds.Tables[0].Rows[0];
                            // Only the first row is used, and null is returned when there is none.
                            // The object initializer goes through the setters, so the result has
                            // IsNewData false and IsChange true.
                            return new Stock_PhysicsDepot(int.Parse(Comm.Config.NullProcess("int", dr["PhyDepotID"].ToString()))){ Name = (Comm.Config.NullProcess("string", dr["Name"].ToString())),Address = (Comm.Config.NullProcess("string", dr["Address"].ToString())),Note = (Comm.Config.NullProcess("string", dr["Note"].ToString())),State = int.Parse(Comm.Config.NullProcess("int", dr["State"].ToString())),CreateDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CreateDate"].ToString())),CloseDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CloseDate"].ToString())),PY = (Comm.Config.NullProcess("string", dr["PY"].ToString()))};
                        }
                    }
                }
            }
            catch(SqlException ex)
            {
                throw new Exception("打开一个数据时发生错误：PhyDepotID:" + KeyID.ToString(), ex);
            }
            return null;
        }
        /// <summary>
        /// 删除 根据PhyDepotID主键
        /// </summary>
        public static void Del(int KeyID)
        {
            //设置存储过程名称：Delete_Stock_PhysicsDepot
            string ProcName = "Delete_Stock_PhysicsDepot";


            SqlParameter[] ps ={ 
			new SqlParameter("@PhyDepotID",System.Data.SqlDbType.Int)
};
            ps[0].Value=KeyID;


            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, ps);
            }
            catch(SqlException ex)
            {
                throw new Exception("删除数据的时候发生SQL错误：PhyDepotID:" + KeyID.ToString(), ex);
            }
        }

        /// <summary>
        /// Forwards the object's PhyDepotID, so unlike Remove it ignores IsNewData and touches no
        /// list; a new object with id 0 sends 0 to the procedure.
        /// </summary>
        public static void Del(Stock_PhysicsDepot tmp)
        {
            Del(tmp.PhyDepotID);
        }
        /// <summary>
        /// 更新 根据Stock_PhysicsDepot
        /// 这个函数是编辑Stock_PhysicsDepot，不是新增，新的Stock_PhysicsDepot信息请用新增函数
        /// </summary>
        public static void Edit(Stock_PhysicsDepot tmp)
        {
            //设置存储过程名称：Update_Stock_PhysicsDepot
            string ProcName = "Update_Stock_PhysicsDepot";

            // A null argument does nothing. UpdateRedundanceData recomputes PY from Name via
            // Comm.Config.GetPY before the parameters are filled, so each update stores a PY
            // matching the current Name. UpdateRedundanceDataToTable is not called here, so copied
            // names in related tables stay as they were.
            if (tmp != null)
            {
                //更新冗余数据
                tmp.UpdateRedundanceData();

                SqlParameter[] ps ={ 
			new SqlParameter("@Name",System.Data.SqlDbType.VarChar,200),
			new SqlParameter("@Address",System.Data.SqlDbType.VarChar,200),
			new SqlParameter("@Note",System.Data.SqlDbType.VarChar,1000),
			new SqlParameter("@State",System.Data.SqlDbType.Int),
			new SqlParameter("@CreateDate",System.Data.SqlDbType.DateTime),
			new SqlParameter("@CloseDate",System.Data.SqlDbType.DateTime),
			new SqlParameter("@PY",System.Data.SqlDbType.VarChar,200),
			new SqlParameter("@PhyDepotID",System.Data.SqlDbType.Int)
};

                ////属性：货仓名称
                ps[0].Value = tmp.Name;

                ////属性：地址
                ps[1].Value = tmp.Address;

                ////属性：备注
                ps[2].Value = tmp.Note;

                ////属性：状态
                ps[3].Value = tmp.State;

                ////属性：建立日期
                ps[4].Value = tmp.CreateDate;

                ////属性：关闭日期
                ps[5].Value = tmp.CloseDate;

                ////属性：名称拼音简码
                ps[6].Value = tmp.PY;

                ps[7].Value=tmp.PhyDepotID.ToString();


                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, ps);
                }
                catch(SqlException ex)
                {
                    throw new Exception("更新数据的时候发生错误：PhyDepotID:" + tmp.PhyDepotID.ToString(), ex);
                }

            }
        }
        /// <summary>
        /// 增加 根据Stock_PhysicsDepot,并自动将tmp的PhyDepotID主键设置为刚增加的记录的ID
        /// </summary>
        public static void Add(Stock_PhysicsDepot tmp)
        {
            //设置存储过程名称：Insert_Stock_PhysicsDepot
            string ProcName = "Insert_Stock_PhysicsDepot";
            // Static counterpart of AddNew: the same insert and id read-back followed by Edit, but
            // the object is not put into any list. Objects not built with the parameterless
            // constructor are ignored.
            if (tmp.IsNewData == true)
            {

                DataSet ds;

                SqlParameter[] ps ={ 
			new SqlParameter("@Name",System.Data.SqlDbType.VarChar,200),
			new SqlParameter("@Address",System.Data.SqlDbType.VarChar,200),
			new SqlParameter("@Note",System.Data.SqlDbType.VarChar,1000),
			new SqlParameter("@State",System.Data.SqlDbType.Int),
			new SqlParameter("@CreateDate",System.Data.SqlDbType.DateTime),
			new SqlParameter("@CloseDate",System.Data.SqlDbType.DateTime),
			new SqlParameter("@PY",System.Data.SqlDbType.VarChar,200)
};

                ////属性：货仓名称
                ps[0].Value = tmp.Name;

                ////属性：地址
                ps[1].Value = tmp.Address;

                ////属性：备注
                ps[2].Value = tmp.Note;

                ////属性：状态
                ps[3].Value = tmp.State;

                ////属性：建立日期
                ps[4].Value = tmp.CreateDate;

                ////属性：关闭日期
                ps[5].Value = tmp.CloseDate;

                ////属性：名称拼音简码
                ps[6].Value = tmp.PY;
                try
                {
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, ps);
                }
                catch(SqlException ex)
                {
                    // Only SqlException is wrapped, with the procedure name in the message; other
                    // exceptions pass through.
                    throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_PhysicsDepot", ex);
                }
                //read new id
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // As in AddNew, the new id comes from the first cell, e.g. 15 becomes
                            // PhyDepotID 15, and the Edit that follows writes the PY derived from
                            // Name.
                            tmp.PhyDepotID = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        Edit(tmp);
                    }
                }
            }
        }
    }
}
