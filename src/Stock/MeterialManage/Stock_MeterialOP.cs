/*
 * Keeps an in-memory list of Stock_Meterial objects and moves them between it and the
 * Stock_Meterial table through DBHelper. Inserts, updates, deletes and lookups use stored
 * procedures, while the list reads build SELECT text. The instance methods share the list field:
 * both GetData overloads clear and refill it, AddNew appends to it, Remove takes from it, and
 * UpdateAll walks it, writing each changed item through AddNew or Update_Stock_Meterial. The
 * static methods do the same database work for one object or key without touching any list. Both
 * insert paths call Edit on the same object once the insert returns a table. Database errors are
 * rethrown wrapped in a plain Exception that carries the procedure name, key or SQL text.
 */
using System;
using System.Collections.Generic;
using Comm;
using System.Data.SqlClient;
using System.Data;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// Each instance owns its own list, while the static members work straight on the database and
    /// never read or change any instance's list.
    /// </summary>
    public class Stock_MeterialOP
    {

        /// <summary>
        /// Backing store for List. The GetData overloads clear and refill this same instance, so a
        /// reference taken from List or from a GetData return sees every later reload.
        /// </summary>
        List<Stock_Meterial> list = new List<Stock_Meterial>();
        /// <summary>
        /// 对象列表
        /// </summary>
        public List<Stock_Meterial> List
        {
            // There is no setter, so callers can change the list's contents but cannot replace the
            // list itself.
            get { return list; }
        }


        #region 增加对象
        /// <summary>
        /// 数据库中增加一个新的数据
        /// </summary>
        /// <param name="tmp"></param>
        public void AddNew(Stock_Meterial tmp)
        {
            // Objects not flagged IsNewData are ignored entirely: nothing is added to the list and
            // no database call is made.
            if (tmp.IsNewData)
            {
                // Contains uses the type's equality. For an object that is already an item of the
                // list, as when UpdateAll passes one of its own items, this check keeps it from
                // being added twice. It also avoids changing the list while UpdateAll's foreach
                // enumerates it, which would throw InvalidOperationException.
                if (!list.Contains(tmp))
                {
                    list.Add(tmp);
                }
                string sql = "Insert_Stock_Meterial";

                DataSet ds = null;

                // The array order fixes the indexes used below. The Decimal parameters use
                // precision 18, with scale 0 for TypeID and scale 4 for TotalLimit and
                // DirectPrice, allowing four digits after the point.
                SqlParameter[] cmdParms = {  
                                                new SqlParameter("@Code", SqlDbType.VarChar,200),
                                                new SqlParameter("@Name", SqlDbType.VarChar,200),
                                                new SqlParameter("@Spec", SqlDbType.VarChar,200),
                                                new SqlParameter("@ABC", SqlDbType.VarChar,200),
                                                new SqlParameter("@Tech", SqlDbType.VarChar,2000),
                                                new SqlParameter("@Physics", SqlDbType.VarChar,2000),
                                                new SqlParameter("@TypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"TypeID",DataRowVersion.Current,0),
                                                new SqlParameter("@IsVaild", SqlDbType.Int),
                                                new SqlParameter("@Note", SqlDbType.VarChar,2000),
                                                new SqlParameter("@Unit", SqlDbType.VarChar,20),
                                                new SqlParameter("@TotalLimit", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalLimit",DataRowVersion.Current,0),
                                                new SqlParameter("@IsTurnOverMeterial", SqlDbType.Int),
                                                new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar,200),
                                                new SqlParameter("@PY", SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypePY", SqlDbType.VarChar,200),
                                                new SqlParameter("@DirectPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DirectPrice",DataRowVersion.Current,0)
			                       };

                // Indexes 0 to 16 match the array order above; reordering one place without the
                // other sends values to the wrong procedure parameters.
                cmdParms[0].Value = tmp.Code;
                cmdParms[1].Value = tmp.Name;
                cmdParms[2].Value = tmp.Spec;
                cmdParms[3].Value = tmp.ABC;
                cmdParms[4].Value = tmp.Tech;
                cmdParms[5].Value = tmp.Physics;
                cmdParms[6].Value = tmp.TypeID;
                cmdParms[7].Value = tmp.IsVaild;
                cmdParms[8].Value = tmp.Note;
                cmdParms[9].Value = tmp.Unit;
                cmdParms[10].Value = tmp.TotalLimit;
                cmdParms[11].Value = tmp.IsTurnOverMeterial;
                cmdParms[12].Value = tmp.R_MeterialTypeName;
                cmdParms[13].Value = tmp.R_MeterialTypeCode;
                cmdParms[14].Value = tmp.PY;
                cmdParms[15].Value = tmp.R_MeterialTypePY;
                cmdParms[16].Value = tmp.DirectPrice;
                try
                {
                    // A new connection is created from the configured string for this call. Only
                    // SqlException is wrapped, so other exceptions reach the caller unchanged.
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql, cmdParms);
                }
                catch (SqlException SPex)
                {
                    throw new Exception("插入新数据时错误:过程" + sql, SPex);
                }
                // The new key is read from the insert's result: the first cell of the first row of
                // the first table.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The cell is turned to text and parsed. A DBNull cell gives an empty
                            // string, and an empty or non-numeric text makes decimal.Parse throw
                            // FormatException before Edit runs.
                            tmp.MeterialID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());                            
                        }
                        // Edit runs whenever a table came back, even with no rows; in that case it
                        // writes using whatever MeterialID the object already had.
                        Edit(tmp);
                    }
                }
            }
        }
        #endregion

        #region 更新数据结集


        /// <summary>
        /// 从列表中更新数据到指定的表：Stock_Meterial
        /// </summary>
        public void UpdateAll()
        {
            //下面完成更新数据库

            //定义Command字符串
            string sql;

            //存储过程参数
            SqlParameter[] cmdParms;

            // Items without IsChange are skipped. A new item is inserted only while its MeterialID
            // is still 0 or less, so a new item that already has a positive ID goes to the update
            // branch instead. An exception on any item stops the loop, leaving earlier items
            // written and later ones not.
            foreach (Stock_Meterial tmp in list)
            {
                //只更新动态数据
                if (tmp.IsChange)
                {
                    //是否是新数据
                    if (tmp.IsNewData && tmp.MeterialID <= 0)
                    {
                        //增加新数据
                        AddNew(tmp);
                    }
                    else
                    {
                        //手动更新冗余数据
                        tmp.UpdateRedundanceData();

                        // The update uses the same field order as the insert parameters, with
                        // MeterialID appended as index 17 to pick the row.
                        sql = "Update_Stock_Meterial";

                        cmdParms = new SqlParameter[] {  
                                                new SqlParameter("@Code", SqlDbType.VarChar,200),
                                                new SqlParameter("@Name", SqlDbType.VarChar,200),
                                                new SqlParameter("@Spec", SqlDbType.VarChar,200),
                                                new SqlParameter("@ABC", SqlDbType.VarChar,200),
                                                new SqlParameter("@Tech", SqlDbType.VarChar,2000),
                                                new SqlParameter("@Physics", SqlDbType.VarChar,2000),
                                                new SqlParameter("@TypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"TypeID",DataRowVersion.Current,0),
                                                new SqlParameter("@IsVaild", SqlDbType.Int),
                                                new SqlParameter("@Note", SqlDbType.VarChar,2000),
                                                new SqlParameter("@Unit", SqlDbType.VarChar,20),
                                                new SqlParameter("@TotalLimit", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalLimit",DataRowVersion.Current,0),
                                                new SqlParameter("@IsTurnOverMeterial", SqlDbType.Int),
                                                new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar,200),
                                                new SqlParameter("@PY", SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypePY", SqlDbType.VarChar,200),
                                                new SqlParameter("@DirectPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DirectPrice",DataRowVersion.Current,0),
                                                new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0)
			                       };

                        cmdParms[0].Value = tmp.Code;
                        cmdParms[1].Value = tmp.Name;
                        cmdParms[2].Value = tmp.Spec;
                        cmdParms[3].Value = tmp.ABC;
                        cmdParms[4].Value = tmp.Tech;
                        cmdParms[5].Value = tmp.Physics;
                        cmdParms[6].Value = tmp.TypeID;
                        cmdParms[7].Value = tmp.IsVaild;
                        cmdParms[8].Value = tmp.Note;
                        cmdParms[9].Value = tmp.Unit;
                        cmdParms[10].Value = tmp.TotalLimit;
                        cmdParms[11].Value = tmp.IsTurnOverMeterial;
                        cmdParms[12].Value = tmp.R_MeterialTypeName;
                        cmdParms[13].Value = tmp.R_MeterialTypeCode;
                        cmdParms[14].Value = tmp.PY;
                        cmdParms[15].Value = tmp.R_MeterialTypePY;
                        cmdParms[16].Value = tmp.DirectPrice;
                        // The key is passed as its string form, and the provider converts it to
                        // the declared Decimal type when the command runs.
                        cmdParms[17].Value = tmp.MeterialID.ToString();

                        try
                        {
                            //执行数据库更新数据
                            DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql, cmdParms);
                        }
                        catch (SqlException SPex)
                        {
                            // The message carries the ID of the item that failed, so the caller
                            // can tell where the loop stopped.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.MeterialID, SPex);
                        }
                    }
                }
            }
        }
        #endregion


        #region 读取ALL数据集
        /// <summary>
        /// 增加全部的数据集
        /// </summary>
        public List<Stock_Meterial> GetData(string Where)
        {
            // The full query text is built here. Double quotes are stripped from Where and the
            // result is trimmed; any text left is appended after "where 1=1 and". Example: Where =
            // ' "IsVaild=1" ' becomes select * from Stock_Meterial where 1=1 and IsVaild=1. A null
            // Where, or one that is empty or only quotes and spaces, selects all rows.
            string sqlText = "";
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sqlText = "select * from Stock_Meterial where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sqlText = "select * from Stock_Meterial  ";
                }
            }
            else
            {
                sqlText = "select * from Stock_Meterial  ";
            }
            DataSet ds = null;

            try
            {
                // The query runs as plain text through DBHelper.ReadData rather than a stored
                // procedure. Any exception, not only SqlException, is wrapped with the SQL text
                // attached.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlText);
            }
            catch (Exception ee)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlText, ee);
            }


            // The list is cleared only after the read succeeds, so a failed query leaves the
            // previous contents in place. A successful read with no rows leaves the list empty.
            this.list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable tmptable = ds.Tables[0];

                        foreach (DataRow dr in tmptable.Rows)
                        {
                            // Each column is read by name, turned to text, passed through
                            // Config.NullProcess with a type tag, and then parsed for numeric
                            // fields. A missing column throws ArgumentException and text that does
                            // not parse throws FormatException; either way the list is left partly
                            // filled.
                            Stock_Meterial tmp = new Stock_Meterial(decimal.Parse(Config.NullProcess("decimal", dr["MeterialID"].ToString())));
                            tmp.Code = Config.NullProcess("string", dr["Code"].ToString());
                            tmp.Name = Config.NullProcess("string", dr["Name"].ToString());
                            tmp.Spec = Config.NullProcess("string", dr["Spec"].ToString());
                            tmp.ABC = Config.NullProcess("string", dr["ABC"].ToString());
                            tmp.Tech = Config.NullProcess("string", dr["Tech"].ToString());
                            tmp.Physics = Config.NullProcess("string", dr["Physics"].ToString());
                            tmp.TypeID = decimal.Parse(Config.NullProcess("decimal", dr["TypeID"].ToString()));
                            tmp.IsVaild = int.Parse(Config.NullProcess("int", dr["IsVaild"].ToString()));
                            tmp.Note = Config.NullProcess("string", dr["Note"].ToString());
                            tmp.Unit = Config.NullProcess("string", dr["Unit"].ToString());
                            tmp.TotalLimit = decimal.Parse(Config.NullProcess("decimal", dr["TotalLimit"].ToString()));
                            tmp.IsTurnOverMeterial = int.Parse(Config.NullProcess("int", dr["IsTurnOverMeterial"].ToString()));
                            tmp.R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.PY = Config.NullProcess("string", dr["PY"].ToString());
                            tmp.R_MeterialTypePY = Config.NullProcess("string", dr["R_MeterialTypePY"].ToString());
                            // DirectPrice hands the cell object itself to NullProcess instead of
                            // its ToString text.
                            tmp.DirectPrice = decimal.Parse(Config.NullProcess("decimal", dr["DirectPrice"]));

                            this.list.Add(tmp);
                        }
                    }
                }
            }
            // This returns the field itself, the same instance List exposes, not a copy.
            return list;
        }
        #endregion

        #region 读取分页数据集
        /// <summary>
        /// 增加全部的数据集
        /// </summary>
        public List<Stock_Meterial> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // The ORDER BY clause feeds ROW_NUMBER below, so it decides which rows fall on each
            // page. Quotes are stripped, and a blank or null OrderBy falls back to MeterialID.
            string orderSqlText = "";
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    orderSqlText = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    orderSqlText = " Order by MeterialID  ";
                }
            }
            else
            {
                orderSqlText = " Order by MeterialID  ";
            }
            string sqlText = "";
            string TotalCountSqlText = "";
            // Where is cleaned the same way as in the unpaged GetData. It produces two texts: the
            // bare condition for the paged query and a count query over the same condition.
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sqlText = "  1=1 and " + Where.Replace("\"", "").Trim();
                    TotalCountSqlText = "select count(*) from Stock_Meterial where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sqlText = " 1=1 ";
                    TotalCountSqlText = "select count(*) from Stock_Meterial  ";
                }
            }
            else
            {
                sqlText = " 1=1 ";
                TotalCountSqlText = "select count(*) from Stock_Meterial  ";
            }
            DataSet ds = null;

            //读取总数
            try
            {
                // The count is fetched first because the page clamp below depends on it.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), TotalCountSqlText);
            }
            catch (Exception ee)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + TotalCountSqlText, ee);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is a ref argument and is set only when the count query
                        // returns a row; otherwise it keeps the value the caller passed in.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }

            //开始记录数（PageIndex从1开始）
            decimal StartRecordID=0;
            //每页记录数大小
            if (PageSize <= 0)
            {
                // PageSize and PageIndex are value parameters, so these defaults and the clamp
                // below change only local copies; the caller never sees the page actually used.
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // A page past the end is moved to the last page. Example: with 25 records, PageSize 10
            // and PageIndex 5, 50 > 25 and 25 % 10 = 5, so PageIndex becomes 2 + 1 = 3. With 30
            // records and PageIndex 3, 30 is not greater than 30, so the page stays 3.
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
            // This is the zero-based offset of the page. With 0 records, PageIndex becomes 0
            // above, giving (0 - 1) * 10 = -10. The next check raises that to 0, so the first
            // range is queried and returns no rows.
            StartRecordID = (PageIndex - 1) * PageSize;
            if (StartRecordID < 0)
            {
                StartRecordID = 0;
            }
            //拼装语句
            sqlText = "select  * from (select *,(ROW_NUMBER() over (" + orderSqlText + ")) as RowNumber from Stock_Meterial where " + sqlText + " ) a where a.RowNumber Between " + StartRecordID + "+1 and " + StartRecordID + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlText);
            }
            catch (Exception ee)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlText, ee);
            }


            // As in the unpaged overload, the list is replaced only after the page query succeeds.
            this.list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable tmptable = ds.Tables[0];

                        // This uses the same column mapping as the unpaged GetData. A change to
                        // the table's columns has to be made in both loops, in OpenOne, and in
                        // each parameter list that writes the row.
                        foreach (DataRow dr in tmptable.Rows)
                        {
                            Stock_Meterial tmp = new Stock_Meterial(decimal.Parse(Config.NullProcess("decimal", dr["MeterialID"].ToString())));
                            tmp.Code = Config.NullProcess("string", dr["Code"].ToString());
                            tmp.Name = Config.NullProcess("string", dr["Name"].ToString());
                            tmp.Spec = Config.NullProcess("string", dr["Spec"].ToString());
                            tmp.ABC = Config.NullProcess("string", dr["ABC"].ToString());
                            tmp.Tech = Config.NullProcess("string", dr["Tech"].ToString());
                            tmp.Physics = Config.NullProcess("string", dr["Physics"].ToString());
                            tmp.TypeID = decimal.Parse(Config.NullProcess("decimal", dr["TypeID"].ToString()));
                            tmp.IsVaild = int.Parse(Config.NullProcess("int", dr["IsVaild"].ToString()));
                            tmp.Note = Config.NullProcess("string", dr["Note"].ToString());
                            tmp.Unit = Config.NullProcess("string", dr["Unit"].ToString());
                            tmp.TotalLimit = decimal.Parse(Config.NullProcess("decimal", dr["TotalLimit"].ToString()));
                            tmp.IsTurnOverMeterial = int.Parse(Config.NullProcess("int", dr["IsTurnOverMeterial"].ToString()));
                            tmp.R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.PY = Config.NullProcess("string", dr["PY"].ToString());
                            tmp.R_MeterialTypePY = Config.NullProcess("string", dr["R_MeterialTypePY"].ToString());
                            tmp.DirectPrice = decimal.Parse(Config.NullProcess("decimal", dr["DirectPrice"]));

                            this.list.Add(tmp);
                        }
                    }
                }
            }
            // Only the requested page is returned; TotalRecordCount is how the caller learns the
            // full size.
            return list;
        }
        #endregion

        /// <summary>
        /// 删除一个指定的对象，如果对象有Id则从数据库中删除，如果是新对象则从新集合中删除
        /// </summary>
        /// <param name="tmp">需要删除的对象</param>
        public void Remove(Stock_Meterial tmp)
        {
            // The object leaves the list first, whether or not it was in it. If the delete call
            // then throws, the object is already out of the list.
            list.Remove(tmp);
            // Objects still flagged IsNewData are only dropped from the list, with no database
            // call.
            if (!tmp.IsNewData)
            {
                string sql = "Delete_Stock_Meterial";
                SqlParameter[] cmdParms = {  
                                                new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0)		                       
			                       };

                // The key is passed as a decimal here, while the update paths send it as text.
                cmdParms[0].Value = tmp.MeterialID;
                try
                {
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, cmdParms);
                }
                catch (SqlException SPex)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.MeterialID, SPex);
                }
            }
        }


        /// <summary>
        /// 根据条件打开一个数据集
        /// </summary>
        /// <param name="Where">条件(譬如：where age>20)</param>
        public static DataSet Open(string Where)
        {
            // Open is static and independent of the list. The Where text goes to the
            // Select_Stock_Meterial procedure as a VarChar parameter of declared size 7000, and
            // the raw DataSet comes back without being mapped to objects.
            string sql = "Select_Stock_Meterial";


            DataSet ds = null;

            SqlParameter[] cmdParms = {  
                                                new SqlParameter("@Where", SqlDbType.VarChar,7000)		                       
			                       };
            cmdParms[0].Value = Where;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, cmdParms);
            }
            catch (SqlException SPex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, SPex);
            }
            // A DataSet with no tables gives null, so callers must check for null. A table with
            // zero rows is still returned.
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
        /// 根据条件打开单个对象
        /// </summary>
        /// <param name="KeyID"></param>
        /// <returns></returns>
        public static Stock_Meterial OpenOne(decimal KeyID)
        {
            // OpenOne looks up one row by key through SelectOne_Stock_Meterial and maps only the
            // first row of the first table. Any further rows are ignored, and no row gives null.
            string sql = "SelectOne_Stock_Meterial";
            DataSet ds = null;

            SqlParameter[] cmdParms = {  
                                                new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0)		                       
			                       };
            cmdParms[0].Value = KeyID;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, cmdParms);
            }
            catch (SqlException SPex)
            {
                throw new Exception("打开一个数据时发生错误：MeterialID:" + KeyID.ToString(), SPex);
            }

            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // The constructor takes the key read back from the row, and the object
                        // initializer sets the other fields with the same NullProcess and parse
                        // rules as GetData. The result is not added to any list.
                        return new Stock_Meterial(decimal.Parse(Config.NullProcess("decimal", dr["MeterialID"].ToString())))
                        {
                            Code = Config.NullProcess("string", dr["Code"].ToString()),
                            Name = Config.NullProcess("string", dr["Name"].ToString()),
                            Spec = Config.NullProcess("string", dr["Spec"].ToString()),
                            ABC = Config.NullProcess("string", dr["ABC"].ToString()),
                            Tech = Config.NullProcess("string", dr["Tech"].ToString()),
                            Physics = Config.NullProcess("string", dr["Physics"].ToString()),
                            TypeID = decimal.Parse(Config.NullProcess("decimal", dr["TypeID"].ToString())),
                            IsVaild = int.Parse(Config.NullProcess("int", dr["IsVaild"].ToString())),
                            Note = Config.NullProcess("string", dr["Note"].ToString()),
                            Unit = Config.NullProcess("string", dr["Unit"].ToString()),
                            TotalLimit = decimal.Parse(Config.NullProcess("decimal", dr["TotalLimit"].ToString())),
                            IsTurnOverMeterial = int.Parse(Config.NullProcess("int", dr["IsTurnOverMeterial"].ToString())),
                            R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString()),
                            R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString()),
                            PY = Config.NullProcess("string", dr["PY"].ToString()),
                            R_MeterialTypePY = Config.NullProcess("string", dr["R_MeterialTypePY"].ToString()),
                            DirectPrice = decimal.Parse(Config.NullProcess("decimal", dr["DirectPrice"])),
                        };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 从数据库中删除数据
        /// </summary>
        /// <param name="KeyID"></param>
        public static void Del(decimal KeyID)
        {
            // Del deletes by key only and touches no list, so an instance list holding this object
            // keeps it until reloaded or until Remove is called.
            string sql = "Delete_Stock_Meterial";
            SqlParameter[] cmdParms = {  
                                                new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0)		                       
			                       };

            cmdParms[0].Value = KeyID;
            try
            {
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, cmdParms);
            }
            catch (SqlException SPex)
            {
                throw new Exception("删除数据的时候发生SQL错误：MeterialID:" + KeyID.ToString(), SPex);
            }
        }
        /// <summary>
        /// 从数据库中删除数据
        /// </summary>
        /// <param name="tmp"></param>
        public static void Del(Stock_Meterial tmp)
        {
            // Only the object's MeterialID is used; its flags and list membership are ignored.
            Del(tmp.MeterialID);
        }

        /// <summary>
        /// 从数据库中修改数据
        /// </summary>
        /// <param name="tmp"></param>
        public static void Edit(Stock_Meterial tmp)
        {
            //手动更新冗余数据
            tmp.UpdateRedundanceData();
            // The UpdateRedundanceData call above runs before the parameters are read, so whatever
            // it sets on the object is what this update sends.
            string sql = "Update_Stock_Meterial";
            if (tmp != null)
            {
                SqlParameter[] cmdParms = {  
                                                new SqlParameter("@Code", SqlDbType.VarChar,200),
                                                new SqlParameter("@Name", SqlDbType.VarChar,200),
                                                new SqlParameter("@Spec", SqlDbType.VarChar,200),
                                                new SqlParameter("@ABC", SqlDbType.VarChar,200),
                                                new SqlParameter("@Tech", SqlDbType.VarChar,2000),
                                                new SqlParameter("@Physics", SqlDbType.VarChar,2000),
                                                new SqlParameter("@TypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"TypeID",DataRowVersion.Current,0),
                                                new SqlParameter("@IsVaild", SqlDbType.Int),
                                                new SqlParameter("@Note", SqlDbType.VarChar,2000),
                                                new SqlParameter("@Unit", SqlDbType.VarChar,20),
                                                new SqlParameter("@TotalLimit", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalLimit",DataRowVersion.Current,0),
                                                new SqlParameter("@IsTurnOverMeterial", SqlDbType.Int),
                                                new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar,200),
                                                new SqlParameter("@PY", SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypePY", SqlDbType.VarChar,200),
                                                new SqlParameter("@DirectPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DirectPrice",DataRowVersion.Current,0),
                                                new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0)
			                       };

                cmdParms[0].Value = tmp.Code;
                cmdParms[1].Value = tmp.Name;
                cmdParms[2].Value = tmp.Spec;
                cmdParms[3].Value = tmp.ABC;
                cmdParms[4].Value = tmp.Tech;
                cmdParms[5].Value = tmp.Physics;
                cmdParms[6].Value = tmp.TypeID;
                cmdParms[7].Value = tmp.IsVaild;
                cmdParms[8].Value = tmp.Note;
                cmdParms[9].Value = tmp.Unit;
                cmdParms[10].Value = tmp.TotalLimit;
                cmdParms[11].Value = tmp.IsTurnOverMeterial;
                cmdParms[12].Value = tmp.R_MeterialTypeName;
                cmdParms[13].Value = tmp.R_MeterialTypeCode;
                cmdParms[14].Value = tmp.PY;
                cmdParms[15].Value = tmp.R_MeterialTypePY;
                // DirectPrice and MeterialID go as text here and are converted to the declared
                // Decimal types when the call executes; AddNew and UpdateAll send DirectPrice as a
                // decimal.
                cmdParms[16].Value = tmp.DirectPrice.ToString();
                cmdParms[17].Value = tmp.MeterialID.ToString();
                try
                {
                    // Update_Stock_Meterial is called only for its effect, and its returned
                    // DataSet is discarded.
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, cmdParms);
                }
                catch (SqlException SPex)
                {
                    throw new Exception("更新数据的时候发生错误：MeterialID:" + tmp.MeterialID.ToString(), SPex);
                }
            }
        }

        /// <summary>
        /// 从数据库中增加新数据
        /// </summary>
        /// <param name="tmp"></param>
        public static void Add(Stock_Meterial tmp)
        {
            //下面只能增加新数据
            string sql = "Insert_Stock_Meterial";

            // Add is the static counterpart of AddNew and uses no list. Objects not flagged
            // IsNewData are ignored, the insert's first returned cell becomes MeterialID, and Edit
            // follows whenever a table came back.
            if (tmp.IsNewData)
            {
                DataSet ds = null;

                SqlParameter[] cmdParms = {  
                                                new SqlParameter("@Code", SqlDbType.VarChar,200),
                                                new SqlParameter("@Name", SqlDbType.VarChar,200),
                                                new SqlParameter("@Spec", SqlDbType.VarChar,200),
                                                new SqlParameter("@ABC", SqlDbType.VarChar,200),
                                                new SqlParameter("@Tech", SqlDbType.VarChar,2000),
                                                new SqlParameter("@Physics", SqlDbType.VarChar,2000),
                                                new SqlParameter("@TypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"TypeID",DataRowVersion.Current,0),
                                                new SqlParameter("@IsVaild", SqlDbType.Int),
                                                new SqlParameter("@Note", SqlDbType.VarChar,2000),
                                                new SqlParameter("@Unit", SqlDbType.VarChar,20),
                                                new SqlParameter("@TotalLimit", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalLimit",DataRowVersion.Current,0),
                                                new SqlParameter("@IsTurnOverMeterial", SqlDbType.Int),
                                                new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar,200),
                                                new SqlParameter("@PY", SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypePY", SqlDbType.VarChar,200),
                                                new SqlParameter("@DirectPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DirectPrice",DataRowVersion.Current,0)
			                       };

                cmdParms[0].Value = tmp.Code;
                cmdParms[1].Value = tmp.Name;
                cmdParms[2].Value = tmp.Spec;
                cmdParms[3].Value = tmp.ABC;
                cmdParms[4].Value = tmp.Tech;
                cmdParms[5].Value = tmp.Physics;
                cmdParms[6].Value = tmp.TypeID;
                cmdParms[7].Value = tmp.IsVaild;
                cmdParms[8].Value = tmp.Note;
                cmdParms[9].Value = tmp.Unit;
                cmdParms[10].Value = tmp.TotalLimit;
                cmdParms[11].Value = tmp.IsTurnOverMeterial;
                cmdParms[12].Value = tmp.R_MeterialTypeName;
                cmdParms[13].Value = tmp.R_MeterialTypeCode;
                cmdParms[14].Value = tmp.PY;
                cmdParms[15].Value = tmp.R_MeterialTypePY;
                cmdParms[16].Value = tmp.DirectPrice.ToString();

                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, cmdParms);
                }
                catch (SqlException SPex)
                {
                    // The message names the procedure but not the object or its fields.
                    throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_Meterial", SPex);
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // As in AddNew, an empty or non-numeric first cell makes decimal.Parse
                            // throw FormatException before Edit runs.
                            tmp.MeterialID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());                            
                        }
                        Edit(tmp);
                    }
                }
            }
        }

    }
}
