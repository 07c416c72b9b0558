/*
 * Keeps an in-memory list of provider link-man records and moves them to and from SQL Server,
 * mostly through stored procedures and partly through SELECT text built from caller strings.
 * Instance methods work on that list: GetData clears and refills it from a query, AddNew and
 * UpdateAll write its entries, and Remove drops one entry and deletes its row. Static methods
 * (Open, OpenOne, Del, Edit, Add) act on single records or raw DataSets and leave the list alone.
 * After an insert, AddNew and Add read the new key from the first cell of the procedure's result
 * and then call Edit, so a successful insert that returns a table is followed by an update of the
 * same record. Every database call gets a connection from Comm.DBHelper.CreateDataConnection using
 * the shared connection string in Comm.Config.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace JALSALIA.MeterialManage
{
	/// <summary>
	/// 生成的数据对象集合类
	/// </summary>
	public class Stock_ProviderLinkManOP
	{		
		/// <summary>
		/// Shared state of an instance: GetData clears and refills it, AddNew appends new records,
		/// Remove takes records out, and UpdateAll walks it to save changes.
		/// </summary>
		private List<JALSALIA.MeterialManage.Stock_ProviderLinkMan> list = new List<JALSALIA.MeterialManage.Stock_ProviderLinkMan>();
		/// <summary>
		/// 返回对象集合泛型集
		/// </summary>
		public List<JALSALIA.MeterialManage.Stock_ProviderLinkMan> List
		{
			// Hands out the field itself rather than a copy, so records the caller adds or edits
			// through it are what UpdateAll later saves.
			get{return list;}
		}
		
		/// <summary>
		/// 添加一个新对象
		/// </summary>
		/// <param name="tmp"></param>
		public void AddNew(JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp)
		{
			#region 同时加入集合
			// Only records flagged as new join the list, and the Contains check skips an object
			// the list already holds.
			if(tmp.IsNewData)
			{
				if (!list.Contains(tmp)) list.Add(tmp);	
			}
			#endregion
			#region 保存数据
			// A record with IsNewData false is neither listed nor written, so the call then does
			// nothing.
			if(tmp.IsNewData)
			{
				string sql="Insert_Stock_ProviderLinkMan";

				DataSet ds;
				// Twelve parameters with no LinkManID, because the key comes back from the insert
				// procedure and is read further down.
				SqlParameter[] para1=new SqlParameter[12];
			
				para1[0] = new SqlParameter("@Name",SqlDbType.VarChar,20);
				para1[0].Value = tmp.Name;
			
				para1[1] = new SqlParameter("@Sex",SqlDbType.VarChar,20);
				para1[1].Value = tmp.Sex;
			
				para1[2] = new SqlParameter("@Age",SqlDbType.Int);
				para1[2].Value = tmp.Age;
			
				para1[3] = new SqlParameter("@Work",SqlDbType.VarChar,200);
				para1[3].Value = tmp.Work;
			
				para1[4] = new SqlParameter("@Tel",SqlDbType.VarChar,200);
				para1[4].Value = tmp.Tel;
			
				para1[5] = new SqlParameter("@Note",SqlDbType.VarChar,1000);
				para1[5].Value = tmp.Note;
			
				// The long SqlParameter constructor declares a Decimal with precision 18 and scale
				// 0, and its trailing value of 0 is replaced on the next line.
				para1[6] = new SqlParameter("@ProviderID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"ProviderID",DataRowVersion.Current,0);
				para1[6].Value = tmp.ProviderID;
			
				para1[7] = new SqlParameter("@IsMaster",SqlDbType.Int);
				para1[7].Value = tmp.IsMaster;
			
				para1[8] = new SqlParameter("@IsVaild",SqlDbType.Int);
				para1[8].Value = tmp.IsVaild;
			
				para1[9] = new SqlParameter("@R_ProviderName",SqlDbType.VarChar,200);
				para1[9].Value = tmp.R_ProviderName;
			
				para1[10] = new SqlParameter("@R_ProviderCode",SqlDbType.VarChar,200);
				para1[10].Value = tmp.R_ProviderCode;
			
				para1[11] = new SqlParameter("@R_ProviderPY",SqlDbType.VarChar,200);
				para1[11].Value = tmp.R_ProviderPY;
			
				try
				{
					// Only SqlException is wrapped with the procedure name; any other exception
					// from the helper passes through unchanged.
					ds=Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),sql,para1);
				}
				catch(SqlException sqlerr)
				{
					throw new Exception("插入新数据时错误:过程"+sql, sqlerr);
				}
				// With no DataSet or no tables, LinkManID keeps its old value and the follow-up
				// Edit is skipped.
				if(null!=ds)
				{
					if(ds.Tables.Count>0)
					{
						if(ds.Tables[0].Rows.Count>0)
						{
							// The first cell of the first row is parsed as the new key, e.g. text
							// "57" gives LinkManID 57; text that is not a number throws
							// FormatException.
							tmp.LinkManID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
						}
						// Runs whenever a table came back, even an empty one; Edit refreshes the
						// redundant fields and writes the whole record again under the current
						// LinkManID.
						JALSALIA.MeterialManage.Stock_ProviderLinkManOP.Edit(tmp);
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// 把集合内的数据对象批量更新到数据库
		/// </summary>
		public void UpdateAll()
		{
			foreach(JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp in list)
			{
				// Records whose IsChange is false are skipped, so loaded but untouched rows cause
				// no database traffic.
				if(tmp.IsChange)
				{
					#region 保存数据
					// Both conditions are needed to insert; a record flagged new that already has
					// a key, e.g. IsNewData true and LinkManID 57, goes to the update branch
					// instead.
					if (tmp.IsNewData && tmp.LinkManID <= 0)
					{
						AddNew(tmp);
					}
					else
					{
						// Refreshes the redundant values before they are copied into the
						// parameters below, so the update sends the refreshed values.
						tmp.UpdateRedundanceData();
						string sql="Update_Stock_ProviderLinkMan";

						// The same twelve fields as the insert plus LinkManID at index 12, which
						// the update procedure receives as the row key.
						SqlParameter[] para1=new SqlParameter[13];
						para1[0] = new SqlParameter("@Name",SqlDbType.VarChar,20);
						para1[0].Value = tmp.Name;
					
						para1[1] = new SqlParameter("@Sex",SqlDbType.VarChar,20);
						para1[1].Value = tmp.Sex;
					
						para1[2] = new SqlParameter("@Age",SqlDbType.Int);
						para1[2].Value = tmp.Age;
					
						para1[3] = new SqlParameter("@Work",SqlDbType.VarChar,200);
						para1[3].Value = tmp.Work;
					
						para1[4] = new SqlParameter("@Tel",SqlDbType.VarChar,200);
						para1[4].Value = tmp.Tel;
					
						para1[5] = new SqlParameter("@Note",SqlDbType.VarChar,1000);
						para1[5].Value = tmp.Note;
					
						para1[6] = new SqlParameter("@ProviderID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"ProviderID",DataRowVersion.Current,0);
						para1[6].Value = tmp.ProviderID;
					
						para1[7] = new SqlParameter("@IsMaster",SqlDbType.Int);
						para1[7].Value = tmp.IsMaster;
					
						para1[8] = new SqlParameter("@IsVaild",SqlDbType.Int);
						para1[8].Value = tmp.IsVaild;
					
						para1[9] = new SqlParameter("@R_ProviderName",SqlDbType.VarChar,200);
						para1[9].Value = tmp.R_ProviderName;
					
						para1[10] = new SqlParameter("@R_ProviderCode",SqlDbType.VarChar,200);
						para1[10].Value = tmp.R_ProviderCode;
					
						para1[11] = new SqlParameter("@R_ProviderPY",SqlDbType.VarChar,200);
						para1[11].Value = tmp.R_ProviderPY;
					
						para1[12] = new SqlParameter("@LinkManID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"LinkManID",DataRowVersion.Current,0);
						// The key is passed as its string text; ADO.NET converts it to the
						// declared Decimal type when the command runs.
						para1[12].Value = tmp.LinkManID.ToString();
					
						try
						{
							// The result set is discarded; only a thrown exception signals
							// failure.
							Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),sql,para1);
						}
						catch(SqlException sqlerr)
						{
							// The exception ends the loop, so records after the failing one in the
							// list are not saved in this call.
							throw new Exception("更新数据时发生SQL错误:数据ID="+tmp.LinkManID ,sqlerr);
						}
					}
					#endregion
				}
			}
		}
		/// <summary>
		/// 获取对象列表,无分页功能,Where以字符串的方式传入
		/// </summary>
		/// <param name="Where">Where条件</param>
		/// <returns>返回泛型集接口</returns>
		public List<JALSALIA.MeterialManage.Stock_ProviderLinkMan> GetData(string Where)
		{
			string strSql="";
			if(null!=Where)
			{
				// Double quotes are stripped and the text trimmed before testing; a Where that
				// reduces to nothing, such as two quotes and spaces, selects every row.
				if(Where.Replace("\"", "").Trim().Length>0)
				{
					// The cleaned Where text becomes raw SQL after "1=1 and", e.g. "ProviderID=3"
					// gives "select * from Stock_ProviderLinkMan where 1=1 and ProviderID=3", so
					// it must be a valid predicate on the table's columns.
					strSql="select * from Stock_ProviderLinkMan where 1=1 and "+Where.Replace("\"", "").Trim();
				}
				else
				{
					strSql="select * from Stock_ProviderLinkMan  ";
				}
			}
			else
			{
				strSql="select * from Stock_ProviderLinkMan  ";
			}
			DataSet ds;
			try
			{
				// Unlike the procedure-based methods, this catch wraps every exception type, and
				// the message carries the full SQL text.
				ds=Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strSql);
			}
			catch(Exception err)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+strSql, err);
			}
			// The list is cleared only after the read succeeded, so a failed query leaves the
			// previous contents in place.
			list.Clear();
			if(null!=ds)
			{
				if(ds.Tables.Count>0)
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						DataTable dt=ds.Tables[0];
						JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp;
						foreach(DataRow dr in dt.Rows)
						{
							// Every column goes through NullProcess with a type name before
							// parsing, and the key is passed to the constructor while the rest are
							// set as properties.
							tmp=new JALSALIA.MeterialManage.Stock_ProviderLinkMan(decimal.Parse(Comm.Config.NullProcess("decimal",dr["LinkManID"].ToString())));
							tmp.Name=Comm.Config.NullProcess("string",dr["Name"].ToString());
							tmp.Sex=Comm.Config.NullProcess("string",dr["Sex"].ToString());
							tmp.Age=int.Parse(Comm.Config.NullProcess("int",dr["Age"].ToString()));
							tmp.Work=Comm.Config.NullProcess("string",dr["Work"].ToString());
							tmp.Tel=Comm.Config.NullProcess("string",dr["Tel"].ToString());
							tmp.Note=Comm.Config.NullProcess("string",dr["Note"].ToString());
							tmp.ProviderID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProviderID"].ToString()));
							tmp.IsMaster=int.Parse(Comm.Config.NullProcess("int",dr["IsMaster"].ToString()));
							tmp.IsVaild=int.Parse(Comm.Config.NullProcess("int",dr["IsVaild"].ToString()));
							tmp.R_ProviderName=Comm.Config.NullProcess("string",dr["R_ProviderName"].ToString());
							tmp.R_ProviderCode=Comm.Config.NullProcess("string",dr["R_ProviderCode"].ToString());
							tmp.R_ProviderPY=Comm.Config.NullProcess("string",dr["R_ProviderPY"].ToString());
							list.Add(tmp);
						}
					}
				}
			}
			// Returns the internal list, so a later GetData call clears and refills the object the
			// caller is holding.
			return list;
		}
		/// <summary>
		/// 获取对象列表,带分页功能,Where以字符串的方式传入,OrderBy以字符串的方式传入
		/// </summary>
		/// <param name="Where">Where条件</param>
		/// <param name="OrderBy">排序条件,如果为NULL或空则为按主键升序排列</param>
		/// <param name="PageSize">每页大小</param>
		/// <param name="PageIndex">当前页数</param>
		/// <param name="TotalRecordCount">可引用类型,输出:本查询的条件一共有多少条记录</param>
		/// <returns>返回泛型集接口</returns>
		public List<JALSALIA.MeterialManage.Stock_ProviderLinkMan> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
		{
			string strOrderBY="";
			if(null!=OrderBy)
			{
				if(OrderBy.Replace("\"", "").Trim().Length>0)
				{
					// Quotes are stripped from OrderBy as from Where; without usable text the rows
					// are numbered by LinkManID in SQL's default ascending order.
					strOrderBY=" Order by "+OrderBy.Replace("\"", "").Trim();
				}
				else
				{
					strOrderBY=" Order by LinkManID  ";
				}
			}
			else
			{
				strOrderBY=" Order by LinkManID  ";
			}
			string strWhere="";
			string strWhereCount="";
			// One filter feeds two strings: strWhere for the paged query and strWhereCount for the
			// total count.
			if(null!=Where)
			{
				if(Where.Replace("\"", "").Trim().Length>0)
				{
					strWhere="  1=1 and "+Where.Replace("\"", "").Trim();
					strWhereCount="select count(*) from Stock_ProviderLinkMan where 1=1 and "+Where.Replace("\"", "").Trim();
				}
				else
				{
					strWhere=" 1=1 ";
					strWhereCount="select count(*) from Stock_ProviderLinkMan  ";
				}
			}
			else
			{
				strWhere=" 1=1 ";
				strWhereCount="select count(*) from Stock_ProviderLinkMan  ";
			}
			DataSet ds;
			try
			{
				// The count runs first because the page clamp below depends on TotalRecordCount.
				ds=Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strWhereCount);
			}
			catch(Exception err)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+strWhereCount, err);
			}
			if(null!=ds)
			{
				if(ds.Tables.Count>0)
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						// TotalRecordCount is set only when the count query returns a row;
						// otherwise it keeps the value the caller passed in by ref.
						TotalRecordCount=int.Parse(ds.Tables[0].Rows[0][0].ToString());
					}
				}
			}
			decimal TopRecno=0;
			// Non-positive inputs fall back to a page size of 10 and page 1.
			if(PageSize<=0)
			{
				PageSize=10;
			}
			if(PageIndex<=0)
			{
				PageIndex=1;
			}
			// A page beyond the data is moved to the last page: with 25 records, PageSize 10 and
			// PageIndex 5, 50 > 25 and 25 % 10 = 5, so PageIndex becomes 3.
			if((PageIndex*PageSize) > TotalRecordCount)
			{
				if(TotalRecordCount%PageSize==0)
				{
					PageIndex=TotalRecordCount/PageSize;
				}
				else
				{
					PageIndex=(TotalRecordCount/PageSize) +1;
				}
			}
			// Number of rows before the page, e.g. PageIndex 3 and PageSize 10 give 20.
			TopRecno=(PageIndex-1)*PageSize;
			// With zero records the clamp above sets PageIndex to 0, giving (0-1)*10 = -10, which
			// this resets to 0.
			if(TopRecno<0)
			{
				TopRecno=0;
			}
			string strSql="select  * from (";
			// ROW_NUMBER numbers the filtered rows in the requested order, and the outer query
			// selects by that number.
			strSql+="select *,(ROW_NUMBER() over ("+strOrderBY+")) as RowNumber from Stock_ProviderLinkMan where "+strWhere;
			// SQL Server evaluates both bounds, e.g. "Between 20+1 and 20 + 10" keeps rows 21 to
			// 30, and with 25 records only 21 to 25 come back.
			strSql+=" ) a where a.RowNumber Between "+TopRecno+"+1 and "+TopRecno+" + "+PageSize;
			// Re-sorting by RowNumber keeps the page in the order given by OrderBy.
			strSql+=" order by  RowNumber  ";
			try
			{
				ds=Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strSql);
			}
			catch(Exception err)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+strSql, err);
			}
			// As in the unpaged GetData, the list is replaced only after the page query succeeded.
			list.Clear();
			if(null!=ds)
			{
				if(ds.Tables.Count>0)
				{
					if(ds.Tables[0].Rows.Count>0)
					{
						DataTable dt=ds.Tables[0];
						JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp;
						foreach(DataRow dr in dt.Rows)
						{
							tmp=new JALSALIA.MeterialManage.Stock_ProviderLinkMan(decimal.Parse(Comm.Config.NullProcess("decimal",dr["LinkManID"].ToString())));
							tmp.Name=Comm.Config.NullProcess("string",dr["Name"].ToString());
							tmp.Sex=Comm.Config.NullProcess("string",dr["Sex"].ToString());
							tmp.Age=int.Parse(Comm.Config.NullProcess("int",dr["Age"].ToString()));
							tmp.Work=Comm.Config.NullProcess("string",dr["Work"].ToString());
							tmp.Tel=Comm.Config.NullProcess("string",dr["Tel"].ToString());
							tmp.Note=Comm.Config.NullProcess("string",dr["Note"].ToString());
							tmp.ProviderID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProviderID"].ToString()));
							tmp.IsMaster=int.Parse(Comm.Config.NullProcess("int",dr["IsMaster"].ToString()));
							tmp.IsVaild=int.Parse(Comm.Config.NullProcess("int",dr["IsVaild"].ToString()));
							tmp.R_ProviderName=Comm.Config.NullProcess("string",dr["R_ProviderName"].ToString());
							tmp.R_ProviderCode=Comm.Config.NullProcess("string",dr["R_ProviderCode"].ToString());
							tmp.R_ProviderPY=Comm.Config.NullProcess("string",dr["R_ProviderPY"].ToString());
							list.Add(tmp);
						}
					}
				}
			}
			return list;
		}
		/// <summary>
		/// 从集合中移除一个对象,如果IsNewData=false还会把数据库中这个对象也删除
		/// </summary>
		/// <param name="tmp">参数对象类型</param>
		public void Remove(JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp)
		{
			// The object leaves the list first, so it is gone from the list even if the delete
			// below throws.
			list.Remove(tmp);
			// Records still marked new have no stored row, so they are only taken out of the list.
			if(!tmp.IsNewData)
			{
				string sql="Delete_Stock_ProviderLinkMan";

				SqlParameter[] para1=new SqlParameter[1];
				para1[0] = new SqlParameter("@LinkManID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"LinkManID",DataRowVersion.Current,0);
				para1[0].Value = tmp.LinkManID;
				try
				{
					// Any result set is ignored; the delete is keyed only by LinkManID.
					Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),sql,para1);
				}
				catch(SqlException sqlerr)
				{
					throw new Exception("删除数据的时候发生错误:数据ID="+tmp.LinkManID ,sqlerr);
				}
			}
		}
		/// <summary>
		/// 根据Where条件返回DataSet数据集,DataSet有一个Tabls[0]可用该形式访问:ds.Tabls[0].Rows[0]["Name"].ToString();
		/// </summary>
		/// <param name="Where">参数类型</param>
		/// <returns>返回值类型</returns>
		public static DataSet Open(string Where)
		{
			// The Where text goes to the procedure as a VarChar parameter of up to 7000 characters
			// rather than being joined into SQL here.
			string sql="Select_Stock_ProviderLinkMan";

			DataSet ds;
			SqlParameter[] para1=new SqlParameter[1];
			para1[0] = new SqlParameter("@Where",SqlDbType.VarChar,7000);
			para1[0].Value = Where;
			try
			{
				ds=Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),sql,para1);
			}
			catch(SqlException sqlerr)
			{
				throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where, sqlerr);
			}
			// Returns null when no DataSet or no table came back; otherwise the caller reads rows
			// from Tables[0].
			if(null!=ds)
			{
				if(ds.Tables.Count>0)
				{
					return ds;
				}
			}
			return null;
		}
		/// <summary>
		/// 根据主键返回一个对象,打开一个数据的时候用
		/// </summary>
		/// <param name="KeyID">参数类型</param>
		/// <returns>返回值类型</returns>
		public static JALSALIA.MeterialManage.Stock_ProviderLinkMan OpenOne( decimal KeyID)
		{
			// Static lookup by key that builds a standalone record and does not touch any instance
			// list.
			string sql="SelectOne_Stock_ProviderLinkMan";

			DataSet ds;
			SqlParameter[] para1=new SqlParameter[1];
			para1[0] = new SqlParameter("@LinkManID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"LinkManID",DataRowVersion.Current,0);
			para1[0].Value = KeyID;
			try
			{
				ds=Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),sql,para1);
			}
			catch(SqlException sqlerr)
			{
				throw new Exception("打开一个数据时发生错误：LinkManID:"+KeyID.ToString(), sqlerr);
			}
			if(null!=ds)
			{
				if(ds.Tables.Count>0)
				{
					// Only the first row is used; with no rows, no tables or no DataSet the method
					// returns null.
					if(ds.Tables[0].Rows.Count>0)
					{
					DataRow dr=ds.Tables[0].Rows[0];
						// Same column mapping as GetData, so NullProcess handling of empty values
						// matches the list loaders.
						JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp=new JALSALIA.MeterialManage.Stock_ProviderLinkMan(decimal.Parse(Comm.Config.NullProcess("decimal",dr["LinkManID"].ToString())));
						tmp.Name=Comm.Config.NullProcess("string",dr["Name"].ToString());
						tmp.Sex=Comm.Config.NullProcess("string",dr["Sex"].ToString());
						tmp.Age=int.Parse(Comm.Config.NullProcess("int",dr["Age"].ToString()));
						tmp.Work=Comm.Config.NullProcess("string",dr["Work"].ToString());
						tmp.Tel=Comm.Config.NullProcess("string",dr["Tel"].ToString());
						tmp.Note=Comm.Config.NullProcess("string",dr["Note"].ToString());
						tmp.ProviderID=decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProviderID"].ToString()));
						tmp.IsMaster=int.Parse(Comm.Config.NullProcess("int",dr["IsMaster"].ToString()));
						tmp.IsVaild=int.Parse(Comm.Config.NullProcess("int",dr["IsVaild"].ToString()));
						tmp.R_ProviderName=Comm.Config.NullProcess("string",dr["R_ProviderName"].ToString());
						tmp.R_ProviderCode=Comm.Config.NullProcess("string",dr["R_ProviderCode"].ToString());
						tmp.R_ProviderPY=Comm.Config.NullProcess("string",dr["R_ProviderPY"].ToString());
						return tmp;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// 根据主键删除一个对象
		/// </summary>
		/// <param name="KeyID"></param>
		public static void Del(decimal KeyID)
		{
			// Deletes by key alone, without touching any list or checking IsNewData.
			string sql="Delete_Stock_ProviderLinkMan";

			SqlParameter[] para1=new SqlParameter[1];
			para1[0] = new SqlParameter("@LinkManID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"LinkManID",DataRowVersion.Current,0);
			para1[0].Value = KeyID;
			try
			{
				Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),sql,para1);
			}
			catch(SqlException sqlerr)
			{
				throw new Exception("删除数据的时候发生SQL错误：LinkManID:"+KeyID.ToString(), sqlerr);
			}
		}
		/// <summary>
		/// 根据主键删除一个对象
		/// </summary>
		/// <param name="tmp"></param>
		public static void Del(JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp)
		{
			// Reads only LinkManID from the record, so a null tmp throws NullReferenceException
			// here.
			Del(tmp.LinkManID);
		}
		/// <summary>
		/// 更新一个数据对象
		/// </summary>
		/// <param name="tmp"></param>
		public static void Edit(JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp)
		{
			// Refreshes the redundant fields before the parameters are filled; a null tmp throws
			// NullReferenceException at this call.
			tmp.UpdateRedundanceData();
			string sql="Update_Stock_ProviderLinkMan";
			if(tmp!=null)
			{

				// Same thirteen-parameter layout as the update branch of UpdateAll, with LinkManID
				// last as the row key.
				SqlParameter[] para1=new SqlParameter[13];
			
				para1[0] = new SqlParameter("@Name",SqlDbType.VarChar,20);
				para1[0].Value = tmp.Name;
			
				para1[1] = new SqlParameter("@Sex",SqlDbType.VarChar,20);
				para1[1].Value = tmp.Sex;
			
				para1[2] = new SqlParameter("@Age",SqlDbType.Int);
				para1[2].Value = tmp.Age;
			
				para1[3] = new SqlParameter("@Work",SqlDbType.VarChar,200);
				para1[3].Value = tmp.Work;
			
				para1[4] = new SqlParameter("@Tel",SqlDbType.VarChar,200);
				para1[4].Value = tmp.Tel;
			
				para1[5] = new SqlParameter("@Note",SqlDbType.VarChar,1000);
				para1[5].Value = tmp.Note;
			
				para1[6] = new SqlParameter("@ProviderID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"ProviderID",DataRowVersion.Current,0);
				para1[6].Value = tmp.ProviderID;
			
				para1[7] = new SqlParameter("@IsMaster",SqlDbType.Int);
				para1[7].Value = tmp.IsMaster;
			
				para1[8] = new SqlParameter("@IsVaild",SqlDbType.Int);
				para1[8].Value = tmp.IsVaild;
			
				para1[9] = new SqlParameter("@R_ProviderName",SqlDbType.VarChar,200);
				para1[9].Value = tmp.R_ProviderName;
			
				para1[10] = new SqlParameter("@R_ProviderCode",SqlDbType.VarChar,200);
				para1[10].Value = tmp.R_ProviderCode;
			
				para1[11] = new SqlParameter("@R_ProviderPY",SqlDbType.VarChar,200);
				para1[11].Value = tmp.R_ProviderPY;
			
				para1[12] = new SqlParameter("@LinkManID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"LinkManID",DataRowVersion.Current,0);
				// As in UpdateAll, the key is passed as its string text and converted to Decimal
				// by ADO.NET.
				para1[12].Value = tmp.LinkManID.ToString();
			
				try
				{
					Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),sql,para1);
				}
				catch(SqlException sqlerr)
				{
					// Only SqlException is wrapped here; other exceptions reach the caller
					// unchanged.
					throw new Exception("更新数据的时候发生错误：LinkManID:"+tmp.LinkManID.ToString(), sqlerr);
				}
			}
		}
		/// <summary>
		/// 增加新的数据，如果tmp.IsNewData=true则执行，否则返回
		/// </summary>
		/// <param name="tmp">对象类型</param>
		public static void Add(JALSALIA.MeterialManage.Stock_ProviderLinkMan tmp)
		{
			// Static counterpart of AddNew: the same insert and key read-back, but the record is
			// not added to any list.
			string sql="Insert_Stock_ProviderLinkMan";
			// When IsNewData is false nothing is sent and tmp is left unchanged.
			if(tmp.IsNewData)
			{
 
				DataSet ds;
				SqlParameter[] para1=new SqlParameter[12];
			
				para1[0] = new SqlParameter("@Name",SqlDbType.VarChar,20);
				para1[0].Value = tmp.Name;
			
				para1[1] = new SqlParameter("@Sex",SqlDbType.VarChar,20);
				para1[1].Value = tmp.Sex;
			
				para1[2] = new SqlParameter("@Age",SqlDbType.Int);
				para1[2].Value = tmp.Age;
			
				para1[3] = new SqlParameter("@Work",SqlDbType.VarChar,200);
				para1[3].Value = tmp.Work;
			
				para1[4] = new SqlParameter("@Tel",SqlDbType.VarChar,200);
				para1[4].Value = tmp.Tel;
			
				para1[5] = new SqlParameter("@Note",SqlDbType.VarChar,1000);
				para1[5].Value = tmp.Note;
			
				para1[6] = new SqlParameter("@ProviderID",SqlDbType.Decimal,18,ParameterDirection.Input ,true,18,0,"ProviderID",DataRowVersion.Current,0);
				para1[6].Value = tmp.ProviderID;
			
				para1[7] = new SqlParameter("@IsMaster",SqlDbType.Int);
				para1[7].Value = tmp.IsMaster;
			
				para1[8] = new SqlParameter("@IsVaild",SqlDbType.Int);
				para1[8].Value = tmp.IsVaild;
			
				para1[9] = new SqlParameter("@R_ProviderName",SqlDbType.VarChar,200);
				para1[9].Value = tmp.R_ProviderName;
			
				para1[10] = new SqlParameter("@R_ProviderCode",SqlDbType.VarChar,200);
				para1[10].Value = tmp.R_ProviderCode;
			
				para1[11] = new SqlParameter("@R_ProviderPY",SqlDbType.VarChar,200);
				para1[11].Value = tmp.R_ProviderPY;
			
				try
				{
					ds=Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),sql,para1);
				}
				catch(SqlException sqlerr)
				{
					throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_ProviderLinkMan", sqlerr);
				}
				if(null!=ds)
				{
					if(ds.Tables.Count>0)
					{
						if(ds.Tables[0].Rows.Count>0)
						{
							// The first cell of the first row becomes the record's key, as in
							// AddNew.
							tmp.LinkManID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
						}
						// Writes the record again under the returned key, which also runs
						// UpdateRedundanceData inside Edit; skipped when no table came back.
						JALSALIA.MeterialManage.Stock_ProviderLinkManOP.Edit(tmp);
					}
				}
			}
		}
	}
}
