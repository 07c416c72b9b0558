/*
 * Moves Stock_ExitInput rows between SQL Server and Stock_ExitInput objects. An instance keeps one
 * list: the GetData overloads refill it from select statements built as text, and AddNew,
 * UpdateAll and Remove write its records back through the insert, update and delete stored
 * procedures. The static methods Open, OpenOne, Add, Edit and Del do the same work for single
 * records and never touch a list. Inserting takes two calls: the insert procedure's first returned
 * cell becomes ExitInputID, then Edit sends the whole record through the update procedure. Every
 * call opens a connection from Comm.Config.JALSALIAApplicationConnectString and wraps failures in
 * a new Exception that keeps the original as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// Instance members share the list field, and static members cannot reach it. So records
    /// written through Add, Edit or Del do not show in any instance's list until one of the GetData
    /// overloads reloads it.
    /// </summary>
    public class Stock_ExitInputOP
    {
        /// <summary>
        /// Backing store for the List property and the only collection the instance methods read or
        /// write. Both GetData overloads clear and refill this same object and return it, so a
        /// reference taken earlier changes on the next load.
        /// </summary>
        private List<Stock_ExitInput> list = new List<Stock_ExitInput>();
		
		/// <summary>
		/// Exposes the live list, not a copy. Records added here are picked up by UpdateAll.
		/// Records removed here are never deleted from the database; only Remove does both.
		/// </summary>
		public List<Stock_ExitInput> List
		{
			get{return list;}
		}
		
		/// <summary>
		/// Inserts one record and tracks it in the list. A record whose IsNewData is false is
		/// ignored completely and is not even added to the list.
		/// </summary>
		public void AddNew(Stock_ExitInput tmp)
        {
            if (tmp.IsNewData)
            {
                // The Contains check keeps a record from being listed twice. Because UpdateAll
                // calls this method for records already in the list, the check also leaves the
                // list unmodified during UpdateAll's foreach, where a change would make the
                // enumerator throw InvalidOperationException.
                if (!list.Contains(tmp)) list.Add(tmp);
                String cmdName = "Insert_Stock_ExitInput";
                // Twenty-five inputs, one per column except ExitInputID, which comes back from the
                // procedure. The update calls in this class send the same set plus @ExitInputID at
                // index 25.
                SqlParameter[] Parameters = new System.Data.SqlClient.SqlParameter[25];

                // String parameters carry fixed sizes, here 200 for Code and 20 for UnitName,
                // which must agree with the stored procedure's declarations.
                Parameters[0] = new SqlParameter("@Code", SqlDbType.VarChar , 200);
                Parameters[0].Value = tmp.Code;
                Parameters[1] = new SqlParameter("@InputDate", SqlDbType.DateTime );
                Parameters[1].Value = tmp.InputDate;
                Parameters[2] = new SqlParameter("@UnitName", SqlDbType.VarChar , 20);
                Parameters[2].Value = tmp.UnitName;
                // Money is the only decimal sent with scale 4 (precision 18). Every ID column
                // below is sent as decimal with precision 18 and scale 0.
                Parameters[3] = new SqlParameter("@Money", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 4, "Money", DataRowVersion.Current, 0);
                Parameters[3].Value = tmp.Money;
                Parameters[4] = new SqlParameter("@StockID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "StockID", DataRowVersion.Current, 0);
                Parameters[4].Value = tmp.StockID;
                Parameters[5] = new SqlParameter("@StockManagerID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "StockManagerID", DataRowVersion.Current, 0);
                Parameters[5].Value = tmp.StockManagerID;
                Parameters[6] = new SqlParameter("@Note", SqlDbType.VarChar , 1000);
                Parameters[6].Value = tmp.Note;
                Parameters[7] = new SqlParameter("@InputMember", SqlDbType.VarChar , 100);
                Parameters[7].Value = tmp.InputMember;
                Parameters[8] = new SqlParameter("@Reson", SqlDbType.VarChar , 1000);
                Parameters[8].Value = tmp.Reson;
                Parameters[9] = new SqlParameter("@ExitInputType", SqlDbType.VarChar , 100);
                Parameters[9].Value = tmp.ExitInputType;
                Parameters[10] = new SqlParameter("@MeterialType", SqlDbType.Int );
                Parameters[10].Value = tmp.MeterialType;
                Parameters[11] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_MasterManagerID", DataRowVersion.Current, 0);
                Parameters[11].Value = tmp.R_MasterManagerID;
                Parameters[12] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar , 200);
                Parameters[12].Value = tmp.R_MasterManagerName;
                Parameters[13] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar , 200);
                Parameters[13].Value = tmp.R_ManagerName;
                Parameters[14] = new SqlParameter("@R_ProjectID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_ProjectID", DataRowVersion.Current, 0);
                Parameters[14].Value = tmp.R_ProjectID;
                Parameters[15] = new SqlParameter("@R_ProjectName", SqlDbType.VarChar , 200);
                Parameters[15].Value = tmp.R_ProjectName;
                Parameters[16] = new SqlParameter("@AccoutID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "AccoutID", DataRowVersion.Current, 0);
                Parameters[16].Value = tmp.AccoutID;
                Parameters[17] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_PhyDepotID", DataRowVersion.Current, 0);
                Parameters[17].Value = tmp.R_PhyDepotID;
                Parameters[18] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar , 200);
                Parameters[18].Value = tmp.R_LogicDepotName;
                Parameters[19] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar , 200);
                Parameters[19].Value = tmp.R_PhyDepotName;
                Parameters[20] = new SqlParameter("@State", SqlDbType.Int );
                Parameters[20].Value = tmp.State;
                Parameters[21] = new SqlParameter("@OldExitInputID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "OldExitInputID", DataRowVersion.Current, 0);
                Parameters[21].Value = tmp.OldExitInputID;
                Parameters[22] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "MeterialTypeID", DataRowVersion.Current, 0);
                Parameters[22].Value = tmp.MeterialTypeID;
                Parameters[23] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar , 200);
                Parameters[23].Value = tmp.R_MeterialTypeName;
                Parameters[24] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar , 200);
                Parameters[24].Value = tmp.R_MeterialTypeCode;

                DataSet ds = null;
                try
                {
                    // The insert procedure is run through the DataSet-returning helper because its
                    // result set carries the new key.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdName, Parameters);

                }
                catch (System.Data.SqlClient.SqlException sqlE)
                {
                    // Only SqlException is caught and wrapped; any other exception reaches the
                    // caller as thrown. The message names the procedure but not the record.
                    throw new Exception("插入新数据时错误:过程" + cmdName,sqlE);
                }
                // When no DataSet or no table comes back, ExitInputID keeps its previous value and
                // the follow-up Edit is skipped.
                if ( null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The new key is read from the first column of the first row, whatever
                            // that column is named, and parsed with Decimal.Parse. For example, a
                            // returned cell 1042 sets ExitInputID to 1042.
                            tmp.ExitInputID= Decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs whenever a table came back, even one with no rows; in that case the
                        // update is sent with the unchanged ExitInputID. Edit calls
                        // UpdateRedundanceData first, so this second round trip writes whatever
                        // that method sets once the key is known.
                        Edit(tmp);
                    }
                }
            }
        }
        /// <summary>
        /// Writes every changed record in the list. Records still flagged new with no positive key
        /// go through AddNew, and the rest go through the update procedure. Unchanged records are
        /// skipped. The first SQL error ends the loop, and records already handled stay written.
        /// </summary>
        public void UpdateAll()
        {
            String cmdName;
            SqlParameter[] Parameters;
            foreach(Stock_ExitInput tmp in list)
            {
                if (tmp.IsChange)
                {
                    // An insert needs both conditions. A record flagged new that already has a key
                    // above zero, for example 15, is updated instead of inserted again.
                    if (tmp.IsNewData && tmp.ExitInputID <= 0)
                    {
                        // tmp came from the list, so AddNew's Contains check leaves the list
                        // unchanged and the foreach can go on.
                        AddNew(tmp);
                    }
                    else
                    {
                        // Refreshes the record before its values are copied into parameters, the
                        // same order Edit uses.
                        tmp.UpdateRedundanceData();
                        cmdName = "Update_Stock_ExitInput";
                        Parameters = new System.Data.SqlClient.SqlParameter[26];

                        Parameters[0] = new SqlParameter("@Code", SqlDbType.VarChar , 200);
                        Parameters[0].Value = tmp.Code;
                        Parameters[1] = new SqlParameter("@InputDate", SqlDbType.DateTime );
                        Parameters[1].Value = tmp.InputDate;
                        Parameters[2] = new SqlParameter("@UnitName", SqlDbType.VarChar , 20);
                        Parameters[2].Value = tmp.UnitName;
                        Parameters[3] = new SqlParameter("@Money", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 4, "Money", DataRowVersion.Current, 0);
                        Parameters[3].Value = tmp.Money;
                        Parameters[4] = new SqlParameter("@StockID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "StockID", DataRowVersion.Current, 0);
                        Parameters[4].Value = tmp.StockID;
                        Parameters[5] = new SqlParameter("@StockManagerID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "StockManagerID", DataRowVersion.Current, 0);
                        Parameters[5].Value = tmp.StockManagerID;
                        Parameters[6] = new SqlParameter("@Note", SqlDbType.VarChar , 1000);
                        Parameters[6].Value = tmp.Note;
                        Parameters[7] = new SqlParameter("@InputMember", SqlDbType.VarChar , 100);
                        Parameters[7].Value = tmp.InputMember;
                        Parameters[8] = new SqlParameter("@Reson", SqlDbType.VarChar , 1000);
                        Parameters[8].Value = tmp.Reson;
                        Parameters[9] = new SqlParameter("@ExitInputType", SqlDbType.VarChar , 100);
                        Parameters[9].Value = tmp.ExitInputType;
                        Parameters[10] = new SqlParameter("@MeterialType", SqlDbType.Int );
                        Parameters[10].Value = tmp.MeterialType;
                        Parameters[11] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_MasterManagerID", DataRowVersion.Current, 0);
                        Parameters[11].Value = tmp.R_MasterManagerID;
                        Parameters[12] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar , 200);
                        Parameters[12].Value = tmp.R_MasterManagerName;
                        Parameters[13] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar , 200);
                        Parameters[13].Value = tmp.R_ManagerName;
                        Parameters[14] = new SqlParameter("@R_ProjectID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_ProjectID", DataRowVersion.Current, 0);
                        Parameters[14].Value = tmp.R_ProjectID;
                        Parameters[15] = new SqlParameter("@R_ProjectName", SqlDbType.VarChar , 200);
                        Parameters[15].Value = tmp.R_ProjectName;
                        Parameters[16] = new SqlParameter("@AccoutID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "AccoutID", DataRowVersion.Current, 0);
                        Parameters[16].Value = tmp.AccoutID;
                        Parameters[17] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_PhyDepotID", DataRowVersion.Current, 0);
                        Parameters[17].Value = tmp.R_PhyDepotID;
                        Parameters[18] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar , 200);
                        Parameters[18].Value = tmp.R_LogicDepotName;
                        Parameters[19] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar , 200);
                        Parameters[19].Value = tmp.R_PhyDepotName;
                        Parameters[20] = new SqlParameter("@State", SqlDbType.Int );
                        Parameters[20].Value = tmp.State;
                        Parameters[21] = new SqlParameter("@OldExitInputID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "OldExitInputID", DataRowVersion.Current, 0);
                        Parameters[21].Value = tmp.OldExitInputID;
                        Parameters[22] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "MeterialTypeID", DataRowVersion.Current, 0);
                        Parameters[22].Value = tmp.MeterialTypeID;
                        Parameters[23] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar , 200);
                        Parameters[23].Value = tmp.R_MeterialTypeName;
                        Parameters[24] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar , 200);
                        Parameters[24].Value = tmp.R_MeterialTypeCode;
                        Parameters[25] = new SqlParameter("@ExitInputID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "ExitInputID", DataRowVersion.Current, 0);
                        Parameters[25].Value = tmp.ExitInputID.ToString();

                        try
                        {
                            // The returned DataSet is not read; only the procedure's effect on the
                            // table matters here.
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdName, Parameters);
                        }
                        catch (System.Data.SqlClient.SqlException sqlE)
                        {
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ExitInputID,sqlE);
                        }
                    }
                }
            }
        }
		
        /// <summary>
        /// Replaces the list with all rows that match Where, a raw SQL condition appended as text.
        /// Double quotes are removed and surrounding whitespace trimmed first. A null Where, or one
        /// that is empty after cleaning, selects the whole table.
        /// </summary>
        public List<Stock_ExitInput> GetData(String Where)
        {
            String strSQL = "";
            
            if (null != Where)
            {
                if(Where.Replace("\"","").Trim().Length>0)
                {
                    // Example: Where = "State=2 and MeterialType=1" gives select * from
                    // Stock_ExitInput where 1=1 and State=2 and MeterialType=1. The 1=1 prefix
                    // means the caller's condition can always follow an and.
                    strSQL="select * from Stock_ExitInput where 1=1 and " + Where.Replace("\"","").Trim();
                }
                else
                {
                    strSQL = "select * from Stock_ExitInput  ";
                }
            }
            else
            {
                strSQL = "select * from Stock_ExitInput  ";
            }
            

            DataSet ds = null;
            // Unlike the stored-procedure calls, this catches any exception type and puts the full
            // statement into the new message.
            try
            {
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSQL);

            }
            catch (Exception dbE)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSQL, dbE);
            }
            // The list is cleared only after the read succeeds, so a failed query keeps the
            // previous contents. A query that returns no rows leaves the list empty.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable table = ds.Tables[0];
                        foreach (DataRow row in table.Rows)
                        {
                            
                            // Each row becomes a new Stock_ExitInput built from its key. Every
                            // column value is turned into a string, passed through
                            // Comm.Config.NullProcess with a type tag, then parsed. A string that
                            // does not parse as the target type makes Parse throw, and nothing
                            // here catches it.
                            Stock_ExitInput tmp=new Stock_ExitInput(Decimal.Parse(Comm.Config.NullProcess("decimal",row["ExitInputID"].ToString())));
                            tmp.Code = Comm.Config.NullProcess("string",row["Code"].ToString());
                            tmp.InputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["InputDate"].ToString()));
                            tmp.UnitName = Comm.Config.NullProcess("string",row["UnitName"].ToString());
                            tmp.Money = Decimal.Parse(Comm.Config.NullProcess("decimal",row["Money"].ToString()));
                            tmp.StockID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["StockID"].ToString()));
                            tmp.StockManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["StockManagerID"].ToString()));
                            tmp.Note = Comm.Config.NullProcess("string",row["Note"].ToString());
                            tmp.InputMember = Comm.Config.NullProcess("string",row["InputMember"].ToString());
                            tmp.Reson = Comm.Config.NullProcess("string",row["Reson"].ToString());
                            tmp.ExitInputType = Comm.Config.NullProcess("string",row["ExitInputType"].ToString());
                            tmp.MeterialType = int.Parse(Comm.Config.NullProcess("int",row["MeterialType"].ToString()));
                            tmp.R_MasterManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_MasterManagerID"].ToString()));
                            tmp.R_MasterManagerName = Comm.Config.NullProcess("string",row["R_MasterManagerName"].ToString());
                            tmp.R_ManagerName = Comm.Config.NullProcess("string",row["R_ManagerName"].ToString());
                            tmp.R_ProjectID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_ProjectID"].ToString()));
                            tmp.R_ProjectName = Comm.Config.NullProcess("string",row["R_ProjectName"].ToString());
                            tmp.AccoutID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["AccoutID"].ToString()));
                            tmp.R_PhyDepotID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_PhyDepotID"].ToString()));
                            tmp.R_LogicDepotName = Comm.Config.NullProcess("string",row["R_LogicDepotName"].ToString());
                            tmp.R_PhyDepotName = Comm.Config.NullProcess("string",row["R_PhyDepotName"].ToString());
                            tmp.State = int.Parse(Comm.Config.NullProcess("int",row["State"].ToString()));
                            tmp.OldExitInputID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["OldExitInputID"].ToString()));
                            tmp.MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string",row["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string",row["R_MeterialTypeCode"].ToString());
                            // Rows are appended in the order the database returns them. The plain
                            // select has no ORDER BY, so that order is not fixed.
                            list.Add(tmp);
                        }
                    }
                }
            }
            // Returns the field itself, the same object the List property exposes.
            return list;
        }
		
		/// <summary>
		/// Loads one page of matching rows into the list and passes the total match count back
		/// through TotalRecordCount. It runs two queries: a count with the same filter, then a
		/// ROW_NUMBER query that numbers the filtered rows by OrderBy and keeps one page's range.
		/// </summary>
		public List<Stock_ExitInput> GetData(String Where, String OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            String strSQL = "";
            
            // OrderBy is cleaned the same way as Where, with quotes stripped and whitespace
            // trimmed. A null or blank value falls back to ExitInputID, because SQL Server's
            // ROW_NUMBER needs an ORDER BY inside OVER.
            if (null != OrderBy)
            {
                if(OrderBy.Replace("\"","").Trim().Length>0)
                {
                    // strSQL holds only the ORDER BY clause here. For example, OrderBy = InputDate
                    // desc gives " Order by InputDate desc", which is later placed inside OVER
                    // (...).
                    strSQL=" Order by " + OrderBy.Replace("\"","").Trim();
                }
                else
                {
                    strSQL = " Order by ExitInputID  ";
                }
            }
            else
            {
                strSQL = " Order by ExitInputID  ";
            }

            // WhereSQL starts as the bare condition for the paged query and is later overwritten
            // with the full statement. CountSQL is a complete count statement.
            String WhereSQL ="";
            String CountSQL="";
            if (null != Where)
            {
                if(Where.Replace("\"","").Trim().Length>0)
                {
                    WhereSQL="  1=1 and " + Where.Replace("\"","").Trim();
                    // The count uses the same cleaned condition as the page query, so
                    // TotalRecordCount and the page are computed over the same rows.
                    CountSQL="select count(*) from Stock_ExitInput where 1=1 and " + Where.Replace("\"","").Trim();
                }
                else
                {
                    WhereSQL = " 1=1 ";
                    CountSQL = "select count(*) from Stock_ExitInput  ";
                }
            }
            else
            {
                WhereSQL = " 1=1 ";
                CountSQL = "select count(*) from Stock_ExitInput  ";
            }
            DataSet ds = null;
            try
            {
                // The count runs first because the page clamping below depends on it.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), CountSQL);
            }
            catch (Exception dbE)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + CountSQL, dbE);
            }
            // TotalRecordCount is set only when the count query returns a row. Otherwise it keeps
            // the value the caller passed in, and that value drives the clamping.
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        TotalRecordCount=int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }

            
            Decimal startIndex=0;
            // A non-positive size or index falls back to 10 rows or page 1. These changes stay
            // local and are not passed back to the caller.
            if(PageSize<=0)
            {
                PageSize=10;
            }
            if(PageIndex<=0)
            {
                PageIndex=1;
            }
            // A request that reaches past the end moves to the last page. Example: total 25, size
            // 10, index 5 gives 50 > 25, and 25 % 10 = 5, so the index becomes 25/10+1 = 3 and
            // rows 21 to 30 are requested, returning 5. Index 3 of the same total also enters here
            // and stays 3.
            if(PageIndex*PageSize>TotalRecordCount)
            {
                if(TotalRecordCount%PageSize==0)
                {
                    // With total 20 and size 10 this gives page 2. With total 0 it gives page 0,
                    // which makes startIndex negative below.
                    PageIndex=TotalRecordCount/PageSize;
                }
                else
                {
                    PageIndex=TotalRecordCount/PageSize+1;
                }
            }
            // Number of rows to skip; page 3 with size 10 skips 20.
            startIndex=(PageIndex-1)*PageSize;
            // A negative start comes only from the empty-total case. Index 0 with size 10 gives
            // -10, which is reset to 0, so rows 1 to 10 are requested and none exist.
            if(startIndex<0)
            {
               startIndex=0;
            }

            // For start 20 and size 10 this builds select * from (select *,(ROW_NUMBER() over (
            // Order by ...)) as RowNumber from Stock_ExitInput where <condition>) a where
            // a.RowNumber Between 20+1 and 20 + 10 order by RowNumber. SQL Server evaluates the
            // additions. Between is inclusive, so exactly PageSize row numbers are requested. The
            // extra RowNumber column is ignored by the mapping below.
            WhereSQL="select " + " * from (select *,(ROW_NUMBER() over (" + strSQL + ")) as RowNumber from Stock_ExitInput where " + WhereSQL
                +" ) a where a.RowNumber Between " + startIndex + "+1 and " + startIndex + " + " + PageSize + " order by "  + " RowNumber " +" " ;
            
            try
            {
                // ds is reused because the count result has already been read.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), WhereSQL);

            }
            catch (Exception dbE)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + WhereSQL, dbE);
            }
            // As in the unpaged overload, the list is cleared only after the page query succeeds.
            // Rows arrive sorted by RowNumber, so the list follows OrderBy.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable table = ds.Tables[0];
                        foreach (DataRow row in table.Rows)
                        {
                            
                            // Same column-by-column mapping as in the unpaged GetData and in
                            // OpenOne. For a new column to be read and written, it has to be added
                            // to all three mappings and to the insert and update parameter lists.
                            Stock_ExitInput tmp=new Stock_ExitInput(Decimal.Parse(Comm.Config.NullProcess("decimal",row["ExitInputID"].ToString())));
                            tmp.Code = Comm.Config.NullProcess("string",row["Code"].ToString());
                            tmp.InputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["InputDate"].ToString()));
                            tmp.UnitName = Comm.Config.NullProcess("string",row["UnitName"].ToString());
                            tmp.Money = Decimal.Parse(Comm.Config.NullProcess("decimal",row["Money"].ToString()));
                            tmp.StockID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["StockID"].ToString()));
                            tmp.StockManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["StockManagerID"].ToString()));
                            tmp.Note = Comm.Config.NullProcess("string",row["Note"].ToString());
                            tmp.InputMember = Comm.Config.NullProcess("string",row["InputMember"].ToString());
                            tmp.Reson = Comm.Config.NullProcess("string",row["Reson"].ToString());
                            tmp.ExitInputType = Comm.Config.NullProcess("string",row["ExitInputType"].ToString());
                            tmp.MeterialType = int.Parse(Comm.Config.NullProcess("int",row["MeterialType"].ToString()));
                            tmp.R_MasterManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_MasterManagerID"].ToString()));
                            tmp.R_MasterManagerName = Comm.Config.NullProcess("string",row["R_MasterManagerName"].ToString());
                            tmp.R_ManagerName = Comm.Config.NullProcess("string",row["R_ManagerName"].ToString());
                            tmp.R_ProjectID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_ProjectID"].ToString()));
                            tmp.R_ProjectName = Comm.Config.NullProcess("string",row["R_ProjectName"].ToString());
                            tmp.AccoutID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["AccoutID"].ToString()));
                            tmp.R_PhyDepotID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_PhyDepotID"].ToString()));
                            tmp.R_LogicDepotName = Comm.Config.NullProcess("string",row["R_LogicDepotName"].ToString());
                            tmp.R_PhyDepotName = Comm.Config.NullProcess("string",row["R_PhyDepotName"].ToString());
                            tmp.State = int.Parse(Comm.Config.NullProcess("int",row["State"].ToString()));
                            tmp.OldExitInputID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["OldExitInputID"].ToString()));
                            tmp.MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string",row["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string",row["R_MeterialTypeCode"].ToString());
                            list.Add(tmp);
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Drops a record from the list and, if the record already exists in the database, deletes
        /// it there through the delete procedure. A record still flagged new is only taken out of
        /// the list.
        /// </summary>
        public void Remove(Stock_ExitInput tmp)
        {
            // The list removal happens before the database call. If the delete fails, the record
            // is gone from the list but still stored in the table.
            list.Remove(tmp);
            if(!tmp.IsNewData)
            {
                String cmdName = "Delete_Stock_ExitInput";
                SqlParameter[] Parameters = new System.Data.SqlClient.SqlParameter[1];
                Parameters[0] = new System.Data.SqlClient.SqlParameter("@ExitInputID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "ExitInputID", DataRowVersion.Current, 0);
                // The delete is keyed on ExitInputID alone.
                Parameters[0].Value = tmp.ExitInputID;

                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdName, Parameters);
                }
                catch (System.Data.SqlClient.SqlException sqlE)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ExitInputID,sqlE);
                }
            }
        }
		
		
        /// <summary>
        /// Runs the select procedure with Where sent as a parameter value of up to 7000 characters.
        /// Returns the raw DataSet without building objects or touching any list. Returns null when
        /// the call gives no DataSet or a DataSet with no tables; a DataSet whose first table is
        /// empty is still returned.
        /// </summary>
        public static DataSet Open(string Where)
        {
            String cmdName = "Select_Stock_ExitInput";
            DataSet ds = null;

            SqlParameter[] Parameters = new System.Data.SqlClient.SqlParameter[1];
            Parameters[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            Parameters[0].Value = Where;
            
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdName, Parameters);

            }
            catch (System.Data.SqlClient.SqlException sqlE)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where,sqlE);
            }
            if ( null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    return ds;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads a single record by key through its own select procedure and maps the first row.
        /// Returns null when nothing comes back. If the procedure returns several rows, only the
        /// first is used.
        /// </summary>
        public static Stock_ExitInput OpenOne(Decimal KeyID)
        {
            String cmdName = "SelectOne_Stock_ExitInput";
            DataSet ds = null;
            SqlParameter[] Parameters = new System.Data.SqlClient.SqlParameter[1];
            Parameters[0] = new SqlParameter("@ExitInputID",SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ExitInputID", DataRowVersion.Current, 0);
            Parameters[0].Value = KeyID;
            
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdName,Parameters);

            }
            catch (System.Data.SqlClient.SqlException sqlE)
            {
                throw new Exception("打开一个数据时发生错误：ExitInputID:" + KeyID.ToString(),sqlE);
            }
            // Three nested checks: a missing DataSet, a missing table or a missing row each fall
            // through to the null return.
            if ( null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow row = ds.Tables[0].Rows[0];
                        
                        Stock_ExitInput tmp=new Stock_ExitInput(Decimal.Parse(Comm.Config.NullProcess("decimal",row["ExitInputID"].ToString())));
                        tmp.Code = Comm.Config.NullProcess("string",row["Code"].ToString());
                        tmp.InputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["InputDate"].ToString()));
                        tmp.UnitName = Comm.Config.NullProcess("string",row["UnitName"].ToString());
                        tmp.Money = Decimal.Parse(Comm.Config.NullProcess("decimal",row["Money"].ToString()));
                        tmp.StockID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["StockID"].ToString()));
                        tmp.StockManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["StockManagerID"].ToString()));
                        tmp.Note = Comm.Config.NullProcess("string",row["Note"].ToString());
                        tmp.InputMember = Comm.Config.NullProcess("string",row["InputMember"].ToString());
                        tmp.Reson = Comm.Config.NullProcess("string",row["Reson"].ToString());
                        tmp.ExitInputType = Comm.Config.NullProcess("string",row["ExitInputType"].ToString());
                        tmp.MeterialType = int.Parse(Comm.Config.NullProcess("int",row["MeterialType"].ToString()));
                        tmp.R_MasterManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_MasterManagerID"].ToString()));
                        tmp.R_MasterManagerName = Comm.Config.NullProcess("string",row["R_MasterManagerName"].ToString());
                        tmp.R_ManagerName = Comm.Config.NullProcess("string",row["R_ManagerName"].ToString());
                        tmp.R_ProjectID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_ProjectID"].ToString()));
                        tmp.R_ProjectName = Comm.Config.NullProcess("string",row["R_ProjectName"].ToString());
                        tmp.AccoutID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["AccoutID"].ToString()));
                        tmp.R_PhyDepotID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["R_PhyDepotID"].ToString()));
                        tmp.R_LogicDepotName = Comm.Config.NullProcess("string",row["R_LogicDepotName"].ToString());
                        tmp.R_PhyDepotName = Comm.Config.NullProcess("string",row["R_PhyDepotName"].ToString());
                        tmp.State = int.Parse(Comm.Config.NullProcess("int",row["State"].ToString()));
                        tmp.OldExitInputID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["OldExitInputID"].ToString()));
                        tmp.MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal",row["MeterialTypeID"].ToString()));
                        tmp.R_MeterialTypeName = Comm.Config.NullProcess("string",row["R_MeterialTypeName"].ToString());
                        tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string",row["R_MeterialTypeCode"].ToString());
                        return tmp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes by key without touching any instance list, so an object with that key held in a
        /// list stays there.
        /// </summary>
        public static void Del(Decimal KeyID)
        {
            String cmdName = "Delete_Stock_ExitInput";
            
            SqlParameter[] Parameters = new System.Data.SqlClient.SqlParameter[1];
            Parameters[0] = new System.Data.SqlClient.SqlParameter("@ExitInputID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "ExitInputID", DataRowVersion.Current, 0);
            Parameters[0].Value = KeyID;

            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdName, Parameters);
            }
            catch (System.Data.SqlClient.SqlException sqlE)
            {
                throw new Exception("删除数据的时候发生SQL错误：ExitInputID:" + KeyID.ToString(),sqlE);
            }
        }

        /// <summary>
        /// Passes the record's key to Del(Decimal). Unlike Remove, it does not check IsNewData
        /// first.
        /// </summary>
        public static void Del(Stock_ExitInput tmp)
        {
            Del(tmp.ExitInputID);
        }

        /// <summary>
        /// Writes every field of the record through the update procedure, keyed on ExitInputID. A
        /// null record is ignored without error. AddNew and Add also call this right after their
        /// insert.
        /// </summary>
        public static void Edit(Stock_ExitInput tmp)
        {
            String cmdName = "Update_Stock_ExitInput";
            if (tmp != null)
            {
                // Called before the parameters are built, so whatever it changes on the record is
                // included in this update.
                tmp.UpdateRedundanceData();
                SqlParameter[] Parameters = new System.Data.SqlClient.SqlParameter[26];
                Parameters[0] = new SqlParameter("@Code", SqlDbType.VarChar , 200);
                Parameters[0].Value = tmp.Code;
                Parameters[1] = new SqlParameter("@InputDate", SqlDbType.DateTime );
                Parameters[1].Value = tmp.InputDate;
                Parameters[2] = new SqlParameter("@UnitName", SqlDbType.VarChar , 20);
                Parameters[2].Value = tmp.UnitName;
                Parameters[3] = new SqlParameter("@Money", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 4, "Money", DataRowVersion.Current, 0);
                Parameters[3].Value = tmp.Money;
                Parameters[4] = new SqlParameter("@StockID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "StockID", DataRowVersion.Current, 0);
                Parameters[4].Value = tmp.StockID;
                Parameters[5] = new SqlParameter("@StockManagerID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "StockManagerID", DataRowVersion.Current, 0);
                Parameters[5].Value = tmp.StockManagerID;
                Parameters[6] = new SqlParameter("@Note", SqlDbType.VarChar , 1000);
                Parameters[6].Value = tmp.Note;
                Parameters[7] = new SqlParameter("@InputMember", SqlDbType.VarChar , 100);
                Parameters[7].Value = tmp.InputMember;
                Parameters[8] = new SqlParameter("@Reson", SqlDbType.VarChar , 1000);
                Parameters[8].Value = tmp.Reson;
                Parameters[9] = new SqlParameter("@ExitInputType", SqlDbType.VarChar , 100);
                Parameters[9].Value = tmp.ExitInputType;
                Parameters[10] = new SqlParameter("@MeterialType", SqlDbType.Int );
                Parameters[10].Value = tmp.MeterialType;
                Parameters[11] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_MasterManagerID", DataRowVersion.Current, 0);
                Parameters[11].Value = tmp.R_MasterManagerID;
                Parameters[12] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar , 200);
                Parameters[12].Value = tmp.R_MasterManagerName;
                Parameters[13] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar , 200);
                Parameters[13].Value = tmp.R_ManagerName;
                Parameters[14] = new SqlParameter("@R_ProjectID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_ProjectID", DataRowVersion.Current, 0);
                Parameters[14].Value = tmp.R_ProjectID;
                Parameters[15] = new SqlParameter("@R_ProjectName", SqlDbType.VarChar , 200);
                Parameters[15].Value = tmp.R_ProjectName;
                Parameters[16] = new SqlParameter("@AccoutID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "AccoutID", DataRowVersion.Current, 0);
                Parameters[16].Value = tmp.AccoutID;
                Parameters[17] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_PhyDepotID", DataRowVersion.Current, 0);
                Parameters[17].Value = tmp.R_PhyDepotID;
                Parameters[18] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar , 200);
                Parameters[18].Value = tmp.R_LogicDepotName;
                Parameters[19] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar , 200);
                Parameters[19].Value = tmp.R_PhyDepotName;
                Parameters[20] = new SqlParameter("@State", SqlDbType.Int );
                Parameters[20].Value = tmp.State;
                Parameters[21] = new SqlParameter("@OldExitInputID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "OldExitInputID", DataRowVersion.Current, 0);
                Parameters[21].Value = tmp.OldExitInputID;
                Parameters[22] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "MeterialTypeID", DataRowVersion.Current, 0);
                Parameters[22].Value = tmp.MeterialTypeID;
                Parameters[23] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar , 200);
                Parameters[23].Value = tmp.R_MeterialTypeName;
                Parameters[24] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar , 200);
                Parameters[24].Value = tmp.R_MeterialTypeCode;
                // ExitInputID is the one parameter not in the insert set; it picks which row the
                // procedure changes.
                Parameters[25] = new SqlParameter("@ExitInputID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "ExitInputID", DataRowVersion.Current, 0);
                Parameters[25].Value = tmp.ExitInputID.ToString();

                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdName, Parameters);
                }
                catch (System.Data.SqlClient.SqlException sqlE)
                {
                    throw new Exception("更新数据的时候发生错误：ExitInputID:" + tmp.ExitInputID.ToString() ,sqlE);
                }
            }

        }

        /// <summary>
        /// Static counterpart of AddNew. It runs the same insert, reads back the key the same way
        /// and follows with Edit, but it adds nothing to any list. A record with IsNewData false is
        /// ignored.
        /// </summary>
        public static void Add(Stock_ExitInput tmp)
        {
            String cmdName = "Insert_Stock_ExitInput";
            if (tmp.IsNewData)
            {
                SqlParameter[] Parameters = new System.Data.SqlClient.SqlParameter[25];
                Parameters[0] = new SqlParameter("@Code", SqlDbType.VarChar , 200);
                Parameters[0].Value = tmp.Code;
                Parameters[1] = new SqlParameter("@InputDate", SqlDbType.DateTime );
                Parameters[1].Value = tmp.InputDate;
                Parameters[2] = new SqlParameter("@UnitName", SqlDbType.VarChar , 20);
                Parameters[2].Value = tmp.UnitName;
                Parameters[3] = new SqlParameter("@Money", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 4, "Money", DataRowVersion.Current, 0);
                Parameters[3].Value = tmp.Money;
                Parameters[4] = new SqlParameter("@StockID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "StockID", DataRowVersion.Current, 0);
                Parameters[4].Value = tmp.StockID;
                Parameters[5] = new SqlParameter("@StockManagerID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "StockManagerID", DataRowVersion.Current, 0);
                Parameters[5].Value = tmp.StockManagerID;
                Parameters[6] = new SqlParameter("@Note", SqlDbType.VarChar , 1000);
                Parameters[6].Value = tmp.Note;
                Parameters[7] = new SqlParameter("@InputMember", SqlDbType.VarChar , 100);
                Parameters[7].Value = tmp.InputMember;
                Parameters[8] = new SqlParameter("@Reson", SqlDbType.VarChar , 1000);
                Parameters[8].Value = tmp.Reson;
                Parameters[9] = new SqlParameter("@ExitInputType", SqlDbType.VarChar , 100);
                Parameters[9].Value = tmp.ExitInputType;
                Parameters[10] = new SqlParameter("@MeterialType", SqlDbType.Int );
                Parameters[10].Value = tmp.MeterialType;
                Parameters[11] = new SqlParameter("@R_MasterManagerID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_MasterManagerID", DataRowVersion.Current, 0);
                Parameters[11].Value = tmp.R_MasterManagerID;
                Parameters[12] = new SqlParameter("@R_MasterManagerName", SqlDbType.VarChar , 200);
                Parameters[12].Value = tmp.R_MasterManagerName;
                Parameters[13] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar , 200);
                Parameters[13].Value = tmp.R_ManagerName;
                Parameters[14] = new SqlParameter("@R_ProjectID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_ProjectID", DataRowVersion.Current, 0);
                Parameters[14].Value = tmp.R_ProjectID;
                Parameters[15] = new SqlParameter("@R_ProjectName", SqlDbType.VarChar , 200);
                Parameters[15].Value = tmp.R_ProjectName;
                Parameters[16] = new SqlParameter("@AccoutID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "AccoutID", DataRowVersion.Current, 0);
                Parameters[16].Value = tmp.AccoutID;
                Parameters[17] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "R_PhyDepotID", DataRowVersion.Current, 0);
                Parameters[17].Value = tmp.R_PhyDepotID;
                Parameters[18] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar , 200);
                Parameters[18].Value = tmp.R_LogicDepotName;
                Parameters[19] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar , 200);
                Parameters[19].Value = tmp.R_PhyDepotName;
                Parameters[20] = new SqlParameter("@State", SqlDbType.Int );
                Parameters[20].Value = tmp.State;
                Parameters[21] = new SqlParameter("@OldExitInputID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "OldExitInputID", DataRowVersion.Current, 0);
                Parameters[21].Value = tmp.OldExitInputID;
                Parameters[22] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal , 18, ParameterDirection.Input, true, 18, 0, "MeterialTypeID", DataRowVersion.Current, 0);
                Parameters[22].Value = tmp.MeterialTypeID;
                Parameters[23] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar , 200);
                Parameters[23].Value = tmp.R_MeterialTypeName;
                Parameters[24] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar , 200);
                Parameters[24].Value = tmp.R_MeterialTypeCode;
                DataSet ds = null;
                try
                {
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdName,Parameters);

                }
                catch (System.Data.SqlClient.SqlException sqlE)
                {
                    throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_ExitInput",sqlE);
                }
                if ( null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Same key read-back as AddNew: the first cell of the first returned
                            // row is parsed as the new ExitInputID.
                            tmp.ExitInputID= Decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // As in AddNew, the update runs whenever a table comes back, even when
                        // that table has no rows.
                        Edit(tmp);
                    }
                }
            }
        }
    }
}
