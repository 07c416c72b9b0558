/*
 * Keeps an in-memory list of Stock_ProviderDetail entities and copies them to and from the
 * Stock_ProviderDetail table. Inserts, updates, deletes and single-row reads go through stored
 * procedures run by DBHelper on the JALSALIA connection string. The two GetData queries are built
 * from SQL text. The instance members share the one list field: GetData clears and refills it,
 * AddNew and Remove change it, and UpdateAll walks it to write back entities marked changed. The
 * static members work on single entities and do not touch any list. Every insert is followed by an
 * Edit of the same entity, so a new row is written twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Comm;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 表Stock_ProviderDetail操作辅助类
    /// </summary>
    public class Stock_ProviderDetailOP
    {
        /// <summary>
        /// Backing store for every instance method. Each GetData call clears this same object and
        /// returns it, so a list returned earlier changes when GetData runs again.
        /// </summary>
        List<Stock_ProviderDetail> list = new List<Stock_ProviderDetail>();
                /// <summary>
                /// Exposes the live list rather than a copy, so adding or removing through it skips
                /// the database calls that AddNew and Remove make.
                /// </summary>
                public List<Stock_ProviderDetail> List 
        { 
            get
            {
								    
                return list;
								
				
            }
            
        }

        /// <summary>
        /// 添加到集合
        /// </summary>
        /// <param name="tmp"></param>
        public void AddNew(Stock_ProviderDetail tmp)
        {
            // Only entities flagged as new are taken; anything else is ignored, and it is neither
            // listed nor written.
            if (tmp.IsNewData)
            {
                                // The entity joins the list before the insert runs, so it stays in
                                // the list even if the insert below throws.
                                list.Add(tmp);
								
								string sqlstr = "Insert_Stock_ProviderDetail";
				DataSet ds;
				// Seventeen parameters: every column except ItemID, which the insert procedure is
				// expected to hand back in its result.
				SqlParameter[] sp = new SqlParameter[17];

				// ID columns are sent as decimal(18,0); the two money columns below use scale 4,
				// so for example 12.34567 is sent at four decimal places.
				sp[0] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"ProviderID", DataRowVersion.Current, 0);
				sp[0].Value = tmp.ProviderID;
				sp[1] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"AccountID", DataRowVersion.Current, 0);
				sp[1].Value = tmp.AccountID;
				sp[2] = new SqlParameter("@MoneyByMonth", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 4, 
					"MoneyByMonth", DataRowVersion.Current, 0);
				sp[2].Value = tmp.MoneyByMonth;
				sp[3] = new SqlParameter("@TotalMoney", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 4, 
					"TotalMoney", DataRowVersion.Current, 0);
				sp[3].Value = tmp.TotalMoney;
				sp[4] = new SqlParameter("@R_AccountYear", SqlDbType.Int);
				sp[4].Value = tmp.R_AccountYear;
				sp[5] = new SqlParameter("@R_AccountMonth", SqlDbType.Int);
				sp[5].Value = tmp.R_AccountMonth;
				sp[6] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
				sp[6].Value = tmp.R_ProviderName;
				sp[7] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
				sp[7].Value = tmp.R_ProviderCode;
				sp[8] = new SqlParameter("@R_LinkManName", SqlDbType.VarChar, 200);
				sp[8].Value = tmp.R_LinkManName;
				sp[9] = new SqlParameter("@R_LinkManTel", SqlDbType.VarChar, 200);
				sp[9].Value = tmp.R_LinkManTel;
				sp[10] = new SqlParameter("@R_LinkManID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"R_LinkManID", DataRowVersion.Current, 0);
				sp[10].Value = tmp.R_LinkManID;
				sp[11] = new SqlParameter("@StockID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"StockID", DataRowVersion.Current, 0);
				sp[11].Value = tmp.StockID;
				sp[12] = new SqlParameter("@R_StockName", SqlDbType.VarChar, 200);
				sp[12].Value = tmp.R_StockName;
				sp[13] = new SqlParameter("@R_StockCode", SqlDbType.VarChar, 200);
				sp[13].Value = tmp.R_StockCode;
				sp[14] = new SqlParameter("@R_PhysicsName", SqlDbType.VarChar, 200);
				sp[14].Value = tmp.R_PhysicsName;
				sp[15] = new SqlParameter("@R_PhysicsID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"R_PhysicsID", DataRowVersion.Current, 0);
				sp[15].Value = tmp.R_PhysicsID;
				sp[16] = new SqlParameter("@R_PhysicsCode", SqlDbType.VarChar, 200);
				sp[16].Value = tmp.R_PhysicsCode;
		
				// Only SqlException is wrapped with the procedure name; any other exception from
				// the connection or the call propagates as it is.
				try
				{
					ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlstr, sp);
				}
				catch (SqlException ex)
				{
					throw new Exception("插入新数据时错误:过程" + sqlstr, ex);
				}
				// The new key is read as the first column of the first row of the first table; if
				// no row comes back, ItemID keeps its earlier value.
				if (null != ds)
				{
					if (ds.Tables.Count > 0)
					{
						if (ds.Tables[0].Rows.Count > 0)
						{
							tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
							
							
						}
                        // Runs whenever a table came back, even without a row, and immediately
                        // rewrites the row just inserted using the current ItemID.
                        Edit(tmp); //自动更新id  
					}
				}
			}
		}


        /// <summary>
        /// 更新集合全部数据
        /// </summary>
        public void UpdateAll()
        {
            // Walks the shared list in order and opens one connection per changed entity; a
            // failure throws out of the loop, leaving later entities unsaved.
            foreach (Stock_ProviderDetail tmp in list)
            {
                
                // Entities not marked changed are skipped entirely.
                if (tmp.IsChange)
                {
                    // A new entity with no positive key yet is inserted through Add, not updated.
                    // For example, ItemID 0 goes to Add, while ItemID 5 with IsNewData still set
                    // falls through to the update.
                    if (tmp.IsNewData && tmp.ItemID <= 0)
                    {
                        Add(tmp);
                        continue;
                    }

                 // Called before the parameters are filled, so the values sent below are those
                 // present after this call.
                 tmp.UpdateRedundanceData();
					string sqlstr = "Update_Stock_ProviderDetail";
					// Same seventeen columns as the insert plus ItemID as the eighteenth, which
					// identifies the row to update.
					SqlParameter[] sp = new SqlParameter[18];
					sp[0] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, 
						ParameterDirection.Input, true, 18, 0, 
						"ProviderID", DataRowVersion.Current, 0);
					sp[0].Value = tmp.ProviderID;
					sp[1] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, 
						ParameterDirection.Input, true, 18, 0, 
						"AccountID", DataRowVersion.Current, 0);
					sp[1].Value = tmp.AccountID;
					sp[2] = new SqlParameter("@MoneyByMonth", SqlDbType.Decimal, 18, 
						ParameterDirection.Input, true, 18, 4, 
						"MoneyByMonth", DataRowVersion.Current, 0);
					sp[2].Value = tmp.MoneyByMonth;
					sp[3] = new SqlParameter("@TotalMoney", SqlDbType.Decimal, 18, 
						ParameterDirection.Input, true, 18, 4, 
						"TotalMoney", DataRowVersion.Current, 0);
					sp[3].Value = tmp.TotalMoney;
					sp[4] = new SqlParameter("@R_AccountYear", SqlDbType.Int);
					sp[4].Value = tmp.R_AccountYear;
					sp[5] = new SqlParameter("@R_AccountMonth", SqlDbType.Int);
					sp[5].Value = tmp.R_AccountMonth;
					sp[6] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
					sp[6].Value = tmp.R_ProviderName;
					sp[7] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
					sp[7].Value = tmp.R_ProviderCode;
					sp[8] = new SqlParameter("@R_LinkManName", SqlDbType.VarChar, 200);
					sp[8].Value = tmp.R_LinkManName;
					sp[9] = new SqlParameter("@R_LinkManTel", SqlDbType.VarChar, 200);
					sp[9].Value = tmp.R_LinkManTel;
					sp[10] = new SqlParameter("@R_LinkManID", SqlDbType.Decimal, 18, 
						ParameterDirection.Input, true, 18, 0, 
						"R_LinkManID", DataRowVersion.Current, 0);
					sp[10].Value = tmp.R_LinkManID;
					sp[11] = new SqlParameter("@StockID", SqlDbType.Decimal, 18, 
						ParameterDirection.Input, true, 18, 0, 
						"StockID", DataRowVersion.Current, 0);
					sp[11].Value = tmp.StockID;
					sp[12] = new SqlParameter("@R_StockName", SqlDbType.VarChar, 200);
					sp[12].Value = tmp.R_StockName;
					sp[13] = new SqlParameter("@R_StockCode", SqlDbType.VarChar, 200);
					sp[13].Value = tmp.R_StockCode;
					sp[14] = new SqlParameter("@R_PhysicsName", SqlDbType.VarChar, 200);
					sp[14].Value = tmp.R_PhysicsName;
					sp[15] = new SqlParameter("@R_PhysicsID", SqlDbType.Decimal, 18, 
						ParameterDirection.Input, true, 18, 0, 
						"R_PhysicsID", DataRowVersion.Current, 0);
					sp[15].Value = tmp.R_PhysicsID;
					sp[16] = new SqlParameter("@R_PhysicsCode", SqlDbType.VarChar, 200);
					sp[16].Value = tmp.R_PhysicsCode;
					sp[17] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, 
						ParameterDirection.Input, true, 18, 0, 
						"ItemID", DataRowVersion.Current, 0);
					sp[17].Value = tmp.ItemID.ToString();
					
					// The procedure's result is discarded; only SqlException is wrapped, together
					// with the entity's ItemID.
					try
					{
						DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlstr, sp);
					}
					catch (SqlException ex)
					{
						throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ItemID, ex);
					}
				}
                
                
            }
        }


		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="where"></param>
		public List<Stock_ProviderDetail> GetData(string Where)
		{
			DataSet ds;
		    
			// Double quotes are stripped from the filter before it is appended after "where 1=1
			// and"; a null, empty or whitespace-only filter selects the whole table.
			string sql = "";
			if (null !=Where)
			{
			    if (Where.Replace("\"", "").Trim().Length > 0)
			    {
				    sql = "select * from Stock_ProviderDetail where 1=1 and " + Where.Replace("\"", "").Trim();
			    }
			    else
			    {
				    sql = "select * from Stock_ProviderDetail  ";
			    }
			}
			else
			{
				 sql = "select * from Stock_ProviderDetail  ";
			}
			try
			{
				// Any exception here is wrapped with the full SQL text, and the list is left as it
				// was because the clear comes after the query.
				ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql);
			}
			catch (Exception ex)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sql, ex);
			}
			// The list is emptied only once the query has succeeded, so an empty result set leaves
			// it empty.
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
							// Each column is passed through Config.NullProcess with a type name
							// and then parsed; a value that the parse cannot read throws and stops
							// the fill part way, leaving the rows read so far in the list.
							Stock_ProviderDetail tmp = new Stock_ProviderDetail(decimal.Parse(Config.NullProcess("decimal", dr["ItemID"].ToString())));
							tmp.ProviderID = decimal.Parse(Config.NullProcess("decimal", dr["ProviderID"].ToString()));
							tmp.AccountID = decimal.Parse(Config.NullProcess("decimal", dr["AccountID"].ToString()));
							tmp.MoneyByMonth = decimal.Parse(Config.NullProcess("decimal", dr["MoneyByMonth"].ToString()));
							tmp.TotalMoney = decimal.Parse(Config.NullProcess("decimal", dr["TotalMoney"].ToString()));
							tmp.R_AccountYear = int.Parse(Config.NullProcess("int", dr["R_AccountYear"].ToString()));
							tmp.R_AccountMonth = int.Parse(Config.NullProcess("int", dr["R_AccountMonth"].ToString()));
							tmp.R_ProviderName = Config.NullProcess("string", dr["R_ProviderName"].ToString());
							tmp.R_ProviderCode = Config.NullProcess("string", dr["R_ProviderCode"].ToString());
							tmp.R_LinkManName = Config.NullProcess("string", dr["R_LinkManName"].ToString());
							tmp.R_LinkManTel = Config.NullProcess("string", dr["R_LinkManTel"].ToString());
							tmp.R_LinkManID = decimal.Parse(Config.NullProcess("decimal", dr["R_LinkManID"].ToString()));
							tmp.StockID = decimal.Parse(Config.NullProcess("decimal", dr["StockID"].ToString()));
							tmp.R_StockName = Config.NullProcess("string", dr["R_StockName"].ToString());
							tmp.R_StockCode = Config.NullProcess("string", dr["R_StockCode"].ToString());
							tmp.R_PhysicsName = Config.NullProcess("string", dr["R_PhysicsName"].ToString());
							tmp.R_PhysicsID = decimal.Parse(Config.NullProcess("decimal", dr["R_PhysicsID"].ToString()));
							tmp.R_PhysicsCode = Config.NullProcess("string", dr["R_PhysicsCode"].ToString());
					  
							list.Add(tmp);

						}
					}
				}
			}
			// Returns the shared field itself, the same object the List property exposes.
			return list;
		}



        /// <summary>
        /// 查询带分页
        /// </summary>
        /// <param name="where"></param>
        public List<Stock_ProviderDetail> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            DataSet ds;

			string orderby = "";
            // Quotes are removed from the sort text; a null or blank value falls back to ordering
            // by ItemID, so ROW_NUMBER always has an ORDER BY.
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    orderby = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    orderby = " Order by ItemID  ";
                }
            }
            else
            {
				orderby = " Order by ItemID  ";
			}
			string sqltmp = "";
			string sqlrecord = "";
            // Builds two forms of the same filter: a bare condition for the paged query and a full
            // count(*) statement. Both drop double quotes and start from 1=1.
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    sqltmp = "  1=1 and " + Where.Replace("\"", "").Trim();
				    sqlrecord = "select count(*) from Stock_ProviderDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
				    sqltmp = " 1=1 ";
				    sqlrecord = "select count(*) from Stock_ProviderDetail  ";
                }
            }
            else
            {
				sqltmp = " 1=1 ";
				sqlrecord = "select count(*) from Stock_ProviderDetail  ";
            }

            //求记录总数
            try
            {

                // The count runs as a separate query before the page is read, so rows added
                // between the two queries can make the count and the page disagree.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlrecord);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlrecord, ex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // TotalRecordCount is assigned only when the count returns a row;
                        // otherwise the caller's value is kept and used in the page clamp below.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());

                    }
                }
            }

            //求总页数
            decimal startRecord = 0;
            // Non-positive sizes and indexes are replaced with 10 and 1. These changes stay local
            // because neither parameter is passed by ref.
            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
				PageIndex=1;
            }

           
            // A page past the end is moved to the last page. For example, 25 rows with PageSize 10
            // and PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25 / 10 + 1 = 3.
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

            // Zero-based offset of the page's first row. Continuing the example, (3 - 1) * 10 =
            // 20.
            startRecord = (PageIndex - 1) * PageSize;
            // With no rows, the clamp above sets PageIndex to 0, which gives -10 here; resetting
            // to 0 makes the query ask for rows 1 to 10 and return nothing.
            if (startRecord < 0)
            {
                startRecord = 0;
            }
				
			// Numbers each filtered row in the requested order and keeps the window from offset+1
			// to offset+PageSize. For offset 20 and size 10 this is RowNumber between 21 and 30,
			// which yields rows 21 to 25 of 25. The bounds are written as arithmetic that SQL
			// Server evaluates.
			sqltmp = "select  * from (select *,(ROW_NUMBER() over (" + orderby + ")) as RowNumber from Stock_ProviderDetail where " + sqltmp + " ) a where a.RowNumber Between " + startRecord + "+1 and " + startRecord + " + " + PageSize + " order by  RowNumber  ";
			
			
			
			try
			{
				ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqltmp);
			}
			catch (Exception ex)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqltmp, ex);
			}
			// From here the result is mapped exactly as in the unpaged GetData, again refilling
			// and returning the shared list. The RowNumber column is read by no line of this loop.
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
							Stock_ProviderDetail tmp = new Stock_ProviderDetail(decimal.Parse(Config.NullProcess("decimal", dr["ItemID"].ToString())));
							tmp.ProviderID = decimal.Parse(Config.NullProcess("decimal", dr["ProviderID"].ToString()));
							tmp.AccountID = decimal.Parse(Config.NullProcess("decimal", dr["AccountID"].ToString()));
							tmp.MoneyByMonth = decimal.Parse(Config.NullProcess("decimal", dr["MoneyByMonth"].ToString()));
							tmp.TotalMoney = decimal.Parse(Config.NullProcess("decimal", dr["TotalMoney"].ToString()));
							tmp.R_AccountYear = int.Parse(Config.NullProcess("int", dr["R_AccountYear"].ToString()));
							tmp.R_AccountMonth = int.Parse(Config.NullProcess("int", dr["R_AccountMonth"].ToString()));
							tmp.R_ProviderName = Config.NullProcess("string", dr["R_ProviderName"].ToString());
							tmp.R_ProviderCode = Config.NullProcess("string", dr["R_ProviderCode"].ToString());
							tmp.R_LinkManName = Config.NullProcess("string", dr["R_LinkManName"].ToString());
							tmp.R_LinkManTel = Config.NullProcess("string", dr["R_LinkManTel"].ToString());
							tmp.R_LinkManID = decimal.Parse(Config.NullProcess("decimal", dr["R_LinkManID"].ToString()));
							tmp.StockID = decimal.Parse(Config.NullProcess("decimal", dr["StockID"].ToString()));
							tmp.R_StockName = Config.NullProcess("string", dr["R_StockName"].ToString());
							tmp.R_StockCode = Config.NullProcess("string", dr["R_StockCode"].ToString());
							tmp.R_PhysicsName = Config.NullProcess("string", dr["R_PhysicsName"].ToString());
							tmp.R_PhysicsID = decimal.Parse(Config.NullProcess("decimal", dr["R_PhysicsID"].ToString()));
							tmp.R_PhysicsCode = Config.NullProcess("string", dr["R_PhysicsCode"].ToString());
					  
							list.Add(tmp);

						}
					}
				}
			}
            return list;
        }




        /// <summary>
        /// 删除集合内一个数据
        /// </summary>
        /// <param name="tmp"></param>
        public void Remove(Stock_ProviderDetail tmp)
        {
            // The entity leaves the list first, whether or not the database delete that follows
            // succeeds.
            list.Remove(tmp);

            // A new entity has no stored row, so it is only dropped from memory; others are
            // deleted by ItemID through the same procedure as Del.
            if (!tmp.IsNewData)
            {
				string sqlstr = "Delete_Stock_ProviderDetail";
				SqlParameter[] sp = new SqlParameter[1];
				sp[0] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"ItemID", DataRowVersion.Current, 0);
				sp[0].Value = tmp.ItemID;
				try
				{
					DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlstr, sp);
				}
				catch (SqlException ex)
				{
					throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID, ex);
				}
			}
		}
		
		
		/// <summary>
		/// 打开数据集
		/// </summary>
		/// <param name="Where"></param>
		/// <returns></returns>
		public static DataSet Open(string Where)
		{
			// The filter goes to the select procedure as a single varchar(7000) parameter instead
			// of being built into SQL here.
			string sqlstr = "Select_Stock_ProviderDetail";
			DataSet ds;
			SqlParameter[] sp = new SqlParameter[1];
			sp[0] = new SqlParameter("@Where", SqlDbType.VarChar, 7000);
			sp[0].Value = Where;
			
			try
			{
				ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlstr, sp);
			}
			catch (SqlException ex)
			{
				throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
			}
			// The DataSet is returned untouched when it holds at least one table; null means
			// either no DataSet or no tables.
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
		/// 打开一个对象(实体),按关键字
		/// </summary>
		/// <param name="KeyID"></param>
		/// <returns></returns>
		public static Stock_ProviderDetail OpenOne(decimal KeyID)
		{
			// Reads one entity by key; no list is involved and the result is not added to one.
			string sqlstr = "SelectOne_Stock_ProviderDetail";
			DataSet ds;
			SqlParameter[] sp = new SqlParameter[1];
			sp[0] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current, 0);
			sp[0].Value =KeyID;
			try
			{
				ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlstr, sp);
			}
			catch (SqlException ex)
			{
				throw new Exception("打开一个数据时发生错误：" + "ItemID:"  + KeyID.ToString(), ex);
			}
			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					// Only the first row is mapped, with the same NullProcess-and-parse steps as
					// GetData; no matching row gives null.
					if (ds.Tables[0].Rows.Count > 0)
					{
						DataRow dr = ds.Tables[0].Rows[0];
						Stock_ProviderDetail tmp = new Stock_ProviderDetail(decimal.Parse(Config.NullProcess("decimal", dr["ItemID"].ToString())));
						tmp.ProviderID = decimal.Parse(Config.NullProcess("decimal", dr["ProviderID"].ToString()));
						tmp.AccountID = decimal.Parse(Config.NullProcess("decimal", dr["AccountID"].ToString()));
						tmp.MoneyByMonth = decimal.Parse(Config.NullProcess("decimal", dr["MoneyByMonth"].ToString()));
						tmp.TotalMoney = decimal.Parse(Config.NullProcess("decimal", dr["TotalMoney"].ToString()));
						tmp.R_AccountYear = int.Parse(Config.NullProcess("int", dr["R_AccountYear"].ToString()));
						tmp.R_AccountMonth = int.Parse(Config.NullProcess("int", dr["R_AccountMonth"].ToString()));
						tmp.R_ProviderName = Config.NullProcess("string", dr["R_ProviderName"].ToString());
						tmp.R_ProviderCode = Config.NullProcess("string", dr["R_ProviderCode"].ToString());
						tmp.R_LinkManName = Config.NullProcess("string", dr["R_LinkManName"].ToString());
						tmp.R_LinkManTel = Config.NullProcess("string", dr["R_LinkManTel"].ToString());
						tmp.R_LinkManID = decimal.Parse(Config.NullProcess("decimal", dr["R_LinkManID"].ToString()));
						tmp.StockID = decimal.Parse(Config.NullProcess("decimal", dr["StockID"].ToString()));
						tmp.R_StockName = Config.NullProcess("string", dr["R_StockName"].ToString());
						tmp.R_StockCode = Config.NullProcess("string", dr["R_StockCode"].ToString());
						tmp.R_PhysicsName = Config.NullProcess("string", dr["R_PhysicsName"].ToString());
						tmp.R_PhysicsID = decimal.Parse(Config.NullProcess("decimal", dr["R_PhysicsID"].ToString()));
						tmp.R_PhysicsCode = Config.NullProcess("string", dr["R_PhysicsCode"].ToString());
						return tmp;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 删除数据,按关键字
		/// </summary>
		/// <param name="KeyID"></param>
		public static void Del(decimal KeyID)
		{
			// Deletes by key without checking whether the row exists or whether any copy of it is
			// in a list.
			string sqlstr = "Delete_Stock_ProviderDetail";
			SqlParameter[] sp = new SqlParameter[1];
			sp[0] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ItemID", DataRowVersion.Current, 0);
			sp[0].Value =KeyID;
			try
			{
				DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlstr, sp);
			}
			catch (SqlException ex)
			{
				throw new Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID.ToString(), ex);
			}
		}

		/// <summary>
		/// 删除数据,按参数
		/// </summary>
		/// <param name="tmp"></param>
		public static void Del(Stock_ProviderDetail tmp)
		{
			// Uses whatever ItemID the entity carries; the IsNewData flag is not checked here,
			// unlike Remove.
			Del(tmp.ItemID);
		}

		/// <summary>
		/// 编辑一条数据
		/// </summary>
		/// <param name="tmp"></param>
		public static void Edit(Stock_ProviderDetail tmp)
		{
			string sqlstr = "Update_Stock_ProviderDetail";
			// A null entity does nothing. Unlike UpdateAll, this updates without checking IsChange
			// or IsNewData.
			if (tmp != null)
			{
				// As in UpdateAll, this runs before the eighteen update parameters read the
				// entity's values.
				tmp.UpdateRedundanceData();
				SqlParameter[] sp = new SqlParameter[18];
				sp[0] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"ProviderID", DataRowVersion.Current, 0);
				sp[0].Value = tmp.ProviderID;
				sp[1] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"AccountID", DataRowVersion.Current, 0);
				sp[1].Value = tmp.AccountID;
				sp[2] = new SqlParameter("@MoneyByMonth", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 4, 
					"MoneyByMonth", DataRowVersion.Current, 0);
				sp[2].Value = tmp.MoneyByMonth;
				sp[3] = new SqlParameter("@TotalMoney", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 4, 
					"TotalMoney", DataRowVersion.Current, 0);
				sp[3].Value = tmp.TotalMoney;
				sp[4] = new SqlParameter("@R_AccountYear", SqlDbType.Int);
				sp[4].Value = tmp.R_AccountYear;
				sp[5] = new SqlParameter("@R_AccountMonth", SqlDbType.Int);
				sp[5].Value = tmp.R_AccountMonth;
				sp[6] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
				sp[6].Value = tmp.R_ProviderName;
				sp[7] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
				sp[7].Value = tmp.R_ProviderCode;
				sp[8] = new SqlParameter("@R_LinkManName", SqlDbType.VarChar, 200);
				sp[8].Value = tmp.R_LinkManName;
				sp[9] = new SqlParameter("@R_LinkManTel", SqlDbType.VarChar, 200);
				sp[9].Value = tmp.R_LinkManTel;
				sp[10] = new SqlParameter("@R_LinkManID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"R_LinkManID", DataRowVersion.Current, 0);
				sp[10].Value = tmp.R_LinkManID;
				sp[11] = new SqlParameter("@StockID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"StockID", DataRowVersion.Current, 0);
				sp[11].Value = tmp.StockID;
				sp[12] = new SqlParameter("@R_StockName", SqlDbType.VarChar, 200);
				sp[12].Value = tmp.R_StockName;
				sp[13] = new SqlParameter("@R_StockCode", SqlDbType.VarChar, 200);
				sp[13].Value = tmp.R_StockCode;
				sp[14] = new SqlParameter("@R_PhysicsName", SqlDbType.VarChar, 200);
				sp[14].Value = tmp.R_PhysicsName;
				sp[15] = new SqlParameter("@R_PhysicsID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"R_PhysicsID", DataRowVersion.Current, 0);
				sp[15].Value = tmp.R_PhysicsID;
				sp[16] = new SqlParameter("@R_PhysicsCode", SqlDbType.VarChar, 200);
				sp[16].Value = tmp.R_PhysicsCode;
				sp[17] = new SqlParameter("@ItemID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"ItemID", DataRowVersion.Current, 0);
				sp[17].Value = tmp.ItemID.ToString();
				
				try
				{
					DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlstr, sp);
				}
				catch (SqlException ex)
				{
					throw new Exception("更新数据的时候发生错误：" + " ItemID:" + tmp.ItemID.ToString(), ex);
				}
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		/// <param name="tmp"></param>
		public static void Add(Stock_ProviderDetail tmp)
		{
			string sqlstr = "Insert_Stock_ProviderDetail";
			// Entities not flagged as new are ignored with no error. This static form inserts
			// without adding to any list, which is why UpdateAll can call it while iterating.
			if (tmp.IsNewData)
			{
				DataSet ds;
				SqlParameter[] sp = new SqlParameter[17];

				sp[0] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"ProviderID", DataRowVersion.Current, 0);
				sp[0].Value = tmp.ProviderID;
				sp[1] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"AccountID", DataRowVersion.Current, 0);
				sp[1].Value = tmp.AccountID;
				sp[2] = new SqlParameter("@MoneyByMonth", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 4, 
					"MoneyByMonth", DataRowVersion.Current, 0);
				sp[2].Value = tmp.MoneyByMonth;
				sp[3] = new SqlParameter("@TotalMoney", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 4, 
					"TotalMoney", DataRowVersion.Current, 0);
				sp[3].Value = tmp.TotalMoney;
				sp[4] = new SqlParameter("@R_AccountYear", SqlDbType.Int);
				sp[4].Value = tmp.R_AccountYear;
				sp[5] = new SqlParameter("@R_AccountMonth", SqlDbType.Int);
				sp[5].Value = tmp.R_AccountMonth;
				sp[6] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
				sp[6].Value = tmp.R_ProviderName;
				sp[7] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
				sp[7].Value = tmp.R_ProviderCode;
				sp[8] = new SqlParameter("@R_LinkManName", SqlDbType.VarChar, 200);
				sp[8].Value = tmp.R_LinkManName;
				sp[9] = new SqlParameter("@R_LinkManTel", SqlDbType.VarChar, 200);
				sp[9].Value = tmp.R_LinkManTel;
				sp[10] = new SqlParameter("@R_LinkManID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"R_LinkManID", DataRowVersion.Current, 0);
				sp[10].Value = tmp.R_LinkManID;
				sp[11] = new SqlParameter("@StockID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"StockID", DataRowVersion.Current, 0);
				sp[11].Value = tmp.StockID;
				sp[12] = new SqlParameter("@R_StockName", SqlDbType.VarChar, 200);
				sp[12].Value = tmp.R_StockName;
				sp[13] = new SqlParameter("@R_StockCode", SqlDbType.VarChar, 200);
				sp[13].Value = tmp.R_StockCode;
				sp[14] = new SqlParameter("@R_PhysicsName", SqlDbType.VarChar, 200);
				sp[14].Value = tmp.R_PhysicsName;
				sp[15] = new SqlParameter("@R_PhysicsID", SqlDbType.Decimal, 18, 
					ParameterDirection.Input, true, 18, 0, 
					"R_PhysicsID", DataRowVersion.Current, 0);
				sp[15].Value = tmp.R_PhysicsID;
				sp[16] = new SqlParameter("@R_PhysicsCode", SqlDbType.VarChar, 200);
				sp[16].Value = tmp.R_PhysicsCode;
		
				try
				{
					ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlstr, sp);
				}
				catch (SqlException ex)
				{
					throw new Exception("增加数据的时候发生错误：" + "过程=Insert_Stock_ProviderDetail" , ex);
				}
				if (null != ds)
				{
					if (ds.Tables.Count > 0)
					{
						if (ds.Tables[0].Rows.Count > 0)
						{
							// Takes the new key from the first cell of the insert's result, in the
							// same way as AddNew.
							tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
							
							
						}
                        // Follows every insert that returns a table, so the row is written a
                        // second time through the update procedure with the key just read.
                        Edit(tmp); //自动更新id  
					}
				}
			}
		}


    }
}
