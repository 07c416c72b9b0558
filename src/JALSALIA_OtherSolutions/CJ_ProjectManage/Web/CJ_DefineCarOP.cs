/*
 * Reads and writes CJ_DefineCar records in a SQL Server table, mostly through stored procedures
 * for insert, update, filtered select, single select and delete, plus one paged read built as SQL
 * text. The instance methods share one in-memory list: both GetData overloads clear and refill it,
 * AddNew adds to it, Remove takes from it, and UpdateAll walks it and writes back each object
 * whose IsChange flag is set. The static methods work on single objects or raw DataSets and never
 * touch that list. An insert reads the new DCID back from the procedure's result and then calls
 * Edit, so each inserted row is rewritten at once through the update procedure. Most calls catch
 * SqlException and rethrow it wrapped in Exception with a Chinese message, keeping the original as
 * the inner exception; the paged read wraps any Exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Comm;


namespace ZENRERIX
{
     /// <summary>
     /// Instance state is only the list below, so two instances keep separate working sets, while
     /// the static members carry no state between calls.
     /// </summary>
     public class CJ_DefineCarOP
     {
        /// <summary>
        /// Working set shared by GetData, AddNew, Remove and UpdateAll; GetData returns this same
        /// object, so a list a caller got earlier is emptied and refilled by the next GetData call.
        /// </summary>
        private List<CJ_DefineCar> list = new List<CJ_DefineCar>();
        /// <summary>
        /// Returns the live list rather than a copy, so objects added through it are later written
        /// by UpdateAll if their IsChange flag is set.
        /// </summary>
        public  List<CJ_DefineCar>List
        {
            get
            {
                return list;
            }
        }

        /// <summary>
        ///  增加一条新的数据
        /// </summary>
        /// <param name="tmp">CJ_DefineCar 实例</param>
        public  void AddNew(CJ_DefineCar tmp)
        {
            // Only objects flagged IsNewData are inserted; for any other object the method returns
            // without adding it to the list or calling the database.
            if (tmp.IsNewData)
            {
                // The Contains check, which uses CJ_DefineCar's equality, keeps an object from
                // being listed twice; when UpdateAll calls in for an item already in the list,
                // nothing is added, so the list does not change while UpdateAll enumerates it.
                if (!list.Contains(tmp)) list.Add(tmp);
                // The insert sends every mapped column except DCID, whose value is taken from the
                // procedure's result further down.
                string spName = "Insert_CJ_DefineCar";
                DataSet ds = null;
                // 23 parameters in a fixed order; this array and the one in Add must keep the same
                // names, types and sizes as the insert procedure expects.
                System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[23];
				// This constructor takes name, type, size, direction, nullable flag, precision,
				// scale, source column, row version and an initial value; precision 18 with scale
				// 0 means whole numbers, and the initial 0 is replaced on the next line.
				paras[0] = new System.Data.SqlClient.SqlParameter("@PilotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "PilotID", System.Data.DataRowVersion.Current, 0);
				paras[0].Value = tmp.PilotID;
				paras[1] = new System.Data.SqlClient.SqlParameter("@TransDate", System.Data.SqlDbType.DateTime);
				paras[1].Value = tmp.TransDate;
				// Scale 4 here, so Deposit is sent with four decimal places, unlike PilotID and
				// DCID which use scale 0.
				paras[2] = new System.Data.SqlClient.SqlParameter("@Deposit", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "Deposit", System.Data.DataRowVersion.Current, 0);
				paras[2].Value = tmp.Deposit;
				paras[3] = new System.Data.SqlClient.SqlParameter("@IsDel", System.Data.SqlDbType.Int);
				paras[3].Value = tmp.IsDel;
				paras[4] = new System.Data.SqlClient.SqlParameter("@IsLoad", System.Data.SqlDbType.Int);
				paras[4].Value = tmp.IsLoad;
				paras[5] = new System.Data.SqlClient.SqlParameter("@IsEnd", System.Data.SqlDbType.Int);
				paras[5].Value = tmp.IsEnd;
				paras[6] = new System.Data.SqlClient.SqlParameter("@IsBegin", System.Data.SqlDbType.Int);
				paras[6].Value = tmp.IsBegin;
				paras[7] = new System.Data.SqlClient.SqlParameter("@LoadDate", System.Data.SqlDbType.DateTime);
				paras[7].Value = tmp.LoadDate;
				paras[8] = new System.Data.SqlClient.SqlParameter("@BeginDate", System.Data.SqlDbType.DateTime);
				paras[8].Value = tmp.BeginDate;
				paras[9] = new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime);
				paras[9].Value = tmp.EndDate;
                // For VarChar parameters the size caps how many characters are sent, here 100; the
                // string fields use 100, 200, 300 or 5000 as declared.
                paras[10] = new System.Data.SqlClient.SqlParameter("@DepositReceive", System.Data.SqlDbType.VarChar, 100);
				paras[10].Value = tmp.DepositReceive;
                paras[11] = new System.Data.SqlClient.SqlParameter("@ReturnDeposit", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "ReturnDeposit", System.Data.DataRowVersion.Current, 0);
				paras[11].Value = tmp.ReturnDeposit;
                paras[12] = new System.Data.SqlClient.SqlParameter("@DepositReturn", System.Data.SqlDbType.VarChar, 100);
				paras[12].Value = tmp.DepositReturn;
				paras[13] = new System.Data.SqlClient.SqlParameter("@HTCode", System.Data.SqlDbType.VarChar, 200);
				paras[13].Value = tmp.HTCode;
				paras[14] = new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200);
				paras[14].Value = tmp.Code;
				paras[15] = new System.Data.SqlClient.SqlParameter("@R_PilotName", System.Data.SqlDbType.VarChar, 200);
				paras[15].Value = tmp.R_PilotName;
				paras[16] = new System.Data.SqlClient.SqlParameter("@R_PilotLinkInfo", System.Data.SqlDbType.VarChar, 200);
				paras[16].Value = tmp.R_PilotLinkInfo;
                paras[17] = new System.Data.SqlClient.SqlParameter("@R_CarCard", System.Data.SqlDbType.VarChar, 300);
                paras[17].Value = tmp.R_CarCard;
				paras[18] = new System.Data.SqlClient.SqlParameter("@R_Owners", System.Data.SqlDbType.VarChar, 300);
				paras[18].Value = tmp.R_Owners;
				paras[19] = new System.Data.SqlClient.SqlParameter("@IsError", System.Data.SqlDbType.Int);
				paras[19].Value = tmp.IsError;
				paras[20] = new System.Data.SqlClient.SqlParameter("@EditRecord", System.Data.SqlDbType.VarChar, 5000);
				paras[20].Value = tmp.EditRecord;
				paras[21] = new System.Data.SqlClient.SqlParameter("@BankAccount", System.Data.SqlDbType.VarChar, 300);
				paras[21].Value = tmp.BankAccount;
				paras[22] = new System.Data.SqlClient.SqlParameter("@Bank", System.Data.SqlDbType.VarChar, 300);
				paras[22].Value = tmp.Bank;

                // Only SqlException is wrapped; any other exception from the helper, such as a
                // connection failure of another type, passes through unchanged.
                try
                {
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
                }
                catch (SqlException se)
                {
                    // The message names the procedure but not the record, because the record has
                    // no DCID yet at this point.
                    throw new Exception("插入新数据时错误:过程" + spName, se);
                }
                // The checks run in layers: with no DataSet or no table, neither DCID nor Edit is
                // touched; with a table but no rows, DCID keeps its old value yet Edit still runs.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first row is read as the new key, e.g. a cell
                            // holding 42 gives "42" and then 42m; a DBNull cell gives "" and
                            // decimal.Parse throws FormatException.
                            tmp.DCID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Edit runs UpdateRedundanceData and then the update procedure with the
                        // new DCID, so values set by that method reach the row in a second round
                        // trip right after the insert.
                        Edit(tmp);
                    }
                }

            }

        }

        /// <summary>
        /// 更新Dictionary_CJ_DefineCar 的数据到数据库
        /// </summary>
        public void UpdateAll()
        {
            // AddNew is reached only for objects already in this list, so its Contains check stops
            // it from adding during the loop, which would make foreach throw
            // InvalidOperationException.
            foreach (CJ_DefineCar editingData in list)
            {

                // Objects whose IsChange is false are skipped, so a freshly loaded list causes no
                // database calls until something marks items as changed.
                if (editingData.IsChange)
                {
                    // Both conditions are needed to insert: an object flagged new whose DCID is
                    // already positive, e.g. 5, takes the update branch and is matched by that key
                    // instead.
                    if (editingData.IsNewData && editingData.DCID <= 0)
                    {
                        AddNew(editingData);
                    }
                    else
                    {
                        // Same steps as the static Edit, done inline: UpdateRedundanceData runs
                        // before the parameters are read so its changes are what gets written.
                        editingData.UpdateRedundanceData();
                        string spName = "Update_CJ_DefineCar";
                        // 24 parameters: the 23 insert columns in the same order plus DCID last,
                        // which the update procedure uses to find the row.
                        System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[24];
				paras[0] = new System.Data.SqlClient.SqlParameter("@PilotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "PilotID", System.Data.DataRowVersion.Current, 0);
				paras[0].Value = editingData.PilotID;
				paras[1] = new System.Data.SqlClient.SqlParameter("@TransDate", System.Data.SqlDbType.DateTime);
				paras[1].Value = editingData.TransDate;
				paras[2] = new System.Data.SqlClient.SqlParameter("@Deposit", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "Deposit", System.Data.DataRowVersion.Current, 0);
				paras[2].Value = editingData.Deposit;
				paras[3] = new System.Data.SqlClient.SqlParameter("@IsDel", System.Data.SqlDbType.Int);
				paras[3].Value = editingData.IsDel;
				paras[4] = new System.Data.SqlClient.SqlParameter("@IsLoad", System.Data.SqlDbType.Int);
				paras[4].Value = editingData.IsLoad;
				paras[5] = new System.Data.SqlClient.SqlParameter("@IsEnd", System.Data.SqlDbType.Int);
				paras[5].Value = editingData.IsEnd;
				paras[6] = new System.Data.SqlClient.SqlParameter("@IsBegin", System.Data.SqlDbType.Int);
				paras[6].Value = editingData.IsBegin;
				paras[7] = new System.Data.SqlClient.SqlParameter("@LoadDate", System.Data.SqlDbType.DateTime);
				paras[7].Value = editingData.LoadDate;
				paras[8] = new System.Data.SqlClient.SqlParameter("@BeginDate", System.Data.SqlDbType.DateTime);
				paras[8].Value = editingData.BeginDate;
				paras[9] = new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime);
				paras[9].Value = editingData.EndDate;
                paras[10] = new System.Data.SqlClient.SqlParameter("@DepositReceive", System.Data.SqlDbType.VarChar, 100);
				paras[10].Value = editingData.DepositReceive;
                paras[11] = new System.Data.SqlClient.SqlParameter("@ReturnDeposit", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "ReturnDeposit", System.Data.DataRowVersion.Current, 0);
				paras[11].Value = editingData.ReturnDeposit;
                paras[12] = new System.Data.SqlClient.SqlParameter("@DepositReturn", System.Data.SqlDbType.VarChar, 100);
				paras[12].Value = editingData.DepositReturn;
				paras[13] = new System.Data.SqlClient.SqlParameter("@HTCode", System.Data.SqlDbType.VarChar, 200);
				paras[13].Value = editingData.HTCode;
				paras[14] = new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200);
				paras[14].Value = editingData.Code;
				paras[15] = new System.Data.SqlClient.SqlParameter("@R_PilotName", System.Data.SqlDbType.VarChar, 200);
				paras[15].Value = editingData.R_PilotName;
				paras[16] = new System.Data.SqlClient.SqlParameter("@R_PilotLinkInfo", System.Data.SqlDbType.VarChar, 200);
				paras[16].Value = editingData.R_PilotLinkInfo;
				paras[17] = new System.Data.SqlClient.SqlParameter("@R_CarCard", System.Data.SqlDbType.VarChar, 300);
                paras[17].Value = editingData.R_CarCard;
				paras[18] = new System.Data.SqlClient.SqlParameter("@R_Owners", System.Data.SqlDbType.VarChar, 300);
				paras[18].Value = editingData.R_Owners;
				paras[19] = new System.Data.SqlClient.SqlParameter("@IsError", System.Data.SqlDbType.Int);
				paras[19].Value = editingData.IsError;
				paras[20] = new System.Data.SqlClient.SqlParameter("@EditRecord", System.Data.SqlDbType.VarChar, 5000);
				paras[20].Value = editingData.EditRecord;
				paras[21] = new System.Data.SqlClient.SqlParameter("@BankAccount", System.Data.SqlDbType.VarChar, 300);
				paras[21].Value = editingData.BankAccount;
				paras[22] = new System.Data.SqlClient.SqlParameter("@Bank", System.Data.SqlDbType.VarChar, 300);
				paras[22].Value = editingData.Bank;
				paras[23] = new System.Data.SqlClient.SqlParameter("@DCID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "DCID", System.Data.DataRowVersion.Current, 0);
				// DCID is given as its string form, e.g. 42m becomes "42", and is sent under the
				// parameter's declared Decimal type.
				paras[23].Value = editingData.DCID.ToString();

                        try
                        {
                            // The returned DataSet is ignored; success is judged only by the
                            // absence of an exception.
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
                        }
                        catch (SqlException se)
                        {
                            // The wrapped message carries the DCID so a failed row in a batch can
                            // be identified; an exception here stops the loop, and rows already
                            // written stay written.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + editingData.DCID, se);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 读取表CJ_DefineCar中的记录
        /// </summary>
        /// <param name="Where">条件子句</param>
        /// <returns>List of CJ_DefineCar</returns>
        public List<CJ_DefineCar> GetData(string Where)
        {
            // The whole condition text goes to the procedure as one @Where parameter of up to 7000
            // characters; this method does not alter or check it.
            string spName = "Select_CJ_DefineCar";
            DataSet ds = null;
            System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[1];
				paras[0] = new System.Data.SqlClient.SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000);
				paras[0].Value = Where;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
            }
            catch (SqlException se)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, se);
            }
            // The list is cleared only after the call has succeeded, so if it throws, the previous
            // contents stay in place.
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
                            // Each column value is turned to text, passed to Config.NullProcess
                            // with a type name, and the result parsed to that type; Parse throws
                            // if the returned text is not valid for it. DateTime.Parse uses the
                            // current culture.
                            CJ_DefineCar tmp = new CJ_DefineCar(decimal.Parse(Config.NullProcess("decimal", dr["DCID"].ToString())));
                            tmp.PilotID = decimal.Parse(Config.NullProcess("decimal", dr["PilotID"].ToString()));
                            tmp.TransDate = DateTime.Parse(Config.NullProcess("DateTime", dr["TransDate"].ToString()));
                            tmp.Deposit = decimal.Parse(Config.NullProcess("decimal", dr["Deposit"].ToString()));
                            tmp.IsDel = int.Parse(Config.NullProcess("int", dr["IsDel"].ToString()));
                            tmp.IsLoad = int.Parse(Config.NullProcess("int", dr["IsLoad"].ToString()));
                            tmp.IsEnd = int.Parse(Config.NullProcess("int", dr["IsEnd"].ToString()));
                            tmp.IsBegin = int.Parse(Config.NullProcess("int", dr["IsBegin"].ToString()));
                            tmp.LoadDate = DateTime.Parse(Config.NullProcess("DateTime", dr["LoadDate"].ToString()));
                            tmp.BeginDate = DateTime.Parse(Config.NullProcess("DateTime", dr["BeginDate"].ToString()));
                            tmp.EndDate = DateTime.Parse(Config.NullProcess("DateTime", dr["EndDate"].ToString()));
                            tmp.DepositReceive = Config.NullProcess("string", dr["DepositReceive"].ToString());
                            tmp.ReturnDeposit = decimal.Parse(Config.NullProcess("decimal", dr["ReturnDeposit"].ToString()));
                            tmp.DepositReturn = Config.NullProcess("string", dr["DepositReturn"].ToString());
                            tmp.HTCode = Config.NullProcess("string", dr["HTCode"].ToString());
                            tmp.Code = Config.NullProcess("string", dr["Code"].ToString());
                            tmp.R_PilotName = Config.NullProcess("string", dr["R_PilotName"].ToString());
                            tmp.R_PilotLinkInfo = Config.NullProcess("string", dr["R_PilotLinkInfo"].ToString());
                            tmp.R_CarCard = Config.NullProcess("string", dr["R_CarCard"].ToString());
                            tmp.R_Owners = Config.NullProcess("string", dr["R_Owners"].ToString());
                            tmp.IsError = int.Parse(Config.NullProcess("int", dr["IsError"].ToString()));
                            tmp.EditRecord = Config.NullProcess("string", dr["EditRecord"].ToString());
                            tmp.BankAccount = Config.NullProcess("string", dr["BankAccount"].ToString());
                            tmp.Bank = Config.NullProcess("string", dr["Bank"].ToString());
                            // Objects are built by the constructor that takes DCID and then filled
                            // field by field; IsNewData and IsChange are whatever that constructor
                            // and these setters leave them.
                            list.Add(tmp);
                        }
                    }
                }
            }
            // Returns the shared field, not a copy; an empty result gives the same list object
            // with no items.
            return list;
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="Where">条件</param>
        /// <param name="OrderBy">排序方式</param>
        /// <param name="PageSize">页尺寸</param>
        /// <param name="PageIndex">页码，1开始</param>
        /// <param name="TotalRecordCount">总记录数</param>
        /// <returns>CJ_DefineCar集合</returns>
        public List<CJ_DefineCar> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // The order clause is built from OrderBy with double quotes removed and spaces
            // trimmed, e.g. "\"TransDate\" desc" becomes " Order by TransDate desc"; a null or
            // blank value falls back to ordering by DCID.
            string sqlOrderBy = "";
            if (OrderBy != null)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    sqlOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    sqlOrderBy = " Order by DCID  ";
                }
            }
            else
            {
                sqlOrderBy = " Order by DCID  ";
            }
            // sqlWhere holds only the condition here and is reused below to hold the full page
            // query; sqlTotal is the count query.
            string sqlWhere = "";
            string sqlTotal = "";
            if (Where != null)
            {
                // A non-blank condition is prefixed with "1=1 and" so it can follow a WHERE
                // keyword as is; e.g. "IsDel=0" gives count text "select count(*) from
                // CJ_DefineCar where 1=1 and IsDel=0".
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sqlWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    sqlTotal = "select count(*) from CJ_DefineCar where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sqlWhere = "";
                    sqlTotal = "select count(*) from CJ_DefineCar  ";
                }
            }
            else
            {
                sqlWhere = "";
                sqlTotal = "select count(*) from CJ_DefineCar  ";
            }
            DataSet ds = null;
            try
            {
                // The count runs first, on a connection from CreateDataConnection, because the
                // page clamping below needs the total.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sqlTotal);
            }
            catch (Exception se)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlTotal, se);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is set only when the count returns a row; otherwise it
                        // keeps the value the caller passed in by ref.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal StartIndex = new decimal(0);
            // Zero or negative inputs fall back to 10 rows per page and to the first page.
            if (PageSize <= 0) PageSize = 10;
            if (PageIndex <= 0) PageIndex = 1;
            // A page past the end is moved to the last page: total 25, size 10, page 5 gives 50 >
            // 25 and 25 % 10 = 5, so page 3; total 30 gives 30 % 10 = 0, so page 3 as well.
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
            // StartIndex is the number of rows to skip, e.g. page 3 of size 10 skips 20; with a
            // total of 0 the page becomes 0 and this gives -10.
            StartIndex = (decimal)(PageIndex - 1) * PageSize;
            // Raises a negative skip, such as the -10 from an empty table, back to 0 so the TOP
            // clause below gets a non-negative count.
            if (StartIndex < (new decimal(0))) StartIndex = new decimal(0);
            if (sqlWhere.Length == 0)
            {
                // Paging without an offset clause: the inner query takes the first StartIndex
                // DCIDs in the chosen order, and the outer query returns the first PageSize rows
                // in that order whose DCID is not among them. With a skip of 0 the inner "top 0"
                // returns nothing and the first page is returned. DCID must be unique for this to
                // skip exactly StartIndex rows.
                sqlWhere = "select top " + PageSize + @" * from CJ_DefineCar where DCID not in (select T.DCID from (select top " + StartIndex + @" DCID from CJ_DefineCar " + sqlOrderBy + @" ) as T)  " + sqlOrderBy + @" ";
            }
            else
            {
                // With a condition, it applies both inside the skip subquery and, wrapped in
                // parentheses, in the outer query, so the skipped rows and the returned rows come
                // from the same filtered, ordered set.
                sqlWhere = "select top " + PageSize + @" * from CJ_DefineCar where DCID not in (select T.DCID from (select top " + StartIndex + @" DCID from CJ_DefineCar where " + sqlWhere + sqlOrderBy + @" ) as T) and (" + sqlWhere + ")" + sqlOrderBy + @" ";
            }
            try
            {
                // The page query reuses ds, replacing the count result, which has already been
                // read.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sqlWhere);
            }
            catch (Exception se)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlWhere, se);
            }
            // As in the other overload, the list is cleared only once the page query has
            // succeeded.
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
                            // Same column mapping as the filtered GetData overload, so a change to
                            // the table's columns must be made in every mapping block in this
                            // class.
                            CJ_DefineCar tmp = new CJ_DefineCar(decimal.Parse(Config.NullProcess("decimal", dr["DCID"].ToString())));
                            tmp.PilotID = decimal.Parse(Config.NullProcess("decimal", dr["PilotID"].ToString()));
                            tmp.TransDate = DateTime.Parse(Config.NullProcess("DateTime", dr["TransDate"].ToString()));
                            tmp.Deposit = decimal.Parse(Config.NullProcess("decimal", dr["Deposit"].ToString()));
                            tmp.IsDel = int.Parse(Config.NullProcess("int", dr["IsDel"].ToString()));
                            tmp.IsLoad = int.Parse(Config.NullProcess("int", dr["IsLoad"].ToString()));
                            tmp.IsEnd = int.Parse(Config.NullProcess("int", dr["IsEnd"].ToString()));
                            tmp.IsBegin = int.Parse(Config.NullProcess("int", dr["IsBegin"].ToString()));
                            tmp.LoadDate = DateTime.Parse(Config.NullProcess("DateTime", dr["LoadDate"].ToString()));
                            tmp.BeginDate = DateTime.Parse(Config.NullProcess("DateTime", dr["BeginDate"].ToString()));
                            tmp.EndDate = DateTime.Parse(Config.NullProcess("DateTime", dr["EndDate"].ToString()));
                            tmp.DepositReceive = Config.NullProcess("string", dr["DepositReceive"].ToString());
                            tmp.ReturnDeposit = decimal.Parse(Config.NullProcess("decimal", dr["ReturnDeposit"].ToString()));
                            tmp.DepositReturn = Config.NullProcess("string", dr["DepositReturn"].ToString());
                            tmp.HTCode = Config.NullProcess("string", dr["HTCode"].ToString());
                            tmp.Code = Config.NullProcess("string", dr["Code"].ToString());
                            tmp.R_PilotName = Config.NullProcess("string", dr["R_PilotName"].ToString());
                            tmp.R_PilotLinkInfo = Config.NullProcess("string", dr["R_PilotLinkInfo"].ToString());
                            tmp.R_CarCard = Config.NullProcess("string", dr["R_CarCard"].ToString());
                            tmp.R_Owners = Config.NullProcess("string", dr["R_Owners"].ToString());
                            tmp.IsError = int.Parse(Config.NullProcess("int", dr["IsError"].ToString()));
                            tmp.EditRecord = Config.NullProcess("string", dr["EditRecord"].ToString());
                            tmp.BankAccount = Config.NullProcess("string", dr["BankAccount"].ToString());
                            tmp.Bank = Config.NullProcess("string", dr["Bank"].ToString());
                            list.Add(tmp);
                        }
                    }
                }
            }
            // Returns the shared list; PageSize and PageIndex are not ref parameters, so the
            // caller does not see the defaults or the clamping, only the updated TotalRecordCount.
            return list;
        }

        /// <summary>
        /// 删除数据表CJ_DefineCar 中的记录
        /// </summary>
        /// <param name="tmp">CJ_DefineCar 实例 </param>
        public  void  Remove(CJ_DefineCar tmp)
        {
            // The object leaves the list before any database call, so if the delete fails the row
            // stays in the table while the object is already gone from the list.
            list.Remove(tmp);
            // Objects still flagged IsNewData have no row to delete, so they are only dropped from
            // the list.
            if (!tmp.IsNewData)
            {
                string spName = "Delete_CJ_DefineCar";
                System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[1];
				paras[0] = new System.Data.SqlClient.SqlParameter("@DCID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "DCID", System.Data.DataRowVersion.Current, 0);
				// Deletion is by DCID alone; no other field of the object is sent.
				paras[0].Value = tmp.DCID;
                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
                }
                catch (SqlException se)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.DCID , se);
                }
            }
        }

        /// <summary>
        /// 打开数据表CJ_DefineCar中的记录
        /// </summary>
        /// <param name="Where">条件子句</param>
        /// <returns>DataSet</returns>
        public static DataSet Open(string Where)
        {
            // Uses the same select procedure as GetData but returns the raw DataSet, without
            // building objects or touching any list.
            string spName = "Select_CJ_DefineCar";
            DataSet ds = null;
            System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[1];
				paras[0] = new System.Data.SqlClient.SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000);
				paras[0].Value = Where;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
            }
            catch (SqlException se)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, se);

            }
            // Returns null when the helper gives no DataSet or a DataSet with no tables; a table
            // with zero rows is still returned.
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
        /// 打开数据表CJ_DefineCar中的指定的对象
        /// </summary>
        /// <param name="KeyID">对象的关键索引</param>
        /// <returns>CJ_DefineCar</returns>
        public static CJ_DefineCar OpenOne(decimal KeyID)
        {
            // Looks up one record by key through its own procedure and builds the object from the
            // first row only.
            string spName = "SelectOne_CJ_DefineCar";
            DataSet ds = null;
            System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[1];
				paras[0] = new System.Data.SqlClient.SqlParameter("@DCID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "DCID", System.Data.DataRowVersion.Current, 0);
				paras[0].Value = KeyID;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
            }
            catch (SqlException se)
            {
                throw new Exception("打开一个数据时发生错误：DCID:" + KeyID.ToString(), se);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // Same column mapping as GetData, written as an object initializer; any
                        // further rows are ignored.
                        return new CJ_DefineCar(decimal.Parse(Config.NullProcess("decimal",dr["DCID"].ToString()))) {
                             PilotID = decimal.Parse(Config.NullProcess("decimal",dr["PilotID"].ToString())),
                             TransDate = DateTime.Parse(Config.NullProcess("DateTime",dr["TransDate"].ToString())),
                             Deposit = decimal.Parse(Config.NullProcess("decimal",dr["Deposit"].ToString())),
                             IsDel = int.Parse(Config.NullProcess("int",dr["IsDel"].ToString())),
                             IsLoad = int.Parse(Config.NullProcess("int", dr["IsLoad"].ToString())),
                             IsEnd = int.Parse(Config.NullProcess("int", dr["IsEnd"].ToString())),
                             IsBegin = int.Parse(Config.NullProcess("int", dr["IsBegin"].ToString())),
                             LoadDate = DateTime.Parse(Config.NullProcess("DateTime", dr["LoadDate"].ToString())),
                             BeginDate = DateTime.Parse(Config.NullProcess("DateTime", dr["BeginDate"].ToString())),
                             EndDate = DateTime.Parse(Config.NullProcess("DateTime", dr["EndDate"].ToString())),
                             DepositReceive = Config.NullProcess("string", dr["DepositReceive"].ToString()),
                             ReturnDeposit = decimal.Parse(Config.NullProcess("decimal", dr["ReturnDeposit"].ToString())),
                             DepositReturn = Config.NullProcess("string", dr["DepositReturn"].ToString()),
                             HTCode = Config.NullProcess("string", dr["HTCode"].ToString()),
                             Code = Config.NullProcess("string", dr["Code"].ToString()),
                             R_PilotName = Config.NullProcess("string", dr["R_PilotName"].ToString()),
                             R_PilotLinkInfo = Config.NullProcess("string", dr["R_PilotLinkInfo"].ToString()),
                             R_CarCard = Config.NullProcess("string", dr["R_CarCard"].ToString()),
                             R_Owners = Config.NullProcess("string", dr["R_Owners"].ToString()),
                             IsError = int.Parse(Config.NullProcess("int", dr["IsError"].ToString())),
                             EditRecord = Config.NullProcess("string", dr["EditRecord"].ToString()),
                             BankAccount = Config.NullProcess("string", dr["BankAccount"].ToString()),
                             Bank = Config.NullProcess("string", dr["Bank"].ToString())
                        };
                    }
                }
            }
            // Returns null when there is no DataSet, no table or no row, so callers must check for
            // null before use.
            return null;
        }


        /// <summary>
        /// 删除数据表CJ_DefineCar中的指定的对象
        /// </summary>
        /// <param name="KeyID">对象的关键索引</param>
        public static void Del(decimal KeyID)
		 {

						// Deletes by key without consulting any list or IsNewData flag; the
						// procedure's result is ignored.
						string spName = "Delete_CJ_DefineCar";
						System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[1];
				paras[0] = new System.Data.SqlClient.SqlParameter("@DCID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "DCID", System.Data.DataRowVersion.Current, 0);
				paras[0].Value = KeyID;
						try
						{
						    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
						}
						catch (SqlException se)
						{
						    throw new Exception("删除数据的时候发生SQL错误：DCID:" + KeyID.ToString() , se);
						}
		}


        /// <summary>
        /// 删除数据表CJ_DefineCar中的指定的对象
        /// </summary>
        /// <param name="tmp">CJ_DefineCar 实例</param>
        public static void Del(CJ_DefineCar tmp)
        {
             // Uses only the object's current DCID; unlike Remove, it does not check IsNewData and
             // does not touch the instance list.
             Del(tmp.DCID);
        }

        /// <summary>
        /// 更新数据表CJ_DefineCar中的指定的对象
        /// </summary>
        /// <param name="tmp">CJ_DefineCar 实例</param>
        public static void Edit(CJ_DefineCar tmp)
		{
						// Runs before the parameters are filled so that whatever
						// UpdateRedundanceData changes on tmp is what gets written.
						tmp.UpdateRedundanceData();
						string spName = "Update_CJ_DefineCar";
						if (tmp != null)
						{
						    // Same 24 parameters in the same order as the update in UpdateAll,
						    // with DCID last as the key that selects the row.
						    System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[24];
				paras[0] = new System.Data.SqlClient.SqlParameter("@PilotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "PilotID", System.Data.DataRowVersion.Current, 0);
				paras[0].Value = tmp.PilotID;
				paras[1] = new System.Data.SqlClient.SqlParameter("@TransDate", System.Data.SqlDbType.DateTime);
				paras[1].Value = tmp.TransDate;
				paras[2] = new System.Data.SqlClient.SqlParameter("@Deposit", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "Deposit", System.Data.DataRowVersion.Current, 0);
				paras[2].Value = tmp.Deposit;
				paras[3] = new System.Data.SqlClient.SqlParameter("@IsDel", System.Data.SqlDbType.Int);
				paras[3].Value = tmp.IsDel;
				paras[4] = new System.Data.SqlClient.SqlParameter("@IsLoad", System.Data.SqlDbType.Int);
				paras[4].Value = tmp.IsLoad;
				paras[5] = new System.Data.SqlClient.SqlParameter("@IsEnd", System.Data.SqlDbType.Int);
				paras[5].Value = tmp.IsEnd;
				paras[6] = new System.Data.SqlClient.SqlParameter("@IsBegin", System.Data.SqlDbType.Int);
				paras[6].Value = tmp.IsBegin;
				paras[7] = new System.Data.SqlClient.SqlParameter("@LoadDate", System.Data.SqlDbType.DateTime);
				paras[7].Value = tmp.LoadDate;
				paras[8] = new System.Data.SqlClient.SqlParameter("@BeginDate", System.Data.SqlDbType.DateTime);
				paras[8].Value = tmp.BeginDate;
				paras[9] = new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime);
				paras[9].Value = tmp.EndDate;
				paras[10] = new System.Data.SqlClient.SqlParameter("@DepositReceive", System.Data.SqlDbType.VarChar, 100);
				paras[10].Value = tmp.DepositReceive;
				paras[11] = new System.Data.SqlClient.SqlParameter("@ReturnDeposit", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "ReturnDeposit", System.Data.DataRowVersion.Current, 0);
				paras[11].Value = tmp.ReturnDeposit;
				paras[12] = new System.Data.SqlClient.SqlParameter("@DepositReturn", System.Data.SqlDbType.VarChar, 100);
				paras[12].Value = tmp.DepositReturn;
				paras[13] = new System.Data.SqlClient.SqlParameter("@HTCode", System.Data.SqlDbType.VarChar, 200);
				paras[13].Value = tmp.HTCode;
				paras[14] = new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200);
				paras[14].Value = tmp.Code;
				paras[15] = new System.Data.SqlClient.SqlParameter("@R_PilotName", System.Data.SqlDbType.VarChar, 200);
				paras[15].Value = tmp.R_PilotName;
				paras[16] = new System.Data.SqlClient.SqlParameter("@R_PilotLinkInfo", System.Data.SqlDbType.VarChar, 200);
				paras[16].Value = tmp.R_PilotLinkInfo;
				paras[17] = new System.Data.SqlClient.SqlParameter("@R_CarCard", System.Data.SqlDbType.VarChar, 300);
				paras[17].Value = tmp.R_CarCard;
				paras[18] = new System.Data.SqlClient.SqlParameter("@R_Owners", System.Data.SqlDbType.VarChar, 300);
				paras[18].Value = tmp.R_Owners;
				paras[19] = new System.Data.SqlClient.SqlParameter("@IsError", System.Data.SqlDbType.Int);
				paras[19].Value = tmp.IsError;
				paras[20] = new System.Data.SqlClient.SqlParameter("@EditRecord", System.Data.SqlDbType.VarChar, 5000);
				paras[20].Value = tmp.EditRecord;
				paras[21] = new System.Data.SqlClient.SqlParameter("@BankAccount", System.Data.SqlDbType.VarChar, 300);
				paras[21].Value = tmp.BankAccount;
				paras[22] = new System.Data.SqlClient.SqlParameter("@Bank", System.Data.SqlDbType.VarChar, 300);
				paras[22].Value = tmp.Bank;
				paras[23] = new System.Data.SqlClient.SqlParameter("@DCID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "DCID", System.Data.DataRowVersion.Current, 0);
				// As in UpdateAll, DCID is passed as its string form under the Decimal parameter
				// type.
				paras[23].Value = tmp.DCID.ToString();
						    try
						    {
						        // The result is ignored; only an exception signals failure.
						        Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
						    }
						    catch (SqlException se)
						    {
						        // The message carries the DCID being updated, with the original
						        // SqlException kept as the inner exception.
						        throw new Exception("更新数据的时候发生错误：DCID:" + tmp.DCID.ToString(), se);
						    }
						}
		}

        /// <summary>
        /// 增加数据表CJ_DefineCar中的指定的对象
        /// </summary>
        /// <param name="tmp">CJ_DefineCar 实例</param>
        public static void Add(CJ_DefineCar tmp)
		{
						// Static counterpart of AddNew: same insert, read-back of the new DCID and
						// follow-up Edit, but it adds the object to no list.
						string spName = "Insert_CJ_DefineCar";
						// Objects not flagged IsNewData are ignored, with no exception and no
						// database call.
						if (tmp.IsNewData)
						{
				            DataSet ds = null;
				            // Parameter order, names and sizes match the array in AddNew; both
				            // must match the insert procedure.
				            System.Data.SqlClient.SqlParameter[] paras = new SqlParameter[23];
				paras[0] = new System.Data.SqlClient.SqlParameter("@PilotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(0)), "PilotID", System.Data.DataRowVersion.Current, 0);
				paras[0].Value = tmp.PilotID;
				paras[1] = new System.Data.SqlClient.SqlParameter("@TransDate", System.Data.SqlDbType.DateTime);
				paras[1].Value = tmp.TransDate;
				paras[2] = new System.Data.SqlClient.SqlParameter("@Deposit", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "Deposit", System.Data.DataRowVersion.Current, 0);
				paras[2].Value = tmp.Deposit;
				paras[3] = new System.Data.SqlClient.SqlParameter("@IsDel", System.Data.SqlDbType.Int);
				paras[3].Value = tmp.IsDel;
				paras[4] = new System.Data.SqlClient.SqlParameter("@IsLoad", System.Data.SqlDbType.Int);
				paras[4].Value = tmp.IsLoad;
				paras[5] = new System.Data.SqlClient.SqlParameter("@IsEnd", System.Data.SqlDbType.Int);
				paras[5].Value = tmp.IsEnd;
				paras[6] = new System.Data.SqlClient.SqlParameter("@IsBegin", System.Data.SqlDbType.Int);
				paras[6].Value = tmp.IsBegin;
				paras[7] = new System.Data.SqlClient.SqlParameter("@LoadDate", System.Data.SqlDbType.DateTime);
				paras[7].Value = tmp.LoadDate;
				paras[8] = new System.Data.SqlClient.SqlParameter("@BeginDate", System.Data.SqlDbType.DateTime);
				paras[8].Value = tmp.BeginDate;
				paras[9] = new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime);
				paras[9].Value = tmp.EndDate;
				paras[10] = new System.Data.SqlClient.SqlParameter("@DepositReceive", System.Data.SqlDbType.VarChar, 100);
				paras[10].Value = tmp.DepositReceive;
				paras[11] = new System.Data.SqlClient.SqlParameter("@ReturnDeposit", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(4)), "ReturnDeposit", System.Data.DataRowVersion.Current, 0);
				paras[11].Value = tmp.ReturnDeposit;
				paras[12] = new System.Data.SqlClient.SqlParameter("@DepositReturn", System.Data.SqlDbType.VarChar, 100);
				paras[12].Value = tmp.DepositReturn;
				paras[13] = new System.Data.SqlClient.SqlParameter("@HTCode", System.Data.SqlDbType.VarChar, 200);
				paras[13].Value = tmp.HTCode;
				paras[14] = new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200);
				paras[14].Value = tmp.Code;
				paras[15] = new System.Data.SqlClient.SqlParameter("@R_PilotName", System.Data.SqlDbType.VarChar, 200);
				paras[15].Value = tmp.R_PilotName;
				paras[16] = new System.Data.SqlClient.SqlParameter("@R_PilotLinkInfo", System.Data.SqlDbType.VarChar, 200);
				paras[16].Value = tmp.R_PilotLinkInfo;
				paras[17] = new System.Data.SqlClient.SqlParameter("@R_CarCard", System.Data.SqlDbType.VarChar, 300);
				paras[17].Value = tmp.R_CarCard;
				paras[18] = new System.Data.SqlClient.SqlParameter("@R_Owners", System.Data.SqlDbType.VarChar, 300);
				paras[18].Value = tmp.R_Owners;
				paras[19] = new System.Data.SqlClient.SqlParameter("@IsError", System.Data.SqlDbType.Int);
				paras[19].Value = tmp.IsError;
				paras[20] = new System.Data.SqlClient.SqlParameter("@EditRecord", System.Data.SqlDbType.VarChar, 5000);
				paras[20].Value = tmp.EditRecord;
				paras[21] = new System.Data.SqlClient.SqlParameter("@BankAccount", System.Data.SqlDbType.VarChar, 300);
				paras[21].Value = tmp.BankAccount;
				paras[22] = new System.Data.SqlClient.SqlParameter("@Bank", System.Data.SqlDbType.VarChar, 300);
				paras[22].Value = tmp.Bank;

                            try
            				{
            				    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, spName, paras);
            				}
            				catch (SqlException se)
            				{
            				    // The message names the insert procedure but no key, because the
            				    // key has not been read back yet.
            				    throw new Exception("增加数据的时候发生错误：过程=Insert_CJ_DefineCar" , se);

            				}
                            if (null != ds)
                            {
                                if (ds.Tables.Count > 0)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        // Same read-back as AddNew: the first cell of the first
                                        // row becomes the DCID, and a non-numeric or DBNull value
                                        // makes decimal.Parse throw.
                                        tmp.DCID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                                    }
                                    // As in AddNew, Edit runs whenever a table came back, even
                                    // with no rows, in which case it updates using the DCID the
                                    // object already had.
                                    Edit(tmp);

                                }
                            }
                        }
        }

    }
}
