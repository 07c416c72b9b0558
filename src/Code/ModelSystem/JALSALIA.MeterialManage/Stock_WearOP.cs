/*
 * Reads and writes Stock_Wear records through the stored procedures Insert_, Update_, Delete_,
 * Select_ and SelectOne_Stock_Wear, plus two SQL text queries built in code for paged reading.
 * Instance members work on one shared List<Stock_Wear>: the GetData overloads clear and refill it
 * from result rows, AddNew appends and inserts, Remove drops and deletes, and UpdateAll walks it
 * and writes the changed items. The static members Open, OpenOne, Del, Add and Edit act on single
 * records or raw DataSets and never touch that list. An insert takes two round trips: the first
 * cell returned by the insert procedure becomes WearID, and Edit then sends the full record under
 * that key. Each call opens a connection through Comm.DBHelper.CreateDataConnection with the
 * configured connection string, and database errors are rethrown as plain Exceptions wrapping the
 * original, with the procedure name, filter or key in the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace JALSALIA.MeterialManage
{

	/// <summary>
	/// Holds no state besides the list below; the static members can be used without an instance.
	/// </summary>
	public class Stock_WearOP
	{
		/// <summary>
		/// The working set shared by GetData, AddNew, Remove and UpdateAll; both GetData overloads
		/// clear it, so items the caller added but has not saved are dropped on the next fetch.
		/// </summary>
		private List<Stock_Wear> list = new List<Stock_Wear>();
		/// <summary>
		/// Returns the live list, not a copy, so items a caller adds or removes here are the ones
		/// UpdateAll later iterates.
		/// </summary>
		public List<Stock_Wear> List 
		{
			get { return list; }
		}
		/// <summary>
		/// Does nothing at all, not even adding to the list, when tmp.IsNewData is false. The item
		/// is put in the list before the insert runs, so it stays in the list even if the database
		/// call throws.
		/// </summary>
		public void AddNew(Stock_Wear tmp)
		{
			if (tmp.IsNewData)
			{
                list.Add(tmp);
                string Updatestr = "Insert_Stock_Wear";
                // Values are assigned by index below, so this order and the assignments must
                // change together. Decimal parameters use precision 18 with scale 0 for ID columns
                // and scale 4 for money columns.
                SqlParameter[] parms = {new SqlParameter("@StockID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockID",DataRowVersion.Current,0),
new SqlParameter("@MeterialType",SqlDbType.Int),
new SqlParameter("@WearMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearMoney",DataRowVersion.Current,0),
new SqlParameter("@WearUnit",SqlDbType.VarChar,500),
new SqlParameter("@WearMember",SqlDbType.VarChar,500),
new SqlParameter("@CompensateMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"CompensateMoney",DataRowVersion.Current,0),
new SqlParameter("@WearReson",SqlDbType.VarChar,500),
new SqlParameter("@WearType",SqlDbType.VarChar,50),
new SqlParameter("@Code",SqlDbType.VarChar,50),
new SqlParameter("@Note",SqlDbType.VarChar,2000),
new SqlParameter("@ManagerID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ManagerID",DataRowVersion.Current,0),
new SqlParameter("@ProcessMember",SqlDbType.VarChar,500),
new SqlParameter("@DiffMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DiffMoney",DataRowVersion.Current,0),
new SqlParameter("@AccountID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"AccountID",DataRowVersion.Current,0),
new SqlParameter("@R_LogicDepotName",SqlDbType.VarChar,200),
new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
new SqlParameter("@R_MasterManagerID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MasterManagerID",DataRowVersion.Current,0),
new SqlParameter("@R_MasterManagerName",SqlDbType.VarChar,200),
new SqlParameter("@R_ManagerName",SqlDbType.VarChar,200),
new SqlParameter("@ProjectId",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ProjectId",DataRowVersion.Current,0),
new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
new SqlParameter("@State",SqlDbType.Int),
new SqlParameter("@OutWearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutWearID",DataRowVersion.Current,0),
new SqlParameter("@MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialTypeID",DataRowVersion.Current,0),
new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200)
                };
                // Index n here matches the n-th parameter declared above; inserting a parameter in
                // the middle shifts every later index.
                parms[0].Value = tmp.StockID;
parms[1].Value = tmp.MeterialType;
parms[2].Value = tmp.WearMoney;
parms[3].Value = tmp.WearUnit;
parms[4].Value = tmp.WearMember;
parms[5].Value = tmp.CompensateMoney;
parms[6].Value = tmp.WearReson;
parms[7].Value = tmp.WearType;
parms[8].Value = tmp.Code;
parms[9].Value = tmp.Note;
parms[10].Value = tmp.ManagerID;
parms[11].Value = tmp.ProcessMember;
parms[12].Value = tmp.DiffMoney;
parms[13].Value = tmp.AccountID;
parms[14].Value = tmp.R_LogicDepotName;
parms[15].Value = tmp.R_PhyDepotID;
parms[16].Value = tmp.R_PhyDepotName;
parms[17].Value = tmp.R_MasterManagerID;
parms[18].Value = tmp.R_MasterManagerName;
parms[19].Value = tmp.R_ManagerName;
parms[20].Value = tmp.ProjectId;
parms[21].Value = tmp.R_ProjectName;
parms[22].Value = tmp.State;
parms[23].Value = tmp.OutWearID;
parms[24].Value = tmp.MeterialTypeID;
parms[25].Value = tmp.R_MeterialTypeName;
parms[26].Value = tmp.R_MeterialTypeCode;
                DataSet ds;
                try
                {
                    // The insert procedure is expected to return the new key in the first column
                    // of the first row of its first result table.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Updatestr, parms);
                }
                 catch (SqlException SQLexp)
                 { throw new Exception("插入新数据时错误:过程" + Updatestr, SQLexp); }
               // With a null DataSet or no tables, WearID keeps its old value and Edit is skipped.
               // With a table but no rows, Edit still runs, using the unchanged WearID.
               if (null != ds)
                   if (ds.Tables.Count > 0)
                   {
                       if (ds.Tables[0].Rows.Count > 0)
                           tmp.WearID =decimal.Parse( ds.Tables[0].Rows[0][0].ToString());

                       // Sends the whole record again through Update_Stock_Wear, now keyed by the
                       // WearID just read back.
                       Edit(tmp);
                   }
            }
		}

		/// <summary>
		/// Writes only items whose IsChange is true. An exception stops the loop, so items earlier
		/// in the list are already written and later ones are not.
		/// </summary>
		public void UpdateAll()
		{
			foreach (Stock_Wear tmp in list)
			{
				// Unchanged items are skipped entirely, including new ones.
				if (tmp.IsChange)
				{
					// New items without a key yet go through the static Add (insert, then Edit). A
					// new item that already has a positive key, such as one AddNew has saved,
					// takes the update branch: WearID 0 inserts, WearID 42 updates row 42.
					if (tmp.IsNewData && tmp.WearID <= 0)
						Add(tmp);
					else
					{
                        // Called before the values are copied into parameters, so whatever it
                        // changes on tmp is what gets sent.
                        tmp.UpdateRedundanceData();
                        string Updatestr = "Update_Stock_Wear";
                        // The same 27 parameters as the insert, in the same order, plus @WearID at
                        // index 27 as the row key.
                        SqlParameter[] parms = {new SqlParameter("@StockID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockID",DataRowVersion.Current,0),
new SqlParameter("@MeterialType",SqlDbType.Int),
new SqlParameter("@WearMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearMoney",DataRowVersion.Current,0),
new SqlParameter("@WearUnit",SqlDbType.VarChar,500),
new SqlParameter("@WearMember",SqlDbType.VarChar,500),
new SqlParameter("@CompensateMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"CompensateMoney",DataRowVersion.Current,0),
new SqlParameter("@WearReson",SqlDbType.VarChar,500),
new SqlParameter("@WearType",SqlDbType.VarChar,50),
new SqlParameter("@Code",SqlDbType.VarChar,50),
new SqlParameter("@Note",SqlDbType.VarChar,2000),
new SqlParameter("@ManagerID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ManagerID",DataRowVersion.Current,0),
new SqlParameter("@ProcessMember",SqlDbType.VarChar,500),
new SqlParameter("@DiffMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DiffMoney",DataRowVersion.Current,0),
new SqlParameter("@AccountID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"AccountID",DataRowVersion.Current,0),
new SqlParameter("@R_LogicDepotName",SqlDbType.VarChar,200),
new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
new SqlParameter("@R_MasterManagerID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MasterManagerID",DataRowVersion.Current,0),
new SqlParameter("@R_MasterManagerName",SqlDbType.VarChar,200),
new SqlParameter("@R_ManagerName",SqlDbType.VarChar,200),
new SqlParameter("@ProjectId",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ProjectId",DataRowVersion.Current,0),
new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
new SqlParameter("@State",SqlDbType.Int),
new SqlParameter("@OutWearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutWearID",DataRowVersion.Current,0),
new SqlParameter("@MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialTypeID",DataRowVersion.Current,0),
new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0)
                }
              ;
                         parms[0].Value = tmp.StockID;
parms[1].Value = tmp.MeterialType;
parms[2].Value = tmp.WearMoney;
parms[3].Value = tmp.WearUnit;
parms[4].Value = tmp.WearMember;
parms[5].Value = tmp.CompensateMoney;
parms[6].Value = tmp.WearReson;
parms[7].Value = tmp.WearType;
parms[8].Value = tmp.Code;
parms[9].Value = tmp.Note;
parms[10].Value = tmp.ManagerID;
parms[11].Value = tmp.ProcessMember;
parms[12].Value = tmp.DiffMoney;
parms[13].Value = tmp.AccountID;
parms[14].Value = tmp.R_LogicDepotName;
parms[15].Value = tmp.R_PhyDepotID;
parms[16].Value = tmp.R_PhyDepotName;
parms[17].Value = tmp.R_MasterManagerID;
parms[18].Value = tmp.R_MasterManagerName;
parms[19].Value = tmp.R_ManagerName;
parms[20].Value = tmp.ProjectId;
parms[21].Value = tmp.R_ProjectName;
parms[22].Value = tmp.State;
parms[23].Value = tmp.OutWearID;
parms[24].Value = tmp.MeterialTypeID;
parms[25].Value = tmp.R_MeterialTypeName;
parms[26].Value = tmp.R_MeterialTypeCode;
// The key is assigned in its string form, e.g. 42 becomes "42", while the other decimal values are
// assigned as decimals.
parms[27].Value = tmp.WearID.ToString();
                try
                {
                    // Any DataSet returned by the update procedure is ignored.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Updatestr, parms);
                }
                catch (SqlException SQLexp)
                {
                    // Wraps only SqlException; other exception types pass through unchanged.
                    throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.WearID, SQLexp);
                }


					}
				}
			}
		}


		/// <summary>
		/// Passes Where unchanged to Select_Stock_Wear as a VarChar(7000); how the filter is
		/// applied is up to the procedure. Returns the shared list itself, so a list returned
		/// earlier changes with the next fetch.
		/// </summary>
		public List<Stock_Wear> GetData(string Where)
		{
            // The same procedure the static Open uses; this overload maps the rows into objects
            // instead of returning the DataSet.
            string FetchStr = "Select_Stock_Wear";
            SqlParameter[] parms =
                { 
                 new SqlParameter("@Where", SqlDbType.VarChar,7000)
                }
              ;
            // A null Where is set as the parameter value as it stands.
            parms[0].Value = Where;
            
            DataSet ds;
            try
            {
                // If this throws, the method exits before list.Clear below, so the previous
                // contents of the list remain.
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), FetchStr, parms);
            }
            catch (SqlException SQLexp)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, SQLexp);
            }

            // Cleared only after a successful call, so an empty result leaves an empty list rather
            // than stale items.
            list.Clear();
            if (null != ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        Stock_Wear tmp;
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each column passes through Comm.Config.NullProcess with a type tag
                            // ("decimal", "int" or "string") before parsing. Every column named
                            // here must be in the result, or the DataRow indexer throws.
                            tmp = new Stock_Wear(decimal.Parse(Comm.Config.NullProcess("decimal",dr["WearID"].ToString())));
tmp.StockID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["StockID"].ToString()));
tmp.MeterialType = int.Parse(Comm.Config.NullProcess("int",dr["MeterialType"].ToString()));
tmp.WearMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["WearMoney"].ToString()));
tmp.WearUnit = Comm.Config.NullProcess("string",dr["WearUnit"].ToString());
tmp.WearMember = Comm.Config.NullProcess("string",dr["WearMember"].ToString());
tmp.CompensateMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["CompensateMoney"].ToString()));
tmp.WearReson = Comm.Config.NullProcess("string",dr["WearReson"].ToString());
tmp.WearType = Comm.Config.NullProcess("string",dr["WearType"].ToString());
tmp.Code = Comm.Config.NullProcess("string",dr["Code"].ToString());
tmp.Note = Comm.Config.NullProcess("string",dr["Note"].ToString());
tmp.ManagerID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["ManagerID"].ToString()));
tmp.ProcessMember = Comm.Config.NullProcess("string",dr["ProcessMember"].ToString());
tmp.DiffMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["DiffMoney"].ToString()));
tmp.AccountID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["AccountID"].ToString()));
tmp.R_LogicDepotName = Comm.Config.NullProcess("string",dr["R_LogicDepotName"].ToString());
tmp.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_PhyDepotID"].ToString()));
tmp.R_PhyDepotName = Comm.Config.NullProcess("string",dr["R_PhyDepotName"].ToString());
tmp.R_MasterManagerID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_MasterManagerID"].ToString()));
tmp.R_MasterManagerName = Comm.Config.NullProcess("string",dr["R_MasterManagerName"].ToString());
tmp.R_ManagerName = Comm.Config.NullProcess("string",dr["R_ManagerName"].ToString());
tmp.ProjectId = decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProjectId"].ToString()));
tmp.R_ProjectName = Comm.Config.NullProcess("string",dr["R_ProjectName"].ToString());
tmp.State = int.Parse(Comm.Config.NullProcess("int",dr["State"].ToString()));
tmp.OutWearID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["OutWearID"].ToString()));
tmp.MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["MeterialTypeID"].ToString()));
tmp.R_MeterialTypeName = Comm.Config.NullProcess("string",dr["R_MeterialTypeName"].ToString());
tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString());

                            // Rows are appended in the order the procedure returned them.
                            list.Add(tmp);
                        }
                    }
            // Same reference as the List property.
            return list;
		}

        /// <summary>
        /// Paged read using SQL text built here. Double quotes are stripped from Where and OrderBy
        /// before they are spliced in. PageSize and PageIndex are adjusted locally only, and
        /// TotalRecordCount is written back through ref.
        /// </summary>
        public List<Stock_Wear> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // Null or blank OrderBy falls back to ordering by WearID; e.g. "\"Code desc\"" becomes
            // " Order by Code desc".
            string OrderStr = "";
            if (null != OrderBy)
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                    OrderStr = " Order by " + OrderBy.Replace("\"", "").Trim();
                else
                    OrderStr = " Order by WearID  ";
            else
                OrderStr = " Order by WearID  ";
            
			// For Where "State=1", wherestr becomes "  1=1 and State=1" and the count query
			// "select count(*) from Stock_Wear where 1=1 and State=1"; a null or blank Where
			// leaves wherestr empty and counts every row.
			string wherestr="";
			string totalrecordcountwhere;
			if (null!=Where)
				if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    wherestr = "  1=1 and " + Where.Replace("\"", "").Trim();
                    totalrecordcountwhere = "select count(*) from Stock_Wear where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    wherestr = ""; 
                    totalrecordcountwhere = "select count(*) from Stock_Wear  ";
                }
            else
            {
                wherestr = ""; 
                totalrecordcountwhere = "select count(*) from Stock_Wear  ";
            }

            
			//执行SQL获得总行数
            DataSet ds;
			// Runs the count as plain SQL text through ReadData, and wraps any Exception, not only
			// SqlException.
			try
			{ ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), totalrecordcountwhere); }
            catch (Exception SQLexp)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + totalrecordcountwhere, SQLexp);
            }
			// TotalRecordCount is assigned only when a row comes back; otherwise it keeps whatever
			// value the caller passed in.
			if (null!=ds)
				if (ds.Tables.Count>0)
					if (ds.Tables[0].Rows.Count>0)
						TotalRecordCount=int.Parse(ds.Tables[0].Rows[0][0].ToString());
			decimal before;
            // Non-positive page size defaults to 10 and non-positive page index to 1.
            if (PageSize <= 0)
                PageSize = 10;
            if (PageIndex <= 0)
                PageIndex = 1;
            // A page past the end is pulled back to the last page: total 25, size 10, index 5
            // gives 50 > 25 and 25 % 10 = 5, so index 3; total 30 gives index 3 exactly. With
            // total 0 the index becomes 0.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                if (TotalRecordCount % PageSize == 0)
                    PageIndex = TotalRecordCount / PageSize;
                else
                    PageIndex = TotalRecordCount / PageSize + 1;
            }
			// Number of rows to skip, e.g. index 3 and size 10 give 20. With index 0 from an empty
			// total this is -10, which the next check raises to 0.
			before = ((PageIndex - 1) * PageSize);
			if (before < 0)
				before = 0;
			// Skips the first `before` keys in the chosen order with a NOT IN subquery and takes
			// the next PageSize rows in the same order. With a filter, the same wherestr text
			// filters both the subquery and the outer query. Example without filter: size 10,
			// before 20 gives "select top 10 * from Stock_Wear where WearID not in (select top 20
			// WearID from Stock_Wear  Order by WearID  )   Order by WearID  ".
			if (wherestr.Length == 0)
				wherestr = "select top " + PageSize + " * from Stock_Wear where WearID not in (select top " + before + " WearID from Stock_Wear "+OrderStr+" )  "+OrderStr+" ";
			else
				wherestr = "select top " + PageSize + " * from Stock_Wear where WearID not in (select top " + before + " WearID from Stock_Wear where " + wherestr + OrderStr + " ) and (" + wherestr + ")" +OrderStr+ " ";
			
			//执行SQL获得数据
			try
			{ ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), wherestr); }
            catch (Exception SQLexp)
            {
                // The message carries the full generated SQL text rather than only the caller's
                // filter.
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + wherestr, SQLexp);
            }

            // As in the other overload, the list is cleared only after the query has succeeded.
            list.Clear();
			// A null DataSet, no tables or no rows all leave the list empty.
			if (null!=ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The query selects *, so the column names read below must match the
                        // table's own columns.
                        DataTable dt = ds.Tables[0];
                        Stock_Wear tmp;
                        // Rows arrive in the OrderBy order used to build the page.
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Same column-to-property mapping as the unpaged GetData; changes to
                            // one must be mirrored in the other and in OpenOne.
                            tmp = new Stock_Wear(decimal.Parse(Comm.Config.NullProcess("decimal",dr["WearID"].ToString())));
tmp.StockID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["StockID"].ToString()));
tmp.MeterialType = int.Parse(Comm.Config.NullProcess("int",dr["MeterialType"].ToString()));
tmp.WearMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["WearMoney"].ToString()));
tmp.WearUnit = Comm.Config.NullProcess("string",dr["WearUnit"].ToString());
tmp.WearMember = Comm.Config.NullProcess("string",dr["WearMember"].ToString());
tmp.CompensateMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["CompensateMoney"].ToString()));
tmp.WearReson = Comm.Config.NullProcess("string",dr["WearReson"].ToString());
tmp.WearType = Comm.Config.NullProcess("string",dr["WearType"].ToString());
tmp.Code = Comm.Config.NullProcess("string",dr["Code"].ToString());
tmp.Note = Comm.Config.NullProcess("string",dr["Note"].ToString());
tmp.ManagerID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["ManagerID"].ToString()));
tmp.ProcessMember = Comm.Config.NullProcess("string",dr["ProcessMember"].ToString());
tmp.DiffMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["DiffMoney"].ToString()));
tmp.AccountID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["AccountID"].ToString()));
tmp.R_LogicDepotName = Comm.Config.NullProcess("string",dr["R_LogicDepotName"].ToString());
tmp.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_PhyDepotID"].ToString()));
tmp.R_PhyDepotName = Comm.Config.NullProcess("string",dr["R_PhyDepotName"].ToString());
tmp.R_MasterManagerID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_MasterManagerID"].ToString()));
tmp.R_MasterManagerName = Comm.Config.NullProcess("string",dr["R_MasterManagerName"].ToString());
tmp.R_ManagerName = Comm.Config.NullProcess("string",dr["R_ManagerName"].ToString());
tmp.ProjectId = decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProjectId"].ToString()));
tmp.R_ProjectName = Comm.Config.NullProcess("string",dr["R_ProjectName"].ToString());
tmp.State = int.Parse(Comm.Config.NullProcess("int",dr["State"].ToString()));
tmp.OutWearID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["OutWearID"].ToString()));
tmp.MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["MeterialTypeID"].ToString()));
tmp.R_MeterialTypeName = Comm.Config.NullProcess("string",dr["R_MeterialTypeName"].ToString());
tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString());
                          // Appended in page order.
                          list.Add(tmp);
                        }
                    }
			// Returns the shared list, now holding at most PageSize rows.
			return list;
		}


		/// <summary>
		/// Drops tmp from the list first, then deletes its row only when it is not new data; a new
		/// item is only removed from memory. If the delete throws, the item is already gone from
		/// the list.
		/// </summary>
		public void Remove(Stock_Wear tmp)
		{
			list.Remove(tmp);
			if (!tmp.IsNewData)
			{
                // The same procedure the static Del uses.
                string Delstr = "Delete_Stock_Wear";
                SqlParameter[] parms = {new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0)
                }
              ;
                // Deletes by key alone; no other column takes part.
                parms[0].Value = tmp.WearID;
                try
                {
                    // Any DataSet returned by the delete is ignored.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Delstr, parms);
                }
                catch (SqlException SQLexp)
                {
                    // The message includes the key that failed.
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.WearID, SQLexp);
                }
			}
		}

 /// <summary>
 /// Returns the raw DataSet from Select_Stock_Wear without mapping rows or touching any list. The
 /// result can hold a table with zero rows; null comes back only when there is no DataSet or it has
 /// no tables.
 /// </summary>
 public static DataSet Open(string Where)
 {
            string FetchStr = "Select_Stock_Wear";
            SqlParameter[] parms =
                { 
                 new SqlParameter("@Where", SqlDbType.VarChar,7000)
                }
              ;
            // The filter text goes to the procedure unchanged, as in the unpaged GetData.
            parms[0].Value = Where;
            
            DataSet ds;
            try
            {
                // The connection is created from the configured string on each call.
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), FetchStr, parms);
            }
            catch (SqlException SQLexp)
            {
                // Wraps only SqlException, with the filter in the message.
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, SQLexp);
            }

            
            // Callers must check for null before reading Tables.
            if (null != ds)
                if (ds.Tables.Count > 0)
                    return ds;
            return null;
}

		/// <summary>
		/// Fetches one record by key through SelectOne_Stock_Wear and maps it to a new Stock_Wear,
		/// independent of any list.
		/// </summary>
		public static Stock_Wear OpenOne( decimal KeyID)
		{
            // The key is passed as a decimal parameter with scale 0, like the other ID parameters.
            string FetchStr = "SelectOne_Stock_Wear";
            SqlParameter[] parms =
                { 
                 new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0)}
              ;
            // Assigned as a decimal, unlike the string form used for @WearID in the updates.
            parms[0].Value = KeyID;
            
            DataSet ds;
            try
            {
                // A SqlException from the call is wrapped below with the key in its message.
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), FetchStr, parms);
            }
            catch (SqlException SQLexp)
            {
                // The message includes the requested key.
                throw new Exception("打开一个数据时发生错误：WearID:" + KeyID.ToString(), SQLexp);
            }

            
            // Returns null when nothing comes back; callers must test for null.
            if (null != ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is used; any further rows are ignored.
                        DataRow dr = ds.Tables[0].Rows[0];
                        // Same column mapping as GetData, written as an object initializer; the
                        // WearID column, not the KeyID argument, becomes the object's key.
                        return new Stock_Wear(decimal.Parse(Comm.Config.NullProcess("decimal",dr["WearID"].ToString()))){StockID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["StockID"].ToString())),MeterialType = int.Parse(Comm.Config.NullProcess("int",dr["MeterialType"].ToString())),WearMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["WearMoney"].ToString())),WearUnit = Comm.Config.NullProcess("string",dr["WearUnit"].ToString()),WearMember = Comm.Config.NullProcess("string",dr["WearMember"].ToString()),CompensateMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["CompensateMoney"].ToString())),WearReson = Comm.Config.NullProcess("string",dr["WearReson"].ToString()),WearType = Comm.Config.NullProcess("string",dr["WearType"].ToString()),Code = Comm.Config.NullProcess("string",dr["Code"].ToString()),Note = Comm.Config.NullProcess("string",dr["Note"].ToString()),ManagerID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["ManagerID"].ToString())),ProcessMember = Comm.Config.NullProcess("string",dr["ProcessMember"].ToString()),DiffMoney = decimal.Parse(Comm.Config.NullProcess("decimal",dr["DiffMoney"].ToString())),AccountID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["AccountID"].ToString())),R_LogicDepotName = Comm.Config.NullProcess("string",dr["R_LogicDepotName"].ToString()),R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_PhyDepotID"].ToString())),R_PhyDepotName = Comm.Config.NullProcess("string",dr["R_PhyDepotName"].ToString()),R_MasterManagerID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_MasterManagerID"].ToString())),R_MasterManagerName = Comm.Config.NullProcess("string",dr["R_MasterManagerName"].ToString()),R_ManagerName = Comm.Config.NullProcess("string",dr["R_ManagerName"].ToString()),ProjectId = decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProjectId"].ToString())),R_ProjectName = Comm.Config.NullProcess("string",dr["R_ProjectName"].ToString()),State = int.Parse(Comm.Config.NullProcess("int",dr["State"].ToString())),OutWearID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["OutWearID"].ToString())),MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal",dr["MeterialTypeID"].ToString())),R_MeterialTypeName = Comm.Config.NullProcess("string",dr["R_MeterialTypeName"].ToString()),R_MeterialTypeCode = Comm.Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString())};
                    }
			// Reached when the DataSet is null, has no tables or has no rows.
			return null;
		}


 

/// <summary>
/// Deletes a row by key with no list involved and no check whether the record exists.
/// </summary>
public static void Del( decimal KeyID)
{
     
            // Same procedure and parameter shape as Remove.
            string Delstr = "Delete_Stock_Wear";
                SqlParameter[] parms = {new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0)
                }
              ;
                // A key of zero or below is still sent; whether it matches any row depends on the
                // procedure.
                parms[0].Value = KeyID;
                try
                {
                    // Any returned DataSet is ignored.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Delstr, parms);
                }
                catch (SqlException SQLexp)
                {
                    // The message includes the key that failed.
                    throw new Exception("删除数据的时候发生SQL错误：WearID:" + KeyID.ToString(), SQLexp);
                }

}

/// <summary>
/// Unlike Remove, it does not check IsNewData and does not touch any list, so a record not yet
/// inserted still causes a delete call with its current WearID.
/// </summary>
public static void Del(Stock_Wear tmp)
{
    // Delegates to the key overload above.
    Del(tmp.WearID);
}

/// <summary>
/// Sends every field of tmp through Update_Stock_Wear keyed by WearID without consulting IsChange
/// or IsNewData. AddNew and Add call it right after inserting, so they write the full record twice.
/// </summary>
public static void Edit(Stock_Wear tmp)
{
    // Runs before the parameters are filled, so values it sets on tmp are included in the update.
    tmp.UpdateRedundanceData();
            // The same procedure UpdateAll uses for changed items.
            string Updatestr = "Update_Stock_Wear";
            if (null != tmp)
            {
                // Same 28 parameters in the same order as the update in UpdateAll; both lists must
                // stay in step with the procedure.
                SqlParameter[] parms = {new SqlParameter("@StockID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockID",DataRowVersion.Current,0),
new SqlParameter("@MeterialType",SqlDbType.Int),
new SqlParameter("@WearMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearMoney",DataRowVersion.Current,0),
new SqlParameter("@WearUnit",SqlDbType.VarChar,500),
new SqlParameter("@WearMember",SqlDbType.VarChar,500),
new SqlParameter("@CompensateMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"CompensateMoney",DataRowVersion.Current,0),
new SqlParameter("@WearReson",SqlDbType.VarChar,500),
new SqlParameter("@WearType",SqlDbType.VarChar,50),
new SqlParameter("@Code",SqlDbType.VarChar,50),
new SqlParameter("@Note",SqlDbType.VarChar,2000),
new SqlParameter("@ManagerID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ManagerID",DataRowVersion.Current,0),
new SqlParameter("@ProcessMember",SqlDbType.VarChar,500),
new SqlParameter("@DiffMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DiffMoney",DataRowVersion.Current,0),
new SqlParameter("@AccountID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"AccountID",DataRowVersion.Current,0),
new SqlParameter("@R_LogicDepotName",SqlDbType.VarChar,200),
new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
new SqlParameter("@R_MasterManagerID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MasterManagerID",DataRowVersion.Current,0),
new SqlParameter("@R_MasterManagerName",SqlDbType.VarChar,200),
new SqlParameter("@R_ManagerName",SqlDbType.VarChar,200),
new SqlParameter("@ProjectId",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ProjectId",DataRowVersion.Current,0),
new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
new SqlParameter("@State",SqlDbType.Int),
new SqlParameter("@OutWearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutWearID",DataRowVersion.Current,0),
new SqlParameter("@MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialTypeID",DataRowVersion.Current,0),
new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0)
                }
              // Indices 0 to 26 carry the record's fields; index 27 is the row key.
              ;parms[0].Value = tmp.StockID;
parms[1].Value = tmp.MeterialType;
parms[2].Value = tmp.WearMoney;
parms[3].Value = tmp.WearUnit;
parms[4].Value = tmp.WearMember;
parms[5].Value = tmp.CompensateMoney;
parms[6].Value = tmp.WearReson;
parms[7].Value = tmp.WearType;
parms[8].Value = tmp.Code;
parms[9].Value = tmp.Note;
parms[10].Value = tmp.ManagerID;
parms[11].Value = tmp.ProcessMember;
parms[12].Value = tmp.DiffMoney;
parms[13].Value = tmp.AccountID;
parms[14].Value = tmp.R_LogicDepotName;
parms[15].Value = tmp.R_PhyDepotID;
parms[16].Value = tmp.R_PhyDepotName;
parms[17].Value = tmp.R_MasterManagerID;
parms[18].Value = tmp.R_MasterManagerName;
parms[19].Value = tmp.R_ManagerName;
parms[20].Value = tmp.ProjectId;
parms[21].Value = tmp.R_ProjectName;
parms[22].Value = tmp.State;
parms[23].Value = tmp.OutWearID;
parms[24].Value = tmp.MeterialTypeID;
parms[25].Value = tmp.R_MeterialTypeName;
parms[26].Value = tmp.R_MeterialTypeCode;
// The key is assigned in its string form, as in UpdateAll.
parms[27].Value = tmp.WearID.ToString();
                try
                {
                    // Any returned DataSet is ignored.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Updatestr, parms);
                }
                catch (SqlException SQLexp)
                {
                    // Wraps only SqlException.
                    throw new Exception("更新数据的时候发生错误：WearID:" + tmp.WearID.ToString(), SQLexp);
                }
            }
}

/// <summary>
/// Static insert used by UpdateAll. Skips records whose IsNewData is false and adds nothing to any
/// list; otherwise it inserts, stores the returned key in tmp.WearID and then calls Edit.
/// </summary>
public static void Add(Stock_Wear tmp)
{
    // The same procedure AddNew uses; its name also appears in the error message below.
    string Addstr = "Insert_Stock_Wear";
			// Existing records are left untouched; this method never updates them.
			if (tmp.IsNewData)
			{
                 // Same 27 insert parameters as AddNew, in the same order.
                 SqlParameter[] parms = {new SqlParameter("@StockID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockID",DataRowVersion.Current,0),
new SqlParameter("@MeterialType",SqlDbType.Int),
new SqlParameter("@WearMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearMoney",DataRowVersion.Current,0),
new SqlParameter("@WearUnit",SqlDbType.VarChar,500),
new SqlParameter("@WearMember",SqlDbType.VarChar,500),
new SqlParameter("@CompensateMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"CompensateMoney",DataRowVersion.Current,0),
new SqlParameter("@WearReson",SqlDbType.VarChar,500),
new SqlParameter("@WearType",SqlDbType.VarChar,50),
new SqlParameter("@Code",SqlDbType.VarChar,50),
new SqlParameter("@Note",SqlDbType.VarChar,2000),
new SqlParameter("@ManagerID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ManagerID",DataRowVersion.Current,0),
new SqlParameter("@ProcessMember",SqlDbType.VarChar,500),
new SqlParameter("@DiffMoney",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DiffMoney",DataRowVersion.Current,0),
new SqlParameter("@AccountID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"AccountID",DataRowVersion.Current,0),
new SqlParameter("@R_LogicDepotName",SqlDbType.VarChar,200),
new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
new SqlParameter("@R_MasterManagerID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MasterManagerID",DataRowVersion.Current,0),
new SqlParameter("@R_MasterManagerName",SqlDbType.VarChar,200),
new SqlParameter("@R_ManagerName",SqlDbType.VarChar,200),
new SqlParameter("@ProjectId",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ProjectId",DataRowVersion.Current,0),
new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
new SqlParameter("@State",SqlDbType.Int),
new SqlParameter("@OutWearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutWearID",DataRowVersion.Current,0),
new SqlParameter("@MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialTypeID",DataRowVersion.Current,0),
new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200)
};
                 // The order matches the parameter array above.
                 parms[0].Value = tmp.StockID;
parms[1].Value = tmp.MeterialType;
parms[2].Value = tmp.WearMoney;
parms[3].Value = tmp.WearUnit;
parms[4].Value = tmp.WearMember;
parms[5].Value = tmp.CompensateMoney;
parms[6].Value = tmp.WearReson;
parms[7].Value = tmp.WearType;
parms[8].Value = tmp.Code;
parms[9].Value = tmp.Note;
parms[10].Value = tmp.ManagerID;
parms[11].Value = tmp.ProcessMember;
parms[12].Value = tmp.DiffMoney;
parms[13].Value = tmp.AccountID;
parms[14].Value = tmp.R_LogicDepotName;
parms[15].Value = tmp.R_PhyDepotID;
parms[16].Value = tmp.R_PhyDepotName;
parms[17].Value = tmp.R_MasterManagerID;
parms[18].Value = tmp.R_MasterManagerName;
parms[19].Value = tmp.R_ManagerName;
parms[20].Value = tmp.ProjectId;
parms[21].Value = tmp.R_ProjectName;
parms[22].Value = tmp.State;
parms[23].Value = tmp.OutWearID;
parms[24].Value = tmp.MeterialTypeID;
parms[25].Value = tmp.R_MeterialTypeName;
parms[26].Value = tmp.R_MeterialTypeCode;
                // Holds the insert result, which carries the new key.
                DataSet ds;
                try
                {
                    // The new key is expected in the first cell of the first table returned.
                    ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Addstr, parms);
                }
                 catch (SqlException SQLexp)
                 { throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_Wear", SQLexp); }
               // No DataSet or no tables: WearID stays as it was and Edit is skipped. A table with
               // no rows still leads to Edit with the old WearID.
               if (null != ds)
                   if (ds.Tables.Count > 0)
                   {
                       if (ds.Tables[0].Rows.Count > 0)
                           tmp.WearID =decimal.Parse( ds.Tables[0].Rows[0][0].ToString());

                       // After a successful insert the key is set, so this update targets the row
                       // just created.
                       Edit(tmp);
                   }
            }
}

	} // END Class

} // END Namespace
