/*
 * Moves Stock_InputDetail records between a per-instance working list and the Stock_InputDetail
 * table. The instance members share the private list. GetData clears and refills it from a SELECT,
 * AddNew inserts a record and appends it, Remove takes a record out and deletes its row, and
 * UpdateAll walks the list and sends each changed record to the insert or update procedure. The
 * static members (Open, OpenOne, Del, Edit, Add) work on single records or raw DataSets and never
 * touch any list. Every insert is followed at once by an Edit of the same record, so saving a new
 * record always takes two calls: first insert, then update. Each call opens a connection from
 * Config.JALSALIAApplicationConnectString through DBHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Comm;
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// Create one instance per working set of details. The static members can be called without an
    /// instance and share no state with it.
    /// </summary>
    public class Stock_InputDetailOP
    {
        /// <summary>
        /// The single working list for this instance. GetData empties and refills it, AddNew
        /// appends to it, and Remove takes records out of it. UpdateAll reads it.
        /// </summary>
        private List<Stock_InputDetail> list = new List<Stock_InputDetail>();

        /// <summary>
        /// Returns the live field, not a copy. A caller that keeps this reference sees every later
        /// Clear and refill done by GetData, AddNew or Remove on the same instance.
        /// </summary>
        public List<Stock_InputDetail> List
        {
            get { return list; }
        }


        /// <summary>
        /// 增加一个新数据
        /// </summary>
       ///<param name="tmp">需要增加的数据</param>
        public void AddNew(Stock_InputDetail tmp)
        {
            // Only records flagged as new are handled. For any other record the whole method does
            // nothing: it does not add the record to the list and does not write to the database.
            if (tmp.IsNewData)
            {
                // The record joins the list before the insert runs, so it stays in the list even
                // if the insert then throws. The Contains check also matters when UpdateAll calls
                // this method for a record it is looping over. That record is already in the list,
                // so nothing is added, and the foreach in UpdateAll is not broken by a change to
                // the collection.
                if (!list.Contains(tmp)) list.Add(tmp);


                // The insert procedure is expected to return the new key in the first cell of its
                // first result table; see the ItemID read further down.
                string ProcedureName = "Insert_Stock_InputDetail";
                System.Data.DataSet ds;
                // There are 31 slots, indexes 0 to 30, and ItemID is not among them because the
                // insert produces it. The update arrays use 32 slots and put ItemID at index 31,
                // so a field added here must also be added to UpdateAll, Edit and Add in the same
                // position.
                SqlParameter[] ProcedureParam = new SqlParameter[31];


                // This long constructor sets Input direction, nullable, precision 18 and scale 0,
                // a source column and a default value of 0. The next line replaces that default
                // with the record's value. Every whole-number ID in this method uses the same
                // Decimal(18,0) shape.
                ProcedureParam[0] = new SqlParameter("@InputID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "InputID", DataRowVersion.Current, (object)0);
                ProcedureParam[0].Value = tmp.InputID;


                ProcedureParam[1] = new SqlParameter("@MeterialID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "MeterialID", DataRowVersion.Current, (object)0);
                ProcedureParam[1].Value = tmp.MeterialID;


                ProcedureParam[2] = new SqlParameter("@MeterialBreedID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "MeterialBreedID", DataRowVersion.Current, (object)0);
                ProcedureParam[2].Value = tmp.MeterialBreedID;


                ProcedureParam[3] = new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "FactoryID", DataRowVersion.Current, (object)0);
                ProcedureParam[3].Value = tmp.FactoryID;


                // Scale 4 rather than 0, so a quantity such as 12.3456 keeps its four decimal
                // places. Price and DirectPrice use the same Decimal(18,4) shape.
                ProcedureParam[4] = new SqlParameter("@Num", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "Num", DataRowVersion.Current, (object)0);
                ProcedureParam[4].Value = tmp.Num;


                ProcedureParam[5] = new SqlParameter("@Price", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "Price", DataRowVersion.Current, (object)0);
                ProcedureParam[5].Value = tmp.Price;


                // Note is the only text field sized 1000. All the other VarChar fields here are
                // sized 200.
                ProcedureParam[6] = new SqlParameter("@Note", System.Data.SqlDbType.VarChar, 1000);
                ProcedureParam[6].Value = tmp.Note;


                ProcedureParam[7] = new SqlParameter("@R_Code", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[7].Value = tmp.R_Code;


                ProcedureParam[8] = new SqlParameter("@R_OutCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[8].Value = tmp.R_OutCode;


                // The R_ fields after this point are passed alongside the main IDs in the same
                // fixed order as the update procedure expects. Only the index decides which slot
                // each one takes in the array.
                ProcedureParam[9] = new SqlParameter("@R_ProviderID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_ProviderID", DataRowVersion.Current, (object)0);
                ProcedureParam[9].Value = tmp.R_ProviderID;


                ProcedureParam[10] = new SqlParameter("@R_ProviderName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[10].Value = tmp.R_ProviderName;


                ProcedureParam[11] = new SqlParameter("@R_ProviderCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[11].Value = tmp.R_ProviderCode;


                // The mode and flag fields are plain Int parameters built with the short
                // constructor, so they have no precision, scale or default value.
                ProcedureParam[12] = new SqlParameter("@R_ProvideMode", System.Data.SqlDbType.Int);
                ProcedureParam[12].Value = tmp.R_ProvideMode;


                ProcedureParam[13] = new SqlParameter("@R_InputMode", System.Data.SqlDbType.Int);
                ProcedureParam[13].Value = tmp.R_InputMode;


                ProcedureParam[14] = new SqlParameter("@R_FactoryName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[14].Value = tmp.R_FactoryName;


                ProcedureParam[15] = new SqlParameter("@R_BreedName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[15].Value = tmp.R_BreedName;


                ProcedureParam[16] = new SqlParameter("@R_MeterialName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[16].Value = tmp.R_MeterialName;


                ProcedureParam[17] = new SqlParameter("@R_MeterialCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[17].Value = tmp.R_MeterialCode;


                ProcedureParam[18] = new SqlParameter("@R_IsTurnOverMeterial", System.Data.SqlDbType.Int);
                ProcedureParam[18].Value = tmp.R_IsTurnOverMeterial;


                ProcedureParam[19] = new SqlParameter("@R_LogicDepotID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_LogicDepotID", DataRowVersion.Current, (object)0);
                ProcedureParam[19].Value = tmp.R_LogicDepotID;


                ProcedureParam[20] = new SqlParameter("@R_PhyDepotID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_PhyDepotID", DataRowVersion.Current, (object)0);
                ProcedureParam[20].Value = tmp.R_PhyDepotID;


                // The parameter name keeps the spelling R_LogincDepotName, matching the property
                // and the column read back in GetData. Renaming one of them alone would break the
                // mapping.
                ProcedureParam[21] = new SqlParameter("@R_LogincDepotName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[21].Value = tmp.R_LogincDepotName;


                ProcedureParam[22] = new SqlParameter("@R_PhyDepotName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[22].Value = tmp.R_PhyDepotName;


                ProcedureParam[23] = new SqlParameter("@R_MeterialTypeID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_MeterialTypeID", DataRowVersion.Current, (object)0);
                ProcedureParam[23].Value = tmp.R_MeterialTypeID;


                ProcedureParam[24] = new SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[24].Value = tmp.R_MeterialTypeName;


                ProcedureParam[25] = new SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[25].Value = tmp.R_MeterialTypeCode;


                ProcedureParam[26] = new SqlParameter("@R_Unit", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[26].Value = tmp.R_Unit;

                ProcedureParam[27] = new SqlParameter("@R_FactoryCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[27].Value = tmp.R_FactoryCode;

                // InputDate is sent as a DateTime. GetData later reads it back by parsing the
                // cell's text with DateTime.Parse.
                ProcedureParam[28] = new SqlParameter("@InputDate", System.Data.SqlDbType.DateTime);
                ProcedureParam[28].Value = tmp.InputDate;

                ProcedureParam[29] = new SqlParameter("@RMFS", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[29].Value = tmp.RMFS;


                // DirectPrice is the last insert parameter, at index 30. Money is read back by
                // GetData and OpenOne but is never sent by any insert or update in this class.
                ProcedureParam[30] = new SqlParameter("@DirectPrice", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "DirectPrice", DataRowVersion.Current, (object)0);
                ProcedureParam[30].Value = tmp.DirectPrice;
                try
                {
                    // Each call opens a new connection from the configured connection string. The
                    // DataSet returned is kept because it carries the new key.
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, ProcedureParam);
                }
                catch (System.Data.SqlClient.SqlException s)
                {
                    // Only SqlException is wrapped, with the procedure name in the message and the
                    // original as the inner exception. Any other exception from DBHelper passes
                    // through unchanged.
                    throw new Exception("插入新数据时错误:过程" + ProcedureName, s);
                }


                // If no DataSet or no table comes back, ItemID is left as it was and the follow-up
                // Edit is skipped, so the record is in the list with whatever key it had.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // A table with no rows still reaches the Edit below, but with the
                        // unchanged ItemID. The new key is only taken when at least one row
                        // exists.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first column of the first row is parsed through its text. For
                            // example, a returned cell of 1024 gives ItemID 1024. A non-numeric
                            // cell would make decimal.Parse throw here, after the row has already
                            // been inserted.
                            tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Edit calls UpdateRedundanceData and resends every field, now with the
                        // new ItemID, through the update procedure. That is the second call for
                        // each insert.
                        Edit(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// 更新全部数据
        /// </summary>
        public void UpdateAll()
        {
            // The loop goes over the shared list in its current order. Nothing inside it adds to
            // the list, because AddNew's Contains check sees the record is already present.
            foreach (Stock_InputDetail tmpInstance in list)
            {
                // Records without IsChange set are skipped entirely, whether they are new or
                // already stored.
                if (tmpInstance.IsChange)
                {
                    // Both conditions must hold for an insert. For example, a new record with
                    // ItemID 0 is inserted, while a record with IsNewData true but ItemID 57 goes
                    // to the update branch as an existing row.
                    if (tmpInstance.IsNewData && tmpInstance.ItemID <= 0)
                    {
                        this.AddNew(tmpInstance);
                    }
                    else
                    {
                        // This runs before the parameters are built, so whatever values
                        // UpdateRedundanceData sets on the record are the ones sent.
                        tmpInstance.UpdateRedundanceData();
                        string ProcedureName = "Update_Stock_InputDetail";
                        // These are the same 31 fields as the insert, in the same index order,
                        // plus ItemID at index 31 as the key of the row to update.
                        SqlParameter[] ProcedureParam = new SqlParameter[32];


                        // The parameters from here to index 30 mirror AddNew one for one, read
                        // from the record in the loop instead of tmp.
                        ProcedureParam[0] = new SqlParameter("@InputID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
                     "InputID", DataRowVersion.Current, (object)0);
                        ProcedureParam[0].Value = tmpInstance.InputID;


                        ProcedureParam[1] = new SqlParameter("@MeterialID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
                     "MeterialID", DataRowVersion.Current, (object)0);
                        ProcedureParam[1].Value = tmpInstance.MeterialID;


                        ProcedureParam[2] = new SqlParameter("@MeterialBreedID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
                     "MeterialBreedID", DataRowVersion.Current, (object)0);
                        ProcedureParam[2].Value = tmpInstance.MeterialBreedID;


                        ProcedureParam[3] = new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
                     "FactoryID", DataRowVersion.Current, (object)0);
                        ProcedureParam[3].Value = tmpInstance.FactoryID;


                        // Num, Price and DirectPrice again use scale 4, matching the insert.
                        ProcedureParam[4] = new SqlParameter("@Num", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
                     "Num", DataRowVersion.Current, (object)0);
                        ProcedureParam[4].Value = tmpInstance.Num;


                        ProcedureParam[5] = new SqlParameter("@Price", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
                     "Price", DataRowVersion.Current, (object)0);
                        ProcedureParam[5].Value = tmpInstance.Price;


                        ProcedureParam[6] = new SqlParameter("@Note", System.Data.SqlDbType.VarChar, 1000);
                        ProcedureParam[6].Value = tmpInstance.Note;


                        ProcedureParam[7] = new SqlParameter("@R_Code", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[7].Value = tmpInstance.R_Code;


                        ProcedureParam[8] = new SqlParameter("@R_OutCode", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[8].Value = tmpInstance.R_OutCode;


                        ProcedureParam[9] = new SqlParameter("@R_ProviderID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
                     "R_ProviderID", DataRowVersion.Current, (object)0);
                        ProcedureParam[9].Value = tmpInstance.R_ProviderID;


                        ProcedureParam[10] = new SqlParameter("@R_ProviderName", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[10].Value = tmpInstance.R_ProviderName;


                        ProcedureParam[11] = new SqlParameter("@R_ProviderCode", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[11].Value = tmpInstance.R_ProviderCode;


                        ProcedureParam[12] = new SqlParameter("@R_ProvideMode", System.Data.SqlDbType.Int);
                        ProcedureParam[12].Value = tmpInstance.R_ProvideMode;


                        ProcedureParam[13] = new SqlParameter("@R_InputMode", System.Data.SqlDbType.Int);
                        ProcedureParam[13].Value = tmpInstance.R_InputMode;


                        ProcedureParam[14] = new SqlParameter("@R_FactoryName", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[14].Value = tmpInstance.R_FactoryName;


                        ProcedureParam[15] = new SqlParameter("@R_BreedName", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[15].Value = tmpInstance.R_BreedName;


                        ProcedureParam[16] = new SqlParameter("@R_MeterialName", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[16].Value = tmpInstance.R_MeterialName;


                        ProcedureParam[17] = new SqlParameter("@R_MeterialCode", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[17].Value = tmpInstance.R_MeterialCode;


                        ProcedureParam[18] = new SqlParameter("@R_IsTurnOverMeterial", System.Data.SqlDbType.Int);
                        ProcedureParam[18].Value = tmpInstance.R_IsTurnOverMeterial;


                        ProcedureParam[19] = new SqlParameter("@R_LogicDepotID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
                     "R_LogicDepotID", DataRowVersion.Current, (object)0);
                        ProcedureParam[19].Value = tmpInstance.R_LogicDepotID;


                        ProcedureParam[20] = new SqlParameter("@R_PhyDepotID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
                     "R_PhyDepotID", DataRowVersion.Current, (object)0);
                        ProcedureParam[20].Value = tmpInstance.R_PhyDepotID;


                        ProcedureParam[21] = new SqlParameter("@R_LogincDepotName", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[21].Value = tmpInstance.R_LogincDepotName;


                        ProcedureParam[22] = new SqlParameter("@R_PhyDepotName", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[22].Value = tmpInstance.R_PhyDepotName;


                        ProcedureParam[23] = new SqlParameter("@R_MeterialTypeID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
                     "R_MeterialTypeID", DataRowVersion.Current, (object)0);
                        ProcedureParam[23].Value = tmpInstance.R_MeterialTypeID;


                        ProcedureParam[24] = new SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[24].Value = tmpInstance.R_MeterialTypeName;


                        ProcedureParam[25] = new SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[25].Value = tmpInstance.R_MeterialTypeCode;


                        ProcedureParam[26] = new SqlParameter("@R_Unit", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[26].Value = tmpInstance.R_Unit;

                        ProcedureParam[27] = new SqlParameter("@R_FactoryCode", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[27].Value = tmpInstance.R_FactoryCode;

                        ProcedureParam[28] = new SqlParameter("@InputDate", System.Data.SqlDbType.DateTime);
                        ProcedureParam[28].Value = tmpInstance.InputDate;

                        ProcedureParam[29] = new SqlParameter("@RMFS", System.Data.SqlDbType.VarChar, 200);
                        ProcedureParam[29].Value = tmpInstance.RMFS;


                        ProcedureParam[30] = new SqlParameter("@DirectPrice", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
                     "DirectPrice", DataRowVersion.Current, (object)0);
                        ProcedureParam[30].Value = tmpInstance.DirectPrice;
                        // ItemID comes last and is the only difference from the insert array. It
                        // identifies which stored row receives the other 31 values.
                        ProcedureParam[31] = new SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
     "ItemID", DataRowVersion.Current, (object)0);
                        // The key is assigned as its text form. The parameter is declared
                        // Decimal(18,0), the same as in Edit and Remove.
                        ProcedureParam[31].Value = tmpInstance.ItemID.ToString();
                        try
                        {
                            // The DataSet returned by the update is not used. Only an exception
                            // tells the caller that something failed.
                            DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, ProcedureParam);
                        }
                        catch (System.Data.SqlClient.SqlException s)
                        {
                            // An SQL failure ends the whole loop. Records earlier in the list have
                            // already been written, and the failing record and every record after
                            // it are left unsaved. The message carries the ItemID of the failing
                            // record.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmpInstance.ItemID, s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据给定的查询条件返回数据
        /// </summary>
        ///<param name="Where">查询条件</param>
        public List<Stock_InputDetail> GetData(string Where)
        {
            // Builds a plain SELECT over every column of the table. A caller-supplied condition is
            // the only part that varies.
            string sql = "";
            // A null condition is treated the same as an empty one and selects every row.
            if (Where != null)
            {
                // Double quotes are stripped and whitespace trimmed before the emptiness test. For
                // example, a Where of ' "" ' is left empty and selects all rows, while 'InputID =
                // 5' gives "select * from Stock_InputDetail where 1=1 and InputID = 5". The 1=1
                // lets the caller's text always follow an "and".
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sql = "select * from Stock_InputDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sql = "select * from Stock_InputDetail  ";
                }
            }
            else
            {
                sql = "select * from Stock_InputDetail  ";
            }

            System.Data.DataSet ds;
            try
            {
                // This sends SQL text through ReadData, not a stored procedure as the insert,
                // update and delete paths do.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql);
            }
            catch (Exception s)
            {
                // Any exception is wrapped here, not just SqlException, and the message includes
                // the full SQL text.
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sql, s);
            }

            // The list is cleared only after the read succeeds, so a failed query leaves the
            // previous contents in place. Records added with AddNew but not yet re-read are
            // dropped from the list here.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataTable tmpTable = ds.Tables[0];
                        // One new record is built per row, in the order the table returns them.
                        // There is no ORDER BY in this query.
                        foreach (System.Data.DataRow tmpRow in tmpTable.Rows)
                        {
                            // The key goes through the constructor and every other column through
                            // a property. Each cell is first passed to Config.NullProcess with a
                            // type name, and then parsed to decimal, int or DateTime, or kept as a
                            // string.
                            Stock_InputDetail tmpInstance = new Stock_InputDetail(decimal.Parse(Config.NullProcess("decimal", tmpRow["ItemID"].ToString())));
                            tmpInstance.InputID = decimal.Parse(Config.NullProcess("decimal", tmpRow["InputID"].ToString()));

                            tmpInstance.MeterialID = decimal.Parse(Config.NullProcess("decimal", tmpRow["MeterialID"].ToString()));

                            tmpInstance.MeterialBreedID = decimal.Parse(Config.NullProcess("decimal", tmpRow["MeterialBreedID"].ToString()));

                            tmpInstance.FactoryID = decimal.Parse(Config.NullProcess("decimal", tmpRow["FactoryID"].ToString()));

                            tmpInstance.Num = decimal.Parse(Config.NullProcess("decimal", tmpRow["Num"].ToString()));

                            tmpInstance.Price = decimal.Parse(Config.NullProcess("decimal", tmpRow["Price"].ToString()));

                            // DirectPrice passes the cell object itself to Config.NullProcess.
                            // Every other column passes the cell's ToString text.
                            tmpInstance.DirectPrice = decimal.Parse(Config.NullProcess("decimal", tmpRow["DirectPrice"]));

                            // Money is loaded from the table, but no insert or update in this
                            // class sends it back.
                            tmpInstance.Money = decimal.Parse(Config.NullProcess("decimal", tmpRow["Money"].ToString()));

                            tmpInstance.Note = Config.NullProcess("string", tmpRow["Note"].ToString());

                            tmpInstance.R_Code = Config.NullProcess("string", tmpRow["R_Code"].ToString());

                            tmpInstance.R_OutCode = Config.NullProcess("string", tmpRow["R_OutCode"].ToString());

                            tmpInstance.R_ProviderID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_ProviderID"].ToString()));

                            tmpInstance.R_ProviderName = Config.NullProcess("string", tmpRow["R_ProviderName"].ToString());

                            tmpInstance.R_ProviderCode = Config.NullProcess("string", tmpRow["R_ProviderCode"].ToString());

                            // The int columns go through NullProcess with "int" and int.Parse. A
                            // cell that is not a whole number in int range makes the whole load
                            // throw before any later row is added.
                            tmpInstance.R_ProvideMode = int.Parse(Config.NullProcess("int", tmpRow["R_ProvideMode"].ToString()));

                            tmpInstance.R_InputMode = int.Parse(Config.NullProcess("int", tmpRow["R_InputMode"].ToString()));

                            tmpInstance.R_FactoryName = Config.NullProcess("string", tmpRow["R_FactoryName"].ToString());

                            tmpInstance.R_BreedName = Config.NullProcess("string", tmpRow["R_BreedName"].ToString());

                            tmpInstance.R_MeterialName = Config.NullProcess("string", tmpRow["R_MeterialName"].ToString());

                            tmpInstance.R_MeterialCode = Config.NullProcess("string", tmpRow["R_MeterialCode"].ToString());

                            tmpInstance.R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", tmpRow["R_IsTurnOverMeterial"].ToString()));

                            tmpInstance.R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_LogicDepotID"].ToString()));

                            tmpInstance.R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_PhyDepotID"].ToString()));

                            tmpInstance.R_LogincDepotName = Config.NullProcess("string", tmpRow["R_LogincDepotName"].ToString());

                            tmpInstance.R_PhyDepotName = Config.NullProcess("string", tmpRow["R_PhyDepotName"].ToString());

                            tmpInstance.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_MeterialTypeID"].ToString()));

                            tmpInstance.R_MeterialTypeName = Config.NullProcess("string", tmpRow["R_MeterialTypeName"].ToString());

                            tmpInstance.R_MeterialTypeCode = Config.NullProcess("string", tmpRow["R_MeterialTypeCode"].ToString());

                            tmpInstance.R_Unit = Config.NullProcess("string", tmpRow["R_Unit"].ToString());

                            tmpInstance.R_FactoryCode = Config.NullProcess("string", tmpRow["R_FactoryCode"].ToString());

                            // The date is parsed from the cell's text form, not read as a DateTime
                            // value.
                            tmpInstance.InputDate = DateTime.Parse(Config.NullProcess("DateTime", tmpRow["InputDate"].ToString()));

                            tmpInstance.RMFS = Config.NullProcess("string", tmpRow["RMFS"].ToString());
                            // The record is added without any Contains check. That is fine here
                            // because the list was just cleared and every record is a new
                            // instance.
                            list.Add(tmpInstance);
                        }
                    }

                }
            }

            // Returns the field itself, so the result is the same object as List. A later GetData
            // call on this instance clears what the caller is holding.
            return list;

        }

        /// <summary>
        /// 根据给定的查询条件返回数据
        /// </summary>
        ///<param name="Where">查询条件</param>
        public List<Stock_InputDetail> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // Builds the ORDER BY clause that goes inside ROW_NUMBER() OVER(...) below, not at the
            // end of the query.
            string sqlOrderBy = "";
            if (OrderBy != null)
            {
                // Quotes are stripped and the text trimmed. For example, OrderBy "InputDate desc"
                // gives " Order by InputDate desc". Null or empty text falls back to ItemID, so
                // the numbering always has an order.
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    sqlOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    sqlOrderBy = " Order by ItemID  ";
                }
            }
            else
            {
                sqlOrderBy = " Order by ItemID  ";
            }




            // Two strings are built from the same condition: a bare WHERE fragment for the page
            // query and a complete COUNT query. Both use the same quote-stripped text, so the
            // total matches the rows being paged.
            string sqlWhere = "";
            string sqlWhereCount = "";
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sqlWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    sqlWhereCount = "select count(*) from Stock_InputDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    sqlWhere = " 1=1 ";
                    sqlWhereCount = "select count(*) from Stock_InputDetail  ";
                }
            }
            else
            {
                sqlWhere = " 1=1 ";
                sqlWhereCount = "select count(*) from Stock_InputDetail  ";
            }



            System.Data.DataSet ds;
            try
            {
                // The count runs first because the page clamping below depends on
                // TotalRecordCount.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlWhereCount);
            }
            catch (Exception s)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlWhereCount, s);
            }

            // If the count returns no table or no rows, TotalRecordCount keeps whatever value the
            // caller passed in through the ref parameter.
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The count is parsed as int from the first cell. Out-of-range text would
                        // make int.Parse throw.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }


            // Holds the number of rows to skip before the requested page.
            decimal TmpNum = 0;
            // Non-positive inputs fall back to 10 rows per page and page 1. Because these are
            // value parameters, the caller's own variables do not change.
            if (PageSize <= 0)
                PageSize = 10;
            if (PageIndex <= 0)
                PageIndex = 1;
            // A page past the end is pulled back to the last page. For example, with a total of 25
            // and a page size of 10, page 5 becomes 3 (25 % 10 = 5, so 25 / 10 + 1). With a total
            // of 20, page 3 becomes 2. The test also fires for a valid last page such as page 3 of
            // 25, but it still yields 3.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                // With a total of 0, this branch sets PageIndex to 0, which makes the offset below
                // -PageSize.
                if (TotalRecordCount % PageSize == 0)
                    PageIndex = TotalRecordCount / PageSize;
                else
                    PageIndex = TotalRecordCount / PageSize + 1;
            }
            // The offset is computed in int and then stored as decimal. For example, page 3 with
            // size 10 skips 20 rows.
            TmpNum = (PageIndex - 1) * PageSize;
            // Clamps the negative offset that an empty result produces. For example, a total of 0
            // gives (0 - 1) * 10 = -10, which becomes 0.
            if (TmpNum < 0)
                TmpNum = 0;

            // The inner query numbers the filtered rows from 1 in the requested order. The outer
            // query keeps RowNumber from offset + 1 to offset + PageSize, and the server does the
            // additions. For example, an offset of 20 and a size of 10 give rows 21 to 30. The
            // extra RowNumber column is simply not mapped below.
            sqlWhere = "select  * from (select *,(ROW_NUMBER() over (" + sqlOrderBy + ")) as RowNumber from Stock_InputDetail where " + sqlWhere + " ) a where a.RowNumber Between " + TmpNum + "+1 and " + TmpNum + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                // The page query reuses ds. Only the second result is mapped, and the count result
                // has already been read.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlWhere);
            }
            catch (Exception s)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlWhere, s);
            }

            // As in the plain GetData, the list is cleared only after the page query succeeds. A
            // page with no rows leaves the list empty.
            list.Clear();
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataTable tmpTable = ds.Tables[0];
                        // The column-to-property mapping here is the same as in the plain GetData
                        // and in OpenOne, so a new column has to be added in all three places.
                        foreach (System.Data.DataRow tmpRow in tmpTable.Rows)
                        {
                            Stock_InputDetail tmpInstance = new Stock_InputDetail(decimal.Parse(Config.NullProcess("decimal", tmpRow["ItemID"].ToString())));
                            tmpInstance.InputID = decimal.Parse(Config.NullProcess("decimal", tmpRow["InputID"].ToString()));

                            tmpInstance.MeterialID = decimal.Parse(Config.NullProcess("decimal", tmpRow["MeterialID"].ToString()));

                            tmpInstance.MeterialBreedID = decimal.Parse(Config.NullProcess("decimal", tmpRow["MeterialBreedID"].ToString()));

                            tmpInstance.FactoryID = decimal.Parse(Config.NullProcess("decimal", tmpRow["FactoryID"].ToString()));

                            tmpInstance.Num = decimal.Parse(Config.NullProcess("decimal", tmpRow["Num"].ToString()));

                            // As in the other readers, DirectPrice passes the raw cell object, not
                            // its text.
                            tmpInstance.DirectPrice = decimal.Parse(Config.NullProcess("decimal", tmpRow["DirectPrice"]));

                            tmpInstance.Price = decimal.Parse(Config.NullProcess("decimal", tmpRow["Price"].ToString()));

                            tmpInstance.Money = decimal.Parse(Config.NullProcess("decimal", tmpRow["Money"].ToString()));

                            tmpInstance.Note = Config.NullProcess("string", tmpRow["Note"].ToString());

                            tmpInstance.R_Code = Config.NullProcess("string", tmpRow["R_Code"].ToString());

                            tmpInstance.R_OutCode = Config.NullProcess("string", tmpRow["R_OutCode"].ToString());

                            tmpInstance.R_ProviderID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_ProviderID"].ToString()));

                            tmpInstance.R_ProviderName = Config.NullProcess("string", tmpRow["R_ProviderName"].ToString());

                            tmpInstance.R_ProviderCode = Config.NullProcess("string", tmpRow["R_ProviderCode"].ToString());

                            tmpInstance.R_ProvideMode = int.Parse(Config.NullProcess("int", tmpRow["R_ProvideMode"].ToString()));

                            tmpInstance.R_InputMode = int.Parse(Config.NullProcess("int", tmpRow["R_InputMode"].ToString()));

                            tmpInstance.R_FactoryName = Config.NullProcess("string", tmpRow["R_FactoryName"].ToString());

                            tmpInstance.R_BreedName = Config.NullProcess("string", tmpRow["R_BreedName"].ToString());

                            tmpInstance.R_MeterialName = Config.NullProcess("string", tmpRow["R_MeterialName"].ToString());

                            tmpInstance.R_MeterialCode = Config.NullProcess("string", tmpRow["R_MeterialCode"].ToString());

                            tmpInstance.R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", tmpRow["R_IsTurnOverMeterial"].ToString()));

                            tmpInstance.R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_LogicDepotID"].ToString()));

                            tmpInstance.R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_PhyDepotID"].ToString()));

                            tmpInstance.R_LogincDepotName = Config.NullProcess("string", tmpRow["R_LogincDepotName"].ToString());

                            tmpInstance.R_PhyDepotName = Config.NullProcess("string", tmpRow["R_PhyDepotName"].ToString());

                            tmpInstance.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_MeterialTypeID"].ToString()));

                            tmpInstance.R_MeterialTypeName = Config.NullProcess("string", tmpRow["R_MeterialTypeName"].ToString());

                            tmpInstance.R_MeterialTypeCode = Config.NullProcess("string", tmpRow["R_MeterialTypeCode"].ToString());

                            tmpInstance.R_Unit = Config.NullProcess("string", tmpRow["R_Unit"].ToString());

                            tmpInstance.R_FactoryCode = Config.NullProcess("string", tmpRow["R_FactoryCode"].ToString());

                            // The date is parsed from its text form, as in the plain GetData.
                            tmpInstance.InputDate = DateTime.Parse(Config.NullProcess("DateTime", tmpRow["InputDate"].ToString()));

                            tmpInstance.RMFS = Config.NullProcess("string", tmpRow["RMFS"].ToString());
                            list.Add(tmpInstance);
                        }
                    }

                }
            }

            // Returns the shared field, so this result is the same object as List and as the
            // result of any earlier GetData on this instance.
            return list;

        }



        /// <summary>
        /// 从当前列表中删除数据
        /// </summary>
       ///<param name="tmp">需要删除的数据</param>
        public void Remove(Stock_InputDetail tmp)
        {
            // The record leaves the list before, and whether or not, the delete succeeds. If it
            // was not in the list, List.Remove returns false and the method carries on without an
            // error.
            list.Remove(tmp);
            // Records still flagged as new are only dropped from the list, and no delete is sent.
            // If the delete then fails, the record is already gone from the list while its row
            // remains.
            if (!tmp.IsNewData)
            {
                // This is the same procedure and key parameter as the static Del.
                string ProcedureName = "Delete_Stock_InputDetail";
                SqlParameter[] ProcedureParam = new SqlParameter[1];
                ProcedureParam[0] = new SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "ItemID", DataRowVersion.Current, (object)0);
                ProcedureParam[0].Value = tmp.ItemID;
                try
                {
                    // The returned DataSet is ignored. Only an SqlException, wrapped with the
                    // ItemID, reports a failure.
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, ProcedureParam);
                }
                catch (System.Data.SqlClient.SqlException s)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID, s);
                }
            }
        }

         /// <summary>
        /// 根据给定的查询条件返回数据集
        /// </summary>
       ///<param name="Where">查询条件</param>
        public static System.Data.DataSet Open(string Where)
        {
            //使用存储过程
            string ProcedureName = "Select_Stock_InputDetail";
            // Returns the raw DataSet from Select_Stock_InputDetail without building records or
            // touching any list.
            System.Data.DataSet ds;
            SqlParameter[] ProcedureParam = new SqlParameter[1];
            // The condition goes to the procedure as a single VarChar(7000) parameter. Unlike
            // GetData, it is passed as given, with no quote stripping or trimming.
            ProcedureParam[0] = new SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000);
            ProcedureParam[0].Value = Where;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, ProcedureParam);
            }
            catch (System.Data.SqlClient.SqlException s)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, s);
            }
            // A DataSet with at least one table is returned even if that table has no rows. Null
            // comes back only when there is no DataSet or no table.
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
        /// 根据提交的标识返回数据
        /// </summary>
       ///<param name="KeyID">标识</param>
        public static Stock_InputDetail OpenOne(decimal KeyID)
        {
            //使用存储过程
            string ProcedureName = "SelectOne_Stock_InputDetail";
            // Loads one record by key through SelectOne_Stock_InputDetail. The result is not added
            // to any list.
            System.Data.DataSet ds;
            SqlParameter[] ProcedureParam = new SqlParameter[1];
            ProcedureParam[0] = new SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
     "ItemID", DataRowVersion.Current, (object)0);
            ProcedureParam[0].Value = KeyID;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, ProcedureParam);
            }
            catch (System.Data.SqlClient.SqlException s)
            {
                throw new Exception("打开一个数据时发生错误：ItemID:" + KeyID.ToString(), s);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow tmpRow = ds.Tables[0].Rows[0];
                        // Only the first row is mapped, even if the procedure returns more. The
                        // object initializer fills the same properties as GetData, with the key
                        // passed through the constructor.
                        Stock_InputDetail tmpInstance = new Stock_InputDetail(decimal.Parse(Config.NullProcess("decimal", tmpRow["ItemID"].ToString())))
                        {
                            InputID = decimal.Parse(Config.NullProcess("decimal", tmpRow["InputID"].ToString())),
                            MeterialID = decimal.Parse(Config.NullProcess("decimal", tmpRow["MeterialID"].ToString())),
                            MeterialBreedID = decimal.Parse(Config.NullProcess("decimal", tmpRow["MeterialBreedID"].ToString())),
                            FactoryID = decimal.Parse(Config.NullProcess("decimal", tmpRow["FactoryID"].ToString())),
                            Num = decimal.Parse(Config.NullProcess("decimal", tmpRow["Num"].ToString())),
                            DirectPrice = decimal.Parse(Config.NullProcess("decimal", tmpRow["DirectPrice"])),
                            Price = decimal.Parse(Config.NullProcess("decimal", tmpRow["Price"].ToString())),
                            Money = decimal.Parse(Config.NullProcess("decimal", tmpRow["Money"].ToString())),
                            Note = Config.NullProcess("string", tmpRow["Note"].ToString()),
                            R_Code = Config.NullProcess("string", tmpRow["R_Code"].ToString()),
                            R_OutCode = Config.NullProcess("string", tmpRow["R_OutCode"].ToString()),
                            R_ProviderID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_ProviderID"].ToString())),
                            R_ProviderName = Config.NullProcess("string", tmpRow["R_ProviderName"].ToString()),
                            R_ProviderCode = Config.NullProcess("string", tmpRow["R_ProviderCode"].ToString()),
                            R_ProvideMode = int.Parse(Config.NullProcess("int", tmpRow["R_ProvideMode"].ToString())),
                            R_InputMode = int.Parse(Config.NullProcess("int", tmpRow["R_InputMode"].ToString())),
                            R_FactoryName = Config.NullProcess("string", tmpRow["R_FactoryName"].ToString()),
                            R_BreedName = Config.NullProcess("string", tmpRow["R_BreedName"].ToString()),
                            R_MeterialName = Config.NullProcess("string", tmpRow["R_MeterialName"].ToString()),
                            R_MeterialCode = Config.NullProcess("string", tmpRow["R_MeterialCode"].ToString()),
                            R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", tmpRow["R_IsTurnOverMeterial"].ToString())),
                            R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_LogicDepotID"].ToString())),
                            R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_PhyDepotID"].ToString())),
                            R_LogincDepotName = Config.NullProcess("string", tmpRow["R_LogincDepotName"].ToString()),
                            R_PhyDepotName = Config.NullProcess("string", tmpRow["R_PhyDepotName"].ToString()),
                            R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_MeterialTypeID"].ToString())),
                            R_MeterialTypeName = Config.NullProcess("string", tmpRow["R_MeterialTypeName"].ToString()),
                            R_MeterialTypeCode = Config.NullProcess("string", tmpRow["R_MeterialTypeCode"].ToString()),
                            R_Unit = Config.NullProcess("string", tmpRow["R_Unit"].ToString()),
                            R_FactoryCode = Config.NullProcess("string", tmpRow["R_FactoryCode"].ToString()),
                            InputDate = DateTime.Parse(Config.NullProcess("DateTime", tmpRow["InputDate"].ToString())),
                            RMFS = Config.NullProcess("string", tmpRow["RMFS"].ToString())
                        };
                        // The record is returned directly and is not added to any list.
                        return tmpInstance;

                    }

                }
            }
            // Null means there was no DataSet, no table or no row for this key. It does not mean
            // an error; errors throw.
            return null;
        }


        /// <summary>
        /// 根据标识删除数据
        /// </summary>
       ///<param name="KeyID">需要删除数据的标识</param>
        public static void Del(decimal KeyID)
        {

            // Deletes by key alone and leaves every instance list unchanged. The instance method
            // Remove is the one that also updates a list.
            string ProcedureName = "Delete_Stock_InputDetail";
            SqlParameter[] ProcedureParam = new SqlParameter[1];
            ProcedureParam[0] = new SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
         "ItemID", DataRowVersion.Current, (object)0);
            // The key is passed as a decimal value here. Remove does the same, while Edit and
            // UpdateAll assign ItemID as text.
            ProcedureParam[0].Value = KeyID;
            try
            {
                // The procedure's result is ignored. Deleting a key that does not exist raises no
                // error in this code.
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, ProcedureParam);
            }
            catch (System.Data.SqlClient.SqlException s)
            {
                throw new Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID.ToString(), s);
            }

        }


        /// <summary>
        /// 根据对象删除数据
        /// </summary>
       ///<param name="tmp">需要删除的数据</param>
        public static void Del(Stock_InputDetail tmp)
        {
            // Calls the key-based Del with the record's ItemID. A null argument throws
            // NullReferenceException on the property read, and a record flagged as new is not
            // checked for, unlike in Remove.
            Del(tmp.ItemID);
        }


        /// <summary>
        /// 根据id更改一个已存在的表数据
        /// </summary>
       ///<param name="tmp">需要更新的数据</param>
        public static void Edit(Stock_InputDetail tmp)
        {
            // Writes every field of an existing record through the update procedure. AddNew and
            // Add also call it right after an insert.
            string ProcedureName = "Update_Stock_InputDetail";

            // A null record is ignored silently. No exception is thrown and nothing is sent.
            if (tmp != null)
            {
                // This is called before any parameter reads the record, so values it changes are
                // included in the update.
                tmp.UpdateRedundanceData();

                // The layout is the same 32-slot layout as in UpdateAll: 31 data fields followed
                // by ItemID at index 31.
                SqlParameter[] ProcedureParam = new SqlParameter[32];


                // Indexes 0 to 30 match AddNew, UpdateAll and Add. The three copies must be kept
                // in step with the stored procedure's parameter list.
                ProcedureParam[0] = new SqlParameter("@InputID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "InputID", DataRowVersion.Current, (object)0);
                ProcedureParam[0].Value = tmp.InputID;


                ProcedureParam[1] = new SqlParameter("@MeterialID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "MeterialID", DataRowVersion.Current, (object)0);
                ProcedureParam[1].Value = tmp.MeterialID;


                ProcedureParam[2] = new SqlParameter("@MeterialBreedID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "MeterialBreedID", DataRowVersion.Current, (object)0);
                ProcedureParam[2].Value = tmp.MeterialBreedID;


                ProcedureParam[3] = new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "FactoryID", DataRowVersion.Current, (object)0);
                ProcedureParam[3].Value = tmp.FactoryID;


                // Num, Price and DirectPrice keep scale 4 here too, so quantities and prices are
                // stored with the same four decimal places as on insert.
                ProcedureParam[4] = new SqlParameter("@Num", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "Num", DataRowVersion.Current, (object)0);
                ProcedureParam[4].Value = tmp.Num;


                ProcedureParam[5] = new SqlParameter("@Price", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "Price", DataRowVersion.Current, (object)0);
                ProcedureParam[5].Value = tmp.Price;


                ProcedureParam[6] = new SqlParameter("@Note", System.Data.SqlDbType.VarChar, 1000);
                ProcedureParam[6].Value = tmp.Note;


                ProcedureParam[7] = new SqlParameter("@R_Code", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[7].Value = tmp.R_Code;


                ProcedureParam[8] = new SqlParameter("@R_OutCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[8].Value = tmp.R_OutCode;


                ProcedureParam[9] = new SqlParameter("@R_ProviderID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_ProviderID", DataRowVersion.Current, (object)0);
                ProcedureParam[9].Value = tmp.R_ProviderID;


                ProcedureParam[10] = new SqlParameter("@R_ProviderName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[10].Value = tmp.R_ProviderName;


                ProcedureParam[11] = new SqlParameter("@R_ProviderCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[11].Value = tmp.R_ProviderCode;


                ProcedureParam[12] = new SqlParameter("@R_ProvideMode", System.Data.SqlDbType.Int);
                ProcedureParam[12].Value = tmp.R_ProvideMode;


                ProcedureParam[13] = new SqlParameter("@R_InputMode", System.Data.SqlDbType.Int);
                ProcedureParam[13].Value = tmp.R_InputMode;


                ProcedureParam[14] = new SqlParameter("@R_FactoryName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[14].Value = tmp.R_FactoryName;


                ProcedureParam[15] = new SqlParameter("@R_BreedName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[15].Value = tmp.R_BreedName;


                ProcedureParam[16] = new SqlParameter("@R_MeterialName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[16].Value = tmp.R_MeterialName;


                ProcedureParam[17] = new SqlParameter("@R_MeterialCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[17].Value = tmp.R_MeterialCode;


                ProcedureParam[18] = new SqlParameter("@R_IsTurnOverMeterial", System.Data.SqlDbType.Int);
                ProcedureParam[18].Value = tmp.R_IsTurnOverMeterial;


                ProcedureParam[19] = new SqlParameter("@R_LogicDepotID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_LogicDepotID", DataRowVersion.Current, (object)0);
                ProcedureParam[19].Value = tmp.R_LogicDepotID;


                ProcedureParam[20] = new SqlParameter("@R_PhyDepotID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_PhyDepotID", DataRowVersion.Current, (object)0);
                ProcedureParam[20].Value = tmp.R_PhyDepotID;


                ProcedureParam[21] = new SqlParameter("@R_LogincDepotName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[21].Value = tmp.R_LogincDepotName;


                ProcedureParam[22] = new SqlParameter("@R_PhyDepotName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[22].Value = tmp.R_PhyDepotName;


                ProcedureParam[23] = new SqlParameter("@R_MeterialTypeID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_MeterialTypeID", DataRowVersion.Current, (object)0);
                ProcedureParam[23].Value = tmp.R_MeterialTypeID;


                ProcedureParam[24] = new SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[24].Value = tmp.R_MeterialTypeName;


                ProcedureParam[25] = new SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[25].Value = tmp.R_MeterialTypeCode;


                ProcedureParam[26] = new SqlParameter("@R_Unit", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[26].Value = tmp.R_Unit;

                ProcedureParam[27] = new SqlParameter("@R_FactoryCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[27].Value = tmp.R_FactoryCode;

                ProcedureParam[28] = new SqlParameter("@InputDate", System.Data.SqlDbType.DateTime);
                ProcedureParam[28].Value = tmp.InputDate;

                ProcedureParam[29] = new SqlParameter("@RMFS", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[29].Value = tmp.RMFS;


                ProcedureParam[30] = new SqlParameter("@DirectPrice", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "DirectPrice", DataRowVersion.Current, (object)0);
                ProcedureParam[30].Value = tmp.DirectPrice;
                // ItemID is the key of the row to update. After an insert it holds the value just
                // read back from the insert's result.
                ProcedureParam[31] = new SqlParameter("@ItemID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
     "ItemID", DataRowVersion.Current, (object)0);
                // As in UpdateAll, the key is assigned as its text form to a Decimal(18,0)
                // parameter.
                ProcedureParam[31].Value = tmp.ItemID.ToString();
                try
                {
                    // The update's result is ignored. An SqlException is rethrown with the ItemID,
                    // and other exceptions pass through unwrapped.
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, ProcedureParam);
                }
                catch (System.Data.SqlClient.SqlException s)
                {
                    throw new Exception("更新数据的时候发生错误：ItemID:" + tmp.ItemID.ToString(), s);
                }
            }

        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        ///<param name="tmp">需要增加的数据</param>
        public static void Add(Stock_InputDetail tmp)
        {
            // The static counterpart of AddNew: insert, read back the key, then Edit. It keeps no
            // list.
            string ProcedureName = "Insert_Stock_InputDetail";
            // A record not flagged as new is ignored without error. A null record throws
            // NullReferenceException on this check.
            if (tmp.IsNewData)
            {
                System.Data.DataSet ds;
                // These are the same 31 insert parameters in the same order as AddNew.
                SqlParameter[] ProcedureParam = new SqlParameter[31];
                // Each ID here uses the Decimal(18,0) constructor with a default of 0, replaced on
                // the following line.
                ProcedureParam[0] = new SqlParameter("@InputID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "InputID", DataRowVersion.Current, (object)0);
                ProcedureParam[0].Value = tmp.InputID;
                ProcedureParam[1] = new SqlParameter("@MeterialID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "MeterialID", DataRowVersion.Current, (object)0);
                ProcedureParam[1].Value = tmp.MeterialID;
                ProcedureParam[2] = new SqlParameter("@MeterialBreedID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "MeterialBreedID", DataRowVersion.Current, (object)0);
                ProcedureParam[2].Value = tmp.MeterialBreedID;
                ProcedureParam[3] = new SqlParameter("@FactoryID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "FactoryID", DataRowVersion.Current, (object)0);
                ProcedureParam[3].Value = tmp.FactoryID;
                // Num and Price use scale 4, matching AddNew and the update paths.
                ProcedureParam[4] = new SqlParameter("@Num", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "Num", DataRowVersion.Current, (object)0);
                ProcedureParam[4].Value = tmp.Num;
                ProcedureParam[5] = new SqlParameter("@Price", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "Price", DataRowVersion.Current, (object)0);
                ProcedureParam[5].Value = tmp.Price;
                ProcedureParam[6] = new SqlParameter("@Note", System.Data.SqlDbType.VarChar, 1000);
                ProcedureParam[6].Value = tmp.Note;
                ProcedureParam[7] = new SqlParameter("@R_Code", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[7].Value = tmp.R_Code;
                ProcedureParam[8] = new SqlParameter("@R_OutCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[8].Value = tmp.R_OutCode;
                ProcedureParam[9] = new SqlParameter("@R_ProviderID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_ProviderID", DataRowVersion.Current, (object)0);
                ProcedureParam[9].Value = tmp.R_ProviderID;
                ProcedureParam[10] = new SqlParameter("@R_ProviderName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[10].Value = tmp.R_ProviderName;
                ProcedureParam[11] = new SqlParameter("@R_ProviderCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[11].Value = tmp.R_ProviderCode;
                ProcedureParam[12] = new SqlParameter("@R_ProvideMode", System.Data.SqlDbType.Int);
                ProcedureParam[12].Value = tmp.R_ProvideMode;
                ProcedureParam[13] = new SqlParameter("@R_InputMode", System.Data.SqlDbType.Int);
                ProcedureParam[13].Value = tmp.R_InputMode;
                ProcedureParam[14] = new SqlParameter("@R_FactoryName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[14].Value = tmp.R_FactoryName;
                ProcedureParam[15] = new SqlParameter("@R_BreedName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[15].Value = tmp.R_BreedName;
                ProcedureParam[16] = new SqlParameter("@R_MeterialName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[16].Value = tmp.R_MeterialName;
                ProcedureParam[17] = new SqlParameter("@R_MeterialCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[17].Value = tmp.R_MeterialCode;
                ProcedureParam[18] = new SqlParameter("@R_IsTurnOverMeterial", System.Data.SqlDbType.Int);
                ProcedureParam[18].Value = tmp.R_IsTurnOverMeterial;
                ProcedureParam[19] = new SqlParameter("@R_LogicDepotID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_LogicDepotID", DataRowVersion.Current, (object)0);
                ProcedureParam[19].Value = tmp.R_LogicDepotID;
                ProcedureParam[20] = new SqlParameter("@R_PhyDepotID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_PhyDepotID", DataRowVersion.Current, (object)0);
                ProcedureParam[20].Value = tmp.R_PhyDepotID;
                ProcedureParam[21] = new SqlParameter("@R_LogincDepotName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[21].Value = tmp.R_LogincDepotName;
                ProcedureParam[22] = new SqlParameter("@R_PhyDepotName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[22].Value = tmp.R_PhyDepotName;
                ProcedureParam[23] = new SqlParameter("@R_MeterialTypeID", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0,
             "R_MeterialTypeID", DataRowVersion.Current, (object)0);
                ProcedureParam[23].Value = tmp.R_MeterialTypeID;
                ProcedureParam[24] = new SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[24].Value = tmp.R_MeterialTypeName;
                ProcedureParam[25] = new SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[25].Value = tmp.R_MeterialTypeCode;
                ProcedureParam[26] = new SqlParameter("@R_Unit", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[26].Value = tmp.R_Unit;
                ProcedureParam[27] = new SqlParameter("@R_FactoryCode", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[27].Value = tmp.R_FactoryCode;
                ProcedureParam[28] = new SqlParameter("@InputDate", System.Data.SqlDbType.DateTime);
                ProcedureParam[28].Value = tmp.InputDate;
                ProcedureParam[29] = new SqlParameter("@RMFS", System.Data.SqlDbType.VarChar, 200);
                ProcedureParam[29].Value = tmp.RMFS;
                // DirectPrice again closes the list at index 30, with no ItemID because the insert
                // supplies it.
                ProcedureParam[30] = new SqlParameter("@DirectPrice", System.Data.SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 4,
             "DirectPrice", DataRowVersion.Current, (object)0);
                ProcedureParam[30].Value = tmp.DirectPrice;
                try
                {
                    // The insert's DataSet is kept so the generated key can be read from its first
                    // cell.
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, ProcedureParam);
                }
                catch (System.Data.SqlClient.SqlException s)
                {
                    // Only SqlException is wrapped, with the procedure name. Other exceptions from
                    // DBHelper reach the caller as they are.
                    throw new Exception("增加数据的时候发生错误：过程=" + ProcedureName, s);
                }


                // With no DataSet or no table, ItemID stays unchanged and the follow-up Edit is
                // skipped.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first row is parsed as the new key. For
                            // example, a returned cell of 88 sets ItemID to 88.
                            tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // The record is updated straight after the insert, using the new key when
                        // one was returned. A table without rows still triggers this Edit with the
                        // old ItemID.
                        Edit(tmp);
                    }
                }
            }

        }

     }
}
