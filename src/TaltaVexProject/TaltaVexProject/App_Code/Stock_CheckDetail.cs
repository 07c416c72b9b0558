/*
 * Moves Stock_CheckDetail records between SQL Server and memory in two ways: an instance that owns
 * a list of entities, or static calls that handle one record at a time. Inserts, updates, deletes,
 * single-row reads and the Open query go through named stored procedures. Both GetData overloads
 * instead build select text from caller-supplied filter and sort fragments. A new record is
 * inserted, takes the key that the insert procedure returns, and is then written again by Edit, so
 * that whatever UpdateRedundanceData sets reaches the row. AddNew, Remove and both GetData
 * overloads change one shared list, which the List property exposes directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 类：Stock_CheckDetailOP
    /// 说明：提供实体类对象列表存储管理，实体类操作、数据访问接口的实现
    /// <br>用于数据访问的静态函数</br>
    ///  Add(Stock_CheckDetail obj);
    ///  Del(decimal KeyID);
    ///  Del(Stock_CheckDetail obj);
    ///  Edit(Stock_CheckDetail obj);
    ///  OpenOne(decimal KeyID)：Stock_CheckDetail;
    ///  Open(string Where)
    /// <br>对象列表</br>
    ///  List
    /// <br>对象列表操作方法</br>
    ///     AddNew(Stock_CheckDetail tmp);
    ///     Remove(Stock_CheckDetail tmp);
    ///     UpdateAll();
    ///    GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount);
    ///    GetData(string Where);
    /// </summary>
    public class Stock_CheckDetailOP
    {

        /// <summary>
        /// Shared by AddNew, Remove, UpdateAll and both GetData overloads. The GetData calls clear
        /// and refill this same instance rather than creating a new one, so any reference a caller
        /// obtained earlier sees the replacement contents.
        /// </summary>
        private List<Stock_CheckDetail> list = new List<Stock_CheckDetail>();

        /// <summary>
        /// Hands out the live list itself. Adding or removing through it changes what UpdateAll
        /// will consider, but issues no insert or delete. Only AddNew and Remove pair a list change
        /// with a database call.
        /// </summary>
        public List<Stock_CheckDetail> List
        {
            get
            {
                return list;
            }
        }


        /// <summary>
        /// 
        /// 说明：向列表中添加新对象并保存到数据库中
        /// <br>方法名：AddNew(Stock_CheckDetail tmp)</br>
        /// </summary>
        public void AddNew(Stock_CheckDetail tmp)
        {
            // Entities not flagged IsNewData are ignored entirely: they are neither added to the
            // list nor written, and no error is raised.
            if (tmp.IsNewData)
            {
                // The object joins the list before the insert runs. If the procedure throws, it
                // stays in the list with its key unchanged. A later UpdateAll would route it
                // through Add again if IsChange is set and ItemID is still zero or less.
                list.Add(tmp);
                // AddNew and the static Add call the same insert procedure with the same 24
                // parameters, so a column added to or removed from the table must be changed in
                // both, and in the two update lists as well.
                string procedureName = "Insert_Stock_CheckDetail";
                System.Data.DataSet ds;

                // One input per column except ItemID, which the insert is expected to produce.
                // Each decimal parameter is built with precision 18: identifier columns use scale
                // 0, and the quantity, price and money columns use scale 4. The trailing 0 passed
                // to each constructor is only an initial value, replaced on the following line.
                System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[24];
                parameters[0] = new System.Data.SqlClient.SqlParameter("@MeterialID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[0].Value = tmp.MeterialID;
                parameters[1] = new System.Data.SqlClient.SqlParameter("@StockPrice", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockPrice", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[1].Value = tmp.StockPrice;
                parameters[2] = new System.Data.SqlClient.SqlParameter("@StockMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[2].Value = tmp.StockMoney;
                parameters[3] = new System.Data.SqlClient.SqlParameter("@StockNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[3].Value = tmp.StockNum;
                parameters[4] = new System.Data.SqlClient.SqlParameter("@CheckNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "CheckNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[4].Value = tmp.CheckNum;
                parameters[5] = new System.Data.SqlClient.SqlParameter("@CheckMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "CheckMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[5].Value = tmp.CheckMoney;
                parameters[6] = new System.Data.SqlClient.SqlParameter("@DiffMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "DiffMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[6].Value = tmp.DiffMoney;
                parameters[7] = new System.Data.SqlClient.SqlParameter("@DiffNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "DiffNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[7].Value = tmp.DiffNum;
                parameters[8] = new System.Data.SqlClient.SqlParameter("@StockCheckID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "StockCheckID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[8].Value = tmp.StockCheckID;
                // Text columns are declared as VarChar with size 200, so they are sent as
                // non-Unicode strings with that declared length.
                parameters[9] = new System.Data.SqlClient.SqlParameter("@R_MeterialName", System.Data.SqlDbType.VarChar, 200);
                parameters[9].Value = tmp.R_MeterialName;
                parameters[10] = new System.Data.SqlClient.SqlParameter("@R_MeterialCode", System.Data.SqlDbType.VarChar, 200);
                parameters[10].Value = tmp.R_MeterialCode;
                // R_IsTurnOverMeterial and IsLeasehold travel as SqlDbType.Int here and are read
                // back with int.Parse in GetData and OpenOne.
                parameters[11] = new System.Data.SqlClient.SqlParameter("@R_IsTurnOverMeterial", System.Data.SqlDbType.Int);
                parameters[11].Value = tmp.R_IsTurnOverMeterial;
                parameters[12] = new System.Data.SqlClient.SqlParameter("@R_LogicDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_LogicDepotID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[12].Value = tmp.R_LogicDepotID;
                parameters[13] = new System.Data.SqlClient.SqlParameter("@R_PhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_PhyDepotID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[13].Value = tmp.R_PhyDepotID;
                parameters[14] = new System.Data.SqlClient.SqlParameter("@R_LogincDepotName", System.Data.SqlDbType.VarChar, 200);
                parameters[14].Value = tmp.R_LogincDepotName;
                parameters[15] = new System.Data.SqlClient.SqlParameter("@R_PhyDepotName", System.Data.SqlDbType.VarChar, 200);
                parameters[15].Value = tmp.R_PhyDepotName;
                parameters[16] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_MeterialTypeID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[16].Value = tmp.R_MeterialTypeID;
                parameters[17] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                parameters[17].Value = tmp.R_MeterialTypeName;
                parameters[18] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                parameters[18].Value = tmp.R_MeterialTypeCode;
                parameters[19] = new System.Data.SqlClient.SqlParameter("@R_Unit", System.Data.SqlDbType.VarChar, 200);
                parameters[19].Value = tmp.R_Unit;
                parameters[20] = new System.Data.SqlClient.SqlParameter("@R_Code", System.Data.SqlDbType.VarChar, 200);
                parameters[20].Value = tmp.R_Code;
                parameters[21] = new System.Data.SqlClient.SqlParameter("@IsLeasehold", System.Data.SqlDbType.Int);
                parameters[21].Value = tmp.IsLeasehold;
                // Both dates use SqlDbType.DateTime, whose range begins far later than
                // DateTime.MinValue. An entity still holding DateTime.MinValue in CheckDate or
                // ProcessDate therefore cannot be sent as is.
                parameters[22] = new System.Data.SqlClient.SqlParameter("@CheckDate", System.Data.SqlDbType.DateTime);
                parameters[22].Value = tmp.CheckDate;
                parameters[23] = new System.Data.SqlClient.SqlParameter("@ProcessDate", System.Data.SqlDbType.DateTime);
                parameters[23].Value = tmp.ProcessDate;
                try
                {
                    // Runs the insert procedure on a connection built from the application
                    // connection string. The returned DataSet is expected to carry the new key in
                    // its first cell.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedureName, parameters);
                }
                catch (SqlException ex)
                {
                    // Only SqlException is wrapped, with the procedure name in the message. Any
                    // other exception from the helper or from parameter conversion reaches the
                    // caller unchanged.
                    throw new Exception("插入新数据时错误:过程" + procedureName, ex);
                }
                // The three nested checks tolerate a null DataSet, an empty table collection and
                // an empty first table without throwing. In each of those cases the entity keeps
                // its current ItemID.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first column of the first row is read as the new key through its
                            // text form. A DBNull in that cell would reach decimal.Parse as empty
                            // text and make it throw.
                            tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Edit runs whenever at least one table came back, even an empty one; in
                        // that case it updates using whatever ItemID the object already had.
                        // Calling Edit right after the insert lets UpdateRedundanceData run and
                        // its results be written onto the new row.
                        Edit(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// 说明：保存列表中修改了的对象到数据库中
        /// <br>方法名：UpdateAll()</br>
        /// </summary>
        public void UpdateAll()
        {
            // Walks the list in order and saves only entries flagged IsChange. Nothing in this
            // method clears IsChange or IsNewData, so calling it twice writes the same flagged
            // entries again.
            foreach (Stock_CheckDetail tmp in list)
            {
                // Entries without IsChange are skipped even when IsNewData is set. An entity
                // placed in the list through the List property is saved only if its IsChange is
                // true.
                if (tmp.IsChange)
                {
                    // An entry is inserted only when it is flagged new and has no positive key. A
                    // new entry that already received a key from AddNew is updated rather than
                    // inserted twice. Example: IsNewData true with ItemID 0 goes to Add, while
                    // IsNewData true with ItemID 57 goes to the update branch.
                    if (tmp.IsNewData && tmp.ItemID <= 0)
                    {
                        // The static Add leaves the list alone, so calling it inside this foreach
                        // does not modify the collection being enumerated.
                        Add(tmp);
                    }
                    else
                    {
                        // Called before any parameter is filled, so whatever it sets on the entity
                        // is what gets written.
                        tmp.UpdateRedundanceData();
                        // Same procedure and same 25 parameters as Edit, repeated inline. A column
                        // change here must match Edit, both insert lists, and the row mapping in
                        // GetData and OpenOne.
                        string procedureName = "Update_Stock_CheckDetail";
                        System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[25];
                        parameters[0] = new System.Data.SqlClient.SqlParameter("@MeterialID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[0].Value = tmp.MeterialID;
                        parameters[1] = new System.Data.SqlClient.SqlParameter("@StockPrice", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockPrice", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[1].Value = tmp.StockPrice;
                        parameters[2] = new System.Data.SqlClient.SqlParameter("@StockMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[2].Value = tmp.StockMoney;
                        parameters[3] = new System.Data.SqlClient.SqlParameter("@StockNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockNum", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[3].Value = tmp.StockNum;
                        parameters[4] = new System.Data.SqlClient.SqlParameter("@CheckNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "CheckNum", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[4].Value = tmp.CheckNum;
                        parameters[5] = new System.Data.SqlClient.SqlParameter("@CheckMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "CheckMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[5].Value = tmp.CheckMoney;
                        parameters[6] = new System.Data.SqlClient.SqlParameter("@DiffMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "DiffMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[6].Value = tmp.DiffMoney;
                        parameters[7] = new System.Data.SqlClient.SqlParameter("@DiffNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "DiffNum", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[7].Value = tmp.DiffNum;
                        parameters[8] = new System.Data.SqlClient.SqlParameter("@StockCheckID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "StockCheckID", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[8].Value = tmp.StockCheckID;
                        parameters[9] = new System.Data.SqlClient.SqlParameter("@R_MeterialName", System.Data.SqlDbType.VarChar, 200);
                        parameters[9].Value = tmp.R_MeterialName;
                        parameters[10] = new System.Data.SqlClient.SqlParameter("@R_MeterialCode", System.Data.SqlDbType.VarChar, 200);
                        parameters[10].Value = tmp.R_MeterialCode;
                        parameters[11] = new System.Data.SqlClient.SqlParameter("@R_IsTurnOverMeterial", System.Data.SqlDbType.Int);
                        parameters[11].Value = tmp.R_IsTurnOverMeterial;
                        parameters[12] = new System.Data.SqlClient.SqlParameter("@R_LogicDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_LogicDepotID", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[12].Value = tmp.R_LogicDepotID;
                        parameters[13] = new System.Data.SqlClient.SqlParameter("@R_PhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_PhyDepotID", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[13].Value = tmp.R_PhyDepotID;
                        parameters[14] = new System.Data.SqlClient.SqlParameter("@R_LogincDepotName", System.Data.SqlDbType.VarChar, 200);
                        parameters[14].Value = tmp.R_LogincDepotName;
                        parameters[15] = new System.Data.SqlClient.SqlParameter("@R_PhyDepotName", System.Data.SqlDbType.VarChar, 200);
                        parameters[15].Value = tmp.R_PhyDepotName;
                        parameters[16] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_MeterialTypeID", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[16].Value = tmp.R_MeterialTypeID;
                        parameters[17] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                        parameters[17].Value = tmp.R_MeterialTypeName;
                        parameters[18] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                        parameters[18].Value = tmp.R_MeterialTypeCode;
                        parameters[19] = new System.Data.SqlClient.SqlParameter("@R_Unit", System.Data.SqlDbType.VarChar, 200);
                        parameters[19].Value = tmp.R_Unit;
                        parameters[20] = new System.Data.SqlClient.SqlParameter("@R_Code", System.Data.SqlDbType.VarChar, 200);
                        parameters[20].Value = tmp.R_Code;
                        parameters[21] = new System.Data.SqlClient.SqlParameter("@IsLeasehold", System.Data.SqlDbType.Int);
                        parameters[21].Value = tmp.IsLeasehold;
                        parameters[22] = new System.Data.SqlClient.SqlParameter("@CheckDate", System.Data.SqlDbType.DateTime);
                        parameters[22].Value = tmp.CheckDate;
                        parameters[23] = new System.Data.SqlClient.SqlParameter("@ProcessDate", System.Data.SqlDbType.DateTime);
                        parameters[23].Value = tmp.ProcessDate;
                        // ItemID is the 25th parameter and selects the row to update. It is
                        // assigned as its text form rather than as the decimal itself.
                        parameters[24] = new System.Data.SqlClient.SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ItemID", System.Data.DataRowVersion.Current, ((object)(0)));
                        parameters[24].Value = tmp.ItemID.ToString();
                        try
                        {
                            // The update's result is not examined, so an ItemID that matches no
                            // row raises no error in this method.
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedureName, parameters);
                        }
                        catch (SqlException ex)
                        {
                            // The message carries the key of the entry that failed. Entries
                            // earlier in the list have already been written and stay written, and
                            // later ones are not attempted.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ItemID, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据查询条件，返回对象列表
        /// </summary>
        public List<Stock_CheckDetail> GetData(string Where)
        {
            string sqlStr = "";
            // Where is a SQL fragment appended after "where 1=1 and" once every double-quote
            // character is removed and the ends are trimmed. Example: StockCheckID = 12 gives
            // select * from Stock_CheckDetail where 1=1 and StockCheckID = 12. Null, empty or
            // quote-only input selects the whole table.
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sqlStr = "select * from Stock_CheckDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    // No Order by is appended in any branch, so row order is whatever the server
                    // returns.
                    sqlStr = "select * from Stock_CheckDetail  ";
                }
            }
            else
            {
                sqlStr = "select * from Stock_CheckDetail  ";
            }
            System.Data.DataSet dataSet = null;
            try
            {
                // ReadData runs plain statement text rather than a procedure. Any exception here,
                // not only SqlException, is wrapped with the full statement in its message.
                dataSet = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlStr);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlStr, ex);
            }
            // The list is cleared only after the read succeeded, so a failed read leaves the
            // previous contents in place. A successful read with no rows leaves the list empty.
            list.Clear();
            if (null != dataSet)
            {
                if (dataSet.Tables.Count > 0)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataTable dt = dataSet.Tables[0];
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            // The key comes in through the constructor, and every other column is
                            // set afterwards. Each column goes through NullProcess with a type
                            // hint, and the text it returns must parse as that type. Columns are
                            // read by name, so the result must contain all 25 of them.
                            Stock_CheckDetail tmp = new Stock_CheckDetail(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ItemID"].ToString())));
                            tmp.MeterialID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                            tmp.StockPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockPrice"].ToString()));
                            tmp.StockMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockMoney"].ToString()));
                            tmp.StockNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockNum"].ToString()));
                            tmp.CheckNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckNum"].ToString()));
                            tmp.CheckMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckMoney"].ToString()));
                            tmp.DiffMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["DiffMoney"].ToString()));
                            tmp.DiffNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["DiffNum"].ToString()));
                            tmp.StockCheckID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockCheckID"].ToString()));
                            // Text columns take the string NullProcess returns directly, without
                            // parsing.
                            tmp.R_MeterialName = Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_IsTurnOverMeterial = int.Parse(Comm.Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString()));
                            tmp.R_LogicDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_LogicDepotID"].ToString()));
                            tmp.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString()));
                            tmp.R_LogincDepotName = Comm.Config.NullProcess("string", dr["R_LogincDepotName"].ToString());
                            tmp.R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            tmp.R_MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.R_Unit = Comm.Config.NullProcess("string", dr["R_Unit"].ToString());
                            tmp.R_Code = Comm.Config.NullProcess("string", dr["R_Code"].ToString());
                            tmp.IsLeasehold = int.Parse(Comm.Config.NullProcess("int", dr["IsLeasehold"].ToString()));
                            // DateTime.Parse uses the current culture, so the text handed back by
                            // NullProcess must be in a form that culture reads.
                            tmp.CheckDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CheckDate"].ToString()));
                            tmp.ProcessDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["ProcessDate"].ToString()));

                            list.Add(tmp);
                        }
                    }

                }
            }
            // Returns the field itself, the same instance that the List property exposes.
            return list;
        }

        /// <summary>
        /// 根据查询条件,返回分页和排序的对象列表
        /// </summary>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序语句</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="TotalRecordCount">总记录数</param>
        public List<Stock_CheckDetail> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // paixu holds the Order by clause that later sits inside ROW_NUMBER() OVER(...), so it
            // decides which rows land on which page. A null or blank OrderBy falls back to ItemID.
            // Double quotes are stripped from OrderBy just as from Where.
            string paixu = ""; ;
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    paixu = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    paixu = " Order by ItemID  ";
                }
            }
            else
            {
                paixu = " Order by ItemID  ";
            }
            string strWhere = "";
            string sqlStr = "";
            // strWhere becomes the filter body for the page query and sqlStr the count query. Both
            // come from the same Where text, so the total and the page use the same condition.
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    strWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    sqlStr = "select count(*) from Stock_CheckDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    strWhere = " 1=1 ";
                    sqlStr = "select count(*) from Stock_CheckDetail  ";
                }
            }
            else
            {
                strWhere = " 1=1 ";
                sqlStr = "select count(*) from Stock_CheckDetail  ";
            }
            System.Data.DataSet dataSet = null;
            try
            {
                // First round trip: counts the matching rows to fill TotalRecordCount. Any
                // exception is wrapped with the count statement in its message.
                dataSet = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlStr);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlStr, ex);
            }
            if (null != dataSet)
            {
                if (dataSet.Tables.Count > 0)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // If the count query yields no row, TotalRecordCount keeps the value the
                        // caller passed in, and that value then drives the page clamping below.
                        TotalRecordCount = int.Parse(dataSet.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            // Declared as decimal, and later concatenated into the statement as a plain number
            // such as 20.
            decimal startIndex = 0;

            // PageSize and PageIndex are value parameters, so the defaults and clamping below
            // change only local copies. The caller learns which page was actually served only by
            // comparing against TotalRecordCount.
            if (PageSize <= 0)
            {
                PageSize = 10;
            }

            // PageIndex is 1-based: 1 is the first page, and 0 or a negative index is treated as
            // 1.
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }

            // A page past the end is pulled back to the last page. Example: 25 rows, PageSize 10,
            // PageIndex 5 gives 50 > 25, and 25 % 10 is 5, so PageIndex becomes 25 / 10 + 1 = 3.
            // With 30 rows and PageIndex 4, 30 % 10 is 0, so PageIndex becomes 30 / 10 = 3.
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

            // Zero-based offset of the page's first row. PageIndex 3 with PageSize 10 gives 20.
            startIndex = (PageIndex - 1) * PageSize;


            // Reached when TotalRecordCount is zero. The clamp above sets PageIndex to 0 / 10 = 0,
            // giving an offset of -10; raising it to 0 makes the query ask for rows 1 to 10, which
            // simply returns nothing.
            if (startIndex < 0)
            {
                startIndex = 0;
            }

            // Numbers every matching row with ROW_NUMBER over the chosen order and keeps one
            // window of them. The bounds are left as arithmetic for the server, so offset 20 with
            // PageSize 10 produces Between 20+1 and 20 + 10, that is rows 21 to 30. Each row also
            // carries a RowNumber column, which the mapping below ignores.
            strWhere = "select  * from (select *,(ROW_NUMBER() over (" + paixu + ")) as RowNumber from Stock_CheckDetail where " + strWhere + " ) a where a.RowNumber Between " + startIndex + "+1 and " + startIndex + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                // Second round trip. Rows inserted or deleted between the count and this read can
                // make the page disagree with TotalRecordCount.
                dataSet = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strWhere);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strWhere, ex);
            }
            // As in the unpaged overload, the shared list is replaced only after the page read
            // succeeded.
            list.Clear();
            if (null != dataSet)
            {
                if (dataSet.Tables.Count > 0)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataTable dt = dataSet.Tables[0];
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            // Same column-to-property mapping as the unpaged GetData and OpenOne.
                            // A change to the entity's columns must be mirrored in all three.
                            Stock_CheckDetail tmp = new Stock_CheckDetail(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ItemID"].ToString())));
                            tmp.MeterialID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                            tmp.StockPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockPrice"].ToString()));
                            tmp.StockMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockMoney"].ToString()));
                            tmp.StockNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockNum"].ToString()));
                            tmp.CheckNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckNum"].ToString()));
                            tmp.CheckMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckMoney"].ToString()));
                            tmp.DiffMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["DiffMoney"].ToString()));
                            tmp.DiffNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["DiffNum"].ToString()));
                            tmp.StockCheckID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockCheckID"].ToString()));
                            tmp.R_MeterialName = Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_IsTurnOverMeterial = int.Parse(Comm.Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString()));
                            tmp.R_LogicDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_LogicDepotID"].ToString()));
                            tmp.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString()));
                            tmp.R_LogincDepotName = Comm.Config.NullProcess("string", dr["R_LogincDepotName"].ToString());
                            tmp.R_PhyDepotName = Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            tmp.R_MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.R_Unit = Comm.Config.NullProcess("string", dr["R_Unit"].ToString());
                            tmp.R_Code = Comm.Config.NullProcess("string", dr["R_Code"].ToString());
                            tmp.IsLeasehold = int.Parse(Comm.Config.NullProcess("int", dr["IsLeasehold"].ToString()));
                            tmp.CheckDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CheckDate"].ToString()));
                            tmp.ProcessDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["ProcessDate"].ToString()));

                            list.Add(tmp);
                        }
                    }

                }
            }
            // Holds at most PageSize entries, in RowNumber order.
            return list;
        }

        /// <summary>
        /// 
        /// 说明：删除一个实体类对象，并且将列表中的对象也删除
        /// <br>方法名：Remove(Stock_CheckDetail tmp)</br>
        /// </summary>
        public void Remove(Stock_CheckDetail tmp)
        {
            // The entry leaves the list first, whatever happens next. List.Remove drops only the
            // first matching occurrence and does nothing if the object is absent.
            list.Remove(tmp);
            // Entities flagged IsNewData are only dropped from memory. Otherwise the row is
            // deleted by ItemID, and a failure throws after the object has already gone from the
            // list.
            if (!tmp.IsNewData)
            {
                string procedureName = "Delete_Stock_CheckDetail";
                // Same delete procedure and key parameter as the static Del.
                System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[1];
                parameters[0] = new System.Data.SqlClient.SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ItemID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[0].Value = tmp.ItemID;
                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedureName, parameters);
                }
                catch (SqlException ex)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID, ex);
                }
            }
        }

        /// <summary>
        /// Open
        /// </summary>
        public static System.Data.DataSet Open(string Where)
        {
            // Unlike GetData, the filter is passed unchanged as a single @Where argument to a
            // stored procedure, with no quote stripping and no 1=1 prefix. How it is applied is
            // decided by that procedure.
            string procedureName = "Select_Stock_CheckDetail";
            System.Data.DataSet dataSet;
            System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[1];
            // The filter text is declared as VarChar with size 7000.
            parameters[0] = new System.Data.SqlClient.SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000);
            parameters[0].Value = Where;
            try
            {
                dataSet = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedureName, parameters);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
            }
            // Returns the whole DataSet, which may hold several tables or zero rows, as long as it
            // has at least one table; otherwise it returns null. Callers must check for null
            // before reading Tables[0].
            if (null != dataSet)
            {
                if (dataSet.Tables.Count > 0)
                {
                    return dataSet;
                }
            }
            return null;
        }

        /// <summary>
        /// OpenOne
        /// </summary>
        public static Stock_CheckDetail OpenOne(decimal KeyID)
        {
            // Fetches one row by key through a procedure and maps only the first row of the first
            // table.
            string procedureName = "SelectOne_Stock_CheckDetail";
            System.Data.DataSet dataSet;
            System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[1];
            parameters[0] = new System.Data.SqlClient.SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ItemID", System.Data.DataRowVersion.Current, ((object)(0)));
            parameters[0].Value = KeyID;
            try
            {
                dataSet = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedureName, parameters);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开一个数据时发生错误：ItemID:" + KeyID, ex);
            }
            if (null != dataSet)
            {
                if (dataSet.Tables.Count > 0)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow dr = dataSet.Tables[0].Rows[0];
                        // Same mapping as the GetData overloads, written as an object initializer.
                        // The constructor receives ItemID, and the initializer then sets the other
                        // columns, each parsed from the text NullProcess returns.
                        Stock_CheckDetail temp = new Stock_CheckDetail(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ItemID"].ToString())))
                        {
                            MeterialID=decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString())),
                            StockPrice=decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockPrice"].ToString())),
                            StockMoney=decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockMoney"].ToString())),
                            StockNum=decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockNum"].ToString())),
                            CheckNum=decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckNum"].ToString())),
                            CheckMoney=decimal.Parse(Comm.Config.NullProcess("decimal", dr["CheckMoney"].ToString())),
                            DiffMoney=decimal.Parse(Comm.Config.NullProcess("decimal", dr["DiffMoney"].ToString())),
                            DiffNum=decimal.Parse(Comm.Config.NullProcess("decimal", dr["DiffNum"].ToString())),
                            StockCheckID=decimal.Parse(Comm.Config.NullProcess("decimal", dr["StockCheckID"].ToString())),
                            R_MeterialName=Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString()),
                            R_MeterialCode=Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString()),
                            R_IsTurnOverMeterial=int.Parse(Comm.Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString())),
                            R_LogicDepotID=decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_LogicDepotID"].ToString())),
                            R_PhyDepotID=decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString())),
                            R_LogincDepotName=Comm.Config.NullProcess("string", dr["R_LogincDepotName"].ToString()),
                            R_PhyDepotName=Comm.Config.NullProcess("string", dr["R_PhyDepotName"].ToString()),
                            R_MeterialTypeID=decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString())),
                            R_MeterialTypeName=Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString()),
                            R_MeterialTypeCode=Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString()),
                            R_Unit=Comm.Config.NullProcess("string", dr["R_Unit"].ToString()),
                            R_Code=Comm.Config.NullProcess("string", dr["R_Code"].ToString()),
                            IsLeasehold=int.Parse(Comm.Config.NullProcess("int", dr["IsLeasehold"].ToString())),
                            CheckDate=DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["CheckDate"].ToString())),
                            ProcessDate=DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["ProcessDate"].ToString()))
                        };                        return temp;
                    }
                }
            }
            // Reached when the DataSet is null, has no tables, or its first table is empty, so a
            // missing key yields null rather than an exception.
            return null;
        }

        /// <summary>
        /// 
        /// 说明：删除一个实体类对象
        /// <br>方法名：Del(decimal KeyID)</br>
        /// </summary>
        /// <param name="KeyID">关键主键属性：ItemID(Decimal)</param>
        public static void Del(decimal KeyID)
        {
            // Deletes by key only and touches no instance list. An entity still held in a
            // Stock_CheckDetailOP list stays there after this call.
            string procedureName = "Delete_Stock_CheckDetail";
            System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[1];
            parameters[0] = new System.Data.SqlClient.SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ItemID", System.Data.DataRowVersion.Current, ((object)(0)));
            parameters[0].Value = KeyID;
            try
            {
                // Any result returned by the delete is ignored, so a key that matches no row
                // raises no error in this method.
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedureName, parameters);
            }
            catch (SqlException ex)
            {
                throw new Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID, ex);
            }
        }

        /// <summary>
        /// 
        /// 说明：删除一个实体类对象
        /// <br>方法名：Del(Stock_CheckDetail tmp)</br>
        /// </summary>
        /// <param name="tmp">实体类对象</param>
        public static void Del(Stock_CheckDetail tmp)
        {
            // Delegates to the key overload, so only tmp.ItemID matters. A null tmp throws
            // NullReferenceException before any database call.
            Del(tmp.ItemID);
        }


        /// <summary>
        /// 
        /// 说明：更新一个实体类对象
        /// <br>方法名：Edit(Stock_CheckDetail tmp)</br>
        /// </summary>
        /// <param name="tmp">实体类对象</param>
        public static void Edit(Stock_CheckDetail tmp)
        {
            // Writes every column of an existing row, keyed by ItemID. Callers use it directly,
            // and Add and AddNew call it right after each insert.
            string procedureName = "Update_Stock_CheckDetail";
            // A null entity is ignored silently: no exception and no database call.
            if (tmp != null)
            {
                // Runs before the parameters are read, so whatever it sets on tmp is what gets
                // saved.
                tmp.UpdateRedundanceData();
                System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[25];
                parameters[0] = new System.Data.SqlClient.SqlParameter("@MeterialID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[0].Value = tmp.MeterialID;
                parameters[1] = new System.Data.SqlClient.SqlParameter("@StockPrice", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockPrice", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[1].Value = tmp.StockPrice;
                parameters[2] = new System.Data.SqlClient.SqlParameter("@StockMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[2].Value = tmp.StockMoney;
                parameters[3] = new System.Data.SqlClient.SqlParameter("@StockNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[3].Value = tmp.StockNum;
                parameters[4] = new System.Data.SqlClient.SqlParameter("@CheckNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "CheckNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[4].Value = tmp.CheckNum;
                parameters[5] = new System.Data.SqlClient.SqlParameter("@CheckMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "CheckMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[5].Value = tmp.CheckMoney;
                parameters[6] = new System.Data.SqlClient.SqlParameter("@DiffMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "DiffMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[6].Value = tmp.DiffMoney;
                parameters[7] = new System.Data.SqlClient.SqlParameter("@DiffNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "DiffNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[7].Value = tmp.DiffNum;
                parameters[8] = new System.Data.SqlClient.SqlParameter("@StockCheckID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "StockCheckID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[8].Value = tmp.StockCheckID;
                parameters[9] = new System.Data.SqlClient.SqlParameter("@R_MeterialName", System.Data.SqlDbType.VarChar, 200);
                parameters[9].Value = tmp.R_MeterialName;
                parameters[10] = new System.Data.SqlClient.SqlParameter("@R_MeterialCode", System.Data.SqlDbType.VarChar, 200);
                parameters[10].Value = tmp.R_MeterialCode;
                parameters[11] = new System.Data.SqlClient.SqlParameter("@R_IsTurnOverMeterial", System.Data.SqlDbType.Int);
                parameters[11].Value = tmp.R_IsTurnOverMeterial;
                parameters[12] = new System.Data.SqlClient.SqlParameter("@R_LogicDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_LogicDepotID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[12].Value = tmp.R_LogicDepotID;
                parameters[13] = new System.Data.SqlClient.SqlParameter("@R_PhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_PhyDepotID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[13].Value = tmp.R_PhyDepotID;
                parameters[14] = new System.Data.SqlClient.SqlParameter("@R_LogincDepotName", System.Data.SqlDbType.VarChar, 200);
                parameters[14].Value = tmp.R_LogincDepotName;
                parameters[15] = new System.Data.SqlClient.SqlParameter("@R_PhyDepotName", System.Data.SqlDbType.VarChar, 200);
                parameters[15].Value = tmp.R_PhyDepotName;
                parameters[16] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_MeterialTypeID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[16].Value = tmp.R_MeterialTypeID;
                parameters[17] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                parameters[17].Value = tmp.R_MeterialTypeName;
                parameters[18] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                parameters[18].Value = tmp.R_MeterialTypeCode;
                parameters[19] = new System.Data.SqlClient.SqlParameter("@R_Unit", System.Data.SqlDbType.VarChar, 200);
                parameters[19].Value = tmp.R_Unit;
                parameters[20] = new System.Data.SqlClient.SqlParameter("@R_Code", System.Data.SqlDbType.VarChar, 200);
                parameters[20].Value = tmp.R_Code;
                parameters[21] = new System.Data.SqlClient.SqlParameter("@IsLeasehold", System.Data.SqlDbType.Int);
                parameters[21].Value = tmp.IsLeasehold;
                parameters[22] = new System.Data.SqlClient.SqlParameter("@CheckDate", System.Data.SqlDbType.DateTime);
                parameters[22].Value = tmp.CheckDate;
                parameters[23] = new System.Data.SqlClient.SqlParameter("@ProcessDate", System.Data.SqlDbType.DateTime);
                parameters[23].Value = tmp.ProcessDate;
                parameters[24] = new System.Data.SqlClient.SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "ItemID", System.Data.DataRowVersion.Current, ((object)(0)));
                // ItemID goes in as its text form on a Decimal parameter, the last of 25.
                parameters[24].Value = tmp.ItemID.ToString();
                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedureName, parameters);
                }
                catch (SqlException ex)
                {
                    // Only SqlException is wrapped here; other exception types pass through
                    // unchanged.
                    throw new Exception("更新数据的时候发生错误：ItemID:" + tmp.ItemID, ex);
                }
            }
        }
        /// <summary>
        /// 
        /// 说明：增加一个实体类对象
        /// <br>方法名：Add(Stock_CheckDetail tmp)</br>
        /// </summary>
        /// <param name="tmp">实体类对象</param>
        public static void Add(Stock_CheckDetail tmp)
        {

            // Works like AddNew without the list: it inserts, takes the returned key, then calls
            // Edit. Entities not flagged IsNewData are skipped without error. UpdateAll relies on
            // this method leaving the list untouched.
            string procedureName = "Insert_Stock_CheckDetail";
            if (tmp.IsNewData)
            {
                System.Data.DataSet ds;
                System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[24];
                parameters[0] = new System.Data.SqlClient.SqlParameter("@MeterialID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[0].Value = tmp.MeterialID;
                parameters[1] = new System.Data.SqlClient.SqlParameter("@StockPrice", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockPrice", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[1].Value = tmp.StockPrice;
                parameters[2] = new System.Data.SqlClient.SqlParameter("@StockMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[2].Value = tmp.StockMoney;
                parameters[3] = new System.Data.SqlClient.SqlParameter("@StockNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "StockNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[3].Value = tmp.StockNum;
                parameters[4] = new System.Data.SqlClient.SqlParameter("@CheckNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "CheckNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[4].Value = tmp.CheckNum;
                parameters[5] = new System.Data.SqlClient.SqlParameter("@CheckMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "CheckMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[5].Value = tmp.CheckMoney;
                parameters[6] = new System.Data.SqlClient.SqlParameter("@DiffMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "DiffMoney", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[6].Value = tmp.DiffMoney;
                parameters[7] = new System.Data.SqlClient.SqlParameter("@DiffNum", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "DiffNum", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[7].Value = tmp.DiffNum;
                parameters[8] = new System.Data.SqlClient.SqlParameter("@StockCheckID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "StockCheckID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[8].Value = tmp.StockCheckID;
                parameters[9] = new System.Data.SqlClient.SqlParameter("@R_MeterialName", System.Data.SqlDbType.VarChar, 200);
                parameters[9].Value = tmp.R_MeterialName;
                parameters[10] = new System.Data.SqlClient.SqlParameter("@R_MeterialCode", System.Data.SqlDbType.VarChar, 200);
                parameters[10].Value = tmp.R_MeterialCode;
                parameters[11] = new System.Data.SqlClient.SqlParameter("@R_IsTurnOverMeterial", System.Data.SqlDbType.Int);
                parameters[11].Value = tmp.R_IsTurnOverMeterial;
                parameters[12] = new System.Data.SqlClient.SqlParameter("@R_LogicDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_LogicDepotID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[12].Value = tmp.R_LogicDepotID;
                parameters[13] = new System.Data.SqlClient.SqlParameter("@R_PhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_PhyDepotID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[13].Value = tmp.R_PhyDepotID;
                parameters[14] = new System.Data.SqlClient.SqlParameter("@R_LogincDepotName", System.Data.SqlDbType.VarChar, 200);
                parameters[14].Value = tmp.R_LogincDepotName;
                parameters[15] = new System.Data.SqlClient.SqlParameter("@R_PhyDepotName", System.Data.SqlDbType.VarChar, 200);
                parameters[15].Value = tmp.R_PhyDepotName;
                parameters[16] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "R_MeterialTypeID", System.Data.DataRowVersion.Current, ((object)(0)));
                parameters[16].Value = tmp.R_MeterialTypeID;
                parameters[17] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                parameters[17].Value = tmp.R_MeterialTypeName;
                parameters[18] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                parameters[18].Value = tmp.R_MeterialTypeCode;
                parameters[19] = new System.Data.SqlClient.SqlParameter("@R_Unit", System.Data.SqlDbType.VarChar, 200);
                parameters[19].Value = tmp.R_Unit;
                parameters[20] = new System.Data.SqlClient.SqlParameter("@R_Code", System.Data.SqlDbType.VarChar, 200);
                parameters[20].Value = tmp.R_Code;
                parameters[21] = new System.Data.SqlClient.SqlParameter("@IsLeasehold", System.Data.SqlDbType.Int);
                parameters[21].Value = tmp.IsLeasehold;
                parameters[22] = new System.Data.SqlClient.SqlParameter("@CheckDate", System.Data.SqlDbType.DateTime);
                parameters[22].Value = tmp.CheckDate;
                parameters[23] = new System.Data.SqlClient.SqlParameter("@ProcessDate", System.Data.SqlDbType.DateTime);
                parameters[23].Value = tmp.ProcessDate; try
                {
                    // The first returned cell becomes ItemID. If the insert returns no table, the
                    // key is not set, Edit is not called, and no error is raised.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), procedureName, parameters);
                }
                catch (SqlException ex)
                {
                    // The message names the insert procedure. Exceptions other than SqlException
                    // are not wrapped.
                    throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_CheckDetail", ex);
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs whenever a table came back, even one with no rows, and then updates
                        // by the ItemID the entity already had.
                        Edit(tmp);
                    }
                }
            }
        }

    }
}
