/*
 * Maps rows of the Stock_ExchageDetail table to Stock_ExchageDetail objects and back. Inserts,
 * updates, deletes and single-row reads go through stored procedures, while list reads and paged
 * reads use SQL text built here. An instance keeps one in-memory list: GetData fills it, and
 * AddNew, Remove and UpdateAll work through it. The List property and both GetData overloads hand
 * out that same list object. Static members act on single rows and never touch a list. An insert
 * is two steps: the insert procedure returns the new ItemID in its first result cell, then Edit
 * writes the whole row again with the update procedure.
 */
namespace JALSALIA.MeterialManage{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using JALSALIA.MeterialManage;
	using Comm;
	using System.Collections.Generic;
	
	/// <summary>
	/// 表[Stock_ExchageDetail]的数据操作类。
	/// </summary>
	public class Stock_ExchageDetailOP
	{
		/// <summary>
		/// The single list shared by every instance method. GetData clears and refills this same
		/// object rather than building a new one, so a list a caller got earlier changes under it
		/// on the next GetData call.
		/// </summary>
		private List<Stock_ExchageDetail> list = new List<Stock_ExchageDetail>();
		public Stock_ExchageDetailOP()
		{
		}

		/// <summary>
		/// Exposes the live list itself, not a copy. Adding or removing through it changes what
		/// UpdateAll will later iterate.
		/// </summary>
		public List<Stock_ExchageDetail> List
		{
			get
			{
				return list;
			}
		}
		/// <summary>
		/// Inserts a detail row only when tmp.IsNewData is set; otherwise the call does nothing,
		/// including not adding tmp to the list. After the insert procedure returns the new key,
		/// the method calls Edit so the row is written once more with the update procedure. That
		/// second write happens after UpdateRedundanceData has run on tmp.
		/// </summary>
		public void AddNew(Stock_ExchageDetail tmp)
		{
			if (tmp.IsNewData)
			{
				// The Contains check keeps an object from being listed twice. It also matters when
				// UpdateAll calls this method during its foreach: tmp is already in the list, so
				// no Add happens and the enumeration is not disturbed.
				if (!list.Contains(tmp)) list.Add(tmp);
				string sql = "Insert_Stock_ExchageDetail";
				DataSet ds;
				// Thirty-two input parameters, one per stored column except ItemID, which the
				// database assigns.
				SqlParameter[] Params = new SqlParameter[32];
				
				// This constructor overload takes a value as its last argument, set to 0 here and
				// replaced on the next line. Precision 18 with scale 0 is used for the ID columns.
				// Prices, quantities and money use precision 18 with scale 4, so 12.34567 would be
				// stored as 12.3457.
				Params[0] = new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,(Decimal)0);
				Params[0].Value = (Decimal)tmp.MeterialID;
				
				Params[1] = new SqlParameter("@MeterialBreedID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialBreedID",DataRowVersion.Current,(Decimal)0);
				Params[1].Value = (Decimal)tmp.MeterialBreedID;
				
				Params[2] = new SqlParameter("@FactoryID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"FactoryID",DataRowVersion.Current,(Decimal)0);
				Params[2].Value = (Decimal)tmp.FactoryID;
				
				Params[3] = new SqlParameter("@InputPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputPrice",DataRowVersion.Current,(Decimal)0);
				Params[3].Value = (Decimal)tmp.InputPrice;
				
				Params[4] = new SqlParameter("@OutPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"OutPrice",DataRowVersion.Current,(Decimal)0);
				Params[4].Value = (Decimal)tmp.OutPrice;
				
				Params[5] = new SqlParameter("@ExchangeNum", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"ExchangeNum",DataRowVersion.Current,(Decimal)0);
				Params[5].Value = (Decimal)tmp.ExchangeNum;
				
				Params[6] = new SqlParameter("@InputMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputMoney",DataRowVersion.Current,(Decimal)0);
				Params[6].Value = (Decimal)tmp.InputMoney;
				
				Params[7] = new SqlParameter("@OutMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"OutMoney",DataRowVersion.Current,(Decimal)0);
				Params[7].Value = (Decimal)tmp.OutMoney;
				
				Params[8] = new SqlParameter("@ExchangeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ExchangeID",DataRowVersion.Current,(Decimal)0);
				Params[8].Value = (Decimal)tmp.ExchangeID;
				
				// String fields are sent as VarChar with a size of 200.
				Params[9] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar,200);
				Params[9].Value = (String)tmp.R_MeterialName;
				
				Params[10] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar,200);
				Params[10].Value = (String)tmp.R_MeterialCode;
				
				Params[11] = new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int);
				Params[11].Value = (Int32)tmp.R_IsTurnOverMeterial;
				
				Params[12] = new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,(Decimal)0);
				Params[12].Value = (Decimal)tmp.R_MeterialTypeID;
				
				Params[13] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar,200);
				Params[13].Value = (String)tmp.R_MeterialTypeName;
				
				Params[14] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar,200);
				Params[14].Value = (String)tmp.R_MeterialTypeCode;
				
				Params[15] = new SqlParameter("@R_Unit", SqlDbType.VarChar,200);
				Params[15].Value = (String)tmp.R_Unit;
				
				Params[16] = new SqlParameter("@R_Code", SqlDbType.VarChar,200);
				Params[16].Value = (String)tmp.R_Code;
				
				Params[17] = new SqlParameter("@R_BreedName", SqlDbType.VarChar,200);
				Params[17].Value = (String)tmp.R_BreedName;
				
				Params[18] = new SqlParameter("@R_FactoryName", SqlDbType.VarChar,200);
				Params[18].Value = (String)tmp.R_FactoryName;
				
				Params[19] = new SqlParameter("@R_InPhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_InPhyDepotID",DataRowVersion.Current,(Decimal)0);
				Params[19].Value = (Decimal)tmp.R_InPhyDepotID;
				
				Params[20] = new SqlParameter("@R_InLogicDepotName", SqlDbType.VarChar,200);
				Params[20].Value = (String)tmp.R_InLogicDepotName;
				
				Params[21] = new SqlParameter("@R_InPhyDepotName", SqlDbType.VarChar,200);
				Params[21].Value = (String)tmp.R_InPhyDepotName;
				
				Params[22] = new SqlParameter("@R_OutLogicDepotName", SqlDbType.VarChar,200);
				Params[22].Value = (String)tmp.R_OutLogicDepotName;
				
				Params[23] = new SqlParameter("@R_OutPhyDepotName", SqlDbType.VarChar,200);
				Params[23].Value = (String)tmp.R_OutPhyDepotName;
				
				Params[24] = new SqlParameter("@R_OutPhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_OutPhyDepotID",DataRowVersion.Current,(Decimal)0);
				Params[24].Value = (Decimal)tmp.R_OutPhyDepotID;
				
				Params[25] = new SqlParameter("@InputStockID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"InputStockID",DataRowVersion.Current,(Decimal)0);
				Params[25].Value = (Decimal)tmp.InputStockID;
				
				Params[26] = new SqlParameter("@OutPutStockID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutPutStockID",DataRowVersion.Current,(Decimal)0);
				Params[26].Value = (Decimal)tmp.OutPutStockID;
				
				Params[27] = new SqlParameter("@R_FactoryCode", SqlDbType.VarChar,200);
				Params[27].Value = (String)tmp.R_FactoryCode;
				
				Params[28] = new SqlParameter("@RealNum", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"RealNum",DataRowVersion.Current,(Decimal)0);
				Params[28].Value = (Decimal)tmp.RealNum;
				
				Params[29] = new SqlParameter("@R_ProvideMode", SqlDbType.Int);
				Params[29].Value = (Int32)tmp.R_ProvideMode;
				
				Params[30] = new SqlParameter("@InputDate", SqlDbType.DateTime);
				Params[30].Value = (DateTime)tmp.InputDate;
				
				Params[31] = new SqlParameter("@OutPutDate", SqlDbType.DateTime);
				Params[31].Value = (DateTime)tmp.OutPutDate;
				
				// Only SqlException is caught and rewrapped with the procedure name. Any other
				// exception from DBHelper passes through unchanged.
				try
				{
				ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql,Params);
				}
				catch(SqlException e)
				{
				throw new Exception("插入新数据时错误:过程"+sql,e);}
				// The key is read, and Edit called, only when a DataSet with at least one table
				// comes back. With no DataSet nothing further happens and tmp.ItemID keeps its old
				// value.
				if( null!=ds )
				{
				if( ds.Tables.Count>0 )
				{
				if(ds.Tables[0].Rows.Count>0)
				{
					// The new key is taken from the first column of the first row, parsed from its
					// text form. For example, a returned cell of 1057 sets tmp.ItemID to 1057m.
					tmp.ItemID= decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
				}
				// Edit runs even when the result table has no rows. In that case it updates using
				// whatever ItemID tmp already carried.
				Edit(tmp);
				}
				}
			}
		}
		/// <summary>
		/// Writes every listed object whose IsChange flag is set and skips the rest. Objects still
		/// new with no key (ItemID &lt;= 0) go through AddNew. All others are refreshed with
		/// UpdateRedundanceData and sent to the update procedure. An exception on one item stops
		/// the loop, so later items in the list are not written.
		/// </summary>
		public void UpdateAll()
		{
			foreach(Stock_ExchageDetail tmp in list)
			{
				if (tmp.IsChange)
				{				
				// Both conditions are needed to insert. A new object that already holds a positive
				// ItemID is sent to the update branch instead.
				if(tmp.IsNewData && tmp.ItemID <= 0)
				{
					AddNew(tmp);
				}
				else
				{				
					// Runs before the parameters are read, so the R_ fields sent below are the
					// values after this refresh.
					tmp.UpdateRedundanceData();
					string sql = "Update_Stock_ExchageDetail";
					// Thirty-three parameters: the same thirty-two columns as the insert, plus
					// @ItemID to select the row.
					SqlParameter[] Params = new SqlParameter[33];
					
					Params[0] = new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,(Decimal)0);
					Params[0].Value = (Decimal)tmp.MeterialID;
					
					Params[1] = new SqlParameter("@MeterialBreedID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialBreedID",DataRowVersion.Current,(Decimal)0);
					Params[1].Value = (Decimal)tmp.MeterialBreedID;
					
					Params[2] = new SqlParameter("@FactoryID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"FactoryID",DataRowVersion.Current,(Decimal)0);
					Params[2].Value = (Decimal)tmp.FactoryID;
					
					Params[3] = new SqlParameter("@InputPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputPrice",DataRowVersion.Current,(Decimal)0);
					Params[3].Value = (Decimal)tmp.InputPrice;
					
					Params[4] = new SqlParameter("@OutPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"OutPrice",DataRowVersion.Current,(Decimal)0);
					Params[4].Value = (Decimal)tmp.OutPrice;
					
					Params[5] = new SqlParameter("@ExchangeNum", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"ExchangeNum",DataRowVersion.Current,(Decimal)0);
					Params[5].Value = (Decimal)tmp.ExchangeNum;
					
					Params[6] = new SqlParameter("@InputMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputMoney",DataRowVersion.Current,(Decimal)0);
					Params[6].Value = (Decimal)tmp.InputMoney;
					
					Params[7] = new SqlParameter("@OutMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"OutMoney",DataRowVersion.Current,(Decimal)0);
					Params[7].Value = (Decimal)tmp.OutMoney;
					
					Params[8] = new SqlParameter("@ExchangeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ExchangeID",DataRowVersion.Current,(Decimal)0);
					Params[8].Value = (Decimal)tmp.ExchangeID;
					
					Params[9] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar,200);
					Params[9].Value = (String)tmp.R_MeterialName;
					
					Params[10] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar,200);
					Params[10].Value = (String)tmp.R_MeterialCode;
					
					Params[11] = new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int);
					Params[11].Value = (Int32)tmp.R_IsTurnOverMeterial;
					
					Params[12] = new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,(Decimal)0);
					Params[12].Value = (Decimal)tmp.R_MeterialTypeID;
					
					Params[13] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar,200);
					Params[13].Value = (String)tmp.R_MeterialTypeName;
					
					Params[14] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar,200);
					Params[14].Value = (String)tmp.R_MeterialTypeCode;
					
					Params[15] = new SqlParameter("@R_Unit", SqlDbType.VarChar,200);
					Params[15].Value = (String)tmp.R_Unit;
					
					Params[16] = new SqlParameter("@R_Code", SqlDbType.VarChar,200);
					Params[16].Value = (String)tmp.R_Code;
					
					Params[17] = new SqlParameter("@R_BreedName", SqlDbType.VarChar,200);
					Params[17].Value = (String)tmp.R_BreedName;
					
					Params[18] = new SqlParameter("@R_FactoryName", SqlDbType.VarChar,200);
					Params[18].Value = (String)tmp.R_FactoryName;
					
					Params[19] = new SqlParameter("@R_InPhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_InPhyDepotID",DataRowVersion.Current,(Decimal)0);
					Params[19].Value = (Decimal)tmp.R_InPhyDepotID;
					
					Params[20] = new SqlParameter("@R_InLogicDepotName", SqlDbType.VarChar,200);
					Params[20].Value = (String)tmp.R_InLogicDepotName;
					
					Params[21] = new SqlParameter("@R_InPhyDepotName", SqlDbType.VarChar,200);
					Params[21].Value = (String)tmp.R_InPhyDepotName;
					
					Params[22] = new SqlParameter("@R_OutLogicDepotName", SqlDbType.VarChar,200);
					Params[22].Value = (String)tmp.R_OutLogicDepotName;
					
					Params[23] = new SqlParameter("@R_OutPhyDepotName", SqlDbType.VarChar,200);
					Params[23].Value = (String)tmp.R_OutPhyDepotName;
					
					Params[24] = new SqlParameter("@R_OutPhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_OutPhyDepotID",DataRowVersion.Current,(Decimal)0);
					Params[24].Value = (Decimal)tmp.R_OutPhyDepotID;
					
					Params[25] = new SqlParameter("@InputStockID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"InputStockID",DataRowVersion.Current,(Decimal)0);
					Params[25].Value = (Decimal)tmp.InputStockID;
					
					Params[26] = new SqlParameter("@OutPutStockID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutPutStockID",DataRowVersion.Current,(Decimal)0);
					Params[26].Value = (Decimal)tmp.OutPutStockID;
					
					Params[27] = new SqlParameter("@R_FactoryCode", SqlDbType.VarChar,200);
					Params[27].Value = (String)tmp.R_FactoryCode;
					
					Params[28] = new SqlParameter("@RealNum", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"RealNum",DataRowVersion.Current,(Decimal)0);
					Params[28].Value = (Decimal)tmp.RealNum;
					
					Params[29] = new SqlParameter("@R_ProvideMode", SqlDbType.Int);
					Params[29].Value = (Int32)tmp.R_ProvideMode;
					
					Params[30] = new SqlParameter("@InputDate", SqlDbType.DateTime);
					Params[30].Value = (DateTime)tmp.InputDate;
					
					Params[31] = new SqlParameter("@OutPutDate", SqlDbType.DateTime);
					Params[31].Value = (DateTime)tmp.OutPutDate;
					
					Params[32] = new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,(Decimal)0);
					Params[32].Value = tmp.ItemID.ToString();
					
					// Errors are rewrapped with the ItemID of the object that failed, so the
					// message shows which list entry stopped the loop.
					try
					{
						DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql,Params);
					}
					catch(SqlException e)
					{
						throw new Exception("更新数据时发生SQL错误:数据ID="+tmp.ItemID,e);
					}
				}
				}
			}
		}
		/// <summary>
		/// Loads all rows matching an optional SQL condition into the shared list and returns that
		/// list. Where is a raw SQL fragment placed after 'where 1=1 and'. Null, empty or
		/// whitespace-only input reads the whole table.
		/// </summary>
		public List<Stock_ExchageDetail> GetData(string Where)
		{
			string sql = "";
			if(Where !=null)
			{
				// Double-quote characters are removed and the text trimmed before the emptiness
				// test. So a Where of "\"\"" counts as empty and loads the whole table.
				if(Where.Replace("\"","").Trim().Length > 0)
				{
				// The fixed '1=1 and' prefix lets any non-empty condition be appended without
				// special-casing its start. For example, ExchangeID=5 becomes 'select * from
				// Stock_ExchageDetail where 1=1 and ExchangeID=5'.
				sql= "select * from Stock_ExchageDetail where 1=1 and " + Where.Replace("\"","").Trim();
				}
				else
				{
				sql="select * from Stock_ExchageDetail  ";
				}
			}
			else
			{
				sql="select * from Stock_ExchageDetail  ";
				
			}
			DataSet ds;
			try
			{
			// All exceptions here, not only SqlException, are wrapped with the full query text.
			ds =  DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql);
			}
			catch(Exception e)
			{
			throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+sql,e);}
			// Clearing happens only after the read succeeds, so a failed query leaves the previous
			// contents in place. A query that returns no rows leaves the list empty.
			list.Clear();
			if(null!=ds)
			{
				if(ds.Tables.Count >0)
				{
					if(ds.Tables[0].Rows.Count > 0)
					{
						DataTable dt = ds.Tables[0];
						foreach(DataRow row in dt.Rows)
						{
						// Each column's text goes through Config.NullProcess with a type name
						// before parsing. A database NULL reaches it as an empty string, because
						// DBNull.ToString returns one. The key is passed to the constructor; every
						// other column is assigned afterward.
						Stock_ExchageDetail tmp = new Stock_ExchageDetail(Decimal.Parse(Config.NullProcess("decimal",row["ItemID"].ToString())));
						tmp.MeterialID=Decimal.Parse(Config.NullProcess("decimal",row["MeterialID"].ToString()));
						tmp.MeterialBreedID=Decimal.Parse(Config.NullProcess("decimal",row["MeterialBreedID"].ToString()));
						tmp.FactoryID=Decimal.Parse(Config.NullProcess("decimal",row["FactoryID"].ToString()));
						tmp.InputPrice=Decimal.Parse(Config.NullProcess("decimal",row["InputPrice"].ToString()));
						tmp.OutPrice=Decimal.Parse(Config.NullProcess("decimal",row["OutPrice"].ToString()));
						tmp.ExchangeNum=Decimal.Parse(Config.NullProcess("decimal",row["ExchangeNum"].ToString()));
						tmp.InputMoney=Decimal.Parse(Config.NullProcess("decimal",row["InputMoney"].ToString()));
						tmp.OutMoney=Decimal.Parse(Config.NullProcess("decimal",row["OutMoney"].ToString()));
						tmp.ExchangeID=Decimal.Parse(Config.NullProcess("decimal",row["ExchangeID"].ToString()));
						tmp.R_MeterialName=Config.NullProcess("string",row["R_MeterialName"].ToString());
						tmp.R_MeterialCode=Config.NullProcess("string",row["R_MeterialCode"].ToString());
						tmp.R_IsTurnOverMeterial=Int32.Parse(Config.NullProcess("int",row["R_IsTurnOverMeterial"].ToString()));
						tmp.R_MeterialTypeID=Decimal.Parse(Config.NullProcess("decimal",row["R_MeterialTypeID"].ToString()));
						tmp.R_MeterialTypeName=Config.NullProcess("string",row["R_MeterialTypeName"].ToString());
						tmp.R_MeterialTypeCode=Config.NullProcess("string",row["R_MeterialTypeCode"].ToString());
						tmp.R_Unit=Config.NullProcess("string",row["R_Unit"].ToString());
						tmp.R_Code=Config.NullProcess("string",row["R_Code"].ToString());
						tmp.R_BreedName=Config.NullProcess("string",row["R_BreedName"].ToString());
						tmp.R_FactoryName=Config.NullProcess("string",row["R_FactoryName"].ToString());
						tmp.R_InPhyDepotID=Decimal.Parse(Config.NullProcess("decimal",row["R_InPhyDepotID"].ToString()));
						tmp.R_InLogicDepotName=Config.NullProcess("string",row["R_InLogicDepotName"].ToString());
						tmp.R_InPhyDepotName=Config.NullProcess("string",row["R_InPhyDepotName"].ToString());
						tmp.R_OutLogicDepotName=Config.NullProcess("string",row["R_OutLogicDepotName"].ToString());
						tmp.R_OutPhyDepotName=Config.NullProcess("string",row["R_OutPhyDepotName"].ToString());
						tmp.R_OutPhyDepotID=Decimal.Parse(Config.NullProcess("decimal",row["R_OutPhyDepotID"].ToString()));
						tmp.InputStockID=Decimal.Parse(Config.NullProcess("decimal",row["InputStockID"].ToString()));
						tmp.OutPutStockID=Decimal.Parse(Config.NullProcess("decimal",row["OutPutStockID"].ToString()));
						tmp.R_FactoryCode=Config.NullProcess("string",row["R_FactoryCode"].ToString());
						tmp.RealNum=Decimal.Parse(Config.NullProcess("decimal",row["RealNum"].ToString()));
						tmp.R_ProvideMode=Int32.Parse(Config.NullProcess("int",row["R_ProvideMode"].ToString()));
						tmp.InputDate=DateTime.Parse(Config.NullProcess("DateTime",row["InputDate"].ToString()));
						tmp.OutPutDate=DateTime.Parse(Config.NullProcess("DateTime",row["OutPutDate"].ToString()));
						list.Add(tmp);
						}
					}
				}
			}
			return list;			
		}
		/// <summary>
		/// Reads one page of rows into the shared list. It counts matching rows into
		/// TotalRecordCount, corrects the page size and index, then uses ROW_NUMBER over the
		/// requested order to select one window of rows. OrderBy and Where are raw SQL fragments.
		/// Empty or null values fall back to ordering by ItemID and to no condition.
		/// </summary>
		public List<Stock_ExchageDetail> GetData(string Where,string OrderBy,int PageSize, int PageIndex,ref int TotalRecordCount)
		{
			string orderby ="";
			if(OrderBy !=null)
			{
				if(OrderBy.Replace("\"","").Trim().Length > 0)
				{
				// Quotes are stripped the same way as for Where. The result follows OVER(, so it
				// must be a valid ORDER BY clause for the window function.
				orderby= " Order by " + OrderBy.Replace("\"","").Trim();
				}
				else
				{
				orderby=" Order by ItemID  ";
				}
			}
			else
			{
				orderby=" Order by ItemID  ";
			}
			string swhere="";
			string stotalhere="";

			if(Where !=null)
			{
				if(Where.Replace("\"","").Trim().Length > 0)
				{
				// swhere holds only the condition here. It is wrapped into the full paging query
				// further down, once startkey is known.
				swhere= "  1=1 and " + Where.Replace("\"","").Trim();
				// The count uses the same condition as the page query, so TotalRecordCount matches
				// the rows the pages are drawn from.
				stotalhere= "select count(*) from Stock_ExchageDetail where 1=1 and " + Where.Replace("\"","").Trim();
				}
				else
				{
				swhere=" 1=1 ";
				stotalhere="select count(*) from Stock_ExchageDetail  ";
				}
			}
			else
			{
				swhere=" 1=1 ";
				stotalhere="select count(*) from Stock_ExchageDetail  ";
			}
			DataSet ds;
			try
			{
			// ds is reused: first for the count result, then overwritten by the page query.
			ds =  DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),stotalhere);
			}
			catch(Exception e)
			{
			throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+stotalhere,e);
			}

			if(null!=ds)
			{
				if(ds.Tables.Count >0)
				{
					if(ds.Tables[0].Rows.Count > 0)
					{
						// TotalRecordCount is a ref argument. It is changed only when the count
						// query returns a row; otherwise the caller's value is kept and used in
						// the checks below.
						TotalRecordCount=Int32.Parse(ds.Tables[0].Rows[0][0].ToString());
					}
				}
			}
			decimal startkey = 0;
			//合法性效验
			if(PageSize <= 0) PageSize=10;
			// Non-positive inputs are replaced with defaults: PageSize becomes 10 and PageIndex
			// becomes 1.
			if(PageIndex <= 0) PageIndex=1;
			// A page past the end is pulled back to the last page, with the last page index
			// rounded up. Example: 25 rows, PageSize 10, PageIndex 5. Since 50 > 25 and 25 % 10 =
			// 5, PageIndex becomes 25/10 + 1 = 3. With 30 rows and PageIndex 5, 30 % 10 = 0, so
			// PageIndex becomes 3. A requested PageIndex 3 with 25 rows also enters this branch,
			// but comes out unchanged at 3.
			if(PageIndex*PageSize>TotalRecordCount)
			{
				if(TotalRecordCount%PageSize==0)
				    PageIndex=TotalRecordCount/PageSize;
				else
				    PageIndex=TotalRecordCount/PageSize+1;
			}
			// startkey is the number of rows skipped before the page. For example, PageIndex 3 and
			// PageSize 10 give (3-1)*10 = 20, so rows 21 to 30 are selected.
			startkey=(decimal)((PageIndex-1)*PageSize);
			// With zero matching rows, the correction above sets PageIndex to 0, so startkey would
			// be (0-1)*10 = -10. Clamping to 0 keeps the window at rows 1 to PageSize, which then
			// returns nothing.
			if(startkey<0) startkey=0;

			
			// The inner query numbers every matching row by the chosen order, and the outer query
			// keeps rows startkey+1 through startkey+PageSize. The additions are written into the
			// SQL as text, for example 'Between 20+1 and 20 + 10'. Results come back sorted by
			// RowNumber, so the page keeps the requested order.
			swhere="select  * from (select *,(ROW_NUMBER() over ("+orderby+")) as RowNumber from Stock_ExchageDetail where "+swhere+" ) a where a.RowNumber Between "+startkey+"+1 and "+startkey+" + "+PageSize +" order by  RowNumber  ";
			try
			{
			ds =  DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),swhere);
			}
			catch(Exception e)
			{
			throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+swhere,e);
			}

			// As in the unpaged overload, the shared list is cleared only after both queries
			// succeed. It is then filled with at most PageSize rows.
			list.Clear();
			if(null!=ds)
			{
				if(ds.Tables.Count >0)
				{
					if(ds.Tables[0].Rows.Count > 0)
					{

						DataTable dt = ds.Tables[0];
						foreach(DataRow row in dt.Rows)
						{
						
						Stock_ExchageDetail tmp = new Stock_ExchageDetail(Decimal.Parse(Config.NullProcess("decimal",row["ItemID"].ToString())));
						tmp.MeterialID=Decimal.Parse(Config.NullProcess("decimal",row["MeterialID"].ToString()));
						tmp.MeterialBreedID=Decimal.Parse(Config.NullProcess("decimal",row["MeterialBreedID"].ToString()));
						tmp.FactoryID=Decimal.Parse(Config.NullProcess("decimal",row["FactoryID"].ToString()));
						tmp.InputPrice=Decimal.Parse(Config.NullProcess("decimal",row["InputPrice"].ToString()));
						tmp.OutPrice=Decimal.Parse(Config.NullProcess("decimal",row["OutPrice"].ToString()));
						tmp.ExchangeNum=Decimal.Parse(Config.NullProcess("decimal",row["ExchangeNum"].ToString()));
						tmp.InputMoney=Decimal.Parse(Config.NullProcess("decimal",row["InputMoney"].ToString()));
						tmp.OutMoney=Decimal.Parse(Config.NullProcess("decimal",row["OutMoney"].ToString()));
						tmp.ExchangeID=Decimal.Parse(Config.NullProcess("decimal",row["ExchangeID"].ToString()));
						tmp.R_MeterialName=Config.NullProcess("string",row["R_MeterialName"].ToString());
						tmp.R_MeterialCode=Config.NullProcess("string",row["R_MeterialCode"].ToString());
						tmp.R_IsTurnOverMeterial=Int32.Parse(Config.NullProcess("int",row["R_IsTurnOverMeterial"].ToString()));
						tmp.R_MeterialTypeID=Decimal.Parse(Config.NullProcess("decimal",row["R_MeterialTypeID"].ToString()));
						tmp.R_MeterialTypeName=Config.NullProcess("string",row["R_MeterialTypeName"].ToString());
						tmp.R_MeterialTypeCode=Config.NullProcess("string",row["R_MeterialTypeCode"].ToString());
						tmp.R_Unit=Config.NullProcess("string",row["R_Unit"].ToString());
						tmp.R_Code=Config.NullProcess("string",row["R_Code"].ToString());
						tmp.R_BreedName=Config.NullProcess("string",row["R_BreedName"].ToString());
						tmp.R_FactoryName=Config.NullProcess("string",row["R_FactoryName"].ToString());
						tmp.R_InPhyDepotID=Decimal.Parse(Config.NullProcess("decimal",row["R_InPhyDepotID"].ToString()));
						tmp.R_InLogicDepotName=Config.NullProcess("string",row["R_InLogicDepotName"].ToString());
						tmp.R_InPhyDepotName=Config.NullProcess("string",row["R_InPhyDepotName"].ToString());
						tmp.R_OutLogicDepotName=Config.NullProcess("string",row["R_OutLogicDepotName"].ToString());
						tmp.R_OutPhyDepotName=Config.NullProcess("string",row["R_OutPhyDepotName"].ToString());
						tmp.R_OutPhyDepotID=Decimal.Parse(Config.NullProcess("decimal",row["R_OutPhyDepotID"].ToString()));
						tmp.InputStockID=Decimal.Parse(Config.NullProcess("decimal",row["InputStockID"].ToString()));
						tmp.OutPutStockID=Decimal.Parse(Config.NullProcess("decimal",row["OutPutStockID"].ToString()));
						tmp.R_FactoryCode=Config.NullProcess("string",row["R_FactoryCode"].ToString());
						tmp.RealNum=Decimal.Parse(Config.NullProcess("decimal",row["RealNum"].ToString()));
						tmp.R_ProvideMode=Int32.Parse(Config.NullProcess("int",row["R_ProvideMode"].ToString()));
						tmp.InputDate=DateTime.Parse(Config.NullProcess("DateTime",row["InputDate"].ToString()));
						tmp.OutPutDate=DateTime.Parse(Config.NullProcess("DateTime",row["OutPutDate"].ToString()));
						list.Add(tmp);
						}
					}
				}
			}
			return list;			
		}
		/// <summary>
		/// Removes tmp from the list first. If the object is not new, the method then deletes its
		/// row by ItemID. A new object is only dropped from the list, since it has no row yet.
		/// </summary>
		public void Remove(Stock_ExchageDetail tmp)
		{
			// The list removal happens before the database call. If the delete procedure throws,
			// the object is already gone from the list and UpdateAll will no longer write it.
			list.Remove(tmp);
			if(!tmp.IsNewData)
			{
				string sql = "Delete_Stock_ExchageDetail";
				SqlParameter[] Params = new SqlParameter[1];
				
				Params[0] = new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,(Decimal)0);
				Params[0].Value = (Decimal)tmp.ItemID;
				
				try
				{
				DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql,Params);
				}
				catch(SqlException e)
				{
				throw new Exception("删除数据的时候发生错误:数据ID="+tmp.ItemID,e);
				}
			}
		}

		/// <summary>
		/// Static read returning a raw DataSet rather than objects. The Where text is handed to the
		/// Select procedure as a parameter of up to 7000 characters, and what the procedure does
		/// with it is decided inside the procedure. The method returns null when no DataSet or no
		/// table comes back; a table with zero rows is still returned.
		/// </summary>
		public static DataSet Open(string Where)
		{
			string sql = "Select_Stock_ExchageDetail";
			DataSet ds;
			SqlParameter[] Params = new SqlParameter[1];
			
				Params[0] = new SqlParameter("@Where", SqlDbType.VarChar,7000);
				Params[0].Value = (string)Where;
			try
			{
				ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql,Params);
			}
			catch(SqlException e)
			{
				throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where,e);
			}
            // Only the presence of a table is checked here, not the row count. Callers must
            // therefore handle an empty table as well as null.
            if( null!=ds )
            {
                if( ds.Tables.Count>0 )
                {
				return ds;
                }
            }
			return null;
		}
		/// <summary>
		/// Loads a single row by ItemID through the SelectOne procedure and builds a new object
		/// from it. The result is not added to any instance list. Returns null when the procedure
		/// yields no DataSet, no table or no row. When several rows come back, only the first is
		/// used.
		/// </summary>
		public static Stock_ExchageDetail OpenOne(decimal KeyID)
		{			
			string sql = "SelectOne_Stock_ExchageDetail";
			DataSet ds;
			SqlParameter[] Params = new SqlParameter[1];
			
				Params[0] = new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,(Decimal)0);
				Params[0].Value = (Decimal)KeyID;
			try{
				ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql,Params);
			}
			catch(SqlException e)
			{
				throw new Exception("打开一个数据时发生错误：ItemID:"+KeyID.ToString(),e);
			}
			if( null!=ds )
			{
				if( ds.Tables.Count>0 )
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						DataRow row = ds.Tables[0].Rows[0];
						// The key goes through the constructor and the other columns through an
						// object initializer. Every column uses the same NullProcess-then-parse
						// conversion as GetData, so a column the parse cannot read throws here
						// instead of returning null.
						return  new Stock_ExchageDetail(Decimal.Parse(Config.NullProcess("decimal",row["ItemID"].ToString()))){
						MeterialID=Decimal.Parse(Config.NullProcess("decimal",row["MeterialID"].ToString())),
						MeterialBreedID=Decimal.Parse(Config.NullProcess("decimal",row["MeterialBreedID"].ToString())),
						FactoryID=Decimal.Parse(Config.NullProcess("decimal",row["FactoryID"].ToString())),
						InputPrice=Decimal.Parse(Config.NullProcess("decimal",row["InputPrice"].ToString())),
						OutPrice=Decimal.Parse(Config.NullProcess("decimal",row["OutPrice"].ToString())),
						ExchangeNum=Decimal.Parse(Config.NullProcess("decimal",row["ExchangeNum"].ToString())),
						InputMoney=Decimal.Parse(Config.NullProcess("decimal",row["InputMoney"].ToString())),
						OutMoney=Decimal.Parse(Config.NullProcess("decimal",row["OutMoney"].ToString())),
						ExchangeID=Decimal.Parse(Config.NullProcess("decimal",row["ExchangeID"].ToString())),
						R_MeterialName=Config.NullProcess("string",row["R_MeterialName"].ToString()),
						R_MeterialCode=Config.NullProcess("string",row["R_MeterialCode"].ToString()),
						R_IsTurnOverMeterial=Int32.Parse(Config.NullProcess("int",row["R_IsTurnOverMeterial"].ToString())),
						R_MeterialTypeID=Decimal.Parse(Config.NullProcess("decimal",row["R_MeterialTypeID"].ToString())),
						R_MeterialTypeName=Config.NullProcess("string",row["R_MeterialTypeName"].ToString()),
						R_MeterialTypeCode=Config.NullProcess("string",row["R_MeterialTypeCode"].ToString()),
						R_Unit=Config.NullProcess("string",row["R_Unit"].ToString()),
						R_Code=Config.NullProcess("string",row["R_Code"].ToString()),
						R_BreedName=Config.NullProcess("string",row["R_BreedName"].ToString()),
						R_FactoryName=Config.NullProcess("string",row["R_FactoryName"].ToString()),
						R_InPhyDepotID=Decimal.Parse(Config.NullProcess("decimal",row["R_InPhyDepotID"].ToString())),
						R_InLogicDepotName=Config.NullProcess("string",row["R_InLogicDepotName"].ToString()),
						R_InPhyDepotName=Config.NullProcess("string",row["R_InPhyDepotName"].ToString()),
						R_OutLogicDepotName=Config.NullProcess("string",row["R_OutLogicDepotName"].ToString()),
						R_OutPhyDepotName=Config.NullProcess("string",row["R_OutPhyDepotName"].ToString()),
						R_OutPhyDepotID=Decimal.Parse(Config.NullProcess("decimal",row["R_OutPhyDepotID"].ToString())),
						InputStockID=Decimal.Parse(Config.NullProcess("decimal",row["InputStockID"].ToString())),
						OutPutStockID=Decimal.Parse(Config.NullProcess("decimal",row["OutPutStockID"].ToString())),
						R_FactoryCode=Config.NullProcess("string",row["R_FactoryCode"].ToString()),
						RealNum=Decimal.Parse(Config.NullProcess("decimal",row["RealNum"].ToString())),
						R_ProvideMode=Int32.Parse(Config.NullProcess("int",row["R_ProvideMode"].ToString())),
						InputDate=DateTime.Parse(Config.NullProcess("DateTime",row["InputDate"].ToString())),
						OutPutDate=DateTime.Parse(Config.NullProcess("DateTime",row["OutPutDate"].ToString()))
						};
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Static delete by key, using the same procedure as Remove but with no list involved. It
		/// runs whether or not a row with that key exists, and only SqlException is rewrapped.
		/// </summary>
		public static void Del(decimal KeyID)
		{
			string sql = "Delete_Stock_ExchageDetail";
			SqlParameter[] Params = new SqlParameter[1];
			
				Params[0] = new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,(Decimal)0);
				Params[0].Value = (Decimal)KeyID;
			try
			{
				DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql,Params);
			}
			catch(SqlException e)
			{
				throw new Exception("删除数据的时候发生SQL错误：ItemID:"+KeyID.ToString(),e);
			}
		}
		/// <summary>
		/// Deletes by tmp.ItemID only. It ignores tmp.IsNewData and leaves any list holding tmp
		/// unchanged.
		/// </summary>
		public static void Del(Stock_ExchageDetail tmp)
		{
			Del(tmp.ItemID);
		}
		/// <summary>
		/// Writes every field of tmp to its existing row through the update procedure, matched by
		/// ItemID. UpdateRedundanceData is called first so the R_ fields sent reflect it. AddNew
		/// and Add both call this method right after inserting, so every insert ends with a full
		/// update.
		/// </summary>
		public static void Edit(Stock_ExchageDetail tmp)
		{
			// This call comes before the null check below, so a null tmp is dereferenced here
			// first.
			tmp.UpdateRedundanceData();
			string sql = "Update_Stock_ExchageDetail";
			if( tmp != null)
			{
				SqlParameter[] Params = new SqlParameter[33];
				
				Params[0] = new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,(Decimal)0);
				Params[0].Value = (Decimal)tmp.MeterialID;
				
				Params[1] = new SqlParameter("@MeterialBreedID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialBreedID",DataRowVersion.Current,(Decimal)0);
				Params[1].Value = (Decimal)tmp.MeterialBreedID;
				
				Params[2] = new SqlParameter("@FactoryID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"FactoryID",DataRowVersion.Current,(Decimal)0);
				Params[2].Value = (Decimal)tmp.FactoryID;
				
				Params[3] = new SqlParameter("@InputPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputPrice",DataRowVersion.Current,(Decimal)0);
				Params[3].Value = (Decimal)tmp.InputPrice;
				
				Params[4] = new SqlParameter("@OutPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"OutPrice",DataRowVersion.Current,(Decimal)0);
				Params[4].Value = (Decimal)tmp.OutPrice;
				
				Params[5] = new SqlParameter("@ExchangeNum", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"ExchangeNum",DataRowVersion.Current,(Decimal)0);
				Params[5].Value = (Decimal)tmp.ExchangeNum;
				
				Params[6] = new SqlParameter("@ExchangeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ExchangeID",DataRowVersion.Current,(Decimal)0);
				Params[6].Value = (Decimal)tmp.ExchangeID;
				
				Params[7] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar,200);
				Params[7].Value = (String)tmp.R_MeterialName;
				
				Params[8] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar,200);
				Params[8].Value = (String)tmp.R_MeterialCode;
				
				Params[9] = new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int);
				Params[9].Value = (Int32)tmp.R_IsTurnOverMeterial;
				
				Params[10] = new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,(Decimal)0);
				Params[10].Value = (Decimal)tmp.R_MeterialTypeID;
				
				Params[11] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar,200);
				Params[11].Value = (String)tmp.R_MeterialTypeName;
				
				Params[12] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar,200);
				Params[12].Value = (String)tmp.R_MeterialTypeCode;
				
				Params[13] = new SqlParameter("@R_Unit", SqlDbType.VarChar,200);
				Params[13].Value = (String)tmp.R_Unit;
				
				Params[14] = new SqlParameter("@R_Code", SqlDbType.VarChar,200);
				Params[14].Value = (String)tmp.R_Code;
				
				Params[15] = new SqlParameter("@R_BreedName", SqlDbType.VarChar,200);
				Params[15].Value = (String)tmp.R_BreedName;
				
				Params[16] = new SqlParameter("@R_FactoryName", SqlDbType.VarChar,200);
				Params[16].Value = (String)tmp.R_FactoryName;
				
				Params[17] = new SqlParameter("@R_InPhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_InPhyDepotID",DataRowVersion.Current,(Decimal)0);
				Params[17].Value = (Decimal)tmp.R_InPhyDepotID;
				
				Params[18] = new SqlParameter("@R_InLogicDepotName", SqlDbType.VarChar,200);
				Params[18].Value = (String)tmp.R_InLogicDepotName;
				
				Params[19] = new SqlParameter("@R_InPhyDepotName", SqlDbType.VarChar,200);
				Params[19].Value = (String)tmp.R_InPhyDepotName;
				
				Params[20] = new SqlParameter("@R_OutLogicDepotName", SqlDbType.VarChar,200);
				Params[20].Value = (String)tmp.R_OutLogicDepotName;
				
				Params[21] = new SqlParameter("@R_OutPhyDepotName", SqlDbType.VarChar,200);
				Params[21].Value = (String)tmp.R_OutPhyDepotName;
				
				Params[22] = new SqlParameter("@R_OutPhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_OutPhyDepotID",DataRowVersion.Current,(Decimal)0);
				Params[22].Value = (Decimal)tmp.R_OutPhyDepotID;
				
				Params[23] = new SqlParameter("@InputStockID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"InputStockID",DataRowVersion.Current,(Decimal)0);
				Params[23].Value = (Decimal)tmp.InputStockID;
				
				Params[24] = new SqlParameter("@OutPutStockID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutPutStockID",DataRowVersion.Current,(Decimal)0);
				Params[24].Value = (Decimal)tmp.OutPutStockID;
				
				Params[25] = new SqlParameter("@R_FactoryCode", SqlDbType.VarChar,200);
				Params[25].Value = (String)tmp.R_FactoryCode;
				
				Params[26] = new SqlParameter("@RealNum", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"RealNum",DataRowVersion.Current,(Decimal)0);
				Params[26].Value = (Decimal)tmp.RealNum;
				
				Params[27] = new SqlParameter("@R_ProvideMode", SqlDbType.Int);
				Params[27].Value = (Int32)tmp.R_ProvideMode;
				
				Params[28] = new SqlParameter("@InputDate", SqlDbType.DateTime);
				Params[28].Value = (DateTime)tmp.InputDate;
				
				Params[29] = new SqlParameter("@OutPutDate", SqlDbType.DateTime);
				Params[29].Value = (DateTime)tmp.OutPutDate;
				
				Params[30] = new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,(Decimal)0);
				Params[30].Value = tmp.ItemID.ToString();
				// These two parameters get their value from the constructor's last argument
				// instead of a separate Value assignment. They sit at the end of the array, but
				// each is passed by name like the others.
				Params[31] = new SqlParameter("@InputMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputMoney",DataRowVersion.Current,(Decimal)tmp.InputMoney);
				Params[32] = new SqlParameter("@OutMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"OutMoney",DataRowVersion.Current,(Decimal)tmp.OutMoney);
				
				try
				{
					DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql,Params);
				}
				catch(SqlException e)
				{
					throw new Exception("更新数据的时候发生错误：ItemID:"+tmp.ItemID.ToString(),e);
				}
			}
		}
		public static void Add(Stock_ExchageDetail tmp)
		{
			string sql = "Insert_Stock_ExchageDetail";
			if (tmp.IsNewData)
			{				
			DataSet ds;
				SqlParameter[] Params = new SqlParameter[32];
				
				Params[0] = new SqlParameter("@MeterialID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,(Decimal)0);
				Params[0].Value = (Decimal)tmp.MeterialID;
				
				Params[1] = new SqlParameter("@MeterialBreedID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialBreedID",DataRowVersion.Current,(Decimal)0);
				Params[1].Value = (Decimal)tmp.MeterialBreedID;
				
				Params[2] = new SqlParameter("@FactoryID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"FactoryID",DataRowVersion.Current,(Decimal)0);
				Params[2].Value = (Decimal)tmp.FactoryID;
				
				Params[3] = new SqlParameter("@InputPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputPrice",DataRowVersion.Current,(Decimal)0);
				Params[3].Value = (Decimal)tmp.InputPrice;
				
				Params[4] = new SqlParameter("@OutPrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"OutPrice",DataRowVersion.Current,(Decimal)0);
				Params[4].Value = (Decimal)tmp.OutPrice;
				
				Params[5] = new SqlParameter("@ExchangeNum", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"ExchangeNum",DataRowVersion.Current,(Decimal)0);
				Params[5].Value = (Decimal)tmp.ExchangeNum;
				
				Params[6] = new SqlParameter("@ExchangeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ExchangeID",DataRowVersion.Current,(Decimal)0);
				Params[6].Value = (Decimal)tmp.ExchangeID;
				
				Params[7] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar,200);
				Params[7].Value = (String)tmp.R_MeterialName;
				
				Params[8] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar,200);
				Params[8].Value = (String)tmp.R_MeterialCode;
				
				Params[9] = new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int);
				Params[9].Value = (Int32)tmp.R_IsTurnOverMeterial;
				
				Params[10] = new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,(Decimal)0);
				Params[10].Value = (Decimal)tmp.R_MeterialTypeID;
				
				Params[11] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar,200);
				Params[11].Value = (String)tmp.R_MeterialTypeName;
				
				Params[12] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar,200);
				Params[12].Value = (String)tmp.R_MeterialTypeCode;
				
				Params[13] = new SqlParameter("@R_Unit", SqlDbType.VarChar,200);
				Params[13].Value = (String)tmp.R_Unit;
				
				Params[14] = new SqlParameter("@R_Code", SqlDbType.VarChar,200);
				Params[14].Value = (String)tmp.R_Code;
				
				Params[15] = new SqlParameter("@R_BreedName", SqlDbType.VarChar,200);
				Params[15].Value = (String)tmp.R_BreedName;
				
				Params[16] = new SqlParameter("@R_FactoryName", SqlDbType.VarChar,200);
				Params[16].Value = (String)tmp.R_FactoryName;
				
				Params[17] = new SqlParameter("@R_InPhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_InPhyDepotID",DataRowVersion.Current,(Decimal)0);
				Params[17].Value = (Decimal)tmp.R_InPhyDepotID;
				
				Params[18] = new SqlParameter("@R_InLogicDepotName", SqlDbType.VarChar,200);
				Params[18].Value = (String)tmp.R_InLogicDepotName;
				
				Params[19] = new SqlParameter("@R_InPhyDepotName", SqlDbType.VarChar,200);
				Params[19].Value = (String)tmp.R_InPhyDepotName;
				
				Params[20] = new SqlParameter("@R_OutLogicDepotName", SqlDbType.VarChar,200);
				Params[20].Value = (String)tmp.R_OutLogicDepotName;
				
				Params[21] = new SqlParameter("@R_OutPhyDepotName", SqlDbType.VarChar,200);
				Params[21].Value = (String)tmp.R_OutPhyDepotName;
				
				Params[22] = new SqlParameter("@R_OutPhyDepotID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_OutPhyDepotID",DataRowVersion.Current,(Decimal)0);
				Params[22].Value = (Decimal)tmp.R_OutPhyDepotID;
				
				Params[23] = new SqlParameter("@InputStockID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"InputStockID",DataRowVersion.Current,(Decimal)0);
				Params[23].Value = (Decimal)tmp.InputStockID;
				
				Params[24] = new SqlParameter("@OutPutStockID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutPutStockID",DataRowVersion.Current,(Decimal)0);
				Params[24].Value = (Decimal)tmp.OutPutStockID;
				
				Params[25] = new SqlParameter("@R_FactoryCode", SqlDbType.VarChar,200);
				Params[25].Value = (String)tmp.R_FactoryCode;
				
				Params[26] = new SqlParameter("@RealNum", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"RealNum",DataRowVersion.Current,(Decimal)0);
				Params[26].Value = (Decimal)tmp.RealNum;
				
				Params[27] = new SqlParameter("@R_ProvideMode", SqlDbType.Int);
				Params[27].Value = (Int32)tmp.R_ProvideMode;
				
				Params[28] = new SqlParameter("@InputDate", SqlDbType.DateTime);
				Params[28].Value = (DateTime)tmp.InputDate;
				
				Params[29] = new SqlParameter("@OutPutDate", SqlDbType.DateTime);
				Params[29].Value = (DateTime)tmp.OutPutDate;
				// As in Edit, the money values are supplied as the constructor's value argument
				// rather than through a separate Value assignment.
				Params[30] = new SqlParameter("@InputMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputMoney",DataRowVersion.Current,(Decimal)tmp.InputMoney);
				Params[31] = new SqlParameter("@OutMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"OutMoney",DataRowVersion.Current,(Decimal)tmp.OutMoney);
				
				try
				{
				ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),sql,Params);
				}
				catch(SqlException e)
				{
				throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_ExchageDetail",e);}
				if( null!=ds )
				{
				if( ds.Tables.Count>0 )
				{
				if(ds.Tables[0].Rows.Count>0)
				{
					// The new ItemID comes from the first cell of the insert procedure's first
					// result row. Without a row, tmp keeps its previous ItemID, and Edit below
					// then updates using that key.
					tmp.ItemID= decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
				}
				// Edit is called whenever a table comes back, even with no rows. Because Edit runs
				// UpdateRedundanceData, the stored row ends up with refreshed R_ fields rather
				// than exactly the values inserted.
				Edit(tmp);
				}
				}
			}
		}
	}
}
