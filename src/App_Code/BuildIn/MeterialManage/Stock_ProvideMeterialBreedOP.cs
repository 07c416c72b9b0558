using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Comm;

/// <summary>
/// Stock_ProvideMeterialBreedOP 操作类
/// </summary>	

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// An instance is a working set of records: its list holds what the last GetData call loaded,
    /// plus items added through AddNew, minus items taken out through Remove.
    /// </summary>
    public class Stock_ProvideMeterialBreedOP
    {
        #region 公共属性

        /// <summary>
        /// Returns the live list field itself, not a copy, so items the caller adds, removes or
        /// edits through it are the ones UpdateAll later walks over.
        /// </summary>
        public List<Stock_ProvideMeterialBreed> List
        {
            get { return list; }
        }
        
        #endregion

        #region 基本方法

        /// <summary>
        /// Inserts one record and registers it in the list; the caller must set IsNewData
        /// beforehand, because a record without that flag is neither inserted nor added to the
        /// list.
        /// </summary>
        public void AddNew(Stock_ProvideMeterialBreed tmp)
        {
            if (tmp.IsNewData == true)
            {
                // The Contains check keeps the list free of duplicates, which matters when
                // UpdateAll calls this method for an item that is already in the list.
                if (!list.Contains(tmp)) list.Add(tmp);

                string StoredProcedureName = "Insert_Stock_ProvideMeterialBreed";
                // The insert sends 21 fields and no key, since the key comes back from the
                // procedure; the update calls below send the same 21 fields plus PMBID as a 22nd
                // parameter.
                SqlParameter[] paras = new SqlParameter[21];
                // Decimal fields are declared with precision 18 and scale 0; the constructor's
                // last argument is only an initial value, replaced by the Value set on the next
                // line.
                paras[0] = new SqlParameter("@SupplyID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "SupplyID" , DataRowVersion.Current , 0);
                paras[0].Value = tmp.SupplyID;
                paras[1] = new SqlParameter("@MeterialBreedID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "MeterialBreedID" , DataRowVersion.Current , 0);
                paras[1].Value = tmp.MeterialBreedID;
                paras[2] = new SqlParameter("@R_ProviderID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_ProviderID" , DataRowVersion.Current , 0);
                paras[2].Value = tmp.R_ProviderID;
                // Text fields are sent as VarChar with a size of 200; the same sizes are repeated
                // in every parameter block of this class.
                paras[3] = new SqlParameter("@R_ProviderName" , SqlDbType.VarChar ,200);
                paras[3].Value = tmp.R_ProviderName;
                paras[4] = new SqlParameter("@R_ProviderCode" , SqlDbType.VarChar ,200);
                paras[4].Value = tmp.R_ProviderCode;
                paras[5] = new SqlParameter("@R_MeterialID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_MeterialID" , DataRowVersion.Current , 0);
                paras[5].Value = tmp.R_MeterialID;
                paras[6] = new SqlParameter("@R_MeterialName" , SqlDbType.VarChar ,200);
                paras[6].Value = tmp.R_MeterialName;
                paras[7] = new SqlParameter("@R_MeterialCode" , SqlDbType.VarChar ,200);
                paras[7].Value = tmp.R_MeterialCode;
                paras[8] = new SqlParameter("@R_MeterialTypeID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_MeterialTypeID" , DataRowVersion.Current , 0);
                paras[8].Value = tmp.R_MeterialTypeID;
                paras[9] = new SqlParameter("@R_MeterialTypeName" , SqlDbType.VarChar ,200);
                paras[9].Value = tmp.R_MeterialTypeName;
                paras[10] = new SqlParameter("@R_MeterialTypeCode" , SqlDbType.VarChar ,200);
                paras[10].Value = tmp.R_MeterialTypeCode;
                // R_IsTrunOverMeterial is the only integer field; it is sent as Int here and read
                // back with int.Parse when rows are loaded.
                paras[11] = new SqlParameter("@R_IsTrunOverMeterial" , SqlDbType.Int);
                paras[11].Value = tmp.R_IsTrunOverMeterial;
                paras[12] = new SqlParameter("@R_FactoryName" , SqlDbType.VarChar ,200);
                paras[12].Value = tmp.R_FactoryName;
                paras[13] = new SqlParameter("@R_BreedName" , SqlDbType.VarChar ,200);
                paras[13].Value = tmp.R_BreedName;
                paras[14] = new SqlParameter("@R_FactoryID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_FactoryID" , DataRowVersion.Current , 0);
                paras[14].Value = tmp.R_FactoryID;
                paras[15] = new SqlParameter("@R_FactoryCode" , SqlDbType.VarChar ,200);
                paras[15].Value = tmp.R_FactoryCode;
                paras[16] = new SqlParameter("@R_MeterialUnit" , SqlDbType.VarChar ,200);
                paras[16].Value = tmp.R_MeterialUnit;
                paras[17] = new SqlParameter("@R_MeterialTypePY" , SqlDbType.VarChar ,200);
                paras[17].Value = tmp.R_MeterialTypePY;
                paras[18] = new SqlParameter("@R_MeterialPY" , SqlDbType.VarChar ,200);
                paras[18].Value = tmp.R_MeterialPY;
                paras[19] = new SqlParameter("@R_FactoryPY" , SqlDbType.VarChar ,200);
                paras[19].Value = tmp.R_FactoryPY;
                paras[20] = new SqlParameter("@R_BreedPY" , SqlDbType.VarChar ,200);
                paras[20].Value = tmp.R_BreedPY;

                DataSet resultData;
                // Only SqlException is wrapped, with the procedure name in the message; any other
                // exception type from DBHelper passes through unchanged.
                try { resultData = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
                catch (SqlException error) { throw new System.Exception("插入新数据时错误:过程" + StoredProcedureName, error); }
                // The new key is read only when a row came back, but Edit runs whenever the result
                // has at least one table; with zero rows it writes using whatever PMBID the object
                // already held.
                if (null != resultData)
                {
                    if (resultData.Tables.Count > 0)
                    {
                        if (resultData.Tables[0].Rows.Count > 0)
                        {
                            // The first column of the first row is taken as the new key; its text
                            // must parse as a decimal, or decimal.Parse throws a FormatException
                            // after the row has already been inserted.
                            tmp.PMBID = decimal.Parse(resultData.Tables[0].Rows[0][0].ToString());
                        }
                        // The insert sent the fields as they stood; Edit first calls
                        // UpdateRedundanceData and then updates the row under the new PMBID, so
                        // the refreshed values are also stored.
                        Edit(tmp);
                    }
                }
            }
        }
        /// <summary>
        /// Writes every changed item in the list back to the database, one procedure call per item;
        /// an exception ends the loop, and items processed before it have already been written.
        /// </summary>
        public void UpdateAll()
        {
            foreach (Stock_ProvideMeterialBreed tmp in list)
            {
                // Items whose IsChange is false are skipped entirely, even if they are new.
                if (tmp.IsChange)
                {
                    // A new item goes to the insert path only while it has no key; for example,
                    // IsNewData true with PMBID 0 is inserted, but IsNewData true with PMBID 7 is
                    // updated as row 7.
                    if (tmp.IsNewData && tmp.PMBID <= 0)
                    {
                        // AddNew finds the item already in the list, so the list being enumerated
                        // is not modified during the foreach.
                        this.AddNew(tmp);
                    }
                    else
                    {
                        // The redundant fields are refreshed before the parameters are built, so
                        // the update carries the refreshed values rather than the ones last
                        // loaded.
                        tmp.UpdateRedundanceData();

                        string StoredProcedureName = "Update_Stock_ProvideMeterialBreed";
                        SqlParameter[] paras = new SqlParameter[22];
                        paras[0] = new SqlParameter("@SupplyID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "SupplyID" , DataRowVersion.Current , 0);
                        paras[0].Value = tmp.SupplyID;
                        paras[1] = new SqlParameter("@MeterialBreedID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "MeterialBreedID" , DataRowVersion.Current , 0);
                        paras[1].Value = tmp.MeterialBreedID;
                        paras[2] = new SqlParameter("@R_ProviderID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_ProviderID" , DataRowVersion.Current , 0);
                        paras[2].Value = tmp.R_ProviderID;
                        paras[3] = new SqlParameter("@R_ProviderName" , SqlDbType.VarChar , 200);
                        paras[3].Value = tmp.R_ProviderName;
                        paras[4] = new SqlParameter("@R_ProviderCode" , SqlDbType.VarChar , 200);
                        paras[4].Value = tmp.R_ProviderCode;
                        paras[5] = new SqlParameter("@R_MeterialID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_MeterialID" , DataRowVersion.Current , 0);
                        paras[5].Value = tmp.R_MeterialID;
                        paras[6] = new SqlParameter("@R_MeterialName" , SqlDbType.VarChar , 200);
                        paras[6].Value = tmp.R_MeterialName;
                        paras[7] = new SqlParameter("@R_MeterialCode" , SqlDbType.VarChar , 200);
                        paras[7].Value = tmp.R_MeterialCode;
                        paras[8] = new SqlParameter("@R_MeterialTypeID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_MeterialTypeID" , DataRowVersion.Current , 0);
                        paras[8].Value = tmp.R_MeterialTypeID;
                        paras[9] = new SqlParameter("@R_MeterialTypeName" , SqlDbType.VarChar , 200);
                        paras[9].Value = tmp.R_MeterialTypeName;
                        paras[10] = new SqlParameter("@R_MeterialTypeCode" , SqlDbType.VarChar , 200);
                        paras[10].Value = tmp.R_MeterialTypeCode;
                        paras[11] = new SqlParameter("@R_IsTrunOverMeterial" , SqlDbType.Int);
                        paras[11].Value = tmp.R_IsTrunOverMeterial;
                        paras[12] = new SqlParameter("@R_FactoryName" , SqlDbType.VarChar , 200);
                        paras[12].Value = tmp.R_FactoryName;
                        paras[13] = new SqlParameter("@R_BreedName" , SqlDbType.VarChar , 200);
                        paras[13].Value = tmp.R_BreedName;
                        paras[14] = new SqlParameter("@R_FactoryID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_FactoryID" , DataRowVersion.Current , 0);
                        paras[14].Value = tmp.R_FactoryID;
                        paras[15] = new SqlParameter("@R_FactoryCode" , SqlDbType.VarChar , 200);
                        paras[15].Value = tmp.R_FactoryCode;
                        paras[16] = new SqlParameter("@R_MeterialUnit" , SqlDbType.VarChar , 200);
                        paras[16].Value = tmp.R_MeterialUnit;
                        paras[17] = new SqlParameter("@R_MeterialTypePY" , SqlDbType.VarChar , 200);
                        paras[17].Value = tmp.R_MeterialTypePY;
                        paras[18] = new SqlParameter("@R_MeterialPY" , SqlDbType.VarChar , 200);
                        paras[18].Value = tmp.R_MeterialPY;
                        paras[19] = new SqlParameter("@R_FactoryPY" , SqlDbType.VarChar , 200);
                        paras[19].Value = tmp.R_FactoryPY;
                        paras[20] = new SqlParameter("@R_BreedPY" , SqlDbType.VarChar , 200);
                        paras[20].Value = tmp.R_BreedPY;
                        // PMBID identifies the row to update and is the one parameter the insert
                        // block does not have.
                        paras[21] = new SqlParameter("@PMBID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "PMBID" , DataRowVersion.Current , 0);
                        paras[21].Value = tmp.PMBID.ToString();

                        // The procedure's result set is ignored, and a SqlException is rethrown
                        // with the failing item's PMBID in the message.
                        try { DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
                        catch (SqlException error) { throw new System.Exception("更新数据时发生SQL错误:数据ID=" + tmp.PMBID, error); }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the list contents with the rows the select procedure returns for the given
        /// filter text and returns that same list; the filter is passed to the procedure as a
        /// parameter, and what it must look like is decided there.
        /// </summary>
        public List<Stock_ProvideMeterialBreed> GetData(string Where)
        {
            string StoredProcedureName = "Select_Stock_ProvideMeterialBreed";
            SqlParameter[] paras = new SqlParameter[1];
 
            // The filter goes in as a VarChar parameter of size 7000 rather than being spliced
            // into SQL in this method.
            paras[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            paras[0].Value = Where;
            DataSet tmpDataSet;
            try { tmpDataSet = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
            catch (SqlException error) { throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, error); }
            // The list is cleared only after the query has returned, so if the call throws, the
            // list keeps its previous contents.
            list.Clear();
            if (null != tmpDataSet)
            {
                if (tmpDataSet.Tables.Count > 0)
                {
                    if (tmpDataSet.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = tmpDataSet.Tables[0];
                        Stock_ProvideMeterialBreed tmp ;
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each row becomes a new object built from its PMBID; every column is
                            // passed through Config.NullProcess with a type name before it is
                            // parsed, and a value that still does not parse makes decimal.Parse or
                            // int.Parse throw, ending the load with the list holding only the rows
                            // built so far.
                            tmp = new Stock_ProvideMeterialBreed(decimal.Parse(Config.NullProcess("decimal", dr["PMBID"].ToString())));
                            tmp.SupplyID = decimal.Parse(Config.NullProcess("decimal", dr["SupplyID"].ToString()));
                            tmp.MeterialBreedID = decimal.Parse(Config.NullProcess("decimal", dr["MeterialBreedID"].ToString()));
                            tmp.R_ProviderID = decimal.Parse(Config.NullProcess("decimal", dr["R_ProviderID"].ToString()));
                            tmp.R_ProviderName = Config.NullProcess("string", dr["R_ProviderName"].ToString());
                            tmp.R_ProviderCode = Config.NullProcess("string", dr["R_ProviderCode"].ToString());
                            tmp.R_MeterialID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialID"].ToString()));
                            tmp.R_MeterialName = Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.R_IsTrunOverMeterial = int.Parse(Config.NullProcess("int", dr["R_IsTrunOverMeterial"].ToString()));
                            tmp.R_FactoryName = Config.NullProcess("string", dr["R_FactoryName"].ToString());
                            tmp.R_BreedName = Config.NullProcess("string", dr["R_BreedName"].ToString());
                            tmp.R_FactoryID = decimal.Parse(Config.NullProcess("decimal", dr["R_FactoryID"].ToString()));
                            tmp.R_FactoryCode = Config.NullProcess("string", dr["R_FactoryCode"].ToString());
                            tmp.R_MeterialUnit = Config.NullProcess("string", dr["R_MeterialUnit"].ToString());
                            tmp.R_MeterialTypePY = Config.NullProcess("string", dr["R_MeterialTypePY"].ToString());
                            tmp.R_MeterialPY = Config.NullProcess("string", dr["R_MeterialPY"].ToString());
                            tmp.R_FactoryPY = Config.NullProcess("string", dr["R_FactoryPY"].ToString());
                            tmp.R_BreedPY = Config.NullProcess("string", dr["R_BreedPY"].ToString());

                            // Rows are appended in the order the procedure returned them.
                            list.Add(tmp);
                        }
                    }
                }
            }
            // The returned reference is the shared list field, so a list obtained from an earlier
            // call shows the new contents too.
            return list ;
        }

        /// <summary>
        /// Loads one page of rows into the list using SQL built here, reports through
        /// TotalRecordCount how many rows match the filter, and treats PageIndex as 1-based; Where
        /// must be a SQL condition on this table's columns and OrderBy a SQL ordering list, both
        /// spliced in as text.
        /// </summary>
        public List<Stock_ProvideMeterialBreed> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            string CmdOrderBy ="";
            // Double quotes are stripped and the text trimmed; for example, "\"SupplyID desc\""
            // becomes " Order by SupplyID desc", while null, empty or all-quote input falls back
            // to ordering by PMBID.
            if (OrderBy != null)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    CmdOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    CmdOrderBy =" Order by PMBID  ";
                }
            }
            else
            {
                CmdOrderBy = " Order by PMBID  ";
            }
            string CmdWhere = "";
            string CmdCount = "";
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    // The "1=1 and" prefix lets the caller's condition follow directly; for
                    // example, Where "SupplyID=5" gives CmdWhere "  1=1 and SupplyID=5" and a
                    // count query ending in "where 1=1 and SupplyID=5".
                    CmdWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
                    CmdCount = "select count(*) from Stock_ProvideMeterialBreed where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    // An empty CmdWhere later selects the unfiltered form of the page query, and
                    // the count then covers the whole table.
                    CmdWhere = "";
                    CmdCount = "select count(*) from Stock_ProvideMeterialBreed  ";
                }
            }
            else
            {
                CmdWhere = "";
                CmdCount = "select count(*) from Stock_ProvideMeterialBreed  ";
            }

            DataSet tmpDataSet;
            // The count runs as plain SQL through DBHelper.ReadData instead of a procedure, and
            // any exception, not only SqlException, is wrapped with the SQL text in the message.
            try { tmpDataSet = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), CmdCount); }
            catch (Exception error) { throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + CmdCount, error); }
            if (null != tmpDataSet)
            {
                if (tmpDataSet.Tables.Count > 0)
                {
                    if (tmpDataSet.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is written only when the count returns a row; otherwise
                        // it keeps whatever value the caller passed in, and the page arithmetic
                        // below uses that value.
                        TotalRecordCount = int.Parse(tmpDataSet.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal MinID = 0;
            // A page size of zero or less becomes 10, and a page index of zero or less becomes 1.
            if (PageSize <= 0) { PageSize = 10; }
            if (PageIndex <= 0) { PageIndex = 1; }
            // A page past the end is pulled back to the last page; for example, 25 rows, PageSize
            // 10 and PageIndex 5 give 50 > 25, and since 25 % 10 is 5, PageIndex becomes 25 / 10 +
            // 1 = 3; the adjusted index is not passed back to the caller.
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
            // MinID is the number of leading rows to skip; with PageIndex 3 and PageSize 10 it is
            // 20, and with zero matching rows PageIndex was set to 0, giving -10, which the next
            // line raises to 0.
            MinID = (PageIndex - 1) * PageSize;
            if (MinID < 0) { MinID = 0; }

            if (CmdWhere.Length == 0)
            {
                // Paging by exclusion: the inner query takes the first MinID keys in the chosen
                // order, and the outer query returns the next PageSize rows whose keys are not
                // among them, in the same order; for example, MinID 20 and PageSize 10 return rows
                // 21 to 30, and MinID 0 excludes nothing.
                CmdWhere = "select top " + PageSize + " * from Stock_ProvideMeterialBreed where PMBID not in (select T.PMBID from (select top " + MinID + " PMBID from Stock_ProvideMeterialBreed " + CmdOrderBy + " ) as T)  " + CmdOrderBy + " ";
            }
            else
            {
                // The condition is applied both inside the skip subquery and to the outer rows, so
                // the skipped keys and the returned page come from the same filtered, ordered set;
                // the outer copy is wrapped in parentheses so an OR in the caller's text stays
                // within it.
                CmdWhere = "select top " + PageSize + " * from Stock_ProvideMeterialBreed where PMBID not in (select T.PMBID from (select top " + MinID + " PMBID from Stock_ProvideMeterialBreed where " + CmdWhere + CmdOrderBy + " ) as T) and (" + CmdWhere + ")" + CmdOrderBy + " ";
            }

            //读出数据
            try { tmpDataSet = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), CmdWhere); }
            catch (Exception error) { throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + CmdWhere, error); }
            // As in the other overload, the list is cleared only after the page query has
            // succeeded.
            list.Clear();
            if (null != tmpDataSet)
            {
                if (tmpDataSet.Tables.Count > 0)
                {
                    if (tmpDataSet.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = tmpDataSet.Tables[0];
                        Stock_ProvideMeterialBreed tmp;
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Rows are mapped to objects the same way as in GetData(string),
                            // column by column, through Config.NullProcess.
                            tmp = new Stock_ProvideMeterialBreed(decimal.Parse(Config.NullProcess("decimal", dr["PMBID"].ToString())));
                            tmp.SupplyID = decimal.Parse(Config.NullProcess("decimal", dr["SupplyID"].ToString()));
                            tmp.MeterialBreedID = decimal.Parse(Config.NullProcess("decimal", dr["MeterialBreedID"].ToString()));
                            tmp.R_ProviderID = decimal.Parse(Config.NullProcess("decimal", dr["R_ProviderID"].ToString()));
                            tmp.R_ProviderName = Config.NullProcess("string", dr["R_ProviderName"].ToString());
                            tmp.R_ProviderCode = Config.NullProcess("string", dr["R_ProviderCode"].ToString());
                            tmp.R_MeterialID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialID"].ToString()));
                            tmp.R_MeterialName = Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.R_IsTrunOverMeterial = int.Parse(Config.NullProcess("int", dr["R_IsTrunOverMeterial"].ToString()));
                            tmp.R_FactoryName = Config.NullProcess("string", dr["R_FactoryName"].ToString());
                            tmp.R_BreedName = Config.NullProcess("string", dr["R_BreedName"].ToString());
                            tmp.R_FactoryID = decimal.Parse(Config.NullProcess("decimal", dr["R_FactoryID"].ToString()));
                            tmp.R_FactoryCode = Config.NullProcess("string", dr["R_FactoryCode"].ToString());
                            tmp.R_MeterialUnit = Config.NullProcess("string", dr["R_MeterialUnit"].ToString());
                            tmp.R_MeterialTypePY = Config.NullProcess("string", dr["R_MeterialTypePY"].ToString());
                            tmp.R_MeterialPY = Config.NullProcess("string", dr["R_MeterialPY"].ToString());
                            tmp.R_FactoryPY = Config.NullProcess("string", dr["R_FactoryPY"].ToString());
                            tmp.R_BreedPY = Config.NullProcess("string", dr["R_BreedPY"].ToString());

                            list.Add(tmp);
                        }
                    }
                }
            }
            // This is the shared list field again, now holding only the current page.
            return list ;
        }

        /// <summary>
        /// Takes the record out of the list and, unless it is still marked as new data, deletes its
        /// row by PMBID; a new record exists only in memory, so nothing is sent to the database.
        /// </summary>
        public void Remove(Stock_ProvideMeterialBreed tmp)
        {
            // The list entry is dropped before the delete runs, so if the procedure throws, the
            // object is already out of the list while its row remains in the table.
            list.Remove(tmp); //在数据集合中移除该对象
            if (tmp.IsNewData == false)
            {
                string StoredProcedureName = "Delete_Stock_ProvideMeterialBreed";
                SqlParameter[] paras = new SqlParameter[1];
                paras[0] = new SqlParameter("@PMBID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, (System.Byte)18, (System.Byte)0, "PMBID", DataRowVersion.Current, 0); ;
                paras[0].Value = tmp.PMBID;
                // A failed delete is rethrown with the record's PMBID in the message.
                try { DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
                catch (SqlException error) { throw new System.Exception("删除数据的时候发生错误:数据ID=" + tmp.PMBID, error); }
            }
        }
        // 静态方法(前面加Public或Private关键字声明，后面加static关键字);
        public static DataSet Open(string Where)
        {
            // Runs the same select procedure as GetData(string) but hands back the raw DataSet and
            // leaves every instance list alone; it returns null when the call gives no DataSet or
            // one with no tables, and an empty table is still returned as is.
            string StoredProcedureName = "Select_Stock_ProvideMeterialBreed";
            DataSet tmpDataSet;
            SqlParameter[] paras = new SqlParameter[1];
            paras[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
            paras[0].Value = Where;
            try { tmpDataSet = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
            catch (SqlException error) { throw new System.Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, error); }
            if (null != tmpDataSet)
            {
                if (tmpDataSet.Tables.Count > 0)
                {
                    return tmpDataSet;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads one record by key through the SelectOne procedure and returns a new object built
        /// from the first row, or null when no row comes back.
        /// </summary>
        public static Stock_ProvideMeterialBreed OpenOne(decimal KeyID)
        {
            string StoredProcedureName = "SelectOne_Stock_ProvideMeterialBreed";
            DataSet tmpDataSet;
            SqlParameter[] paras = new SqlParameter[1];
            paras[0] = new SqlParameter("@PMBID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, (System.Byte)18, (System.Byte)0, "PMBID", DataRowVersion.Current, 0);
            paras[0].Value = KeyID;
            try { tmpDataSet = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
            catch (SqlException error) { throw new System.Exception("打开一个数据时发生错误：PMBID:" + KeyID.ToString(), error); }
            if (null != tmpDataSet)
            {
                if (tmpDataSet.Tables.Count > 0)
                {
                    if (tmpDataSet.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = tmpDataSet.Tables[0].Rows[0];
                        // The object initializer runs after the constructor has received PMBID,
                        // filling the other fields with the same NullProcess-and-parse mapping
                        // used by GetData.
                        return new Stock_ProvideMeterialBreed(decimal.Parse(Config.NullProcess("decimal", dr["PMBID"].ToString())))
                        {
                            SupplyID = decimal.Parse(Config.NullProcess("decimal", dr["SupplyID"].ToString())), 
                            MeterialBreedID = decimal.Parse(Config.NullProcess("decimal", dr["MeterialBreedID"].ToString())), 
                            R_ProviderID = decimal.Parse(Config.NullProcess("decimal", dr["R_ProviderID"].ToString())), 
                            R_ProviderName = Config.NullProcess("string", dr["R_ProviderName"].ToString()), 
                            R_ProviderCode = Config.NullProcess("string", dr["R_ProviderCode"].ToString()), 
                            R_MeterialID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialID"].ToString())), 
                            R_MeterialName = Config.NullProcess("string", dr["R_MeterialName"].ToString()), 
                            R_MeterialCode = Config.NullProcess("string", dr["R_MeterialCode"].ToString()), 
                            R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString())), 
                            R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString()), 
                            R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString()), 
                            R_IsTrunOverMeterial = int.Parse(Config.NullProcess("int", dr["R_IsTrunOverMeterial"].ToString())), 
                            R_FactoryName = Config.NullProcess("string", dr["R_FactoryName"].ToString()), 
                            R_BreedName = Config.NullProcess("string", dr["R_BreedName"].ToString()), 
                            R_FactoryID = decimal.Parse(Config.NullProcess("decimal", dr["R_FactoryID"].ToString())), 
                            R_FactoryCode = Config.NullProcess("string", dr["R_FactoryCode"].ToString()), 
                            R_MeterialUnit = Config.NullProcess("string", dr["R_MeterialUnit"].ToString()), 
                            R_MeterialTypePY = Config.NullProcess("string", dr["R_MeterialTypePY"].ToString()), 
                            R_MeterialPY = Config.NullProcess("string", dr["R_MeterialPY"].ToString()), 
                            R_FactoryPY = Config.NullProcess("string", dr["R_FactoryPY"].ToString()), 
                            R_BreedPY = Config.NullProcess("string", dr["R_BreedPY"].ToString())
                         };
                    }
                }
            }
            // Null here means the key matched no row or the call returned no usable result, so
            // callers must check for it before use.
            return null ;
        }
        /// <summary>
        /// Deletes a row by key alone, with no instance list involved; the shown code does not
        /// check beforehand whether the key exists.
        /// </summary>
        public static void Del(decimal KeyID)
        {
            string StoredProcedureName = "Delete_Stock_ProvideMeterialBreed";
            SqlParameter[] paras = new SqlParameter[1];
            paras[0] = new SqlParameter("@PMBID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, (System.Byte)18, (System.Byte)0, "PMBID", DataRowVersion.Current, 0);
            paras[0].Value = KeyID;
            try { DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
            catch (SqlException error) { throw new System.Exception("删除数据的时候发生SQL错误：PMBID:" + KeyID.ToString(), error); }
        }
        /// <summary>
        /// Deletes by the object's PMBID, without looking at IsNewData and without removing the
        /// object from any list.
        /// </summary>
        public static void Del(Stock_ProvideMeterialBreed tmp)
        {
            Del(tmp.PMBID);
        }
        /// <summary>
        /// Static update of one record, also used by AddNew and Add right after an insert; it calls
        /// UpdateRedundanceData on the record first, so that method runs before any parameter is
        /// built.
        /// </summary>
        public static void Edit(Stock_ProvideMeterialBreed tmp)
        {            
            tmp.UpdateRedundanceData();

            string StoredProcedureName = "Update_Stock_ProvideMeterialBreed";
            if (tmp != null)
            {
                SqlParameter[] paras = new SqlParameter[22];
                paras[0] = new SqlParameter("@SupplyID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "SupplyID" , DataRowVersion.Current , 0);
                paras[0].Value = tmp.SupplyID;
                paras[1] = new SqlParameter("@MeterialBreedID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "MeterialBreedID" , DataRowVersion.Current , 0);
                paras[1].Value = tmp.MeterialBreedID;
                paras[2] = new SqlParameter("@R_ProviderID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_ProviderID" , DataRowVersion.Current , 0);
                paras[2].Value = tmp.R_ProviderID;
                paras[3] = new SqlParameter("@R_ProviderName" , SqlDbType.VarChar , 200);
                paras[3].Value = tmp.R_ProviderName;
                paras[4] = new SqlParameter("@R_ProviderCode" , SqlDbType.VarChar , 200);
                paras[4].Value = tmp.R_ProviderCode;
                paras[5] = new SqlParameter("@R_MeterialID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_MeterialID" , DataRowVersion.Current , 0);
                paras[5].Value = tmp.R_MeterialID;
                paras[6] = new SqlParameter("@R_MeterialName" , SqlDbType.VarChar , 200);
                paras[6].Value = tmp.R_MeterialName;
                paras[7] = new SqlParameter("@R_MeterialCode" , SqlDbType.VarChar , 200);
                paras[7].Value = tmp.R_MeterialCode;
                paras[8] = new SqlParameter("@R_MeterialTypeID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_MeterialTypeID" , DataRowVersion.Current , 0);
                paras[8].Value = tmp.R_MeterialTypeID;
                paras[9] = new SqlParameter("@R_MeterialTypeName" , SqlDbType.VarChar , 200);
                paras[9].Value = tmp.R_MeterialTypeName;
                paras[10] = new SqlParameter("@R_MeterialTypeCode" , SqlDbType.VarChar , 200);
                paras[10].Value = tmp.R_MeterialTypeCode;
                paras[11] = new SqlParameter("@R_IsTrunOverMeterial" , SqlDbType.Int);
                paras[11].Value = tmp.R_IsTrunOverMeterial;
                paras[12] = new SqlParameter("@R_FactoryName" , SqlDbType.VarChar , 200);
                paras[12].Value = tmp.R_FactoryName;
                paras[13] = new SqlParameter("@R_BreedName" , SqlDbType.VarChar , 200);
                paras[13].Value = tmp.R_BreedName;
                paras[14] = new SqlParameter("@R_FactoryID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "R_FactoryID" , DataRowVersion.Current , 0);
                paras[14].Value = tmp.R_FactoryID;
                paras[15] = new SqlParameter("@R_FactoryCode" , SqlDbType.VarChar , 200);
                paras[15].Value = tmp.R_FactoryCode;
                paras[16] = new SqlParameter("@R_MeterialUnit" , SqlDbType.VarChar , 200);
                paras[16].Value = tmp.R_MeterialUnit;
                paras[17] = new SqlParameter("@R_MeterialTypePY" , SqlDbType.VarChar , 200);
                paras[17].Value = tmp.R_MeterialTypePY;
                paras[18] = new SqlParameter("@R_MeterialPY" , SqlDbType.VarChar , 200);
                paras[18].Value = tmp.R_MeterialPY;
                paras[19] = new SqlParameter("@R_FactoryPY" , SqlDbType.VarChar , 200);
                paras[19].Value = tmp.R_FactoryPY;
                paras[20] = new SqlParameter("@R_BreedPY" , SqlDbType.VarChar , 200);
                paras[20].Value = tmp.R_BreedPY;
                paras[21] = new SqlParameter("@PMBID" , SqlDbType.Decimal , 18 , ParameterDirection.Input , true , (System.Byte) 18 , (System.Byte) 0 , "PMBID" , DataRowVersion.Current , 0);
                // The row is matched on PMBID, so the record must already carry its database key
                // for the update to reach it.
                paras[21].Value = tmp.PMBID.ToString();

                // The procedure's result set is ignored, and a SqlException is rethrown with the
                // PMBID in the message.
                try { DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
                catch (SqlException error) { throw new System.Exception("更新数据的时候发生错误：PMBID:" + tmp.PMBID.ToString(), error); }
            }
        }
        /// <summary>
        /// Static form of AddNew: it inserts a record flagged as new data, stores the returned key
        /// on it and then writes it again through Edit, without touching any instance list; a
        /// record not flagged as new is left untouched.
        /// </summary>
        public static void Add(Stock_ProvideMeterialBreed tmp)
        {
            string StoredProcedureName = "Insert_Stock_ProvideMeterialBreed";
            if (tmp.IsNewData == true)
            {
                DataSet resultData;
                SqlParameter[] paras = new SqlParameter[21];            
                paras[0] = new SqlParameter("@SupplyID" ,SqlDbType.Decimal ,18 ,ParameterDirection.Input ,true ,(System.Byte)18 ,(System.Byte)0 ,"SupplyID" ,DataRowVersion.Current ,0);
	            paras[0].Value = tmp.SupplyID ;
                paras[1] = new SqlParameter("@MeterialBreedID" ,SqlDbType.Decimal ,18 ,ParameterDirection.Input ,true ,(System.Byte)18 ,(System.Byte)0 ,"MeterialBreedID" ,DataRowVersion.Current ,0);
	            paras[1].Value = tmp.MeterialBreedID ;
                paras[2] = new SqlParameter("@R_ProviderID" ,SqlDbType.Decimal ,18 ,ParameterDirection.Input ,true ,(System.Byte)18 ,(System.Byte)0 ,"R_ProviderID" ,DataRowVersion.Current ,0);
	            paras[2].Value = tmp.R_ProviderID ;
                paras[3] = new SqlParameter("@R_ProviderName" ,SqlDbType.VarChar ,200);
	            paras[3].Value = tmp.R_ProviderName ;
                paras[4] = new SqlParameter("@R_ProviderCode" ,SqlDbType.VarChar ,200);
	            paras[4].Value = tmp.R_ProviderCode ;
                paras[5] = new SqlParameter("@R_MeterialID" ,SqlDbType.Decimal ,18 ,ParameterDirection.Input ,true ,(System.Byte)18 ,(System.Byte)0 ,"R_MeterialID" ,DataRowVersion.Current ,0);
	            paras[5].Value = tmp.R_MeterialID ;
                paras[6] = new SqlParameter("@R_MeterialName" ,SqlDbType.VarChar ,200);
	            paras[6].Value = tmp.R_MeterialName ;
                paras[7] = new SqlParameter("@R_MeterialCode" ,SqlDbType.VarChar ,200);
	            paras[7].Value = tmp.R_MeterialCode ;
                paras[8] = new SqlParameter("@R_MeterialTypeID" ,SqlDbType.Decimal ,18 ,ParameterDirection.Input ,true ,(System.Byte)18 ,(System.Byte)0 ,"R_MeterialTypeID" ,DataRowVersion.Current ,0);
	            paras[8].Value = tmp.R_MeterialTypeID ;
                paras[9] = new SqlParameter("@R_MeterialTypeName" ,SqlDbType.VarChar ,200);
	            paras[9].Value = tmp.R_MeterialTypeName ;
                paras[10] = new SqlParameter("@R_MeterialTypeCode" ,SqlDbType.VarChar ,200);
	            paras[10].Value = tmp.R_MeterialTypeCode ;
                paras[11] = new SqlParameter("@R_IsTrunOverMeterial" ,SqlDbType.Int);
	            paras[11].Value = tmp.R_IsTrunOverMeterial ;
                paras[12] = new SqlParameter("@R_FactoryName" ,SqlDbType.VarChar ,200);
	            paras[12].Value = tmp.R_FactoryName ;
                paras[13] = new SqlParameter("@R_BreedName" ,SqlDbType.VarChar ,200);
	            paras[13].Value = tmp.R_BreedName ;
                paras[14] = new SqlParameter("@R_FactoryID" ,SqlDbType.Decimal ,18 ,ParameterDirection.Input ,true ,(System.Byte)18 ,(System.Byte)0 ,"R_FactoryID" ,DataRowVersion.Current ,0);
	            paras[14].Value = tmp.R_FactoryID ;
                paras[15] = new SqlParameter("@R_FactoryCode" ,SqlDbType.VarChar ,200);
	            paras[15].Value = tmp.R_FactoryCode ;
                paras[16] = new SqlParameter("@R_MeterialUnit" ,SqlDbType.VarChar ,200);
	            paras[16].Value = tmp.R_MeterialUnit ;
                paras[17] = new SqlParameter("@R_MeterialTypePY" ,SqlDbType.VarChar ,200);
	            paras[17].Value = tmp.R_MeterialTypePY ;
                paras[18] = new SqlParameter("@R_MeterialPY" ,SqlDbType.VarChar ,200);
	            paras[18].Value = tmp.R_MeterialPY ;
                paras[19] = new SqlParameter("@R_FactoryPY" ,SqlDbType.VarChar ,200);
	            paras[19].Value = tmp.R_FactoryPY ;
                paras[20] = new SqlParameter("@R_BreedPY" ,SqlDbType.VarChar ,200);
	            paras[20].Value = tmp.R_BreedPY ;
                // Only SqlException is wrapped here; other exceptions from DBHelper propagate
                // unchanged.
                try { resultData = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), StoredProcedureName, paras); }
                catch (SqlException error) { throw new System.Exception("增加数据的时候发生错误：过程=" + StoredProcedureName, error); }
                if (null != resultData)
                {
                    if (resultData.Tables.Count > 0)
                    {
                        if (resultData.Tables[0].Rows.Count > 0)
                        {
                            // As in AddNew, the first cell of the first row becomes the record's
                            // PMBID and must parse as a decimal.
                            tmp.PMBID = decimal.Parse(resultData.Tables[0].Rows[0][0].ToString());
                        }
                        // This second write stores the values UpdateRedundanceData produces; it
                        // runs whenever a table came back, even an empty one, in which case it
                        // uses the PMBID the record already had.
                        Stock_ProvideMeterialBreedOP.Edit(tmp);
                    }
                }
            }
        }        

        #endregion

        #region 内部变量

        //内部变量
        private List<Stock_ProvideMeterialBreed> list = new List<Stock_ProvideMeterialBreed>();

        #endregion
    }
}
