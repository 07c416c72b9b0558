/*
 * Keeps an in-memory list of Stock_MeterialBreed records and moves them to and from SQL Server
 * through Comm.DBHelper, using the connection string from Comm.Config. Reads use generated select
 * statements, and writes use the Insert_, Update_, Delete_, Select_ and
 * SelectOne_Stock_MeterialBreed stored procedures. The instance methods share one private list:
 * both GetData overloads clear and refill it, AddNew appends to it, Remove takes items out, and
 * UpdateAll walks it to save changed items. An insert is done in two steps: the insert procedure
 * returns the new key, then Edit writes the record again after UpdateRedundanceData has run. The
 * static members do the same single-record work without touching any list.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using JALSALIA.MeterialManage;

namespace JALSALIA.MeterialManage
{
    /// <summary><br/> 功能：数据集合操作类 Stock_MeterialBreed [物料详细标识表] </summary>
    public class Stock_MeterialBreedOP
    {
        /// <summary>物料详细列表对象</summary>
        private List<Stock_MeterialBreed> list = new List<Stock_MeterialBreed>();

        /// <summary>
        /// 获取物料详细列表
        /// </summary>
        /// <returns>返回物料详细列表列表</returns>
        public List<Stock_MeterialBreed> List
        {
            // The getter hands back the same list instance the class fills, not a copy, so a
            // caller holding it sees later GetData, AddNew and Remove changes, and objects the
            // caller adds to it are saved by UpdateAll when their IsChange is set.
            get
            {
                return list;
            }
        }
        /// <summary>
        /// 增加一条新物料详细记录
        /// </summary>
        /// <param name="tmp">物料详细对象</param>
        public void AddNew(Stock_MeterialBreed tmp)
        {
            // Objects not flagged IsNewData are ignored entirely: nothing is added to the list and
            // nothing is written.
            if (tmp.IsNewData)
            {
                // The Contains check keeps an object from appearing twice; it also means a call
                // from UpdateAll, whose item was taken from this list, leaves the list unchanged
                // while it is being enumerated.
                if (!list.Contains(tmp)) list.Add(tmp);
                string sql = "Insert_Stock_MeterialBreed";
                System.Data.DataSet tmpdataset;
                // The 18 parameters are matched to the values below by position, so adding or
                // reordering a column means changing both this array and the p[n] assignments; the
                // decimal ones are declared with precision 18 and scale 0.
                System.Data.SqlClient.SqlParameter[] p = new System.Data.SqlClient.SqlParameter[]{

				new System.Data.SqlClient.SqlParameter("@MeterialID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@FactoryID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "FactoryID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@Code",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_FactoryName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_IsTurnOverMeterial",System.Data.SqlDbType.Int),
				new System.Data.SqlClient.SqlParameter("@R_FactoryCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialUnit",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialPrice",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypePY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialPY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_FactoryPY",System.Data.SqlDbType.VarChar, 200)
				};
                // Property values go in as they stand; no null or range check is made here, so
                // whatever the object holds reaches the insert procedure.
                p[0].Value = tmp.MeterialID;
                p[1].Value = tmp.Name;
                p[2].Value = tmp.FactoryID;
                p[3].Value = tmp.Code;
                p[4].Value = tmp.R_FactoryName;
                p[5].Value = tmp.R_MeterialName;
                p[6].Value = tmp.R_MeterialCode;
                p[7].Value = tmp.R_MeterialTypeID;
                p[8].Value = tmp.R_MeterialTypeName;
                p[9].Value = tmp.R_MeterialTypeCode;
                p[10].Value = tmp.R_IsTurnOverMeterial;
                p[11].Value = tmp.R_FactoryCode;
                p[12].Value = tmp.R_MeterialUnit;
                p[13].Value = tmp.R_MeterialPrice;
                p[14].Value = tmp.PY;
                p[15].Value = tmp.R_MeterialTypePY;
                p[16].Value = tmp.R_MeterialPY;
                p[17].Value = tmp.R_FactoryPY;

                try
                {
                    // The insert procedure is called through the reading helper because its result
                    // set carries the newly generated key.
                    tmpdataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, p);
                }
                catch (System.Data.SqlClient.SqlException _Err)
                {
                    // Only SqlException is wrapped, with the procedure name in the message and the
                    // original as inner exception; other exceptions pass up unchanged.
                    throw new Exception("插入新数据时错误:过程" + sql, _Err);
                }
                if (null != tmpdataset)
                {
                    if (tmpdataset.Tables.Count > 0)
                    {
                        // If the procedure returns a table with no rows, MeterialBreedID keeps its
                        // previous value, and Edit below still runs with that value.
                        if (tmpdataset.Tables[0].Rows.Count > 0)
                        {
                            // The first column of the first row is parsed as the new key; for
                            // example a returned cell of 57 sets MeterialBreedID to 57, which Edit
                            // then sends as @MeterialBreedID.
                            tmp.MeterialBreedID = decimal.Parse(tmpdataset.Tables[0].Rows[0][0].ToString());
                        }
                        // AddNew never calls UpdateRedundanceData itself; this follow-up Edit
                        // does, then writes every field a second time, so the R_ fields stored in
                        // the table are the ones recomputed after the insert. When no table comes
                        // back at all, this step is skipped.
                        Edit(tmp);
                    }
                }
            }
        }


        /// <summary>
        /// 更新所有已修改的数据
        /// </summary>
        public void UpdateAll()
        {

            // The same sql and p variables are reused for every update in the loop, but a new
            // parameter array is built for each item.
            string sql;
            System.Data.SqlClient.SqlParameter[] p;
            // Items are saved one at a time in list order and nothing here wraps them in a
            // transaction, so an exception on one item leaves earlier items written and later ones
            // unsaved.
            foreach (Stock_MeterialBreed tmp in list)
            {
                // Items whose IsChange is false are skipped, even when they are new.
                if (tmp.IsChange)
                {
                    // A new item goes through AddNew only while it has no key (MeterialBreedID 0
                    // or below); a new item that already carries a positive key is sent to the
                    // update procedure instead.
                    if (tmp.IsNewData && tmp.MeterialBreedID <= 0)
                    {
                        AddNew(tmp);
                    }
                    else
                    {
                        // Same order as Edit: derived data is refreshed before the properties are
                        // copied into parameters, so whatever UpdateRedundanceData sets is what
                        // gets written.
                        tmp.UpdateRedundanceData();
                        sql = "Update_Stock_MeterialBreed";
                        // Same 18 columns in the same order as the insert, plus the key as the
                        // 19th parameter, which tells the update procedure which row to change.
                        p = new System.Data.SqlClient.SqlParameter[]{

				new System.Data.SqlClient.SqlParameter("@MeterialID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@FactoryID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "FactoryID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@Code",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_FactoryName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_IsTurnOverMeterial",System.Data.SqlDbType.Int),
				new System.Data.SqlClient.SqlParameter("@R_FactoryCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialUnit",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialPrice",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypePY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialPY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_FactoryPY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@MeterialBreedID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialBreedID", System.Data.DataRowVersion.Current, (decimal)0)
				};
                        // Values are copied straight from the object, in the order of the array
                        // above.
                        p[0].Value = tmp.MeterialID;
                        p[1].Value = tmp.Name;
                        p[2].Value = tmp.FactoryID;
                        p[3].Value = tmp.Code;
                        p[4].Value = tmp.R_FactoryName;
                        p[5].Value = tmp.R_MeterialName;
                        p[6].Value = tmp.R_MeterialCode;
                        p[7].Value = tmp.R_MeterialTypeID;
                        p[8].Value = tmp.R_MeterialTypeName;
                        p[9].Value = tmp.R_MeterialTypeCode;
                        p[10].Value = tmp.R_IsTurnOverMeterial;
                        p[11].Value = tmp.R_FactoryCode;
                        p[12].Value = tmp.R_MeterialUnit;
                        p[13].Value = tmp.R_MeterialPrice;
                        p[14].Value = tmp.PY;
                        p[15].Value = tmp.R_MeterialTypePY;
                        p[16].Value = tmp.R_MeterialPY;
                        p[17].Value = tmp.R_FactoryPY;
                        // The key is passed in its string form; because the parameter is typed
                        // SqlDbType.Decimal, ADO.NET converts it back to decimal when the command
                        // runs.
                        p[18].Value = tmp.MeterialBreedID.ToString();
                        try
                        {
                            // The returned data set is not used; only the call itself matters
                            // here.
                            System.Data.DataSet tmpdataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, p);
                        }
                        catch (System.Data.SqlClient.SqlException _Err)
                        {
                            // The wrapped message carries the key of the item that failed.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.MeterialBreedID, _Err);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 读取满足限制条件的列表信息使用一定的排序方式
        /// </summary>
        /// <param name="Where">限制条件默认增加了连接符 and</param>
        /// <returns>物料详细列表</returns>
        public List<Stock_MeterialBreed> GetData(string Where)
        {
            // Double quote characters are stripped and the text trimmed, and the remainder is
            // appended after "1=1 and", so the caller supplies a bare condition without WHERE.
            // Example: Where = " FactoryID = 3 " gives select * from Stock_MeterialBreed where 1=1
            // and FactoryID = 3.
            string sql = "";
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sql = "select * from Stock_MeterialBreed where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    // A Where that is empty after stripping, like a null one below, selects every
                    // row of the table.
                    sql = "select * from Stock_MeterialBreed  ";
                }
            }
            else
            {
                sql = "select * from Stock_MeterialBreed  ";
            }

            System.Data.DataSet tmpdataset;
            try
            {
                // Here the query is plain SQL text rather than a stored procedure, and any
                // exception type, not only SqlException, is wrapped with the full statement in the
                // message.
                tmpdataset = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
            }
            catch (Exception _Err)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sql, _Err);
            }
            // The list is cleared only after the read succeeds, so a failed query leaves the
            // previous contents intact; an empty result leaves the list empty.
            list.Clear();
            if (null != tmpdataset)
            {
                if (tmpdataset.Tables.Count > 0)
                {
                    if (tmpdataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in tmpdataset.Tables[0].Rows)
                        {
                            // Each column is read as text and passed through
                            // Comm.Config.NullProcess with a type tag, and numeric columns are
                            // then parsed, so a value that decimal.Parse or int.Parse rejects
                            // throws FormatException. The key goes to the constructor and the
                            // other fields are set afterwards.
                            Stock_MeterialBreed tmp = new Stock_MeterialBreed((decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialBreedID"].ToString())));
                            tmp.MeterialID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                            tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
                            tmp.FactoryID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["FactoryID"].ToString()));
                            tmp.Code = Comm.Config.NullProcess("string", dr["Code"].ToString());
                            tmp.R_FactoryName = Comm.Config.NullProcess("string", dr["R_FactoryName"].ToString());
                            tmp.R_MeterialName = Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_MeterialTypeID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            // R_IsTurnOverMeterial is the only int column; it uses the "int" tag
                            // and int.Parse.
                            tmp.R_IsTurnOverMeterial = (int)int.Parse(Comm.Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString()));
                            tmp.R_FactoryCode = Comm.Config.NullProcess("string", dr["R_FactoryCode"].ToString());
                            tmp.R_MeterialUnit = Comm.Config.NullProcess("string", dr["R_MeterialUnit"].ToString());
                            tmp.R_MeterialPrice = Comm.Config.NullProcess("string", dr["R_MeterialPrice"].ToString());
                            tmp.PY = Comm.Config.NullProcess("string", dr["PY"].ToString());
                            tmp.R_MeterialTypePY = Comm.Config.NullProcess("string", dr["R_MeterialTypePY"].ToString());
                            tmp.R_MeterialPY = Comm.Config.NullProcess("string", dr["R_MeterialPY"].ToString());
                            tmp.R_FactoryPY = Comm.Config.NullProcess("string", dr["R_FactoryPY"].ToString());
                            // The list keeps the row order returned by the database, since this
                            // query has no ORDER BY.
                            list.Add(tmp);
                        }
                    }
                }
            }
            // The return value is the shared list itself, the same instance the List property
            // exposes.
            return list;
        }
        /// <summary>
        /// 读取满足限制条件的列表信息使用一定的排序方式
        /// </summary>
        /// <param name="Where">限制条件默认增加了连接符 and</param>
        /// <param name="OrderBy">排序方式 ,注意,程序不增加 Order By 但是 OrderBy变量包括了 Order by 语句</param>
        /// <param name="PageSize">每页显示记录个数</param>
        /// <param name="PageIndex">指定页号</param>
        /// <param name="TotalRecordCount">返回总计记录个数</param>
        /// <returns>物料详细列表</returns>
        public List<Stock_MeterialBreed> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // OrderBy is cleaned like Where, and " Order by " is always put in front of it, so the
            // caller passes only the column list: "Code desc" becomes " Order by Code desc". Null
            // or empty falls back to the key column. The result is used inside ROW_NUMBER() over
            // (...), not as a final ORDER BY.
            string op = "";
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    op = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    op = " Order by MeterialBreedID  ";
                }
            }
            else
            {
                op = " Order by MeterialBreedID  ";
            }
            // whereSql becomes the condition of the paged query and countSql counts the same rows,
            // so TotalRecordCount and the page contents are filtered alike.
            string whereSql;
            string countSql;
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    whereSql = "  1=1 and " + Where.Replace("\"", "").Trim();
                    // The count uses the same cleaned condition text as the page query.
                    countSql = "select count(*) from Stock_MeterialBreed where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    whereSql = " 1=1 ";
                    countSql = "select count(*) from Stock_MeterialBreed  ";
                }
            }
            else
            {
                whereSql = " 1=1 ";
                countSql = "select count(*) from Stock_MeterialBreed  ";
            }
            System.Data.DataSet tmpdataset;
            try
            {
                // The count is read first because the page index is clamped against it below.
                tmpdataset = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), countSql);
            }
            catch (Exception _Err)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + countSql, _Err);
            }
            if (null != tmpdataset)
            {
                if (tmpdataset.Tables.Count > 0)
                {
                    if (tmpdataset.Tables[0].Rows.Count > 0)
                    {
                        // If the count query yields no table or row, TotalRecordCount keeps the
                        // value the caller passed in, and that value is what the clamping uses.
                        TotalRecordCount = int.Parse(tmpdataset.Tables[0].Rows[0][0].ToString());
                    }
                }
            }

            decimal startRow = (decimal)0;
            // PageSize and PageIndex are corrected locally only; the caller's variables do not
            // receive the adjusted page.
            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // A page that would run past the end is moved to the last page. Example: 25 records,
            // PageSize 10, PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25 / 10 + 1
            // = 3. With 30 records the remainder is 0 and PageIndex becomes 30 / 10 = 3.
            if ((PageIndex * PageSize) > TotalRecordCount)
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
            // Rows before this offset are skipped; page 3 with size 10 starts at offset 20.
            startRow = (decimal)((PageIndex - 1) * PageSize);
            // With zero records the clamp above sets PageIndex to 0, giving startRow -10;
            // resetting it to 0 asks for rows 1 to PageSize, which returns none.
            if (startRow < 0)
                startRow = 0;
            // Rows are numbered in the requested order over the filtered table, then rows
            // startRow+1 through startRow+PageSize are kept and returned in numbering order. For
            // startRow 20 and PageSize 10 the filter reads RowNumber Between 20+1 and 20 + 10,
            // that is rows 21 to 30; on a last page fewer rows come back. The added RowNumber
            // column is ignored by the mapping below.
            whereSql = "select  * from (select *,(ROW_NUMBER() over (" + op + ")) as RowNumber from Stock_MeterialBreed where " + whereSql + " ) a where a.RowNumber Between " + startRow + "+1 and " + startRow + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                tmpdataset = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), whereSql);
            }
            catch (Exception _Err)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + whereSql, _Err);
            }
            // As in the other overload, the shared list is replaced only after a successful read,
            // and it then holds just the current page.
            list.Clear();
            if (null != tmpdataset)
            {
                if (tmpdataset.Tables.Count > 0)
                {
                    if (tmpdataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in tmpdataset.Tables[0].Rows)
                        {
                            // This row-to-object mapping repeats the one in the first overload; a
                            // new column has to be added here, there and in OpenOne.
                            Stock_MeterialBreed tmp = new Stock_MeterialBreed((decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialBreedID"].ToString())));
                            tmp.MeterialID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                            tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
                            tmp.FactoryID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["FactoryID"].ToString()));
                            tmp.Code = Comm.Config.NullProcess("string", dr["Code"].ToString());
                            tmp.R_FactoryName = Comm.Config.NullProcess("string", dr["R_FactoryName"].ToString());
                            tmp.R_MeterialName = Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_MeterialTypeID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.R_IsTurnOverMeterial = (int)int.Parse(Comm.Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString()));
                            tmp.R_FactoryCode = Comm.Config.NullProcess("string", dr["R_FactoryCode"].ToString());
                            tmp.R_MeterialUnit = Comm.Config.NullProcess("string", dr["R_MeterialUnit"].ToString());
                            tmp.R_MeterialPrice = Comm.Config.NullProcess("string", dr["R_MeterialPrice"].ToString());
                            tmp.PY = Comm.Config.NullProcess("string", dr["PY"].ToString());
                            tmp.R_MeterialTypePY = Comm.Config.NullProcess("string", dr["R_MeterialTypePY"].ToString());
                            tmp.R_MeterialPY = Comm.Config.NullProcess("string", dr["R_MeterialPY"].ToString());
                            tmp.R_FactoryPY = Comm.Config.NullProcess("string", dr["R_FactoryPY"].ToString());
                            list.Add(tmp);
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 从列表中移除一行物料详细记录,并立即从数据库中删除
        /// </summary>
        /// <param name="tmp">物料详细 对象</param>
        public void Remove(Stock_MeterialBreed tmp)
        {
            // The object leaves the list before the database is touched, so if the delete fails it
            // is gone from the list but still in the table. Removing an object that is not in the
            // list raises no error.
            list.Remove(tmp);
            if (!tmp.IsNewData)//只有对象没有标记为新增数据时才执行删除操作
            {
                string sql = "Delete_Stock_MeterialBreed";
                SqlParameter[] p = new System.Data.SqlClient.SqlParameter[]{

				new System.Data.SqlClient.SqlParameter("@MeterialBreedID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialBreedID", System.Data.DataRowVersion.Current, (decimal)0)
				};
                // Only the key is sent to the delete procedure.
                p[0].Value = tmp.MeterialBreedID;

                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, p);
                }
                catch (System.Data.SqlClient.SqlException _Err)
                {
                    // Only SqlException is wrapped, with the key in the message.
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.MeterialBreedID, _Err);
                }
            }
        }

        #region   物料详细 静态方法

        /// <summary>
        /// 读取数据,并且返回一个数据集
        /// </summary>
        /// <param name="Where">限制条件默认增加了连接符 and</param>
        /// <returns>物料详细列表</returns>
        public static System.Data.DataSet Open(string Where)
        {
            // Unlike GetData, Where is passed unchanged, with quotes and spaces kept, as a
            // VarChar(7000) parameter, and how it is applied is left to the
            // Select_Stock_MeterialBreed procedure.
            string sql = "Select_Stock_MeterialBreed";
            System.Data.DataSet tmpdataset;
            System.Data.SqlClient.SqlParameter[] p = new System.Data.SqlClient.SqlParameter[]{

				new System.Data.SqlClient.SqlParameter("@Where",System.Data.SqlDbType.VarChar, 7000)
				};
            p[0].Value = Where;
            try
            {
                tmpdataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, p);
            }
            catch (System.Data.SqlClient.SqlException _Err)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, _Err);
            }
            // The caller receives the raw DataSet rather than objects, or null when no table comes
            // back; the shared list is not touched because the method is static.
            if (null != tmpdataset)
            {
                if (tmpdataset.Tables.Count > 0)
                {
                    return tmpdataset;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据主关键字读取一条数据
        /// </summary>
        /// <param name="KeyID">当前Stock_MeterialBreed对象主键</param>
        /// <returns>物料详细对象</returns>
        public static Stock_MeterialBreed OpenOne(decimal KeyID)
        {
            // Looks up a single record by key through the SelectOne procedure.
            string sql = "SelectOne_Stock_MeterialBreed";
            System.Data.DataSet tmpdataset;
            System.Data.SqlClient.SqlParameter[] p = new System.Data.SqlClient.SqlParameter[]{

				new System.Data.SqlClient.SqlParameter("@MeterialBreedID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialBreedID", System.Data.DataRowVersion.Current, (decimal)0)
				};
            // The key is the only input to the lookup.
            p[0].Value = KeyID;
            try
            {
                tmpdataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, p);
            }
            catch (System.Data.SqlClient.SqlException _Err)
            {
                throw new Exception("打开一个数据时发生错误：MeterialBreedID:" + KeyID.ToString(), _Err);
            }
            if (null != tmpdataset)
            {
                if (tmpdataset.Tables.Count > 0)
                {
                    // Only the first row is used; if none comes back the method returns null
                    // rather than throwing, so callers have to check for null.
                    if (tmpdataset.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow dr = tmpdataset.Tables[0].Rows[0];
                        // The same column mapping as GetData, written as an object initializer:
                        // the key goes to the constructor and the remaining 18 fields are set
                        // right after.
                        return new Stock_MeterialBreed(decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialBreedID"].ToString()))) { MeterialID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString())), Name = Comm.Config.NullProcess("string", dr["Name"].ToString()), FactoryID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["FactoryID"].ToString())), Code = Comm.Config.NullProcess("string", dr["Code"].ToString()), R_FactoryName = Comm.Config.NullProcess("string", dr["R_FactoryName"].ToString()), R_MeterialName = Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString()), R_MeterialCode = Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString()), R_MeterialTypeID = (decimal)decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString())), R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString()), R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString()), R_IsTurnOverMeterial = (int)int.Parse(Comm.Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString())), R_FactoryCode = Comm.Config.NullProcess("string", dr["R_FactoryCode"].ToString()), R_MeterialUnit = Comm.Config.NullProcess("string", dr["R_MeterialUnit"].ToString()), R_MeterialPrice = Comm.Config.NullProcess("string", dr["R_MeterialPrice"].ToString()), PY = Comm.Config.NullProcess("string", dr["PY"].ToString()), R_MeterialTypePY = Comm.Config.NullProcess("string", dr["R_MeterialTypePY"].ToString()), R_MeterialPY = Comm.Config.NullProcess("string", dr["R_MeterialPY"].ToString()), R_FactoryPY = Comm.Config.NullProcess("string", dr["R_FactoryPY"].ToString()) };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据主关键值从数据库中删除一行物料详细记录
        /// </summary>
        public static void Del(decimal KeyID)
        {
            // Deletes straight from the database by key; no list is updated, so an instance whose
            // list holds this record keeps it until its next GetData.
            string sql = "Delete_Stock_MeterialBreed";
            System.Data.SqlClient.SqlParameter[] p = new System.Data.SqlClient.SqlParameter[]{

				new System.Data.SqlClient.SqlParameter("@MeterialBreedID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialBreedID", System.Data.DataRowVersion.Current, (decimal)0)
				};
            p[0].Value = KeyID;

            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, p);
            }
            catch (System.Data.SqlClient.SqlException _Err)
            {
                throw new Exception("删除数据的时候发生SQL错误：MeterialBreedID:" + KeyID.ToString(), _Err);
            }
        }
        /// <summary>
        /// 根据对象从数据库中删除一行物料详细记录
        /// </summary>
        public static void Del(Stock_MeterialBreed tmp)
        {
            // Only the object's key is used; the object is not taken out of any list.
            Del(tmp.MeterialBreedID);
        }
        /// <summary>
        /// 编辑更新一行数据
        /// </summary>
        /// <param name="tmp">物料详细对象</param>
        public static void Edit(Stock_MeterialBreed tmp)
        {
            // UpdateRedundanceData runs before the properties are read, so fields it sets are the
            // ones the update writes.
            tmp.UpdateRedundanceData();
            string sql = "Update_Stock_MeterialBreed";
            if (tmp != null)
            {
                // Same 19-parameter layout as the update in UpdateAll; the two arrays and their
                // p[n] assignments have to change together.
                System.Data.SqlClient.SqlParameter[] p = new System.Data.SqlClient.SqlParameter[]{

				new System.Data.SqlClient.SqlParameter("@MeterialID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@FactoryID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "FactoryID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@Code",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_FactoryName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_IsTurnOverMeterial",System.Data.SqlDbType.Int),
				new System.Data.SqlClient.SqlParameter("@R_FactoryCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialUnit",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialPrice",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypePY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialPY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_FactoryPY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@MeterialBreedID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialBreedID", System.Data.DataRowVersion.Current, (decimal)0)
				};
                p[0].Value = tmp.MeterialID;
                p[1].Value = tmp.Name;
                p[2].Value = tmp.FactoryID;
                p[3].Value = tmp.Code;
                p[4].Value = tmp.R_FactoryName;
                p[5].Value = tmp.R_MeterialName;
                p[6].Value = tmp.R_MeterialCode;
                p[7].Value = tmp.R_MeterialTypeID;
                p[8].Value = tmp.R_MeterialTypeName;
                p[9].Value = tmp.R_MeterialTypeCode;
                p[10].Value = tmp.R_IsTurnOverMeterial;
                p[11].Value = tmp.R_FactoryCode;
                p[12].Value = tmp.R_MeterialUnit;
                p[13].Value = tmp.R_MeterialPrice;
                p[14].Value = tmp.PY;
                p[15].Value = tmp.R_MeterialTypePY;
                p[16].Value = tmp.R_MeterialPY;
                p[17].Value = tmp.R_FactoryPY;
                p[18].Value = tmp.MeterialBreedID.ToString();
                try
                {
                    // The returned data set is discarded, so the caller gets no sign of whether a
                    // row matched the key.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, p);
                }
                catch (System.Data.SqlClient.SqlException _Err)
                {
                    throw new Exception("更新数据的时候发生错误：MeterialBreedID:" + tmp.MeterialBreedID.ToString(), _Err);
                }
            }
        }
        /// <summary>
        /// 增加一行数据
        /// </summary>
        /// <param name="tmp">物料详细对象</param>
        public static void Add(Stock_MeterialBreed tmp)
        {
            // Static counterpart of AddNew: the same insert, key read-back and follow-up Edit, but
            // no list is involved.
            string sql = "Insert_Stock_MeterialBreed";
            // Objects not flagged IsNewData are left alone, with no write and no error.
            if (tmp.IsNewData)
            {
                System.Data.DataSet tmpdataset;
                System.Data.SqlClient.SqlParameter[] p = new System.Data.SqlClient.SqlParameter[]{

				new System.Data.SqlClient.SqlParameter("@MeterialID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@FactoryID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "FactoryID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@Code",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_FactoryName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeID",System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID", System.Data.DataRowVersion.Current, (decimal)0),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_IsTurnOverMeterial",System.Data.SqlDbType.Int),
				new System.Data.SqlClient.SqlParameter("@R_FactoryCode",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialUnit",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialPrice",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialTypePY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_MeterialPY",System.Data.SqlDbType.VarChar, 200),
				new System.Data.SqlClient.SqlParameter("@R_FactoryPY",System.Data.SqlDbType.VarChar, 200)
				};
                p[0].Value = tmp.MeterialID;
                p[1].Value = tmp.Name;
                p[2].Value = tmp.FactoryID;
                p[3].Value = tmp.Code;
                p[4].Value = tmp.R_FactoryName;
                p[5].Value = tmp.R_MeterialName;
                p[6].Value = tmp.R_MeterialCode;
                p[7].Value = tmp.R_MeterialTypeID;
                p[8].Value = tmp.R_MeterialTypeName;
                p[9].Value = tmp.R_MeterialTypeCode;
                p[10].Value = tmp.R_IsTurnOverMeterial;
                p[11].Value = tmp.R_FactoryCode;
                p[12].Value = tmp.R_MeterialUnit;
                p[13].Value = tmp.R_MeterialPrice;
                p[14].Value = tmp.PY;
                p[15].Value = tmp.R_MeterialTypePY;
                p[16].Value = tmp.R_MeterialPY;
                p[17].Value = tmp.R_FactoryPY;
                try
                {
                    // As in AddNew, only SqlException is wrapped, here with the procedure name in
                    // the message.
                    tmpdataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql, p);
                }
                catch (System.Data.SqlClient.SqlException _Err)
                {
                    throw new Exception("增加数据的时候发生错误：过程=" + sql, _Err);
                }
                if (null != tmpdataset)
                {
                    if (tmpdataset.Tables.Count > 0)
                    {
                        if (tmpdataset.Tables[0].Rows.Count > 0)
                        {
                            // The new key from the first cell is stored on the object, so the
                            // caller's instance carries it after the call.
                            tmp.MeterialBreedID = decimal.Parse(tmpdataset.Tables[0].Rows[0][0].ToString());
                        }
                        // Edit runs whenever a table came back, even an empty one, and refreshes
                        // derived data before writing all fields again.
                        Edit(tmp);
                    }
                }
            }
        }
        #endregion
    }
}
