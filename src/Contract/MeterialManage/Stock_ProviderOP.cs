/*
 * Keeps an in-memory list of Stock_Provider items and saves them to, or loads them from, the
 * Stock_Provider table. Inserts, updates, deletes and single-row reads go through stored
 * procedures, and list reads use SQL text built here. The instance methods share the private list:
 * GetData clears and refills it, AddNew and Remove change it, and UpdateAll saves its changed
 * items. The static methods work on the database only, and both insert paths call Edit right after
 * the insert procedure to write the full row under the returned key. Every call opens a connection
 * through Comm.DBHelper with Comm.Config.JALSALIAApplicationConnectString.
 */
namespace JALSALIA.MeterialManage
{

    public class Stock_ProviderOP
    {
        /// <summary>
        /// Returns the private list object itself, not a copy, so a caller holding it sees each
        /// later GetData clear and refill it.
        /// </summary>
        public System.Collections.Generic.List<JALSALIA.MeterialManage.Stock_Provider> List { get { return list; } }
        /// <summary>
        /// Inserts a new item and keeps it in this instance's list; an item whose IsNewData is
        /// false is neither added nor saved.
        /// </summary>
        public void AddNew(JALSALIA.MeterialManage.Stock_Provider tmp)
        {
            if (tmp.IsNewData)
            {
                // UpdateAll passes items taken from this same list, so this check keeps that
                // loop's list from being changed while it is being enumerated.
                if (!list.Contains(tmp)) list.Add(tmp);
                string ProcedureName = "Insert_Stock_Provider";
                System.Data.DataSet Data;
                // The array size, the order of these parameters and the index assignments below
                // must change together; the same 13 fields appear in AddNew, Add, UpdateAll and
                // Edit, and the row-mapping code in GetData and OpenOne must match them.
                System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[13] { 
                
                new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@Address",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@Bank",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@Account",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@IsVaild",System.Data.SqlDbType.Int ),

                new System.Data.SqlClient.SqlParameter("@Code",System.Data.SqlDbType.VarChar,50 ),

                new System.Data.SqlClient.SqlParameter("@Type",System.Data.SqlDbType.VarChar,50 ),

                new System.Data.SqlClient.SqlParameter("@CreateDate",System.Data.SqlDbType.DateTime ),

                new System.Data.SqlClient.SqlParameter("@StartDate",System.Data.SqlDbType.DateTime ),

                new System.Data.SqlClient.SqlParameter("@Note",System.Data.SqlDbType.VarChar,1000 ),

                new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@ProvidePowerScope",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@TeamScope",System.Data.SqlDbType.VarChar,200 )};
                param[0].Value = tmp.Name;
                param[1].Value = tmp.Address;
                param[2].Value = tmp.Bank;
                param[3].Value = tmp.Account;
                param[4].Value = tmp.IsVaild;
                param[5].Value = tmp.Code;
                param[6].Value = tmp.Type;
                param[7].Value = tmp.CreateDate;
                param[8].Value = tmp.StartDate;
                param[9].Value = tmp.Note;
                param[10].Value = tmp.PY;
                param[11].Value = tmp.ProvidePowerScope;
                param[12].Value = tmp.TeamScope;

                try
                {
                    // Only SqlException is wrapped, with the procedure name in the message; any
                    // other exception from DBHelper reaches the caller unchanged.
                    Data = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
                }
                catch (System.Data.SqlClient.SqlException error)
                {
                    throw new System.Exception("插入新数据时错误:过程" + ProcedureName, error);
                }
                // A null DataSet or one with no tables skips both the key assignment and the
                // follow-up Edit.
                if (null != Data)
                {
                    if (Data.Tables.Count > 0)
                    {
                        if (Data.Tables[0].Rows.Count > 0)
                        {
                            // The new key is read from the first column of the first row as text,
                            // so a result of "37" sets ProviderID to 37; text that is not a number
                            // makes decimal.Parse throw.
                            tmp.ProviderID = decimal.Parse(Data.Tables[0].Rows[0][0].ToString());
                        }
                        // Writes the whole item again through the update procedure under the key
                        // just read. This runs whenever a table came back, even with no rows, and
                        // in that case ProviderID keeps whatever value it had before.
                        Edit(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// Saves every item in the list whose IsChange is true; unchanged items cost no database
        /// call.
        /// </summary>
        public void UpdateAll()
        {

            foreach (JALSALIA.MeterialManage.Stock_Provider temp in list)
            {
                if (temp.IsChange)
                {
                    // Only items that are both new and have no positive key are inserted; a new
                    // item that already has a key above zero goes to the update path instead.
                    if (temp.IsNewData && temp.ProviderID <= 0)
                    {
                        AddNew(temp);
                    }
                    else
                    {
                        // Called before the parameters are filled, so anything it changes on the
                        // item is included in the values sent.
                        temp.UpdateRedundanceData();
                        string ProcedureName = "Update_Stock_Provider";
                        // The same 13 fields as the insert, plus the key as the fourteenth
                        // parameter, which the update procedure uses to find the row.
                        System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[14] { 
                    
                    new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar,200 ),

                    new System.Data.SqlClient.SqlParameter("@Address",System.Data.SqlDbType.VarChar,200 ),

                    new System.Data.SqlClient.SqlParameter("@Bank",System.Data.SqlDbType.VarChar,200 ),

                    new System.Data.SqlClient.SqlParameter("@Account",System.Data.SqlDbType.VarChar,200 ),

                    new System.Data.SqlClient.SqlParameter("@IsVaild",System.Data.SqlDbType.Int ),

                    new System.Data.SqlClient.SqlParameter("@Code",System.Data.SqlDbType.VarChar,50 ),

                    new System.Data.SqlClient.SqlParameter("@Type",System.Data.SqlDbType.VarChar,50 ),

                    new System.Data.SqlClient.SqlParameter("@CreateDate",System.Data.SqlDbType.DateTime ),

                    new System.Data.SqlClient.SqlParameter("@StartDate",System.Data.SqlDbType.DateTime ),

                    new System.Data.SqlClient.SqlParameter("@Note",System.Data.SqlDbType.VarChar,1000 ),

                    new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,200 ),

                    new System.Data.SqlClient.SqlParameter("@ProvidePowerScope",System.Data.SqlDbType.VarChar,200 ),

                    new System.Data.SqlClient.SqlParameter("@TeamScope",System.Data.SqlDbType.VarChar,200 ),new System.Data.SqlClient.SqlParameter("@ProviderID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input,true,18,0,"ProviderID",System.Data.DataRowVersion.Current,0),};
                        param[0].Value = temp.Name;
                        param[1].Value = temp.Address;
                        param[2].Value = temp.Bank;
                        param[3].Value = temp.Account;
                        param[4].Value = temp.IsVaild;
                        param[5].Value = temp.Code;
                        param[6].Value = temp.Type;
                        param[7].Value = temp.CreateDate;
                        param[8].Value = temp.StartDate;
                        param[9].Value = temp.Note;
                        param[10].Value = temp.PY;
                        param[11].Value = temp.ProvidePowerScope;
                        param[12].Value = temp.TeamScope;
                        // The key is passed in its string form into a Decimal-typed parameter.
                        param[13].Value = temp.ProviderID.ToString();
                        try
                        {
                            // The returned DataSet is not used; a SqlException stops the loop, so
                            // items later in the list are not saved.
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
                        }
                        catch (System.Data.SqlClient.SqlException error)
                        {
                            throw new System.Exception("更新数据时发生SQL错误:数据ID=" + temp.ProviderID, error);
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Replaces the list with all rows matching an optional filter and returns that same list
        /// object.
        /// </summary>
        public System.Collections.Generic.List<Stock_Provider> GetData(string Where)
        {
            string strSqlCmd = "";
            if (Where != null)
            {
                // Double quotes are removed and the result trimmed. For example, Where = "
                // Code='A1'  " produces select * from Stock_Provider where 1=1 and Code='A1',
                // while null, empty or whitespace-only text selects every row.
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    strSqlCmd = "select * from Stock_Provider where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    strSqlCmd = "select * from Stock_Provider  ";
                }
            }
            else
            {
                strSqlCmd = "select * from Stock_Provider  ";
            }
            System.Data.DataSet Data;
            try
            {
                // The SQL text is sent as it stands. Any exception is wrapped with the full
                // statement in its message.
                Data = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSqlCmd);
            }
            catch (System.Exception error)
            {
                throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + strSqlCmd, error);
            }
            // The list is cleared only after the read succeeds, so a failed read leaves the list
            // as it was before.
            list.Clear();
            if (null != Data)
            {
                if (Data.Tables.Count > 0)
                {
                    if (Data.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataTable DT = Data.Tables[0];
                        foreach (System.Data.DataRow DR in DT.Rows)
                        {
                            // Each column is read as text, passed through Comm.Config.NullProcess
                            // with a type tag, then parsed. A value that still does not parse
                            // makes Parse throw partway through, leaving the list holding only the
                            // rows mapped so far.
                            JALSALIA.MeterialManage.Stock_Provider tmp = new JALSALIA.MeterialManage.Stock_Provider(
                            decimal.Parse(
                            Comm.Config.NullProcess("decimal", DR["ProviderID"].ToString())));

                            tmp.Name = Comm.Config.NullProcess("string", DR["Name"].ToString());

                            tmp.Address = Comm.Config.NullProcess("string", DR["Address"].ToString());

                            tmp.Bank = Comm.Config.NullProcess("string", DR["Bank"].ToString());

                            tmp.Account = Comm.Config.NullProcess("string", DR["Account"].ToString());

                            tmp.IsVaild = int.Parse(
                            Comm.Config.NullProcess("int", DR["IsVaild"].ToString()));

                            tmp.Code = Comm.Config.NullProcess("string", DR["Code"].ToString());

                            tmp.Type = Comm.Config.NullProcess("string", DR["Type"].ToString());

                            tmp.CreateDate = System.DateTime.Parse(
                            Comm.Config.NullProcess("DateTime", DR["CreateDate"].ToString()));

                            tmp.StartDate = System.DateTime.Parse(
                            Comm.Config.NullProcess("DateTime", DR["StartDate"].ToString()));

                            tmp.Note = Comm.Config.NullProcess("string", DR["Note"].ToString());

                            tmp.PY = Comm.Config.NullProcess("string", DR["PY"].ToString());

                            tmp.ProvidePowerScope = Comm.Config.NullProcess("string", DR["ProvidePowerScope"].ToString());

                            tmp.TeamScope = Comm.Config.NullProcess("string", DR["TeamScope"].ToString());

                            list.Add(tmp);
                        }
                    }
                }
            }
            // The result is the shared list field, so it is the same object the List property
            // returns.
            return list;
        }

        /// <summary>
        /// Returns one page of rows and reports the total match count through TotalRecordCount.
        /// Like the other GetData, it replaces the list's contents and returns the list.
        /// </summary>
        public System.Collections.Generic.List<Stock_Provider> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            string strOrder = "";
            // Null, empty or whitespace-only OrderBy falls back to ordering by ProviderID.
            // Otherwise quotes are stripped, so OrderBy = "Name desc" gives " Order by Name desc".
            if (OrderBy != null)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    strOrder = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    strOrder = " Order by ProviderID  ";
                }
            }
            else
            {
                strOrder = " Order by ProviderID  ";
            }
            string strSqlCmd = "";
            string strSqlCmdWork = "";
            // Builds two forms of the same filter: strSqlCmd is a bare condition to use inside the
            // paged query, and strSqlCmdWork is a full count statement.
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    strSqlCmd = "  1=1 and " + Where.Replace("\"", "").Trim();
                    strSqlCmdWork = "select count(*) from Stock_Provider where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    strSqlCmd = " 1=1 ";
                    strSqlCmdWork = "select count(*) from Stock_Provider  ";
                }
            }
            else
            {
                strSqlCmd = " 1=1 ";
                strSqlCmdWork = "select count(*) from Stock_Provider  ";
            }
            System.Data.DataSet Data;
            try
            {

                // The count runs first because the page clamp below needs the total.
                Data = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSqlCmdWork);
            }
            catch (System.Exception error)
            {
                throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + strSqlCmdWork, error);
            }
            if (null != Data)
            {
                if (Data.Tables.Count > 0)
                {
                    if (Data.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is a ref parameter and is only overwritten when the
                        // count query returns a row; otherwise it keeps the value the caller
                        // passed in.
                        TotalRecordCount = int.Parse(Data.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal BeginCount = 0;
            // Non-positive sizes become 10 and non-positive indexes become 1, before the clamp
            // uses them.
            if (!(PageSize > 0)) { PageSize = 10; }
            if (!(PageIndex > 0)) { PageIndex = 1; }
            // A page past the end is moved to the last page. With 25 rows and size 10, index 5
            // gives 50 > 25, and 25 % 10 = 5, so the index becomes 25/10 + 1 = 3. With 30 rows,
            // index 4 becomes 30/10 = 3.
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
            // Number of rows skipped before the page. Index 3 with size 10 gives 20, so rows 21 to
            // 30 are selected.
            BeginCount = (PageIndex - 1) * PageSize;
            // With zero matching rows the clamp sets PageIndex to 0, which gives (0-1)*10 = -10
            // here; this resets it to 0 so the query asks for rows 1 to PageSize.
            if (BeginCount < 0) { BeginCount = 0; }
            // ROW_NUMBER numbers the filtered rows in the requested order, and the inclusive
            // BETWEEN keeps one page. For BeginCount 20 and size 10 the text reads Between 20 + 1
            // and 20 + 10, and SQL Server evaluates the sums.
            strSqlCmd = "select  * from (select *,(ROW_NUMBER() over (" + strOrder + ")) as RowNumber from Stock_Provider where " + strSqlCmd + " ) a where a.RowNumber Between " + BeginCount + " + 1 and " + BeginCount + " + " + PageSize + "  order by  RowNumber  ";
            try
            {
                Data = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSqlCmd);
            }
            catch (System.Exception error)
            {
                throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + strSqlCmd, error);
            }
            // As in the unpaged read, the list is cleared only after the page query has succeeded.
            list.Clear();
            if (null != Data)
            {
                if (Data.Tables.Count > 0)
                {
                    if (Data.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataTable DT = Data.Tables[0];
                        foreach (System.Data.DataRow DR in DT.Rows)
                        {
                            JALSALIA.MeterialManage.Stock_Provider tmp = new JALSALIA.MeterialManage.Stock_Provider(
                            decimal.Parse(
                            Comm.Config.NullProcess("decimal", DR["ProviderID"].ToString())));

                            tmp.Name = Comm.Config.NullProcess("string", DR["Name"].ToString());

                            tmp.Address = Comm.Config.NullProcess("string", DR["Address"].ToString());

                            tmp.Bank = Comm.Config.NullProcess("string", DR["Bank"].ToString());

                            tmp.Account = Comm.Config.NullProcess("string", DR["Account"].ToString());

                            tmp.IsVaild = int.Parse(
                            Comm.Config.NullProcess("int", DR["IsVaild"].ToString()));

                            tmp.Code = Comm.Config.NullProcess("string", DR["Code"].ToString());

                            tmp.Type = Comm.Config.NullProcess("string", DR["Type"].ToString());

                            tmp.CreateDate = System.DateTime.Parse(
                            Comm.Config.NullProcess("DateTime", DR["CreateDate"].ToString()));

                            tmp.StartDate = System.DateTime.Parse(
                            Comm.Config.NullProcess("DateTime", DR["StartDate"].ToString()));

                            tmp.Note = Comm.Config.NullProcess("string", DR["Note"].ToString());

                            tmp.PY = Comm.Config.NullProcess("string", DR["PY"].ToString());

                            tmp.ProvidePowerScope = Comm.Config.NullProcess("string", DR["ProvidePowerScope"].ToString());

                            tmp.TeamScope = Comm.Config.NullProcess("string", DR["TeamScope"].ToString());

                            list.Add(tmp);

                        }
                    }
                }
            }
            // Returns the shared list, now holding at most PageSize items.
            return list;
        }

        /// <summary>
        /// Takes the item out of the list first, then deletes its row unless it was never saved.
        /// </summary>
        public void Remove(JALSALIA.MeterialManage.Stock_Provider tmp)
        {
            list.Remove(tmp);
            // A new, unsaved item has no row, so removing it only affects the in-memory list.
            if (!tmp.IsNewData)
            {
                string ProcedureName = "Delete_Stock_Provider";
                System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[1] { 
                new System.Data.SqlClient.SqlParameter("@ProviderID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input,true,18,0,"ProviderID",System.Data.DataRowVersion.Current,0)};
                param[0].Value = tmp.ProviderID;
                try
                {
                    // If this throws, the item has already been removed from the list while its
                    // row still exists.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
                }
                catch (System.Data.SqlClient.SqlException error)
                {
                    throw new System.Exception("删除数据的时候发生错误:数据ID=" + tmp.ProviderID, error);
                }
            }
        }
        /// <summary>
        /// Returns the raw DataSet from the select procedure for the given filter. It returns null
        /// when nothing comes back or the result has no tables, and it does not touch any instance
        /// list.
        /// </summary>
        public static System.Data.DataSet Open(string Where)
        {
            string ProcedureName = "Select_Stock_Provider";
            System.Data.DataSet Data;
            System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[1] { new System.Data.SqlClient.SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000) };
            // Unlike GetData, the filter is passed as it is, without stripping quotes, in a
            // VarChar(7000) parameter.
            param[0].Value = Where;
            try
            {
                Data = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
            }
            catch (System.Data.SqlClient.SqlException error)
            {
                throw new System.Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, error);
            }
            if (null != Data)
            {
                if (Data.Tables.Count > 0)
                {
                    return Data;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads one item by key, or returns null when the procedure returns no row.
        /// </summary>
        public static JALSALIA.MeterialManage.Stock_Provider OpenOne(decimal KeyID)
        {
            string ProcedureName = "SelectOne_Stock_Provider";
            System.Data.DataSet Data;
            // This SqlParameter constructor also sets precision 18, scale 0 and a source column;
            // its value argument of 0 is replaced on the next line.
            System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[1] { new System.Data.SqlClient.SqlParameter("@ProviderID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, 18, 0, "ProviderID", System.Data.DataRowVersion.Current, 0) };
            param[0].Value = KeyID;
            try
            {
                Data = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
            }
            catch (System.Data.SqlClient.SqlException error)
            {
                throw new System.Exception("打开一个数据时发生错误：ProviderID:" + KeyID.ToString(), error);
            }
            if (null != Data)
            {
                if (Data.Tables.Count > 0)
                {
                    if (Data.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is used, even if the procedure returns more than one.
                        System.Data.DataRow DR = Data.Tables[0].Rows[0];

                        // Uses the same column-to-property mapping as GetData, written here as an
                        // object initializer; parse failures surface as exceptions.
                        JALSALIA.MeterialManage.Stock_Provider tmp = new JALSALIA.MeterialManage.Stock_Provider(
                        decimal.Parse(
                        Comm.Config.NullProcess("decimal", DR["ProviderID"].ToString())))
                        {
                            Name = Comm.Config.NullProcess("string", DR["Name"].ToString()),
                            Address = Comm.Config.NullProcess("string", DR["Address"].ToString()),
                            Bank = Comm.Config.NullProcess("string", DR["Bank"].ToString()),
                            Account = Comm.Config.NullProcess("string", DR["Account"].ToString()),
                            IsVaild = int.Parse(
                            Comm.Config.NullProcess("int", DR["IsVaild"].ToString())),
                            Code = Comm.Config.NullProcess("string", DR["Code"].ToString()),
                            Type = Comm.Config.NullProcess("string", DR["Type"].ToString()),
                            CreateDate = System.DateTime.Parse(
                            Comm.Config.NullProcess("DateTime", DR["CreateDate"].ToString())),
                            StartDate = System.DateTime.Parse(
                            Comm.Config.NullProcess("DateTime", DR["StartDate"].ToString())),
                            Note = Comm.Config.NullProcess("string", DR["Note"].ToString()),
                            PY = Comm.Config.NullProcess("string", DR["PY"].ToString()),
                            ProvidePowerScope = Comm.Config.NullProcess("string", DR["ProvidePowerScope"].ToString()),
                            TeamScope = Comm.Config.NullProcess("string", DR["TeamScope"].ToString())
                        };

                        return tmp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes the row with this key through the delete procedure without touching any
        /// in-memory list.
        /// </summary>
        public static void Del(decimal KeyID)
        {
            string ProcedureName = "Delete_Stock_Provider";
            System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[1] { new System.Data.SqlClient.SqlParameter("@ProviderID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, 18, 0, "ProviderID", System.Data.DataRowVersion.Current, 0) };
            param[0].Value = KeyID;
            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
            }
            catch (System.Data.SqlClient.SqlException error)
            {
                throw new System.Exception("删除数据的时候发生SQL错误：ProviderID:" + KeyID.ToString(), error);
            }
        }
        /// <summary>
        /// Deletes by the item's ProviderID, so an item with no saved key sends whatever value that
        /// property holds.
        /// </summary>
        public static void Del(JALSALIA.MeterialManage.Stock_Provider tmp)
        {
            Del(tmp.ProviderID);
        }

        /// <summary>
        /// Writes all fields of an existing item under its ProviderID; a null item does nothing.
        /// </summary>
        public static void Edit(JALSALIA.MeterialManage.Stock_Provider tmp)
        {
            string ProcedureName = "Update_Stock_Provider";
            if (tmp != null)
            {
                // Runs before the parameter values are read, matching the update path in
                // UpdateAll.
                tmp.UpdateRedundanceData();
                System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[14] { 
                
                new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@Address",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@Bank",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@Account",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@IsVaild",System.Data.SqlDbType.Int ),

                new System.Data.SqlClient.SqlParameter("@Code",System.Data.SqlDbType.VarChar,50 ),

                new System.Data.SqlClient.SqlParameter("@Type",System.Data.SqlDbType.VarChar,50 ),

                new System.Data.SqlClient.SqlParameter("@CreateDate",System.Data.SqlDbType.DateTime ),

                new System.Data.SqlClient.SqlParameter("@StartDate",System.Data.SqlDbType.DateTime ),

                new System.Data.SqlClient.SqlParameter("@Note",System.Data.SqlDbType.VarChar,1000 ),

                new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@ProvidePowerScope",System.Data.SqlDbType.VarChar,200 ),

                new System.Data.SqlClient.SqlParameter("@TeamScope",System.Data.SqlDbType.VarChar,200 ),new System.Data.SqlClient.SqlParameter("@ProviderID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input,true,18,0,"ProviderID",System.Data.DataRowVersion.Current,0),};
                param[0].Value = tmp.Name;
                param[1].Value = tmp.Address;
                param[2].Value = tmp.Bank;
                param[3].Value = tmp.Account;
                param[4].Value = tmp.IsVaild;
                param[5].Value = tmp.Code;
                param[6].Value = tmp.Type;
                param[7].Value = tmp.CreateDate;
                param[8].Value = tmp.StartDate;
                param[9].Value = tmp.Note;
                param[10].Value = tmp.PY;
                param[11].Value = tmp.ProvidePowerScope;
                param[12].Value = tmp.TeamScope;
                // As in UpdateAll, the key goes in as text into the Decimal-typed parameter.
                param[13].Value = tmp.ProviderID.ToString();
                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
                }
                catch (System.Data.SqlClient.SqlException error)
                {
                    throw new System.Exception("更新数据的时候发生错误：ProviderID:" + tmp.ProviderID.ToString(), error);
                }


            }
        }
        /// <summary>
        /// Static form of AddNew: it inserts and stores the new key on the item, but it does not
        /// add the item to any instance list.
        /// </summary>
        public static void Add(JALSALIA.MeterialManage.Stock_Provider tmp)
        {
            string ProcedureName = "Insert_Stock_Provider";
            // An item that is not marked new is ignored, with no insert and no update.
            if (tmp.IsNewData)
            {
                System.Data.DataSet Data;
                System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[13] { 
                
                new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar,200 ),
                
                new System.Data.SqlClient.SqlParameter("@Address",System.Data.SqlDbType.VarChar,200 ),
                
                new System.Data.SqlClient.SqlParameter("@Bank",System.Data.SqlDbType.VarChar,200 ),
                
                new System.Data.SqlClient.SqlParameter("@Account",System.Data.SqlDbType.VarChar,200 ),
                
                new System.Data.SqlClient.SqlParameter("@IsVaild",System.Data.SqlDbType.Int ),
                
                new System.Data.SqlClient.SqlParameter("@Code",System.Data.SqlDbType.VarChar,50 ),
                
                new System.Data.SqlClient.SqlParameter("@Type",System.Data.SqlDbType.VarChar,50 ),
                
                new System.Data.SqlClient.SqlParameter("@CreateDate",System.Data.SqlDbType.DateTime ),
                
                new System.Data.SqlClient.SqlParameter("@StartDate",System.Data.SqlDbType.DateTime ),
                
                new System.Data.SqlClient.SqlParameter("@Note",System.Data.SqlDbType.VarChar,1000 ),
                
                new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,200 ),
                
                new System.Data.SqlClient.SqlParameter("@ProvidePowerScope",System.Data.SqlDbType.VarChar,200 ),
                
                new System.Data.SqlClient.SqlParameter("@TeamScope",System.Data.SqlDbType.VarChar,200 )                                                                };
                param[0].Value = tmp.Name;
                param[1].Value = tmp.Address;
                param[2].Value = tmp.Bank;
                param[3].Value = tmp.Account;
                param[4].Value = tmp.IsVaild;
                param[5].Value = tmp.Code;
                param[6].Value = tmp.Type;
                param[7].Value = tmp.CreateDate;
                param[8].Value = tmp.StartDate;
                param[9].Value = tmp.Note;
                param[10].Value = tmp.PY;
                param[11].Value = tmp.ProvidePowerScope;
                param[12].Value = tmp.TeamScope;
                try
                {
                    Data = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
                }
                catch (System.Data.SqlClient.SqlException error)
                {
                    throw new System.Exception("增加数据的时候发生错误：过程=" + ProcedureName, error);
                }
                if (null != Data)
                {
                    if (Data.Tables.Count > 0)
                    {
                        if (Data.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first result row becomes the item's
                            // ProviderID, just as in AddNew.
                            tmp.ProviderID = decimal.Parse(Data.Tables[0].Rows[0][0].ToString());
                        }
                        // Follows the insert with a full update, which runs whenever a table was
                        // returned, even when no key row came back.
                        Edit(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as OpenOne(decimal), but the key arrives as a string and is placed directly
        /// into the Decimal-typed parameter.
        /// </summary>
        public static JALSALIA.MeterialManage.Stock_Provider OpenOne(string ProviderID)
        {
            string ProcedureName = "SelectOne_Stock_Provider";
            System.Data.DataSet Data;
            System.Data.SqlClient.SqlParameter[] param = new System.Data.SqlClient.SqlParameter[1] { new System.Data.SqlClient.SqlParameter("@ProviderID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, 18, 0, "ProviderID", System.Data.DataRowVersion.Current, 0) };
            // The string is given to SqlClient as it is; converting it to a decimal for the
            // Decimal parameter happens when the command runs.
            param[0].Value = ProviderID;
            try
            {
                Data = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcedureName, param);
            }
            catch (System.Data.SqlClient.SqlException error)
            {
                throw new System.Exception("打开一个数据时发生错误：ProviderID:" + ProviderID.ToString(), error);
            }
            if (null != Data)
            {
                if (Data.Tables.Count > 0)
                {
                    if (Data.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow DR = Data.Tables[0].Rows[0];

                        JALSALIA.MeterialManage.Stock_Provider tmp = new JALSALIA.MeterialManage.Stock_Provider(
                        decimal.Parse(
                        Comm.Config.NullProcess("decimal", DR["ProviderID"].ToString())))
                        {
                            Name = Comm.Config.NullProcess("string", DR["Name"].ToString()),
                            Address = Comm.Config.NullProcess("string", DR["Address"].ToString()),
                            Bank = Comm.Config.NullProcess("string", DR["Bank"].ToString()),
                            Account = Comm.Config.NullProcess("string", DR["Account"].ToString()),
                            IsVaild = int.Parse(
                            Comm.Config.NullProcess("int", DR["IsVaild"].ToString())),
                            Code = Comm.Config.NullProcess("string", DR["Code"].ToString()),
                            Type = Comm.Config.NullProcess("string", DR["Type"].ToString()),
                            CreateDate = System.DateTime.Parse(
                            Comm.Config.NullProcess("DateTime", DR["CreateDate"].ToString())),
                            StartDate = System.DateTime.Parse(
                            Comm.Config.NullProcess("DateTime", DR["StartDate"].ToString())),
                            Note = Comm.Config.NullProcess("string", DR["Note"].ToString()),
                            PY = Comm.Config.NullProcess("string", DR["PY"].ToString()),
                            ProvidePowerScope = Comm.Config.NullProcess("string", DR["ProvidePowerScope"].ToString()),
                            TeamScope = Comm.Config.NullProcess("string", DR["TeamScope"].ToString())
                        };

                        return tmp;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Shared by all instance methods and exposed through List; it is created empty with each
        /// instance and filled only by GetData and AddNew.
        /// </summary>
        private System.Collections.Generic.List<JALSALIA.MeterialManage.Stock_Provider> list = new System.Collections.Generic.List<Stock_Provider>();
    }
}
