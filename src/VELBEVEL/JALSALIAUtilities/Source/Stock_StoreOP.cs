/*
 * Maps Stock_Store objects to and from the database in two ways: an instance keeps an in-memory
 * list, and static calls work on one record at a time. Inserts, updates, deletes and single-record
 * reads go through stored procedures whose names join a verb prefix to ObjectName. The GetData
 * overloads build their own SELECT text and refill the list from the rows. AddNew, Remove and
 * UpdateAll keep the list and the table in step, and UpdateAll sends only objects flagged as
 * changed. Inserts read the new StoreID from the first cell of the result and then call Edit. A
 * SqlException is rethrown wrapped in an Exception whose message names the procedure or key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{
	using Comm;

	///<summary>
	///StoreOP
	///</summary>
		
	public class Stock_StoreOP
	{
		/// <summary>
		/// Suffix joined to Insert_, Update_, Delete_, Select_ and SelectOne_ to form every stored
		/// procedure name used here; the SELECT text in GetData names the table directly and does
		/// not use it.
		/// </summary>
		private const string ObjectName="Stock_Store";

		/// <summary>
		/// Working set shared by the instance methods: GetData clears and refills it, AddNew
		/// appends, Remove drops items and UpdateAll walks it. The same instance is returned by
		/// List and by both GetData overloads, so a later GetData call changes the contents of a
		/// list a caller already holds.
		/// </summary>
		private List<Stock_Store> list = new List<Stock_Store>();

		public List<Stock_Store> List
		{
			get
			{
				return list;
			}
		}
		
		
		#region 增加新数据
		///<summary>
	    ///增加对象
	    ///</summary>
		///<param name="tmp">数据对象</param>
	    public void AddNew(Stock_Store tmp)
		{
			// Objects not flagged as new are ignored entirely: nothing is added to the list and no
			// insert runs.
			if(tmp.IsNewData)
			{
				// The check keeps the same object from being listed twice when AddNew is called
				// again for it.
				if (!list.Contains(tmp)) list.Add(tmp);
				string StoredProcedureName="Insert_"+ObjectName;
				DataSet dsTemp;
				// StoreID is not among these sixteen inputs; it is read back from the result
				// below. ID columns are decimal(18,0), price and quantity decimal(18,4), and the
				// descriptive R_ fields varchar(200).
				SqlParameter[] paras= new SqlParameter[16]{new SqlParameter("@StockDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockDepotID",DataRowVersion.Current,tmp.StockDepotID),
					new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,tmp.MeterialID),
					new SqlParameter("@StockPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockPrice",DataRowVersion.Current,tmp.StockPrice),
					new SqlParameter("@StockNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockNum",DataRowVersion.Current,tmp.StockNum),
					new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
					new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
					new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,tmp.R_LogicDepotID),
					new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,tmp.R_PhyDepotID),
					new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
					new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,tmp.R_MeterialTypeID),
					new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
					new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
					new SqlParameter("@IsLeasehold",SqlDbType.Int)
				};
				// The varchar and int parameters are created without a value, so these assignments
				// are what supply them; the decimal ones receive the same value they were
				// constructed with.
				paras[0].Value=tmp.StockDepotID;
				paras[1].Value=tmp.MeterialID;
				paras[2].Value=tmp.StockPrice;
				paras[3].Value=tmp.StockNum;
				paras[4].Value=tmp.R_MeterialName;
				paras[5].Value=tmp.R_MeterialCode;
				paras[6].Value=tmp.R_IsTurnOverMeterial;
				paras[7].Value=tmp.R_LogicDepotID;
				paras[8].Value=tmp.R_PhyDepotID;
				paras[9].Value=tmp.R_LogincDepotName;
				paras[10].Value=tmp.R_PhyDepotName;
				paras[11].Value=tmp.R_MeterialTypeID;
				paras[12].Value=tmp.R_MeterialTypeName;
				paras[13].Value=tmp.R_MeterialTypeCode;
				paras[14].Value=tmp.R_Unit;
				paras[15].Value=tmp.IsLeasehold;
				try
				{
					// Only a SqlException is caught here; any other exception reaches the caller
					// unwrapped.
					dsTemp=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),StoredProcedureName,paras);
				}
				catch(SqlException SQLExp)
				{
					throw new Exception("插入新数据时错误:过程"+StoredProcedureName,SQLExp);
				}
				if(null!=dsTemp)
				{
					if(dsTemp.Tables.Count>0)
					{
						if(dsTemp.Tables[0].Rows.Count>0)
						{
							// The first column of the first row is taken as the new key, so the
							// procedure has to return it there; a non-numeric value makes
							// decimal.Parse throw after the insert has already run.
							tmp.StoreID=decimal.Parse(dsTemp.Tables[0].Rows[0][0].ToString());
						}
						// Edit runs whenever a table came back, even with no rows, in which case
						// StoreID is left unchanged. Because Edit calls UpdateRedundanceData
						// first, the new row is written again with refreshed R_ values.
						Edit(tmp);
					}
				}
			}
		}
		#endregion 

		#region 更新所有对象集合的数据到数据库,真正的数据库访问
		///<summary>
	    ///将所有对象集合的数据更新到数据库
	    ///</summary>
	    public void UpdateAll()
		{
			string StoredProcedureName;
			SqlParameter[] paras;
			foreach(Stock_Store tmp in list)
			{
				if(tmp.IsChange)
				{
					// Only objects flagged new that have no positive key go through AddNew. An
					// object flagged new but already holding a positive StoreID falls through to
					// the update branch.
					if(tmp.IsNewData && tmp.StoreID <= 0)
					{
						// The object is already in list, so AddNew skips its Add and the
						// enumeration is not disturbed.
						AddNew(tmp);
					}
					else
					{
						// Refreshed before the parameters are built, because their constructors
						// and the assignments below read the R_ values.
						tmp.UpdateRedundanceData();
						StoredProcedureName="Update_"+ObjectName;
						// Same layout as the insert set, plus @StoreID as the seventeenth,
						// carrying the key of the row.
						paras= new SqlParameter[17]{new SqlParameter("@StockDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockDepotID",DataRowVersion.Current,tmp.StockDepotID),
					new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,tmp.MeterialID),
					new SqlParameter("@StockPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockPrice",DataRowVersion.Current,tmp.StockPrice),
					new SqlParameter("@StockNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockNum",DataRowVersion.Current,tmp.StockNum),
					new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
					new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
					new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,tmp.R_LogicDepotID),
					new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,tmp.R_PhyDepotID),
					new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
					new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,tmp.R_MeterialTypeID),
					new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
					new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
					new SqlParameter("@IsLeasehold",SqlDbType.Int),
					new SqlParameter("@StoreID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StoreID",DataRowVersion.Current,tmp.StoreID)
				};
				paras[0].Value=tmp.StockDepotID;
				paras[1].Value=tmp.MeterialID;
				paras[2].Value=tmp.StockPrice;
				paras[3].Value=tmp.StockNum;
				paras[4].Value=tmp.R_MeterialName;
				paras[5].Value=tmp.R_MeterialCode;
				paras[6].Value=tmp.R_IsTurnOverMeterial;
				paras[7].Value=tmp.R_LogicDepotID;
				paras[8].Value=tmp.R_PhyDepotID;
				paras[9].Value=tmp.R_LogincDepotName;
				paras[10].Value=tmp.R_PhyDepotName;
				paras[11].Value=tmp.R_MeterialTypeID;
				paras[12].Value=tmp.R_MeterialTypeName;
				paras[13].Value=tmp.R_MeterialTypeCode;
				paras[14].Value=tmp.R_Unit;
				paras[15].Value=tmp.IsLeasehold;
				// The key is sent in its string form into a Decimal parameter, and SqlClient
				// converts it when the command runs.
				paras[16].Value=tmp.StoreID.ToString();
				try
				{
					DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),StoredProcedureName,paras);
				}
				catch(SqlException SQLExp)
				{
					// The throw ends the loop, so objects later in list are not sent, while those
					// already sent stay written.
					throw new Exception("更新数据时发生SQL错误:数据ID="+tmp.StoreID,SQLExp);
				}                
					}
				}
			}
		}
		#endregion
		#region 检索对象
		///<summary>
	    ///按条件检索对象。
	    ///</summary>
  	    public List<Stock_Store> GetData(string Where)
		{
			string strSQL="";
			if(null!=Where)
			{
				// Double quotes are removed and whitespace trimmed, so a null, empty or
				// quotes-only condition selects every row.
				if(Where.Replace("\"","").Trim().Length>0)
				{
					// The 1=1 prefix lets the condition follow a plain "and". For example, Where
					// "StockNum>0" gives select * from Stock_Store where 1=1 and StockNum>0.
					strSQL="select * from Stock_Store where 1=1 and "+Where.Replace("\"","").Trim();
				}
				else
				{
					strSQL="select * from Stock_Store  ";
				}
			}
			else
			{
				strSQL="select * from Stock_Store  ";
			}
			
			DataSet ds;
			try
			{
				// Any exception is wrapped here, with the full statement in the message.
				ds=DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),strSQL);
			}
			catch(Exception exp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+strSQL,exp);
			}
			// Cleared only after the read succeeds, so a failed query leaves the previous contents
			// in place.
			list.Clear();
			if(null!=ds )
			{
				if(ds.Tables.Count>0)
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						DataTable dt=ds.Tables[0];
						Stock_Store tmp;
						foreach(DataRow dr in dt.Rows)
						{
							// StoreID goes through the constructor, and every column passes
							// through Config.NullProcess with a type name before parsing.
							// StockMoney is filled here although the write paths never send it.
							tmp= new Stock_Store(decimal.Parse(Config.NullProcess("decimal", dr["StoreID"].ToString())));
						 tmp.StockDepotID=decimal.Parse(Config.NullProcess("decimal",dr["StockDepotID"].ToString()));
							tmp.MeterialID=decimal.Parse(Config.NullProcess("decimal",dr["MeterialID"].ToString()));
							tmp.StockPrice=decimal.Parse(Config.NullProcess("decimal",dr["StockPrice"].ToString()));
							tmp.StockMoney=decimal.Parse(Config.NullProcess("decimal",dr["StockMoney"].ToString()));
							tmp.StockNum=decimal.Parse(Config.NullProcess("decimal",dr["StockNum"].ToString()));
							tmp.R_MeterialName=Config.NullProcess("string",dr["R_MeterialName"].ToString());
							tmp.R_MeterialCode=Config.NullProcess("string",dr["R_MeterialCode"].ToString());
							tmp.R_IsTurnOverMeterial=int.Parse(Config.NullProcess("int",dr["R_IsTurnOverMeterial"].ToString()));
							tmp.R_LogicDepotID=decimal.Parse(Config.NullProcess("decimal",dr["R_LogicDepotID"].ToString()));
							tmp.R_PhyDepotID=decimal.Parse(Config.NullProcess("decimal",dr["R_PhyDepotID"].ToString()));
							tmp.R_LogincDepotName=Config.NullProcess("string",dr["R_LogincDepotName"].ToString());
							tmp.R_PhyDepotName=Config.NullProcess("string",dr["R_PhyDepotName"].ToString());
							tmp.R_MeterialTypeID=decimal.Parse(Config.NullProcess("decimal",dr["R_MeterialTypeID"].ToString()));
							tmp.R_MeterialTypeName=Config.NullProcess("string",dr["R_MeterialTypeName"].ToString());
							tmp.R_MeterialTypeCode=Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString());
							tmp.R_Unit=Config.NullProcess("string",dr["R_Unit"].ToString());
							tmp.IsLeasehold=int.Parse(Config.NullProcess("int",dr["IsLeasehold"].ToString()));
							list.Add(tmp);
						}
					}
				}
			}
			// Returns the list field itself, empty when no rows match.
			return list;
		}
		///<summary>
	    ///按条件检索对象,并进行分页排序
	    ///</summary>
	    public List<Stock_Store> GetData(string Where,string OrderBy,int PageSize,int PageIndex,ref int TotalRecordCount)
		{
			string strOrderBy="";
			if(null!=OrderBy)
			{
				// Quotes are stripped as for the condition, and the text is placed inside the OVER
				// clause of ROW_NUMBER. StoreID is the order when none is given.
				if(OrderBy.Replace("\"","").Trim().Length>0)
				{
					strOrderBy=" Order by "+OrderBy.Replace("\"","").Trim();
				}
				else
				{
					strOrderBy=" Order by StoreID  ";
				}
			}
			else
			{
				strOrderBy=" Order by StoreID  ";
			}

			string strWhere="";
			string strSQLC="";
			if(null!=Where)
			{
				if(Where.Replace("\"","").Trim().Length>0)
				{
					// Here strWhere holds only the condition; further down it is reused for the
					// whole paged statement.
					strWhere="  1=1 and "+Where.Replace("\"","").Trim();
					// The count query uses the same condition, so TotalRecordCount counts exactly
					// the rows that can be paged.
					strSQLC="select count(*) from Stock_Store where 1=1 and "+Where.Replace("\"","").Trim();
				}
				else
				{
					strWhere=" 1=1 ";
					strSQLC="select count(*) from Stock_Store  ";
				}
			}
			else
			{
				strWhere=" 1=1 ";
				strSQLC="select count(*) from Stock_Store  ";
			}

			//先查询记录总数
			DataSet ds;
			try
			{
				// The count runs as its own statement before the page query.
				ds=DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),strSQLC);
			}
			catch(Exception exp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+strSQLC,exp);
			}
			if(null!=ds )
			{
				if(ds.Tables.Count>0)
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						// Assigned only when a row comes back; otherwise the value the caller
						// passed by ref stays.
						TotalRecordCount=int.Parse(ds.Tables[0].Rows[0][0].ToString());
					}
				}
			}

			//计算排序及范围
			decimal PageLowerBound=new decimal(0);
			// A non-positive size defaults to 10 and a non-positive page to 1 before the clamp
			// below.
			if(PageSize<=0)
			{
				PageSize=10;
			}
			if(PageIndex<=0) 
			{
				PageIndex=1;
			}
			// Pages past the end are pulled back to the last page. With 25 records, size 10 and
			// page 5: 50 > 25 and 25 % 10 = 5, so the page becomes 3. With 30 records, page 4
			// becomes 3 because 30 % 10 = 0; page 3 itself is kept, since 30 > 30 is false.
			if(PageIndex*PageSize>TotalRecordCount)
			{
				if(0==TotalRecordCount%PageSize)
				{
					PageIndex=TotalRecordCount/PageSize;
				}
				else
				{
					PageIndex=TotalRecordCount/PageSize+1;
				}
			}
			// For 25 records at page 3 the bound is 20. With no records the clamp yields page 0
			// and a bound of -10, which is raised to 0, so rows 1 to 10 are requested and none
			// come back.
			PageLowerBound=(PageIndex-1)*PageSize;
			if(PageLowerBound<0) PageLowerBound=0;
			//PageSize= 显示的记录数量
			//PageIndex= 显示第几页
			strWhere="select  * from (select *,(ROW_NUMBER() over ("+strOrderBy+")) as RowNumber from Stock_Store where "+strWhere+" ) a where a.RowNumber Between "+PageLowerBound+"+1 and "+PageLowerBound+" + "+PageSize+" order by  RowNumber  ";
		
		
			// The page query numbers the matching rows in the chosen order and keeps RowNumber
			// between bound+1 and bound+PageSize. Bound 20 and size 10 give "Between 20+1 and 20 +
			// 10", which SQL Server evaluates, so 25 records yield rows 21 to 25.
			try
			{
				ds=DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),strWhere);
			}
			catch(Exception exp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+strWhere,exp);
			}
			// Cleared only after both queries succeed.
			list.Clear();
			if(null!=ds )
			{
				if(ds.Tables.Count>0)
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						DataTable dt=ds.Tables[0];
						Stock_Store tmp;
						foreach(DataRow dr in dt.Rows)
						{
							// Same mapping as the unpaged overload; the extra RowNumber column is
							// not read.
							tmp= new Stock_Store(decimal.Parse(Config.NullProcess("decimal", dr["StoreID"].ToString())));
						 tmp.StockDepotID=decimal.Parse(Config.NullProcess("decimal",dr["StockDepotID"].ToString()));
							tmp.MeterialID=decimal.Parse(Config.NullProcess("decimal",dr["MeterialID"].ToString()));
							tmp.StockPrice=decimal.Parse(Config.NullProcess("decimal",dr["StockPrice"].ToString()));
							tmp.StockMoney=decimal.Parse(Config.NullProcess("decimal",dr["StockMoney"].ToString()));
							tmp.StockNum=decimal.Parse(Config.NullProcess("decimal",dr["StockNum"].ToString()));
							tmp.R_MeterialName=Config.NullProcess("string",dr["R_MeterialName"].ToString());
							tmp.R_MeterialCode=Config.NullProcess("string",dr["R_MeterialCode"].ToString());
							tmp.R_IsTurnOverMeterial=int.Parse(Config.NullProcess("int",dr["R_IsTurnOverMeterial"].ToString()));
							tmp.R_LogicDepotID=decimal.Parse(Config.NullProcess("decimal",dr["R_LogicDepotID"].ToString()));
							tmp.R_PhyDepotID=decimal.Parse(Config.NullProcess("decimal",dr["R_PhyDepotID"].ToString()));
							tmp.R_LogincDepotName=Config.NullProcess("string",dr["R_LogincDepotName"].ToString());
							tmp.R_PhyDepotName=Config.NullProcess("string",dr["R_PhyDepotName"].ToString());
							tmp.R_MeterialTypeID=decimal.Parse(Config.NullProcess("decimal",dr["R_MeterialTypeID"].ToString()));
							tmp.R_MeterialTypeName=Config.NullProcess("string",dr["R_MeterialTypeName"].ToString());
							tmp.R_MeterialTypeCode=Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString());
							tmp.R_Unit=Config.NullProcess("string",dr["R_Unit"].ToString());
							tmp.IsLeasehold=int.Parse(Config.NullProcess("int",dr["IsLeasehold"].ToString()));
							list.Add(tmp);
						}
					}
				}
			}
			// Holds at most PageSize objects, in RowNumber order.
			return list;
		}
		#endregion
		#region 从列表中移除
		///<summary>
	    ///将对象从列表集合中移除。
	    ///</summary>
	    public void Remove(Stock_Store tmp)
		{
			// The object leaves the list before the delete runs, so it stays out of the list even
			// if the procedure throws.
			list.Remove(tmp);
			// New objects are only dropped from memory, with no call to the database.
			if(!tmp.IsNewData)
			{
				string StoredProcedureName="Delete_"+ObjectName;
				SqlParameter[] paras= new SqlParameter[1]{new SqlParameter("@StoreID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StoreID",DataRowVersion.Current,tmp.StoreID)
				};
				paras[0].Value=tmp.StoreID;
				try
				{
					DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),StoredProcedureName,paras);
				}
				catch(SqlException SQLExp)
				{
					throw new Exception("删除数据的时候发生错误:数据ID="+tmp.StoreID.ToString(),SQLExp);
				}
			}
		}
		#endregion

		#region 静态方法,基本操作
		///<summary>
	    ///检索对象。
		///</summary>
		///<param name="Where">检索条件</param>
		///<returns>数据集</returns>
	    public static DataSet Open(string Where)
		{
			// Unlike GetData, the condition goes to the Select procedure as a parameter value of
			// up to 7000 characters, and no list or object is touched.
			string StoredProcedureName="Select_"+ObjectName;
			DataSet dsTemp;
			SqlParameter[] paras= new SqlParameter[1]{new SqlParameter("@Where",SqlDbType.VarChar,7000)
			};
			paras[0].Value=Where;
			try
			{
				dsTemp=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),StoredProcedureName,paras);
			}
			catch(SqlException SQLExp)
			{
				throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where,SQLExp);
			}
			// Null when the procedure produced no DataSet or no table; a table with no rows is
			// still returned.
			if(null!=dsTemp)
			{
				if(dsTemp.Tables.Count>0)
				{
					return dsTemp;
				}
			}
			return null;
		}

		///<summary>
		///打开一个对象。
		///</summary>
		///<param name="KeyID">数据ＩＤ</param>
		///<returns>一个对象数据</returns>
		public static Stock_Store OpenOne(decimal KeyID)
		{
			// Static, so no list is read or changed; the key travels as a decimal(18,0) parameter.
			string StoredProcedureName="SelectOne_"+ObjectName;
			DataSet dsTemp;
			SqlParameter[] paras= new SqlParameter[1]{new SqlParameter("@StoreID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StoreID",DataRowVersion.Current,KeyID)
			};
			paras[0].Value=KeyID;
			try
			{
				dsTemp=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),StoredProcedureName,paras);
			}
			catch(SqlException SQLExp)
			{
				throw new Exception("打开一个数据时发生错误：StoreID:"+KeyID.ToString(),SQLExp);
			}
			// Null when no row matches; otherwise only the first row is mapped, with the same
			// conversions as GetData.
			if(null!=dsTemp)
			{
				if(dsTemp.Tables.Count>0)
				{
					if(dsTemp.Tables[0].Rows.Count>0)
					{
						DataRow dr=dsTemp.Tables[0].Rows[0];
						return new Stock_Store(decimal.Parse(Config.NullProcess("decimal", dr["StoreID"].ToString()))){
							StockDepotID=decimal.Parse(Config.NullProcess("decimal",dr["StockDepotID"].ToString())),
							MeterialID=decimal.Parse(Config.NullProcess("decimal",dr["MeterialID"].ToString())),
							StockPrice=decimal.Parse(Config.NullProcess("decimal",dr["StockPrice"].ToString())),
							StockMoney=decimal.Parse(Config.NullProcess("decimal",dr["StockMoney"].ToString())),
							StockNum=decimal.Parse(Config.NullProcess("decimal",dr["StockNum"].ToString())),
							R_MeterialName=Config.NullProcess("string",dr["R_MeterialName"].ToString()),
							R_MeterialCode=Config.NullProcess("string",dr["R_MeterialCode"].ToString()),
							R_IsTurnOverMeterial=int.Parse(Config.NullProcess("int",dr["R_IsTurnOverMeterial"].ToString())),
							R_LogicDepotID=decimal.Parse(Config.NullProcess("decimal",dr["R_LogicDepotID"].ToString())),
							R_PhyDepotID=decimal.Parse(Config.NullProcess("decimal",dr["R_PhyDepotID"].ToString())),
							R_LogincDepotName=Config.NullProcess("string",dr["R_LogincDepotName"].ToString()),
							R_PhyDepotName=Config.NullProcess("string",dr["R_PhyDepotName"].ToString()),
							R_MeterialTypeID=decimal.Parse(Config.NullProcess("decimal",dr["R_MeterialTypeID"].ToString())),
							R_MeterialTypeName=Config.NullProcess("string",dr["R_MeterialTypeName"].ToString()),
							R_MeterialTypeCode=Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString()),
							R_Unit=Config.NullProcess("string",dr["R_Unit"].ToString()),
							IsLeasehold=int.Parse(Config.NullProcess("int",dr["IsLeasehold"].ToString())),
						};
					}
				}
			}
			return null;
		}

		///<summary>
		///删除一个对象。
		///</summary>
		///<param name="KeyID">数据ＩＤ</param>
		public static void Del(decimal KeyID)
		{
			// Deletes by key only, and no instance list is updated, so any list holding the object
			// keeps it.
			string StoredProcedureName="Delete_"+ObjectName;
			SqlParameter[] paras= new SqlParameter[1]{new SqlParameter("@StoreID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StoreID",DataRowVersion.Current,KeyID)
			};
			paras[0].Value=KeyID;
			try
			{
				DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),StoredProcedureName,paras);
			}
			catch(SqlException SQLExp)
			{
				throw new Exception("删除数据的时候发生SQL错误：StoreID:"+KeyID.ToString(),SQLExp);
			}
		}
		
		///<summary>
		///删除一个对象。
		///</summary>
		///<param name="tmp">数据对象</param>
		public static void Del(Stock_Store tmp)
		{
			// Only StoreID is used, so a null object throws a NullReferenceException here.
			Del(tmp.StoreID);
		}
		///<summary>
		///更新一个对象。
		///如果这个对象不存在，那么就无法更新，将会产生错误。
		///</summary>
		///<param name="tmp">数据对象</param>
		public static void Edit(Stock_Store tmp)
		{
			string StoredProcedureName="Update_"+ObjectName;
			// A null object is ignored without error.
			if(tmp!=null)
			{
				//冗余数据必须先更新
				tmp.UpdateRedundanceData();
				// Same seventeen parameters as the update in UpdateAll, with @StoreID last.
				SqlParameter[] paras= new SqlParameter[17]{new SqlParameter("@StockDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockDepotID",DataRowVersion.Current,tmp.StockDepotID),
					new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,tmp.MeterialID),
					new SqlParameter("@StockPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockPrice",DataRowVersion.Current,tmp.StockPrice),
					new SqlParameter("@StockNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockNum",DataRowVersion.Current,tmp.StockNum),
					new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
					new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
					new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,tmp.R_LogicDepotID),
					new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,tmp.R_PhyDepotID),
					new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
					new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,tmp.R_MeterialTypeID),
					new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
					new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
					new SqlParameter("@IsLeasehold",SqlDbType.Int),
					new SqlParameter("@StoreID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StoreID",DataRowVersion.Current,tmp.StoreID)
				};
				paras[0].Value=tmp.StockDepotID;
				paras[1].Value=tmp.MeterialID;
				paras[2].Value=tmp.StockPrice;
				paras[3].Value=tmp.StockNum;
				paras[4].Value=tmp.R_MeterialName;
				paras[5].Value=tmp.R_MeterialCode;
				paras[6].Value=tmp.R_IsTurnOverMeterial;
				paras[7].Value=tmp.R_LogicDepotID;
				paras[8].Value=tmp.R_PhyDepotID;
				paras[9].Value=tmp.R_LogincDepotName;
				paras[10].Value=tmp.R_PhyDepotName;
				paras[11].Value=tmp.R_MeterialTypeID;
				paras[12].Value=tmp.R_MeterialTypeName;
				paras[13].Value=tmp.R_MeterialTypeCode;
				paras[14].Value=tmp.R_Unit;
				paras[15].Value=tmp.IsLeasehold;
				paras[16].Value=tmp.StoreID.ToString();
				try
				{
					// Any result set the procedure returns is discarded.
					DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),StoredProcedureName,paras);
				}
				catch(SqlException SQLExp)
				{
					throw new Exception("更新数据的时候发生错误：StoreID:"+tmp.StoreID.ToString(),SQLExp);
				}
			}
		}
		///<summary>
		///增加一个对象。
		///如果这个对象的ID已存在，那么就无法插入，将会产生错误。
		///</summary>
		///<param name="tmp">数据对象</param>
		public static void Add(Stock_Store tmp)
		{
			// Static counterpart of AddNew: the same insert and read-back of the key, but no list
			// is involved.
			string StoredProcedureName="Insert_"+ObjectName;
			if(tmp.IsNewData)
			{
				DataSet dsTemp;
				SqlParameter[] paras= new SqlParameter[16]{new SqlParameter("@StockDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"StockDepotID",DataRowVersion.Current,tmp.StockDepotID),
					new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,tmp.MeterialID),
					new SqlParameter("@StockPrice",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockPrice",DataRowVersion.Current,tmp.StockPrice),
					new SqlParameter("@StockNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"StockNum",DataRowVersion.Current,tmp.StockNum),
					new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
					new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
					new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,tmp.R_LogicDepotID),
					new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,tmp.R_PhyDepotID),
					new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
					new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,tmp.R_MeterialTypeID),
					new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
					new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
					new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
					new SqlParameter("@IsLeasehold",SqlDbType.Int)
				};
				paras[0].Value=tmp.StockDepotID;
				paras[1].Value=tmp.MeterialID;
				paras[2].Value=tmp.StockPrice;
				paras[3].Value=tmp.StockNum;
				paras[4].Value=tmp.R_MeterialName;
				paras[5].Value=tmp.R_MeterialCode;
				paras[6].Value=tmp.R_IsTurnOverMeterial;
				paras[7].Value=tmp.R_LogicDepotID;
				paras[8].Value=tmp.R_PhyDepotID;
				paras[9].Value=tmp.R_LogincDepotName;
				paras[10].Value=tmp.R_PhyDepotName;
				paras[11].Value=tmp.R_MeterialTypeID;
				paras[12].Value=tmp.R_MeterialTypeName;
				paras[13].Value=tmp.R_MeterialTypeCode;
				paras[14].Value=tmp.R_Unit;
				paras[15].Value=tmp.IsLeasehold;
				try
				{
					dsTemp=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),StoredProcedureName,paras);
				}
				catch(SqlException SQLExp)
				{
					throw new Exception("增加数据的时候发生错误：过程="+StoredProcedureName,SQLExp);
				}
				//增加数据必须获得新数据的主数据ID，否则无法增加详细信息
				if(null!=dsTemp)
				{
					if(dsTemp.Tables.Count>0)
					{
						if(dsTemp.Tables[0].Rows.Count>0)
						{
							tmp.StoreID=decimal.Parse(dsTemp.Tables[0].Rows[0][0].ToString());
						}
						// As in AddNew, Edit writes the row again with refreshed R_ values, and it
						// runs even when no key came back.
						Edit(tmp);
					}
				}
			}
		}
		
		#endregion
    }
}
