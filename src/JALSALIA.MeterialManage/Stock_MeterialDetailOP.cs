/*
 * Maps rows of the Stock_MeterialDetail table to Stock_MeterialDetail objects and back, through
 * stored procedures for insert, update, delete and single-row reads, and through built SQL text
 * for list and paged reads. Instance methods work on one shared in-memory list: the GetData
 * overloads clear and refill it, AddNew and Remove change it while writing to the database, and
 * UpdateAll walks it to send changed items. Static methods do the same database work for single
 * objects or keys and never touch any list. An insert is always followed by an update of the same
 * object, so the row gets its new ItemID and a second full write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// Each instance owns one working list of detail objects, and each database call opens its
    /// connection from Comm.Config.JALSALIAApplicationConnectString through
    /// Comm.DBHelper.CreateDataConnection. SQL failures are rethrown as a plain Exception carrying
    /// a message and the original exception as InnerException.
    /// </summary>
    public class Stock_MeterialDetailOP
    {
        /// <summary>
        /// Working set shared by AddNew, UpdateAll, Remove and both GetData overloads; the reads
        /// replace its contents in place rather than creating a new list.
        /// </summary>
        private List<Stock_MeterialDetail> list = new List<Stock_MeterialDetail>();

        /// <summary>
        /// Returns the same list instance the class keeps, not a copy, so a caller holding it sees
        /// every later Clear and refill done by GetData.
        /// </summary>
        public List<Stock_MeterialDetail> List
        {
            get
            {
                return list;
            }
        }

        /// <summary>
        /// Inserts a new item, reads back the key the insert procedure returns, and then writes the
        /// item again through Edit; an item whose IsNewData is false is ignored, with no list
        /// change and no database call.
        /// </summary>
        public void AddNew(Stock_MeterialDetail tmp)
        {
            if (tmp.IsNewData)
            {
                // Uses the list's own equality check, so an item already present (for example one
                // passed in by UpdateAll from this same list) is not added a second time.
                if (!list.Contains(tmp)) list.Add(tmp);

                string proName = "Insert_Stock_MeterialDetail";
                DataSet ds;
                // The insert takes 37 parameters, indexes 0 to 36; ItemID is left out because the
                // key comes back from the procedure instead.
                SqlParameter[] parameter = new SqlParameter[37];
                // The long SqlParameter constructor sets name, type, size, direction, nullable
                // flag, precision, scale, source column, row version and an initial value of 0,
                // which the next line replaces with the real property value; precision 18 with
                // scale 0 here holds whole numbers of up to 18 digits.
                parameter[0] = new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, 0);
                parameter[0].Value = tmp.MeterialID;
                parameter[1] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", System.Data.DataRowVersion.Current, 0);
                parameter[1].Value = tmp.MeterialTypeID;
                parameter[2] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", System.Data.DataRowVersion.Current, 0);
                parameter[2].Value = tmp.AccountID;
                // Quantity, money and price columns use precision 18 and scale 4, so a value keeps
                // four digits after the point and up to 14 before it; for example 1234.56789 is
                // sent with only four fractional digits.
                parameter[3] = new SqlParameter("@InputNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputNum", System.Data.DataRowVersion.Current, 0);
                parameter[3].Value = tmp.InputNum;
                parameter[4] = new SqlParameter("@InputMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputMoney", System.Data.DataRowVersion.Current, 0);
                parameter[4].Value = tmp.InputMoney;
                parameter[5] = new SqlParameter("@InputPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputPrice", System.Data.DataRowVersion.Current, 0);
                parameter[5].Value = tmp.InputPrice;
                parameter[6] = new SqlParameter("@ExchangeInputNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputNum", System.Data.DataRowVersion.Current, 0);
                parameter[6].Value = tmp.ExchangeInputNum;
                parameter[7] = new SqlParameter("@ExchangeInputMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputMoney", System.Data.DataRowVersion.Current, 0);
                parameter[7].Value = tmp.ExchangeInputMoney;
                parameter[8] = new SqlParameter("@ExchangeInputPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputPrice", System.Data.DataRowVersion.Current, 0);
                parameter[8].Value = tmp.ExchangeInputPrice;
                parameter[9] = new SqlParameter("@ExchangeOutPutNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPutNum", System.Data.DataRowVersion.Current, 0);
                parameter[9].Value = tmp.ExchangeOutPutNum;
                parameter[10] = new SqlParameter("@ExchangeOutPutMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPutMoney", System.Data.DataRowVersion.Current, 0);
                parameter[10].Value = tmp.ExchangeOutPutMoney;
                parameter[11] = new SqlParameter("@ExchangeOutPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPrice", System.Data.DataRowVersion.Current, 0);
                parameter[11].Value = tmp.ExchangeOutPrice;
                parameter[12] = new SqlParameter("@StorePrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StorePrice", System.Data.DataRowVersion.Current, 0);
                parameter[12].Value = tmp.StorePrice;
                parameter[13] = new SqlParameter("@StoreNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StoreNum", System.Data.DataRowVersion.Current, 0);
                parameter[13].Value = tmp.StoreNum;
                parameter[14] = new SqlParameter("@StoreMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StoreMoney", System.Data.DataRowVersion.Current, 0);
                parameter[14].Value = tmp.StoreMoney;
                parameter[15] = new SqlParameter("@ExitNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitNum", System.Data.DataRowVersion.Current, 0);
                parameter[15].Value = tmp.ExitNum;
                parameter[16] = new SqlParameter("@ExitMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitMoney", System.Data.DataRowVersion.Current, 0);
                parameter[16].Value = tmp.ExitMoney;
                parameter[17] = new SqlParameter("@ExitPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitPrice", System.Data.DataRowVersion.Current, 0);
                parameter[17].Value = tmp.ExitPrice;
                parameter[18] = new SqlParameter("@UseNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UseNum", System.Data.DataRowVersion.Current, 0);
                parameter[18].Value = tmp.UseNum;
                parameter[19] = new SqlParameter("@UseMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UseMoney", System.Data.DataRowVersion.Current, 0);
                parameter[19].Value = tmp.UseMoney;
                parameter[20] = new SqlParameter("@UsePrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UsePrice", System.Data.DataRowVersion.Current, 0);
                parameter[20].Value = tmp.UsePrice;
                parameter[21] = new SqlParameter("@WearNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearNum", System.Data.DataRowVersion.Current, 0);
                parameter[21].Value = tmp.WearNum;
                parameter[22] = new SqlParameter("@WearMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearMoney", System.Data.DataRowVersion.Current, 0);
                parameter[22].Value = tmp.WearMoney;
                parameter[23] = new SqlParameter("@WearPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearPrice", System.Data.DataRowVersion.Current, 0);
                parameter[23].Value = tmp.WearPrice;
                // IsHC is sent as a Decimal with scale 4, unlike IsZL just below, which goes as an
                // Int; this matches the decimal and int parsing used for the same two columns in
                // the read methods.
                parameter[24] = new SqlParameter("@IsHC", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "IsHC", System.Data.DataRowVersion.Current, 0);
                parameter[24].Value = tmp.IsHC;
                // The four Int parameters use the short constructor, so no precision, scale or
                // source column is set on them.
                parameter[25] = new SqlParameter("@IsZL", SqlDbType.Int);
                parameter[25].Value = tmp.IsZL;
                parameter[26] = new SqlParameter("@StockID", SqlDbType.Int);
                parameter[26].Value = tmp.StockID;
                parameter[27] = new SqlParameter("@R_AccountYear", SqlDbType.Int);
                parameter[27].Value = tmp.R_AccountYear;
                parameter[28] = new SqlParameter("@R_AccountMonth", SqlDbType.Int);
                parameter[28].Value = tmp.R_AccountMonth;
                // Text columns are sent as VarChar with a declared size of 200; the R_ name, code,
                // depot and unit fields all use this same size.
                parameter[29] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200);
                parameter[29].Value = tmp.R_MeterialName;
                parameter[30] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200);
                parameter[30].Value = tmp.R_MeterialCode;
                parameter[31] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                parameter[31].Value = tmp.R_MeterialTypeName;
                parameter[32] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                parameter[32].Value = tmp.R_MeterialTypeCode;
                parameter[33] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
                parameter[33].Value = tmp.R_LogicDepotName;
                // R_PhisicsDepotID is the one R_ field sent as a Decimal key with scale 0 rather
                // than as text.
                parameter[34] = new SqlParameter("@R_PhisicsDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhisicsDepotID", System.Data.DataRowVersion.Current, 0);
                parameter[34].Value = tmp.R_PhisicsDepotID;
                parameter[35] = new SqlParameter("@R_PhisicsName", SqlDbType.VarChar, 200);
                parameter[35].Value = tmp.R_PhisicsName;
                parameter[36] = new SqlParameter("@R_Unit", SqlDbType.VarChar, 200);
                parameter[36].Value = tmp.R_Unit;


                try
                {
                    // The insert is run through the same call used for reads, so the returned
                    // DataSet can carry the generated key in its first table.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), proName, parameter);
                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught and wrapped, with the procedure name in the
                    // message; any other exception from the helper passes through unchanged.
                    throw new Exception("插入新数据时错误:过程" + proName, ex);
                }
                // With a null DataSet or one without tables, the method ends here, leaving ItemID
                // as it was and skipping the follow-up Edit.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The new key is taken from the first column of the first row, turned
                            // into text and parsed as decimal; the item keeps this ItemID in
                            // memory for all later updates and deletes.
                            tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Edit runs whenever at least one table came back, even an empty one; in
                        // that case it updates by whatever ItemID the item already had. When a row
                        // was returned, this second write sends every column again keyed by the
                        // new ItemID.
                        Stock_MeterialDetailOP.Edit(tmp);
                    }
                }
            }
        }

        // 修改数据
        public void UpdateAll()
        {
            // Sends every changed item in the working list to the database, one procedure call per
            // item, stopping at the first item whose call throws.
            foreach (Stock_MeterialDetail tmp in list)
            {

                // Items with IsChange false are skipped entirely, so unchanged objects cost no
                // database call.
                if (tmp.IsChange)
                {
                    // A new item with no positive key goes through AddNew; because the item is
                    // already in list, AddNew's Contains check stops it from adding to the
                    // collection being iterated, which would otherwise make the foreach throw
                    // InvalidOperationException. A new item that already has a positive ItemID
                    // falls to the update branch instead.
                    if (tmp.IsNewData && tmp.ItemID <= 0)
                    {
                        AddNew(tmp);
                    }
                    else
                    {
                        // Called before any field is copied into parameters, so whatever it sets
                        // on the item is part of the update.
                        tmp.UpdateRedundanceData();
                        string proName = "Update_Stock_MeterialDetail";
                        // The update takes the same 37 value parameters as the insert plus ItemID
                        // at index 37 as the row key, 38 in all.
                        SqlParameter[] parameter = new SqlParameter[38];
                        parameter[0] = new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, 0);
                        parameter[0].Value = tmp.MeterialID;
                        parameter[1] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", System.Data.DataRowVersion.Current, 0);
                        parameter[1].Value = tmp.MeterialTypeID;
                        parameter[2] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", System.Data.DataRowVersion.Current, 0);
                        parameter[2].Value = tmp.AccountID;
                        parameter[3] = new SqlParameter("@InputNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputNum", System.Data.DataRowVersion.Current, 0);
                        parameter[3].Value = tmp.InputNum;
                        parameter[4] = new SqlParameter("@InputMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputMoney", System.Data.DataRowVersion.Current, 0);
                        parameter[4].Value = tmp.InputMoney;
                        parameter[5] = new SqlParameter("@InputPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputPrice", System.Data.DataRowVersion.Current, 0);
                        parameter[5].Value = tmp.InputPrice;
                        parameter[6] = new SqlParameter("@ExchangeInputNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputNum", System.Data.DataRowVersion.Current, 0);
                        parameter[6].Value = tmp.ExchangeInputNum;
                        parameter[7] = new SqlParameter("@ExchangeInputMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputMoney", System.Data.DataRowVersion.Current, 0);
                        parameter[7].Value = tmp.ExchangeInputMoney;
                        parameter[8] = new SqlParameter("@ExchangeInputPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputPrice", System.Data.DataRowVersion.Current, 0);
                        parameter[8].Value = tmp.ExchangeInputPrice;
                        parameter[9] = new SqlParameter("@ExchangeOutPutNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPutNum", System.Data.DataRowVersion.Current, 0);
                        parameter[9].Value = tmp.ExchangeOutPutNum;
                        parameter[10] = new SqlParameter("@ExchangeOutPutMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPutMoney", System.Data.DataRowVersion.Current, 0);
                        parameter[10].Value = tmp.ExchangeOutPutMoney;
                        parameter[11] = new SqlParameter("@ExchangeOutPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPrice", System.Data.DataRowVersion.Current, 0);
                        parameter[11].Value = tmp.ExchangeOutPrice;
                        parameter[12] = new SqlParameter("@StorePrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StorePrice", System.Data.DataRowVersion.Current, 0);
                        parameter[12].Value = tmp.StorePrice;
                        parameter[13] = new SqlParameter("@StoreNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StoreNum", System.Data.DataRowVersion.Current, 0);
                        parameter[13].Value = tmp.StoreNum;
                        parameter[14] = new SqlParameter("@StoreMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StoreMoney", System.Data.DataRowVersion.Current, 0);
                        parameter[14].Value = tmp.StoreMoney;
                        parameter[15] = new SqlParameter("@ExitNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitNum", System.Data.DataRowVersion.Current, 0);
                        parameter[15].Value = tmp.ExitNum;
                        parameter[16] = new SqlParameter("@ExitMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitMoney", System.Data.DataRowVersion.Current, 0);
                        parameter[16].Value = tmp.ExitMoney;
                        parameter[17] = new SqlParameter("@ExitPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitPrice", System.Data.DataRowVersion.Current, 0);
                        parameter[17].Value = tmp.ExitPrice;
                        parameter[18] = new SqlParameter("@UseNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UseNum", System.Data.DataRowVersion.Current, 0);
                        parameter[18].Value = tmp.UseNum;
                        parameter[19] = new SqlParameter("@UseMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UseMoney", System.Data.DataRowVersion.Current, 0);
                        parameter[19].Value = tmp.UseMoney;
                        parameter[20] = new SqlParameter("@UsePrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UsePrice", System.Data.DataRowVersion.Current, 0);
                        parameter[20].Value = tmp.UsePrice;
                        parameter[21] = new SqlParameter("@WearNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearNum", System.Data.DataRowVersion.Current, 0);
                        parameter[21].Value = tmp.WearNum;
                        parameter[22] = new SqlParameter("@WearMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearMoney", System.Data.DataRowVersion.Current, 0);
                        parameter[22].Value = tmp.WearMoney;
                        parameter[23] = new SqlParameter("@WearPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearPrice", System.Data.DataRowVersion.Current, 0);
                        parameter[23].Value = tmp.WearPrice;
                        parameter[24] = new SqlParameter("@IsHC", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "IsHC", System.Data.DataRowVersion.Current, 0);
                        parameter[24].Value = tmp.IsHC;
                        parameter[25] = new SqlParameter("@IsZL", SqlDbType.Int);
                        parameter[25].Value = tmp.IsZL;
                        parameter[26] = new SqlParameter("@StockID", SqlDbType.Int);
                        parameter[26].Value = tmp.StockID;
                        parameter[27] = new SqlParameter("@R_AccountYear", SqlDbType.Int);
                        parameter[27].Value = tmp.R_AccountYear;
                        parameter[28] = new SqlParameter("@R_AccountMonth", SqlDbType.Int);
                        parameter[28].Value = tmp.R_AccountMonth;
                        parameter[29] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200);
                        parameter[29].Value = tmp.R_MeterialName;
                        parameter[30] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200);
                        parameter[30].Value = tmp.R_MeterialCode;
                        parameter[31] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                        parameter[31].Value = tmp.R_MeterialTypeName;
                        parameter[32] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                        parameter[32].Value = tmp.R_MeterialTypeCode;
                        parameter[33] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
                        parameter[33].Value = tmp.R_LogicDepotName;
                        parameter[34] = new SqlParameter("@R_PhisicsDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhisicsDepotID", System.Data.DataRowVersion.Current, 0);
                        parameter[34].Value = tmp.R_PhisicsDepotID;
                        parameter[35] = new SqlParameter("@R_PhisicsName", SqlDbType.VarChar, 200);
                        parameter[35].Value = tmp.R_PhisicsName;
                        parameter[36] = new SqlParameter("@R_Unit", SqlDbType.VarChar, 200);
                        parameter[36].Value = tmp.R_Unit;
                        parameter[37] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID", System.Data.DataRowVersion.Current, 0);
                        // The key is assigned as the decimal's text form while the parameter is
                        // typed Decimal, so the provider converts it back when the command runs.
                        parameter[37].Value = tmp.ItemID.ToString();

                        try
                        {
                            // The returned DataSet is not used; only a thrown SqlException changes
                            // what happens next.
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), proName, parameter);
                        }
                        catch (SqlException ex)
                        {
                            // The wrapped message carries the failing item's ItemID, and items
                            // later in the list are not sent.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ItemID, ex);
                        }
                    }

                }
            }
        }

        // 读取数据列表
        public List<Stock_MeterialDetail> GetData(string Where)
        {
            // Loads every row matching an optional SQL condition into the working list and returns
            // that list; a null or blank condition loads the whole table.
            string cmdSql;
            if (null != Where)
            {
                // Double-quote characters are removed before the blank test, so a condition made
                // only of quotes and spaces counts as no condition.
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    // The condition text is appended as raw SQL after "1=1 and"; for example a
                    // Where of StockID=3 produces select * from Stock_MeterialDetail where 1=1 and
                    // StockID=3.
                    cmdSql = "select * from Stock_MeterialDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    cmdSql = "select * from Stock_MeterialDetail  ";
                }
            }
            else
            {
                cmdSql = "select * from Stock_MeterialDetail  ";
            }

            DataSet ds;
            try
            {
                // Unlike the procedure-based methods, every exception type is caught here, and the
                // message carries the full SQL text that was run.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdSql);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + cmdSql, ex);
            }
            // The list is cleared only after the query has returned, so a failed query leaves the
            // previous contents in place.
            list.Clear();
            Stock_MeterialDetail tmp;
            if (null != ds)
            {

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Every column is read as text and passed through
                            // Comm.Config.NullProcess with a type name before parsing, so the
                            // parse sees NullProcess's result rather than the raw cell; text that
                            // Parse cannot read throws FormatException and stops the whole load.
                            tmp = new Stock_MeterialDetail(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ItemID"].ToString())));
                            tmp.MeterialID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                            tmp.MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialTypeID"].ToString()));
                            tmp.AccountID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["AccountID"].ToString()));
                            tmp.InputNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputNum"].ToString()));
                            tmp.InputMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputMoney"].ToString()));
                            tmp.InputPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputPrice"].ToString()));
                            tmp.ExchangeInputNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputNum"].ToString()));
                            tmp.ExchangeInputMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputMoney"].ToString()));
                            tmp.ExchangeInputPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputPrice"].ToString()));
                            tmp.ExchangeOutPutNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPutNum"].ToString()));
                            tmp.ExchangeOutPutMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPutMoney"].ToString()));
                            tmp.ExchangeOutPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPrice"].ToString()));
                            tmp.StorePrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StorePrice"].ToString()));
                            tmp.StoreNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StoreNum"].ToString()));
                            tmp.StoreMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StoreMoney"].ToString()));
                            tmp.ExitNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitNum"].ToString()));
                            tmp.ExitMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitMoney"].ToString()));
                            tmp.ExitPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitPrice"].ToString()));
                            tmp.UseNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UseNum"].ToString()));
                            tmp.UseMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UseMoney"].ToString()));
                            tmp.UsePrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UsePrice"].ToString()));
                            tmp.WearNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearNum"].ToString()));
                            tmp.WearMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearMoney"].ToString()));
                            tmp.WearPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearPrice"].ToString()));
                            tmp.IsHC = decimal.Parse(Comm.Config.NullProcess("decimal", dr["IsHC"].ToString()));
                            // IsZL, StockID and the two R_Account fields are parsed with
                            // int.Parse, so a value outside the int range throws
                            // OverflowException.
                            tmp.IsZL = int.Parse(Comm.Config.NullProcess("int", dr["IsZL"].ToString()));
                            tmp.StockID = int.Parse(Comm.Config.NullProcess("int", dr["StockID"].ToString()));
                            tmp.R_AccountYear = int.Parse(Comm.Config.NullProcess("int", dr["R_AccountYear"].ToString()));
                            tmp.R_AccountMonth = int.Parse(Comm.Config.NullProcess("int", dr["R_AccountMonth"].ToString()));
                            // String columns pass through NullProcess with "string" and are stored
                            // without parsing.
                            tmp.R_MeterialName = Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString());
                            tmp.R_PhisicsDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhisicsDepotID"].ToString()));
                            tmp.R_PhisicsName = Comm.Config.NullProcess("string", dr["R_PhisicsName"].ToString());
                            tmp.R_Unit = Comm.Config.NullProcess("string", dr["R_Unit"].ToString());
                            // Rows are added in the order the query returned them; this query has
                            // no ORDER BY, so that order is up to the database.
                            list.Add(tmp);
                        }
                    }
                }

            }
            // Returns the field itself, the same object as the List property, and an empty list
            // when no table or no rows came back.
            return list;
        }

        // 读取数据列表
        public List<Stock_MeterialDetail> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // Reads one page of rows and reports the total match count through TotalRecordCount;
            // it runs a count query first, adjusts the page number to that total, then fetches the
            // page with ROW_NUMBER.
            string orderSQL;
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    // Stripped of double quotes, the caller's text becomes the ORDER BY used
                    // inside ROW_NUMBER; when null or blank, ItemID is used, because ROW_NUMBER
                    // needs an ordering.
                    orderSQL = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    orderSQL = " Order by ItemID  ";
                }
            }
            else
            {
                orderSQL = " Order by ItemID  ";
            }
            string cmdSql = "";
            string cmdCount = "";
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    // Two texts are built from the same condition: a bare WHERE fragment for the
                    // page query and a complete count query; both keep the "1=1" prefix so the
                    // shapes stay the same with or without a condition.
                    cmdSql = "  1=1 and " + Where.Replace("\"", "").Trim();
                    cmdCount = "select count(*) from Stock_MeterialDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    cmdSql = " 1=1 ";
                    cmdCount = "select count(*) from Stock_MeterialDetail  ";
                }
            }
            else
            {
                cmdSql = " 1=1 ";
                cmdCount = "select count(*) from Stock_MeterialDetail  ";
            }


            DataSet ds;
            try
            {
                // The count query runs on its own connection before the page query, so rows
                // written between the two calls can make the count and the page disagree.
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdCount);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + cmdCount, ex);
            }

            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is written only when the count query returns a row;
                        // otherwise it keeps the value the caller passed in, which then drives the
                        // page clamping below.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            // PageSize and PageIndex are by-value copies, so the defaults and clamping below
            // change only the page fetched here, not the caller's variables.
            decimal fromID = 0;
            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // A page past the end is moved to the last page. With PageSize 10 and a total of 42,
            // asking for page 7 gives 70 > 42 and a remainder of 2, so PageIndex becomes 42 / 10 +
            // 1 = 5; with a total of 40 and page 6, the remainder is 0 and PageIndex becomes 4.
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
            // fromID is the number of rows skipped before the page starts: page 5 of size 10 gives
            // (5 - 1) * 10 = 40, so the page holds rows 41 to 50.
            fromID = (PageIndex - 1) * PageSize;
            // With a total of 0, the clamp above sets PageIndex to 0 and fromID to -10; resetting
            // it to 0 makes the query ask for rows 1 to PageSize, which simply returns nothing.
            if (fromID < 0)
            {
                fromID = 0;
            }

            // The numbers are written into the SQL as text with the arithmetic done by the server;
            // for fromID 40 and PageSize 10 the filter reads RowNumber Between 40+1 and 40 + 10,
            // i.e. 41 to 50. Each result row also carries the extra RowNumber column.
            cmdSql = "select  * from (select *,(ROW_NUMBER() over (" + orderSQL + ")) as RowNumber from Stock_MeterialDetail where " + cmdSql + " ) a where a.RowNumber Between " + fromID + "+1 and " + fromID + " + " + PageSize + " order by  RowNumber  ";

            try
            {
                ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), cmdSql);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + cmdSql, ex);
            }
            // As in the other overload, the list is cleared only after the page query succeeds,
            // then refilled from its rows in RowNumber order.
            list.Clear();
            Stock_MeterialDetail tmp;
            if (null != ds)
            {

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        foreach (DataRow dr in dt.Rows)
                        {
                            tmp = new Stock_MeterialDetail(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ItemID"].ToString())));
                            tmp.MeterialID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                            tmp.MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialTypeID"].ToString()));
                            tmp.AccountID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["AccountID"].ToString()));
                            tmp.InputNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputNum"].ToString()));
                            tmp.InputMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputMoney"].ToString()));
                            tmp.InputPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputPrice"].ToString()));
                            tmp.ExchangeInputNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputNum"].ToString()));
                            tmp.ExchangeInputMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputMoney"].ToString()));
                            tmp.ExchangeInputPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputPrice"].ToString()));
                            tmp.ExchangeOutPutNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPutNum"].ToString()));
                            tmp.ExchangeOutPutMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPutMoney"].ToString()));
                            tmp.ExchangeOutPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPrice"].ToString()));
                            tmp.StorePrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StorePrice"].ToString()));
                            tmp.StoreNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StoreNum"].ToString()));
                            tmp.StoreMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StoreMoney"].ToString()));
                            tmp.ExitNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitNum"].ToString()));
                            tmp.ExitMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitMoney"].ToString()));
                            tmp.ExitPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitPrice"].ToString()));
                            tmp.UseNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UseNum"].ToString()));
                            tmp.UseMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UseMoney"].ToString()));
                            tmp.UsePrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UsePrice"].ToString()));
                            tmp.WearNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearNum"].ToString()));
                            tmp.WearMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearMoney"].ToString()));
                            tmp.WearPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearPrice"].ToString()));
                            tmp.IsHC = decimal.Parse(Comm.Config.NullProcess("decimal", dr["IsHC"].ToString()));
                            tmp.IsZL = int.Parse(Comm.Config.NullProcess("int", dr["IsZL"].ToString()));
                            tmp.StockID = int.Parse(Comm.Config.NullProcess("int", dr["StockID"].ToString()));
                            tmp.R_AccountYear = int.Parse(Comm.Config.NullProcess("int", dr["R_AccountYear"].ToString()));
                            tmp.R_AccountMonth = int.Parse(Comm.Config.NullProcess("int", dr["R_AccountMonth"].ToString()));
                            tmp.R_MeterialName = Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString());
                            tmp.R_PhisicsDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhisicsDepotID"].ToString()));
                            tmp.R_PhisicsName = Comm.Config.NullProcess("string", dr["R_PhisicsName"].ToString());
                            tmp.R_Unit = Comm.Config.NullProcess("string", dr["R_Unit"].ToString());
                            list.Add(tmp);
                        }
                    }
                }

            }
            // Returns the shared list holding at most PageSize items, already ordered by
            // RowNumber.
            return list;
        }

        // 删除数据
        public void Remove(Stock_MeterialDetail tmp)
        {
            // The item leaves the working list before the database call, so if the delete throws,
            // the list no longer holds it even though the row may still exist.
            list.Remove(tmp);
            // A new item has no row yet, so only its removal from the list happens; for an
            // existing item the delete procedure is called with its ItemID.
            if (!tmp.IsNewData)
            {
                string proName = "Delete_Stock_MeterialDetail";
                SqlParameter[] parameter = new SqlParameter[1];
                parameter[0] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID", System.Data.DataRowVersion.Current, 0);
                parameter[0].Value = tmp.ItemID;

                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), proName, parameter);
                }
                catch (SqlException ex)
                {
                    // Only SqlException is wrapped; the message carries the ItemID that was being
                    // deleted.
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID, ex);
                }
            }

        }

        // 静态方法，打开一个数据集
        public static DataSet Open(string Where)
        {
            // Runs the select procedure with the caller's condition and hands back the raw DataSet
            // without building objects or touching any list.
            string proName = "Select_Stock_MeterialDetail";
            DataSet ds;

            SqlParameter[] parameter = new SqlParameter[1];
            // The condition goes to the procedure unchanged as a VarChar(7000) parameter; unlike
            // GetData, no quotes are removed and no blank check is made here.
            parameter[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            parameter[0].Value = Where;

            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), proName, parameter);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
            }
            // A DataSet with at least one table is returned even if that table has no rows; a null
            // result or one with no tables gives null.
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    return ds;
                }
            }
            return null;

        }

        // 静态方法，打开一个数据
        public static Stock_MeterialDetail OpenOne(decimal KeyID)
        {
            // Reads one row by key through the select-one procedure and builds a detail object
            // from it, or returns null when nothing is found.
            string proName = "SelectOne_Stock_MeterialDetail";
            DataSet ds;
            SqlParameter[] parameter = new SqlParameter[1];
            parameter[0] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID", System.Data.DataRowVersion.Current, 0);
            parameter[0].Value = KeyID;

            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), proName, parameter);
            }
            catch (SqlException ex)
            {
                throw new Exception("打开一个数据时发生错误：ItemID:" + KeyID.ToString(), ex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row of the first table is used; any further rows are
                        // ignored. The fields are parsed the same way as in GetData, so a value
                        // Parse cannot read throws here too.
                        DataRow dr = ds.Tables[0].Rows[0];
                        return new Stock_MeterialDetail(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ItemID"].ToString())))
                        {
                            MeterialID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialID"].ToString())),
                            MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["MeterialTypeID"].ToString())),
                            AccountID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["AccountID"].ToString())),
                            InputNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputNum"].ToString())),
                            InputMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputMoney"].ToString())),
                            InputPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["InputPrice"].ToString())),
                            ExchangeInputNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputNum"].ToString())),
                            ExchangeInputMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputMoney"].ToString())),
                            ExchangeInputPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeInputPrice"].ToString())),
                            ExchangeOutPutNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPutNum"].ToString())),
                            ExchangeOutPutMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPutMoney"].ToString())),
                            ExchangeOutPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExchangeOutPrice"].ToString())),
                            StorePrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StorePrice"].ToString())),
                            StoreNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StoreNum"].ToString())),
                            StoreMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["StoreMoney"].ToString())),
                            ExitNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitNum"].ToString())),
                            ExitMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitMoney"].ToString())),
                            ExitPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ExitPrice"].ToString())),
                            UseNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UseNum"].ToString())),
                            UseMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UseMoney"].ToString())),
                            UsePrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["UsePrice"].ToString())),
                            WearNum = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearNum"].ToString())),
                            WearMoney = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearMoney"].ToString())),
                            WearPrice = decimal.Parse(Comm.Config.NullProcess("decimal", dr["WearPrice"].ToString())),
                            IsHC = decimal.Parse(Comm.Config.NullProcess("decimal", dr["IsHC"].ToString())),
                            IsZL = int.Parse(Comm.Config.NullProcess("int", dr["IsZL"].ToString())),
                            StockID = int.Parse(Comm.Config.NullProcess("int", dr["StockID"].ToString())),
                            R_AccountYear = int.Parse(Comm.Config.NullProcess("int", dr["R_AccountYear"].ToString())),
                            R_AccountMonth = int.Parse(Comm.Config.NullProcess("int", dr["R_AccountMonth"].ToString())),
                            R_MeterialName = Comm.Config.NullProcess("string", dr["R_MeterialName"].ToString()),
                            R_MeterialCode = Comm.Config.NullProcess("string", dr["R_MeterialCode"].ToString()),
                            R_MeterialTypeName = Comm.Config.NullProcess("string", dr["R_MeterialTypeName"].ToString()),
                            R_MeterialTypeCode = Comm.Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString()),
                            R_LogicDepotName = Comm.Config.NullProcess("string", dr["R_LogicDepotName"].ToString()),
                            R_PhisicsDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["R_PhisicsDepotID"].ToString())),
                            R_PhisicsName = Comm.Config.NullProcess("string", dr["R_PhisicsName"].ToString()),
                            R_Unit = Comm.Config.NullProcess("string", dr["R_Unit"].ToString())
                        };
                    }
                }
            }
            // Reached when the DataSet is null, has no tables or has an empty first table, so
            // callers must check for null.
            return null;
        }

        // 静态方法，删除一条数据
        public static void Del(decimal KeyID)
        {
            // Deletes by key only, with no effect on any instance's working list; a list that
            // still holds an object with this ItemID keeps it.
            string proName = "Delete_Stock_MeterialDetail";
            SqlParameter[] parameter = new SqlParameter[1];
            parameter[0] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID", System.Data.DataRowVersion.Current, 0);
            parameter[0].Value = KeyID;

            try
            {
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), proName, parameter);
            }
            catch (SqlException ex)
            {
                throw new Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID.ToString(), ex);
            }
        }

        // 静态方法，删除一个Stock_MeterialDetail对象
        public static void Del(Stock_MeterialDetail tmp)
        {
            // Passes only the object's ItemID to the key overload, so an object never inserted is
            // sent with whatever ItemID it currently holds.
            Stock_MeterialDetailOP.Del(tmp.ItemID);
        }

        // 静态方法，更新一个Stock_MeterialDetail对象
        public static void Edit(Stock_MeterialDetail tmp)
        {
            // Writes every field of the object to its existing row through the update procedure,
            // keyed by ItemID; it calls the object's UpdateRedundanceData first, so anything that
            // method sets is included in the write.
            tmp.UpdateRedundanceData();
            string proName = "Update_Stock_MeterialDetail";
            if (null != tmp)
            {
                SqlParameter[] parameter = new SqlParameter[38];
                parameter[0] = new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, 0);
                parameter[0].Value = tmp.MeterialID;
                parameter[1] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", System.Data.DataRowVersion.Current, 0);
                parameter[1].Value = tmp.MeterialTypeID;
                parameter[2] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", System.Data.DataRowVersion.Current, 0);
                parameter[2].Value = tmp.AccountID;
                parameter[3] = new SqlParameter("@InputNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputNum", System.Data.DataRowVersion.Current, 0);
                parameter[3].Value = tmp.InputNum;
                parameter[4] = new SqlParameter("@InputMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputMoney", System.Data.DataRowVersion.Current, 0);
                parameter[4].Value = tmp.InputMoney;
                parameter[5] = new SqlParameter("@InputPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputPrice", System.Data.DataRowVersion.Current, 0);
                parameter[5].Value = tmp.InputPrice;
                parameter[6] = new SqlParameter("@ExchangeInputNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputNum", System.Data.DataRowVersion.Current, 0);
                parameter[6].Value = tmp.ExchangeInputNum;
                parameter[7] = new SqlParameter("@ExchangeInputMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputMoney", System.Data.DataRowVersion.Current, 0);
                parameter[7].Value = tmp.ExchangeInputMoney;
                parameter[8] = new SqlParameter("@ExchangeInputPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputPrice", System.Data.DataRowVersion.Current, 0);
                parameter[8].Value = tmp.ExchangeInputPrice;
                parameter[9] = new SqlParameter("@ExchangeOutPutNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPutNum", System.Data.DataRowVersion.Current, 0);
                parameter[9].Value = tmp.ExchangeOutPutNum;
                parameter[10] = new SqlParameter("@ExchangeOutPutMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPutMoney", System.Data.DataRowVersion.Current, 0);
                parameter[10].Value = tmp.ExchangeOutPutMoney;
                parameter[11] = new SqlParameter("@ExchangeOutPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPrice", System.Data.DataRowVersion.Current, 0);
                parameter[11].Value = tmp.ExchangeOutPrice;
                parameter[12] = new SqlParameter("@StorePrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StorePrice", System.Data.DataRowVersion.Current, 0);
                parameter[12].Value = tmp.StorePrice;
                parameter[13] = new SqlParameter("@StoreNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StoreNum", System.Data.DataRowVersion.Current, 0);
                parameter[13].Value = tmp.StoreNum;
                parameter[14] = new SqlParameter("@StoreMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StoreMoney", System.Data.DataRowVersion.Current, 0);
                parameter[14].Value = tmp.StoreMoney;
                parameter[15] = new SqlParameter("@ExitNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitNum", System.Data.DataRowVersion.Current, 0);
                parameter[15].Value = tmp.ExitNum;
                parameter[16] = new SqlParameter("@ExitMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitMoney", System.Data.DataRowVersion.Current, 0);
                parameter[16].Value = tmp.ExitMoney;
                parameter[17] = new SqlParameter("@ExitPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitPrice", System.Data.DataRowVersion.Current, 0);
                parameter[17].Value = tmp.ExitPrice;
                parameter[18] = new SqlParameter("@UseNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UseNum", System.Data.DataRowVersion.Current, 0);
                parameter[18].Value = tmp.UseNum;
                parameter[19] = new SqlParameter("@UseMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UseMoney", System.Data.DataRowVersion.Current, 0);
                parameter[19].Value = tmp.UseMoney;
                parameter[20] = new SqlParameter("@UsePrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UsePrice", System.Data.DataRowVersion.Current, 0);
                parameter[20].Value = tmp.UsePrice;
                parameter[21] = new SqlParameter("@WearNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearNum", System.Data.DataRowVersion.Current, 0);
                parameter[21].Value = tmp.WearNum;
                parameter[22] = new SqlParameter("@WearMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearMoney", System.Data.DataRowVersion.Current, 0);
                parameter[22].Value = tmp.WearMoney;
                parameter[23] = new SqlParameter("@WearPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearPrice", System.Data.DataRowVersion.Current, 0);
                parameter[23].Value = tmp.WearPrice;
                parameter[24] = new SqlParameter("@IsHC", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "IsHC", System.Data.DataRowVersion.Current, 0);
                parameter[24].Value = tmp.IsHC;
                parameter[25] = new SqlParameter("@IsZL", SqlDbType.Int);
                parameter[25].Value = tmp.IsZL;
                parameter[26] = new SqlParameter("@StockID", SqlDbType.Int);
                parameter[26].Value = tmp.StockID;
                parameter[27] = new SqlParameter("@R_AccountYear", SqlDbType.Int);
                parameter[27].Value = tmp.R_AccountYear;
                parameter[28] = new SqlParameter("@R_AccountMonth", SqlDbType.Int);
                parameter[28].Value = tmp.R_AccountMonth;
                parameter[29] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200);
                parameter[29].Value = tmp.R_MeterialName;
                parameter[30] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200);
                parameter[30].Value = tmp.R_MeterialCode;
                parameter[31] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                parameter[31].Value = tmp.R_MeterialTypeName;
                parameter[32] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                parameter[32].Value = tmp.R_MeterialTypeCode;
                parameter[33] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
                parameter[33].Value = tmp.R_LogicDepotName;
                parameter[34] = new SqlParameter("@R_PhisicsDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhisicsDepotID", System.Data.DataRowVersion.Current, 0);
                parameter[34].Value = tmp.R_PhisicsDepotID;
                parameter[35] = new SqlParameter("@R_PhisicsName", SqlDbType.VarChar, 200);
                parameter[35].Value = tmp.R_PhisicsName;
                parameter[36] = new SqlParameter("@R_Unit", SqlDbType.VarChar, 200);
                parameter[36].Value = tmp.R_Unit;
                parameter[37] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID", System.Data.DataRowVersion.Current, 0);
                // As in UpdateAll, the key is assigned as text to a Decimal parameter and
                // converted back by the provider.
                parameter[37].Value = tmp.ItemID.ToString();


                try
                {
                    // The result is discarded; success is judged only by the absence of a
                    // SqlException, which is then wrapped with the ItemID.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), proName, parameter);
                }
                catch (SqlException ex)
                {
                    throw new Exception("更新数据的时候发生错误：ItemID:" + tmp.ItemID.ToString(), ex);
                }
            }

        }

        // 静态方法，添加一个Stock_MeterialDetail对象
        public static void Add(Stock_MeterialDetail tmp)
        {
            // Static form of AddNew: inserts a new object, stores the returned key on it and then
            // calls Edit, but never touches any working list.
            string proName = "Insert_Stock_MeterialDetail";
            // Only objects with IsNewData set are inserted; any other object makes this method do
            // nothing.
            if (tmp.IsNewData)
            {
                DataSet ds;
                SqlParameter[] parameter = new SqlParameter[37];
                parameter[0] = new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", System.Data.DataRowVersion.Current, 0);
                parameter[0].Value = tmp.MeterialID;
                parameter[1] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", System.Data.DataRowVersion.Current, 0);
                parameter[1].Value = tmp.MeterialTypeID;
                parameter[2] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", System.Data.DataRowVersion.Current, 0);
                parameter[2].Value = tmp.AccountID;
                parameter[3] = new SqlParameter("@InputNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputNum", System.Data.DataRowVersion.Current, 0);
                parameter[3].Value = tmp.InputNum;
                parameter[4] = new SqlParameter("@InputMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputMoney", System.Data.DataRowVersion.Current, 0);
                parameter[4].Value = tmp.InputMoney;
                parameter[5] = new SqlParameter("@InputPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputPrice", System.Data.DataRowVersion.Current, 0);
                parameter[5].Value = tmp.InputPrice;
                parameter[6] = new SqlParameter("@ExchangeInputNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputNum", System.Data.DataRowVersion.Current, 0);
                parameter[6].Value = tmp.ExchangeInputNum;
                parameter[7] = new SqlParameter("@ExchangeInputMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputMoney", System.Data.DataRowVersion.Current, 0);
                parameter[7].Value = tmp.ExchangeInputMoney;
                parameter[8] = new SqlParameter("@ExchangeInputPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeInputPrice", System.Data.DataRowVersion.Current, 0);
                parameter[8].Value = tmp.ExchangeInputPrice;
                parameter[9] = new SqlParameter("@ExchangeOutPutNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPutNum", System.Data.DataRowVersion.Current, 0);
                parameter[9].Value = tmp.ExchangeOutPutNum;
                parameter[10] = new SqlParameter("@ExchangeOutPutMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPutMoney", System.Data.DataRowVersion.Current, 0);
                parameter[10].Value = tmp.ExchangeOutPutMoney;
                parameter[11] = new SqlParameter("@ExchangeOutPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExchangeOutPrice", System.Data.DataRowVersion.Current, 0);
                parameter[11].Value = tmp.ExchangeOutPrice;
                parameter[12] = new SqlParameter("@StorePrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StorePrice", System.Data.DataRowVersion.Current, 0);
                parameter[12].Value = tmp.StorePrice;
                parameter[13] = new SqlParameter("@StoreNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StoreNum", System.Data.DataRowVersion.Current, 0);
                parameter[13].Value = tmp.StoreNum;
                parameter[14] = new SqlParameter("@StoreMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "StoreMoney", System.Data.DataRowVersion.Current, 0);
                parameter[14].Value = tmp.StoreMoney;
                parameter[15] = new SqlParameter("@ExitNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitNum", System.Data.DataRowVersion.Current, 0);
                parameter[15].Value = tmp.ExitNum;
                parameter[16] = new SqlParameter("@ExitMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitMoney", System.Data.DataRowVersion.Current, 0);
                parameter[16].Value = tmp.ExitMoney;
                parameter[17] = new SqlParameter("@ExitPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "ExitPrice", System.Data.DataRowVersion.Current, 0);
                parameter[17].Value = tmp.ExitPrice;
                parameter[18] = new SqlParameter("@UseNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UseNum", System.Data.DataRowVersion.Current, 0);
                parameter[18].Value = tmp.UseNum;
                parameter[19] = new SqlParameter("@UseMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UseMoney", System.Data.DataRowVersion.Current, 0);
                parameter[19].Value = tmp.UseMoney;
                parameter[20] = new SqlParameter("@UsePrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "UsePrice", System.Data.DataRowVersion.Current, 0);
                parameter[20].Value = tmp.UsePrice;
                parameter[21] = new SqlParameter("@WearNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearNum", System.Data.DataRowVersion.Current, 0);
                parameter[21].Value = tmp.WearNum;
                parameter[22] = new SqlParameter("@WearMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearMoney", System.Data.DataRowVersion.Current, 0);
                parameter[22].Value = tmp.WearMoney;
                parameter[23] = new SqlParameter("@WearPrice", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "WearPrice", System.Data.DataRowVersion.Current, 0);
                parameter[23].Value = tmp.WearPrice;
                parameter[24] = new SqlParameter("@IsHC", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "IsHC", System.Data.DataRowVersion.Current, 0);
                parameter[24].Value = tmp.IsHC;
                parameter[25] = new SqlParameter("@IsZL", SqlDbType.Int);
                parameter[25].Value = tmp.IsZL;
                parameter[26] = new SqlParameter("@StockID", SqlDbType.Int);
                parameter[26].Value = tmp.StockID;
                parameter[27] = new SqlParameter("@R_AccountYear", SqlDbType.Int);
                parameter[27].Value = tmp.R_AccountYear;
                parameter[28] = new SqlParameter("@R_AccountMonth", SqlDbType.Int);
                parameter[28].Value = tmp.R_AccountMonth;
                parameter[29] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200);
                parameter[29].Value = tmp.R_MeterialName;
                parameter[30] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200);
                parameter[30].Value = tmp.R_MeterialCode;
                parameter[31] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                parameter[31].Value = tmp.R_MeterialTypeName;
                parameter[32] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                parameter[32].Value = tmp.R_MeterialTypeCode;
                parameter[33] = new SqlParameter("@R_LogicDepotName", SqlDbType.VarChar, 200);
                parameter[33].Value = tmp.R_LogicDepotName;
                parameter[34] = new SqlParameter("@R_PhisicsDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhisicsDepotID", System.Data.DataRowVersion.Current, 0);
                parameter[34].Value = tmp.R_PhisicsDepotID;
                parameter[35] = new SqlParameter("@R_PhisicsName", SqlDbType.VarChar, 200);
                parameter[35].Value = tmp.R_PhisicsName;
                parameter[36] = new SqlParameter("@R_Unit", SqlDbType.VarChar, 200);
                parameter[36].Value = tmp.R_Unit;

                try
                {
                    // Sends the same 37 parameters as AddNew, without ItemID, and catches only
                    // SqlException, whose wrapped message names the insert procedure.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), proName, parameter);
                }
                catch (SqlException ex)
                {
                    throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_MeterialDetail", ex);
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The generated key is read from the first cell of the first row and
                            // stored on the object, so the Edit below and later calls use it.
                            tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // As in AddNew, Edit runs whenever a table came back, even an empty one,
                        // in which case the update uses the ItemID the object already had.
                        Stock_MeterialDetailOP.Edit(tmp);
                    }
                }
            }
        }
    }
}
