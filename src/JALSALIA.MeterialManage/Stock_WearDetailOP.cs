/*
 * Stores and loads Stock_WearDetail entities through SQL Server, using DBHelper with the
 * connection string from Config for every call. Insert, update, delete and single or filtered
 * selects go through stored procedures. The paged read builds its count query and its page query
 * as SQL text. Instance methods work over one private list that acts as a working set: the GetData
 * overloads clear and refill it, AddNew and Remove keep it in step with the database, and
 * UpdateAll writes back every changed entry. Static methods do the same single-row work without
 * touching any list. Every insert is followed by Edit, so the full row is written again under the
 * new ItemID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Comm;
using System.Linq;
using System.Collections.Generic;
/// <summary>
///
///这个类是Stock_WearDetail的一个数据处理层，
///实现数据增加、插入、修改、批量修改、查询等操作
///
///增加静态方法，实现数据实体操作、数据列表操作
///
/// </summary>
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// Each instance owns its own working list, so two instances never see each other's loaded or
    /// added items; the static members share no state with any instance.
    /// </summary>
    public class Stock_WearDetailOP
    {
        /// <summary>
        /// The working set shared by GetData, AddNew, Remove and UpdateAll. Both GetData overloads
        /// clear it before refilling, so anything added through AddNew is dropped from it by the
        /// next GetData call.
        /// </summary>
        private List<Stock_WearDetail> list = new List<Stock_WearDetail>();
        /// <summary>
        /// Hands out the field itself, not a copy, so callers that add or remove items through this
        /// property change what UpdateAll will later write.
        /// </summary>
        public List<Stock_WearDetail> List
        {
            get { return list; }
        }
  	public Stock_WearDetailOP()
            {
            }
            /// <summary>
            /// Inserts a new entity and tracks it in the working list; an entity whose IsNewData is
            /// false is ignored entirely, with no list change and no database call.
            /// </summary>
            public  void AddNew(Stock_WearDetail tmp)
            {
                if (tmp.IsNewData)
                {
                    // The Contains check matters when UpdateAll calls this method for an item
                    // already in the list: skipping List.Add there keeps the foreach enumerator in
                    // UpdateAll valid, since adding during enumeration would throw
                    // InvalidOperationException.
                    if (!list.Contains(tmp)) list.Add(tmp);
                    string proName = "Insert_Stock_WearDetail";
                    
        			// Twenty input parameters with no ItemID and none of the money or difference
        			// columns that GetData reads back. Decimal quantities and prices are declared
        			// with precision 18 and scale 4; ID columns use scale 0. The trailing 0 in
        			// each constructor is only an initial value, replaced below.
        			SqlParameter[] sqlParams = new SqlParameter[20] {
        		      new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0),
                      new SqlParameter("@WearNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearNum",DataRowVersion.Current,0),
                      new SqlParameter("@PayNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PayNum",DataRowVersion.Current,0),
                      new SqlParameter("@WearPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearPrice",DataRowVersion.Current,0),
                      new SqlParameter("@PayPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PayPrice",DataRowVersion.Current,0),
                     new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0),
                      new SqlParameter("@R_MeterialName",SqlDbType.VarChar, 200),
                      new SqlParameter("@R_MeterialCode",SqlDbType.VarChar, 200),
                      new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
                      new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,0),
                      new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
                      new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar, 200),
                      new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar, 200),
                      new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,0),
                      new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar, 200),
                      new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar, 200),
                      new SqlParameter("@R_Unit",SqlDbType.VarChar, 200),
                     new SqlParameter("@R_Code",SqlDbType.VarChar, 200),
                     new SqlParameter("@R_ProjectName",SqlDbType.VarChar, 200),
                      new SqlParameter("@R_ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ProjectID",DataRowVersion.Current,0)
        		    };
                            // Indexes here must stay in step with the array order above; adding or
                            // reordering a parameter means renumbering these assignments as well.
                            sqlParams[0].Value = tmp.MeterialID;
                            sqlParams[1].Value = tmp.WearNum;
                            sqlParams[2].Value = tmp.PayNum;
                            sqlParams[3].Value = tmp.WearPrice;
                            sqlParams[4].Value = tmp.PayPrice;
                            sqlParams[5].Value = tmp.WearID;
                            sqlParams[6].Value = tmp.R_MeterialName;
                            sqlParams[7].Value = tmp.R_MeterialCode;
                            sqlParams[8].Value = tmp.R_IsTurnOverMeterial;
                            sqlParams[9].Value = tmp.R_LogicDepotID;
                            sqlParams[10].Value = tmp.R_PhyDepotID;
                            sqlParams[11].Value = tmp.R_LogincDepotName;
                            sqlParams[12].Value = tmp.R_PhyDepotName;
                            sqlParams[13].Value = tmp.R_MeterialTypeID;
                            sqlParams[14].Value = tmp.R_MeterialTypeName;
                            sqlParams[15].Value = tmp.R_MeterialTypeCode;
                            sqlParams[16].Value = tmp.R_Unit;
                            sqlParams[17].Value = tmp.R_Code;
                            sqlParams[18].Value = tmp.R_ProjectName;
                            sqlParams[19].Value = tmp.R_ProjectID;

                    DataSet ds = null;
                    try
                    {
                        // A new connection object is created for each call. The procedure is
                        // expected to return the new key as the first cell of its first result
                        // table.
                        ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
                    }
                    catch (SqlException ex)
                    {
                        // Only SqlException is wrapped with the procedure name. Any other
                        // exception, such as a connection failure of another type, passes through
                        // unchanged, and so does a FormatException from the key parse below.
                        throw new Exception("插入新数据时错误:过程" + proName, ex);
                    }
                    if (null != ds)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // The first column of the first row becomes the key, whatever its
                                // name. A returned cell holding 57 sets ItemID to 57. An empty
                                // table leaves ItemID as it was, and Edit still runs.
                                tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                            }
                            // Edit immediately rewrites all fields under the new ItemID, after
                            // calling UpdateRedundanceData. So one AddNew issues two procedure
                            // calls: insert, then update. If the procedure returns no table at
                            // all, this second call is skipped.
                            Edit(tmp);
                        }
                    }
                }
            }
            /// <summary>
            /// Writes back every tracked item whose IsChange flag is set; items with IsChange false
            /// are skipped without any database call.
            /// </summary>
            public  void UpdateAll()
            {
                foreach (Stock_WearDetail tmp in list)
                {
                    if (tmp.IsChange)
                    {
                        // An item is inserted only when it is both flagged new and still has no
                        // positive key. A new item that already has a key, for example one set by
                        // an earlier AddNew, goes down the update path instead.
                        if (tmp.IsNewData && tmp.ItemID <= 0)
                        {
                            // The item is already in the list, so AddNew inserts it and runs Edit
                            // without adding it to the list a second time.
                            this.AddNew(tmp);
                        }
                        else
                        {
                            // Runs before the parameters are filled, so whatever this call changes
                            // on the entity is what gets sent to the update procedure.
                            tmp.UpdateRedundanceData();
                            string proName = "Update_Stock_WearDetail";
        			        // Same twenty values as the insert, in the same order, plus ItemID as
        			        // the twenty-first parameter, which the update procedure uses to pick
        			        // the row.
        			        SqlParameter[] sqlParams = new SqlParameter[21] {
        				      new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0),
                              new SqlParameter("@WearNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearNum",DataRowVersion.Current,0),
                              new SqlParameter("@PayNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PayNum",DataRowVersion.Current,0),
                              new SqlParameter("@WearPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearPrice",DataRowVersion.Current,0),
                              new SqlParameter("@PayPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PayPrice",DataRowVersion.Current,0),
                              new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0),
                              new SqlParameter("@R_MeterialName",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_MeterialCode",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
                              new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,0),
                              new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
                              new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,0),
                              new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_Unit",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_Code",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_ProjectName",SqlDbType.VarChar, 200),
                              new SqlParameter("@R_ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ProjectID",DataRowVersion.Current,0),
                              new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)
        		            };
                                    sqlParams[0].Value = tmp.MeterialID;
                                    sqlParams[1].Value = tmp.WearNum;
                                    sqlParams[2].Value = tmp.PayNum;
                                    sqlParams[3].Value = tmp.WearPrice;
                                    sqlParams[4].Value = tmp.PayPrice;
                                    sqlParams[5].Value = tmp.WearID;
                                    sqlParams[6].Value = tmp.R_MeterialName;
                                    sqlParams[7].Value = tmp.R_MeterialCode;
                                    sqlParams[8].Value = tmp.R_IsTurnOverMeterial;
                                    sqlParams[9].Value = tmp.R_LogicDepotID;
                                    sqlParams[10].Value = tmp.R_PhyDepotID;
                                    sqlParams[11].Value = tmp.R_LogincDepotName;
                                    sqlParams[12].Value = tmp.R_PhyDepotName;
                                    sqlParams[13].Value = tmp.R_MeterialTypeID;
                                    sqlParams[14].Value = tmp.R_MeterialTypeName;
                                    sqlParams[15].Value = tmp.R_MeterialTypeCode;
                                    sqlParams[16].Value = tmp.R_Unit;
                                    sqlParams[17].Value = tmp.R_Code;
                                    sqlParams[18].Value = tmp.R_ProjectName;
                                    sqlParams[19].Value = tmp.R_ProjectID;
                                    // ItemID is assigned as its string form to a Decimal
                                    // parameter, and the provider converts it when the command
                                    // runs. For example, 57 becomes "57".
                                    sqlParams[20].Value =tmp.ItemID.ToString();
                            try
                            {
                                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
                            }
                            catch (SqlException ex)
                            {
                                // The first failing update ends the loop with this exception.
                                // Items earlier in the list have already been written, and later
                                // ones are not attempted.
                                throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ItemID, ex);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Loads all rows the stored procedure returns for a filter and replaces the working
            /// list with them.
            /// </summary>
            public  List<Stock_WearDetail> GetData(string Where)
            {
                string proName = "Select_Stock_WearDetail";
                SqlParameter[] sqlParams = new SqlParameter[1] {
                  new SqlParameter("@Where", SqlDbType.VarChar, 7000)
                };
                // The filter text is handed to the procedure as a VarChar(7000) parameter. How the
                // procedure applies it is decided on the server side.
                sqlParams[0].Value = Where;
                DataSet ds = null;
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
                }
                catch (SqlException ex)
                {
                    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, ex);
                }
                // Clearing happens only after the procedure call succeeds. If the call throws, the
                // list keeps its previous contents.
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
                                // Each column's text goes through Config.NullProcess with a type
                                // tag before parsing. This lets a null database value, which
                                // ToString renders as an empty string, reach decimal.Parse or
                                // int.Parse in a form they accept. The constructor receives the
                                // row's ItemID.
                                Stock_WearDetail tmp = new Stock_WearDetail(decimal.Parse(Config.NullProcess("decimal", dr["ItemID"].ToString())));
                                tmp.MeterialID = decimal.Parse(Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                                tmp.WearNum = decimal.Parse(Config.NullProcess("decimal", dr["WearNum"].ToString()));
                                tmp.PayNum = decimal.Parse(Config.NullProcess("decimal", dr["PayNum"].ToString()));
                                tmp.WearPrice = decimal.Parse(Config.NullProcess("decimal", dr["WearPrice"].ToString()));
                                tmp.PayPrice = decimal.Parse(Config.NullProcess("decimal", dr["PayPrice"].ToString()));
                                // WearMoney, PayMoney, DiffNum and DiffMoney are read back here
                                // but never sent by insert or update, so their values come from
                                // the database side.
                                tmp.WearMoney = decimal.Parse(Config.NullProcess("decimal", dr["WearMoney"].ToString()));
                                tmp.PayMoney = decimal.Parse(Config.NullProcess("decimal", dr["PayMoney"].ToString()));
                                tmp.DiffNum = decimal.Parse(Config.NullProcess("decimal", dr["DiffNum"].ToString()));
                                tmp.DiffMoney = decimal.Parse(Config.NullProcess("decimal", dr["DiffMoney"].ToString()));
                                tmp.WearID = decimal.Parse(Config.NullProcess("decimal", dr["WearID"].ToString()));
                                tmp.R_MeterialName = Config.NullProcess("string", dr["R_MeterialName"].ToString());
                                tmp.R_MeterialCode = Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                                tmp.R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString()));
                                tmp.R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", dr["R_LogicDepotID"].ToString()));
                                tmp.R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString()));
                                tmp.R_LogincDepotName = Config.NullProcess("string", dr["R_LogincDepotName"].ToString());
                                tmp.R_PhyDepotName = Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                                tmp.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                                tmp.R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                                tmp.R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                                tmp.R_Unit = Config.NullProcess("string", dr["R_Unit"].ToString());
                                tmp.R_Code = Config.NullProcess("string", dr["R_Code"].ToString());
                                tmp.R_ProjectName = Config.NullProcess("string", dr["R_ProjectName"].ToString());
                                tmp.R_ProjectID = decimal.Parse(Config.NullProcess("decimal", dr["R_ProjectID"].ToString()));
                                list.Add(tmp);
                             }
                        }
                    }
                }
                // Returns the same list object held in the field, so a later GetData call clears
                // and refills what this caller received.
                return list;
            }
            /// <summary>
            /// Reads one page with SQL built in code. It first counts the matching rows into
            /// TotalRecordCount, then clamps the page number, and finally selects the page with a
            /// TOP / NOT IN query.
            /// </summary>
            public  List<Stock_WearDetail> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
            {
                string orderbyString = "";
                if (null != OrderBy)
                {
                    // Double quotes are removed and whitespace trimmed before use. An OrderBy made
                    // only of quotes and spaces therefore counts as empty.
                    if (OrderBy.Replace("\"", "").Trim().Length > 0)
                    {
                        orderbyString = " Order by " + OrderBy.Replace("\"", "").Trim();
                    }
                    else
                    {
                       // An empty or null OrderBy falls back to ordering by ItemID, so the paging
                       // subquery and the outer query always share a definite order.
                       orderbyString = " Order by ItemID  ";
                    }
                }
                else
                {
                   orderbyString = " Order by ItemID  ";
                }
                string whereString = "";
                string whereString2 = "";
                if (null != Where)
                {
                    if (Where.Replace("\"", "").Trim().Length > 0)
                    {
                        // The "1=1 and" prefix lets the caller's condition be appended as is. The
                        // same prefixed text is reused below, both inside the paging subquery and
                        // as the outer filter.
                        whereString = "  1=1 and " + Where.Replace("\"", "").Trim();
                        whereString2 = "select count(*) from Stock_WearDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                    }
                    else
                    {
                        whereString = "";
                        // With no filter, the count covers the whole table and whereString stays
                        // empty, which selects the unfiltered query form further down.
                        whereString2 = "select count(*) from Stock_WearDetail  ";
                    }
                }
                else
                {
                    whereString = "";
                    whereString2 = "select count(*) from Stock_WearDetail  ";
                }
                DataSet ds = null;
                try
                {
                    // Unlike the stored procedure calls, both ReadData calls here catch every
                    // exception type. The wrapped message includes the full SQL text.
                    ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), whereString2);

                }
                catch (Exception ex)
                {
                    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" +whereString2, ex);
                }
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // TotalRecordCount is written only when the count query returns a row.
                            // Otherwise the caller's incoming value is kept and used for the page
                            // clamping below.
                            TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                    }
                }
                decimal tmpPageFrom = 0;
                // Non-positive inputs fall back to 10 rows per page and to page 1. Both values are
                // local copies, so the caller's arguments are not changed.
                if (PageSize <= 0)
                {
                    PageSize = 10;
                }
               if (PageIndex <= 0)
               {
                   PageIndex = 1;
               }
               // A page past the end is pulled back to the last page. With 25 rows, PageSize 10
               // and PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex becomes 2 + 1 = 3. With 30
               // rows and PageIndex 4, 30 % 10 = 0 gives PageIndex 3.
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
               // Rows to skip. For PageIndex 3 and PageSize 10 this is (3 - 1) * 10 = 20, so the
               // query returns rows 21 to 30 in sort order.
               tmpPageFrom = (PageIndex - 1) * PageSize;
               // When the count is 0, the clamp above sets PageIndex to 0 / PageSize = 0, so the
               // skip becomes -PageSize. Resetting it to 0 keeps the TOP clause in the subquery
               // non-negative.
               if (tmpPageFrom < 0)
               {
                   tmpPageFrom = 0;
               }
               if (whereString.Length == 0)
               {
                   // The page is the first PageSize rows, in the given order, whose ItemID is not
                   // among the first tmpPageFrom ItemIDs in that same order. For PageSize 10 and
                   // skip 20 this reads "select top 10 ... not in (select top 20 ItemID ...)".
                   whereString = "select top " + PageSize + " * from Stock_WearDetail where ItemID not in (select top " + tmpPageFrom + " ItemID from Stock_WearDetail " + orderbyString + " )  " + orderbyString + " ";
               }
               else
               {
                   // The filter appears twice: inside the subquery, so the skipped rows are
                   // counted among matching rows only, and again in parentheses on the outer
                   // query, so the page itself holds only matching rows.
                   whereString = "select top " + PageSize + " * from Stock_WearDetail where ItemID not in (select top " + tmpPageFrom + " ItemID from Stock_WearDetail where " + whereString + orderbyString + " ) and (" + whereString + ")" + orderbyString + " ";
               }
                try
                {
                    ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), whereString);
                }
                catch (Exception ex)
                {
                    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" +whereString, ex);
                }
                // Cleared only after the page query succeeds. A failure in either query leaves the
                // previous list contents in place.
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
                                // Same column mapping as the other GetData overload. The page
                                // query uses select *, so every column named here must exist in
                                // Stock_WearDetail.
                                Stock_WearDetail tmp = new Stock_WearDetail(decimal.Parse(Config.NullProcess("decimal", dr["ItemID"].ToString())));
                                tmp.MeterialID = decimal.Parse(Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                                tmp.WearNum = decimal.Parse(Config.NullProcess("decimal", dr["WearNum"].ToString()));
                                tmp.PayNum = decimal.Parse(Config.NullProcess("decimal", dr["PayNum"].ToString()));
                                tmp.WearPrice = decimal.Parse(Config.NullProcess("decimal", dr["WearPrice"].ToString()));
                                tmp.PayPrice = decimal.Parse(Config.NullProcess("decimal", dr["PayPrice"].ToString()));
                                tmp.WearMoney = decimal.Parse(Config.NullProcess("decimal", dr["WearMoney"].ToString()));
                                tmp.PayMoney = decimal.Parse(Config.NullProcess("decimal", dr["PayMoney"].ToString()));
                                tmp.DiffNum = decimal.Parse(Config.NullProcess("decimal", dr["DiffNum"].ToString()));
                                tmp.DiffMoney = decimal.Parse(Config.NullProcess("decimal", dr["DiffMoney"].ToString()));
                                tmp.WearID = decimal.Parse(Config.NullProcess("decimal", dr["WearID"].ToString()));
                                tmp.R_MeterialName = Config.NullProcess("string", dr["R_MeterialName"].ToString());
                                tmp.R_MeterialCode = Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                                tmp.R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString()));
                                tmp.R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", dr["R_LogicDepotID"].ToString()));
                                tmp.R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString()));
                                tmp.R_LogincDepotName = Config.NullProcess("string", dr["R_LogincDepotName"].ToString());
                                tmp.R_PhyDepotName = Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                                tmp.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                                tmp.R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                                tmp.R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                                tmp.R_Unit = Config.NullProcess("string", dr["R_Unit"].ToString());
                                tmp.R_Code = Config.NullProcess("string", dr["R_Code"].ToString());
                                tmp.R_ProjectName = Config.NullProcess("string", dr["R_ProjectName"].ToString());
                                tmp.R_ProjectID = decimal.Parse(Config.NullProcess("decimal", dr["R_ProjectID"].ToString()));
                                list.Add(tmp);
                             }
                        }
                    }
                }
                // Returns the shared working list, now holding at most PageSize entities.
                return list;
            }
            /// <summary>
            /// Removes the entity from the working list, and deletes its row only when it was
            /// loaded from or already saved to the database.
            /// </summary>
            public  void Remove(Stock_WearDetail tmp)
            {
                // The list removal happens before the delete call, so if the delete procedure
                // throws, the entity is already gone from the list while its row remains.
                list.Remove(tmp);
                // A new, unsaved entity has no row, so for it only the list removal takes place.
                if (!tmp.IsNewData)
                {
                    string proName = "Delete_Stock_WearDetail";
                    SqlParameter[] sqlParams = new SqlParameter[1] {
      				    new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)
      			    };
                        sqlParams[0].Value = tmp.ItemID;
                    try
                    {
                        DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
                    }
                    catch (SqlException ex)
                    {
                        throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID, ex);
                    }
                }
            }
            //打开数据集
            public static DataSet Open(string Where)
            {
                // Returns the raw result of the select procedure for a filter, without mapping
                // rows to entities and without touching any instance list.
                string proName = "Select_Stock_WearDetail";
                SqlParameter[] sqlParams = new SqlParameter[1] {
                new SqlParameter("@Where", SqlDbType.VarChar, 7000)
                };
                sqlParams[0].Value = Where;
                DataSet ds = null;
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
                }
                catch (SqlException ex)
                {
                    throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
                }
                // A null DataSet or one with no tables gives null. A DataSet whose first table is
                // empty is still returned, so callers must check row counts themselves.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        return ds;
                    }
                }
                return null;
            }

            //打开一个数据集
            public static Stock_WearDetail OpenOne(decimal KeyID)
            {
                // Loads a single entity by key through its own procedure. It returns null when no
                // table or no row comes back, and only the first row is used if several arrive.
                string proName = "SelectOne_Stock_WearDetail";
                SqlParameter[] sqlParams = new SqlParameter[1] {
                new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)
                };
                sqlParams[0].Value = KeyID;
                DataSet ds = null;
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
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
                            DataRow dr = ds.Tables[0].Rows[0];
                            // Same column mapping as GetData. A row whose key column is null
                            // becomes whatever value NullProcess yields for the "decimal" tag.
                            Stock_WearDetail tmp = new Stock_WearDetail(decimal.Parse(Config.NullProcess("decimal", dr["ItemID"].ToString())));
                            tmp.MeterialID = decimal.Parse(Config.NullProcess("decimal", dr["MeterialID"].ToString()));
                            tmp.WearNum = decimal.Parse(Config.NullProcess("decimal", dr["WearNum"].ToString()));
                            tmp.PayNum = decimal.Parse(Config.NullProcess("decimal", dr["PayNum"].ToString()));
                            tmp.WearPrice = decimal.Parse(Config.NullProcess("decimal", dr["WearPrice"].ToString()));
                            tmp.PayPrice = decimal.Parse(Config.NullProcess("decimal", dr["PayPrice"].ToString()));
                            tmp.WearMoney = decimal.Parse(Config.NullProcess("decimal", dr["WearMoney"].ToString()));
                            tmp.PayMoney = decimal.Parse(Config.NullProcess("decimal", dr["PayMoney"].ToString()));
                            tmp.DiffNum = decimal.Parse(Config.NullProcess("decimal", dr["DiffNum"].ToString()));
                            tmp.DiffMoney = decimal.Parse(Config.NullProcess("decimal", dr["DiffMoney"].ToString()));
                            tmp.WearID = decimal.Parse(Config.NullProcess("decimal", dr["WearID"].ToString()));
                            tmp.R_MeterialName = Config.NullProcess("string", dr["R_MeterialName"].ToString());
                            tmp.R_MeterialCode = Config.NullProcess("string", dr["R_MeterialCode"].ToString());
                            tmp.R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", dr["R_IsTurnOverMeterial"].ToString()));
                            tmp.R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", dr["R_LogicDepotID"].ToString()));
                            tmp.R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", dr["R_PhyDepotID"].ToString()));
                            tmp.R_LogincDepotName = Config.NullProcess("string", dr["R_LogincDepotName"].ToString());
                            tmp.R_PhyDepotName = Config.NullProcess("string", dr["R_PhyDepotName"].ToString());
                            tmp.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", dr["R_MeterialTypeID"].ToString()));
                            tmp.R_MeterialTypeName = Config.NullProcess("string", dr["R_MeterialTypeName"].ToString());
                            tmp.R_MeterialTypeCode = Config.NullProcess("string", dr["R_MeterialTypeCode"].ToString());
                            tmp.R_Unit = Config.NullProcess("string", dr["R_Unit"].ToString());
                            tmp.R_Code = Config.NullProcess("string", dr["R_Code"].ToString());
                            tmp.R_ProjectName = Config.NullProcess("string", dr["R_ProjectName"].ToString());
                            tmp.R_ProjectID = decimal.Parse(Config.NullProcess("decimal", dr["R_ProjectID"].ToString()));
                            return tmp;
                        }
                    }
                }
                return null;
            }

            //删除记录
            public static void Del(decimal KeyID)
            {
                // Deletes by key alone; no entity or list is involved. Only SqlException is
                // wrapped, with the key in the message.
                string proName = "Delete_Stock_WearDetail";
                SqlParameter[] sqlParams = new SqlParameter[1] {
      				new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)
      			};
                sqlParams[0].Value = KeyID;
                try
                {
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
                }
                catch (SqlException ex)
                {
                    throw new Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID.ToString(), ex);
                }
            }
            //删除记录
            public static void Del(Stock_WearDetail tmp)
            {
                // Uses only the entity's ItemID, so its IsNewData flag is not checked here, unlike
                // in Remove.
                Del(tmp.ItemID);
            }
            //编辑对象
            public static void Edit(Stock_WearDetail tmp)
            {
                // Rewrites every stored field of an existing row, matched by ItemID. Both insert
                // paths call it right after inserting.
                tmp.UpdateRedundanceData();
                string proName = "Update_Stock_WearDetail";
                if (tmp != null)
                {
                    // Same layout as the update in UpdateAll: twenty data values followed by
                    // ItemID, in the order the assignments below fill them.
                    SqlParameter[] sqlParams = new SqlParameter[21] {
                        new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0),
                        new SqlParameter("@WearNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearNum",DataRowVersion.Current,0),
                        new SqlParameter("@PayNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PayNum",DataRowVersion.Current,0),
                        new SqlParameter("@WearPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearPrice",DataRowVersion.Current,0),
                        new SqlParameter("@PayPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PayPrice",DataRowVersion.Current,0),
                       new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0),
                        new SqlParameter("@R_MeterialName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_MeterialCode",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
                        new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,0),
                        new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
                        new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,0),
                        new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_Unit",SqlDbType.VarChar, 200),
                       new SqlParameter("@R_Code",SqlDbType.VarChar, 200),
                       new SqlParameter("@R_ProjectName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ProjectID",DataRowVersion.Current,0),
                        new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)
                    };
                    sqlParams[0].Value = tmp.MeterialID;
                    sqlParams[1].Value = tmp.WearNum;
                    sqlParams[2].Value = tmp.PayNum;
                    sqlParams[3].Value = tmp.WearPrice;
                    sqlParams[4].Value = tmp.PayPrice;
                    sqlParams[5].Value = tmp.WearID;
                    sqlParams[6].Value = tmp.R_MeterialName;
                    sqlParams[7].Value = tmp.R_MeterialCode;
                    sqlParams[8].Value = tmp.R_IsTurnOverMeterial;
                    sqlParams[9].Value = tmp.R_LogicDepotID;
                    sqlParams[10].Value = tmp.R_PhyDepotID;
                    sqlParams[11].Value = tmp.R_LogincDepotName;
                    sqlParams[12].Value = tmp.R_PhyDepotName;
                    sqlParams[13].Value = tmp.R_MeterialTypeID;
                    sqlParams[14].Value = tmp.R_MeterialTypeName;
                    sqlParams[15].Value = tmp.R_MeterialTypeCode;
                    sqlParams[16].Value = tmp.R_Unit;
                    sqlParams[17].Value = tmp.R_Code;
                    sqlParams[18].Value = tmp.R_ProjectName;
                    sqlParams[19].Value = tmp.R_ProjectID;
                    // As in UpdateAll, ItemID goes in as a string and is converted by the provider
                    // for the Decimal parameter.
                    sqlParams[20].Value = tmp.ItemID.ToString();
                    try
                    {
                        DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
                    }
                    catch (SqlException ex)
                    {
                        throw new Exception("更新数据的时候发生错误：ItemID:" + tmp.ItemID.ToString(), ex);
                    }
                }
            }

            //增加对象
            public static void Add(Stock_WearDetail tmp)
            {
                // Static counterpart of AddNew. It inserts and then calls Edit, but keeps no list.
                // An entity whose IsNewData is false is skipped without any call.
                string proName = "Insert_Stock_WearDetail";
                if (tmp.IsNewData)
                {
                    SqlParameter[] sqlParams = new SqlParameter[20] {
                        new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0),
                        new SqlParameter("@WearNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearNum",DataRowVersion.Current,0),
                        new SqlParameter("@PayNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PayNum",DataRowVersion.Current,0),
                        new SqlParameter("@WearPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WearPrice",DataRowVersion.Current,0),
                        new SqlParameter("@PayPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PayPrice",DataRowVersion.Current,0),
                       new SqlParameter("@WearID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"WearID",DataRowVersion.Current,0),
                        new SqlParameter("@R_MeterialName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_MeterialCode",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
                        new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,0),
                        new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
                        new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,0),
                        new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_Unit",SqlDbType.VarChar, 200),
                       new SqlParameter("@R_Code",SqlDbType.VarChar, 200),
                       new SqlParameter("@R_ProjectName",SqlDbType.VarChar, 200),
                        new SqlParameter("@R_ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ProjectID",DataRowVersion.Current,0)

                    };
                    sqlParams[0].Value = tmp.MeterialID;
                    sqlParams[1].Value = tmp.WearNum;
                    sqlParams[2].Value = tmp.PayNum;
                    sqlParams[3].Value = tmp.WearPrice;
                    sqlParams[4].Value = tmp.PayPrice;
                    sqlParams[5].Value = tmp.WearID;
                    sqlParams[6].Value = tmp.R_MeterialName;
                    sqlParams[7].Value = tmp.R_MeterialCode;
                    sqlParams[8].Value = tmp.R_IsTurnOverMeterial;
                    sqlParams[9].Value = tmp.R_LogicDepotID;
                    sqlParams[10].Value = tmp.R_PhyDepotID;
                    sqlParams[11].Value = tmp.R_LogincDepotName;
                    sqlParams[12].Value = tmp.R_PhyDepotName;
                    sqlParams[13].Value = tmp.R_MeterialTypeID;
                    sqlParams[14].Value = tmp.R_MeterialTypeName;
                    sqlParams[15].Value = tmp.R_MeterialTypeCode;
                    sqlParams[16].Value = tmp.R_Unit;
                    sqlParams[17].Value = tmp.R_Code;
                    sqlParams[18].Value = tmp.R_ProjectName;
                    sqlParams[19].Value = tmp.R_ProjectID;
                    DataSet ds = null;
                    try
                    {
                        ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), proName, sqlParams);
                    }
                    catch (SqlException ex)
                    {
                        // The message carries the procedure name but no field values, and only
                        // SqlException is wrapped here.
                        throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_WearDetail" , ex);
                    }
                    if (null != ds)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // The new key is taken from the first cell of the first returned
                                // row, as in AddNew. For example, a returned 57 becomes ItemID 57.
                                tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                            }
                            // Edit runs whenever at least one table comes back, even an empty one.
                            // In that case the update uses the entity's previous ItemID.
                            Edit(tmp);
                        }
                    }
                }
            }
    }
}
