/*
 * Keeps an in-memory list of Stock_DepotManage objects and moves them to and from the
 * Stock_DepotManage table through DBHelper, using the connection string in
 * Config.JALSALIAApplicationConnectString. The instance methods share the private list: GetData
 * replaces its contents with query results, AddNew and Remove change it while writing to the
 * database, and UpdateAll walks it to save changed items. The static methods (Open, OpenOne, Del,
 * Edit, Add) work on single rows or keys and never touch any list. Inserts always finish with an
 * Edit call, so a new row is written once by the insert procedure and then again by the update
 * procedure.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

using JALSALIA;
using JALSALIA.MeterialManage;
using Comm;

namespace JALSALIA.MeterialManage
{
/// <summary>
/// 大类 Stock_DepotManageOP 相关的操作类
/// </summary>
public class Stock_DepotManageOP
{
	/// <summary>
	/// The one list shared by AddNew, UpdateAll, GetData and Remove; each GetData call clears it
	/// and refills it.
	/// </summary>
	private List<Stock_DepotManage> list= new List<Stock_DepotManage>();
	/// <summary>
	/// 获取现在加载的列表
	/// </summary>
	/// <value><c>List</c>.</value>
	public List<Stock_DepotManage> List
	{
		// Returns the same list instance, not a copy, so items a caller adds or removes here are
		// seen by UpdateAll and the other instance methods.
		get
		{
			return list;
		}
	}
	/// <summary>
	/// 添加一条新的数据，并写入数据库
	/// </summary>
	/// <param name="tmp">被写入的对象</param>
	public void AddNew(Stock_DepotManage tmp)
	{
		// Objects with IsNewData not true are ignored entirely: they are neither listed nor
		// written.
		if (tmp.IsNewData == true)
		{
			// The Contains check matters when UpdateAll calls this method while iterating the
			// list: the item is already present, so the list is not modified mid-loop, which would
			// make the foreach throw.
			if (!list.Contains(tmp)) list.Add(tmp);
			String strSQL="Insert_Stock_DepotManage";
			
			DataSet ds;
			// Twelve parameters in the insert procedure's order; unlike the update there is no
			// @DepotManageID, since the key comes back from the procedure.
			SqlParameter[] parameters=
				new SqlParameter[12];

			parameters[0]=new SqlParameter("@ManagerID",SqlDbType.Int);
			parameters[0].Value=tmp.ManagerID;
			parameters[1]=new SqlParameter("@LogincDepotID",SqlDbType.Int);
			parameters[1].Value=tmp.LogincDepotID;
			parameters[2]=new SqlParameter("@R_PhyDepotID",SqlDbType.Int);
			parameters[2].Value=tmp.R_PhyDepotID;
			parameters[3]=new SqlParameter("@IsMaster",SqlDbType.Int);
			parameters[3].Value=tmp.IsMaster;
			parameters[4]=new SqlParameter("@State",SqlDbType.Int);
			parameters[4].Value=tmp.State;
			parameters[5]=new SqlParameter("@CreateDate",SqlDbType.DateTime);
			parameters[5].Value=tmp.CreateDate;
			parameters[6]=new SqlParameter("@R_LoginDepotName",SqlDbType.VarChar,200);
			parameters[6].Value=tmp.R_LoginDepotName;
			parameters[7]=new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200);
			parameters[7].Value=tmp.R_PhyDepotName;
			parameters[8]=new SqlParameter("@R_ManagerName",SqlDbType.VarChar,200);
			parameters[8].Value=tmp.R_ManagerName;
			parameters[9]=new SqlParameter("@R_ManagerPY",SqlDbType.VarChar,200);
			parameters[9].Value=tmp.R_ManagerPY;
			parameters[10]=new SqlParameter("@R_LoginDepotPY",SqlDbType.VarChar,200);
			parameters[10].Value=tmp.R_LoginDepotPY;
			parameters[11]=new SqlParameter("@R_PhyDepotPY",SqlDbType.VarChar,200);
			parameters[11].Value=tmp.R_PhyDepotPY;
			try
			{
				ds=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL, parameters);
			}
			catch (SqlException SQLex)
			{
				// Only SqlException is wrapped with the procedure name; other exception types from
				// DBHelper pass through unchanged, and the item stays in the list either way.
				throw new Exception("插入新数据时错误:过程"+strSQL, SQLex);
			} 
			if (ds != null)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						// The new key is read from the first column of the first row returned; if
						// no row comes back, DepotManageID keeps its previous value.
						tmp.DepotManageID =int.Parse( ds.Tables[0].Rows[0][0].ToString());
					}

					// Runs whenever at least one table was returned, even with no rows, so the
					// update procedure then uses whatever DepotManageID the object already had.
					Stock_DepotManageOP.Edit(tmp);
				}
			}
		}
	}
	/// <summary>
	/// 更新所有数据
	/// </summary>
	public void UpdateAll()
	{
		String strSQL="";
		SqlParameter[] parameters=null;
		// Saves only items whose IsChange is true; a SqlException on one item stops the loop,
		// leaving items before it already written and the rest unsaved.
		foreach (Stock_DepotManage tmp in list)
		{

			if (tmp.IsChange == true)
			{
				// Both conditions are needed to insert: a new object that already has a positive
				// key, or an old one with a key of 0 or less, goes to the update branch instead.
				if (tmp.IsNewData == true && tmp.DepotManageID <= 0)
				{
					AddNew(tmp);
				}
				else
				{
					//更新冗余数据的内容
					tmp.UpdateRedundanceData();
					strSQL ="Update_Stock_DepotManage";
			
			
					parameters=
						new SqlParameter[13];

					parameters[0]=new SqlParameter("@ManagerID",SqlDbType.Int);
					parameters[0].Value=tmp.ManagerID;
					parameters[1]=new SqlParameter("@LogincDepotID",SqlDbType.Int);
					parameters[1].Value=tmp.LogincDepotID;
					parameters[2]=new SqlParameter("@R_PhyDepotID",SqlDbType.Int);
					parameters[2].Value=tmp.R_PhyDepotID;
					parameters[3]=new SqlParameter("@IsMaster",SqlDbType.Int);
					parameters[3].Value=tmp.IsMaster;
					parameters[4]=new SqlParameter("@State",SqlDbType.Int);
					parameters[4].Value=tmp.State;
					parameters[5]=new SqlParameter("@CreateDate",SqlDbType.DateTime);
					parameters[5].Value=tmp.CreateDate;
					parameters[6]=new SqlParameter("@R_LoginDepotName",SqlDbType.VarChar,200);
					parameters[6].Value=tmp.R_LoginDepotName;
					parameters[7]=new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200);
					parameters[7].Value=tmp.R_PhyDepotName;
					parameters[8]=new SqlParameter("@R_ManagerName",SqlDbType.VarChar,200);
					parameters[8].Value=tmp.R_ManagerName;
					parameters[9]=new SqlParameter("@R_ManagerPY",SqlDbType.VarChar,200);
					parameters[9].Value=tmp.R_ManagerPY;
					parameters[10]=new SqlParameter("@R_LoginDepotPY",SqlDbType.VarChar,200);
					parameters[10].Value=tmp.R_LoginDepotPY;
					parameters[11]=new SqlParameter("@R_PhyDepotPY",SqlDbType.VarChar,200);
					parameters[11].Value=tmp.R_PhyDepotPY;
					// The key is passed last, as a string, to an Int parameter; the other twelve
					// values match the insert in order.
					parameters[12]=new SqlParameter("@DepotManageID",SqlDbType.Int);
					parameters[12].Value=tmp.DepotManageID.ToString();
					try
					{
						DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL, parameters);
					}
					catch (SqlException SQLex)
					{
						throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.DepotManageID, SQLex);
					} 
				}
			} 
		} 
	} 
	/// <summary>
	/// 根据一个查询条件将一批符合条件的数据载入列表
	/// </summary>
	/// <param name="Where">
	/// 查询条件。注意，Stock_DepotManageOP 是一个大类数据的集合，
	/// 大类中包含很多小类的数据，这些小类数据可以追溯到多外的大类中。
	/// 我们通过Where条件获得了Stock_DepotManageOP的N个数据，对每个
	/// 大类数据，EIIS会直接获取其中的小类数据，这样会降低数据的交互速度。
	/// 因此常在大类中建立冗余字段，这样可以减少外表的查询次数。
	/// </param>
	/// <returns>符合查询条件的数据列表</returns>
	public List<Stock_DepotManage> GetData(String Where)
	{
		//如果为空则读取所有的数据
		String strSQL="";
		// A null Where and a Where that is empty after removing double quotes and trimming both
		// load the whole table.
		if(Where != null)
		{
			if(Where.Replace("\"", "").Trim().Length > 0)
			{
				// The leading "1=1 and" lets the caller's condition be appended as is; double
				// quotes are stripped before it is added to the SQL text.
				strSQL="select * from Stock_DepotManage where 1=1 and " + Where.Replace("\"", "").Trim();
			}
			else
			{
				strSQL="select * from Stock_DepotManage  ";
			}
		}
		else
		{
			strSQL="select * from Stock_DepotManage  ";
		}
		
		DataSet ds;
		try
		{
			// Any exception from the read is wrapped with the full SQL text, and because this
			// happens before list.Clear, a failed read leaves the previous list contents intact.
			ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL);
		}
		catch (Exception Ex)
		{
			throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSQL, Ex);
		}
		
		list.Clear();
		if (ds != null)
		{
			if (ds.Tables.Count > 0)
			{
				if (ds.Tables[0].Rows.Count > 0)
				{
					DataTable dt = ds.Tables[0];
					foreach (DataRow dr in dt.Rows)
					{
					
						// Each column value is passed through Config.NullProcess with a type tag
						// before int.Parse or DateTime.Parse, so the parse depends on what
						// NullProcess returns for that column.
						Stock_DepotManage tmp = new Stock_DepotManage(int.Parse(Config.NullProcess("int",dr["DepotManageID"].ToString())));

						tmp.ManagerID=int.Parse(Config.NullProcess("int",dr["ManagerID"].ToString()));

						tmp.LogincDepotID=int.Parse(Config.NullProcess("int",dr["LogincDepotID"].ToString()));

						tmp.R_PhyDepotID=int.Parse(Config.NullProcess("int",dr["R_PhyDepotID"].ToString()));

						tmp.IsMaster=int.Parse(Config.NullProcess("int",dr["IsMaster"].ToString()));

						tmp.State=int.Parse(Config.NullProcess("int",dr["State"].ToString()));

						tmp.CreateDate=DateTime.Parse(Config.NullProcess("DateTime",dr["CreateDate"].ToString()));

						tmp.R_LoginDepotName=Config.NullProcess("string",dr["R_LoginDepotName"].ToString());

						tmp.R_PhyDepotName=Config.NullProcess("string",dr["R_PhyDepotName"].ToString());

						tmp.R_ManagerName=Config.NullProcess("string",dr["R_ManagerName"].ToString());

						tmp.R_ManagerPY=Config.NullProcess("string",dr["R_ManagerPY"].ToString());

						tmp.R_LoginDepotPY=Config.NullProcess("string",dr["R_LoginDepotPY"].ToString());

						tmp.R_PhyDepotPY=Config.NullProcess("string",dr["R_PhyDepotPY"].ToString());

						list.Add(tmp);
					}
				}
			}
		}
		// Returns the shared list itself; a later GetData call on this object clears and refills
		// the same instance the caller holds.
		return list;
	}
	/// <summary>
	/// 分页读取数据
	/// </summary>
	/// <param name="Where">查询条件</param>
	/// <param name="OrderBy">排序条件</param>
	/// <param name="PageSize">每页记录数</param>
	/// <param name="PageIndex">页面索引（从1开始）</param>
	/// <returns></returns>
	public List<Stock_DepotManage> GetData(String Where,String OrderBy,int PageSize, int PageIndex, ref int TotalRecordCount)
	{
		//排序条件
		String strOrderBy="";
		// Builds the ORDER BY used inside ROW_NUMBER(); with no usable OrderBy the rows are
		// numbered by DepotManageID.
		if(OrderBy != null)
		{
			if(OrderBy.Replace("\"", "").Trim().Length > 0)
			{
				strOrderBy=" Order by " + OrderBy.Replace("\"", "").Trim();
			}
			else
			{
				strOrderBy=" Order by DepotManageID  ";
			}
		}
		else
		{
			strOrderBy=" Order by DepotManageID  ";
		}


		//生成查询视图
		String strViewName="";
		//确定总记录数量
		String strTotalSQL="";
		// strViewName starts as just the WHERE condition here and is replaced by the full paging
		// query further down.
		if(Where != null)
		{
			if(Where.Replace("\"", "").Trim().Length > 0)
			{
				strViewName="  1=1 and " + Where.Replace("\"", "").Trim() ;
				// The count uses the same quote-stripped condition as the page query, so the total
				// and the pages come from the same rows.
				strTotalSQL="select count(*) from Stock_DepotManage where 1=1 and " + Where.Replace("\"", "").Trim();
			}
			else
			{
				strViewName=" 1=1 " ;
				strTotalSQL="select count(*) from Stock_DepotManage  ";
			}
		}
		else
		{
				strViewName=" 1=1 " ;
				strTotalSQL="select count(*) from Stock_DepotManage  ";
		}



		DataSet ds;
		try
		{
			// This first query only sets TotalRecordCount and does not touch the list.
			ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strTotalSQL);
		}
		catch (Exception Ex)
		{
			throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strTotalSQL, Ex);
		}
		if (ds != null)
		{
			if (ds.Tables.Count > 0)
			{
				if (ds.Tables[0].Rows.Count > 0)
				{
					// If the count query returns no row, TotalRecordCount keeps the value the
					// caller passed in.
					TotalRecordCount=int.Parse(ds.Tables[0].Rows[0][0].ToString());
				}
			}
		}

		decimal L_First=0;
		// Defaults applied after the count: a size of 0 or less becomes 10 and an index of 0 or
		// less becomes 1.
		if(PageSize <=0)
		{
			PageSize=10;
		}
		if(PageIndex <=0)
		{
			PageIndex=1;
		}

		// Moves a page that lies past the end back to the last page; with 23 records and size 10,
		// index 5 gives 50 > 23, and since 23 % 10 = 3 the index becomes 23 / 10 + 1 = 3.
		if( PageIndex*PageSize >TotalRecordCount)
		{
			if(TotalRecordCount%PageSize==0)
			{
				// With 20 records and size 10, index 3 gives 30 > 20 and 20 % 10 = 0, so the index
				// becomes 2.
				PageIndex=TotalRecordCount/PageSize;
			}
			else
			{
				PageIndex=TotalRecordCount/PageSize+1;
			}
		}

		// Number of rows skipped before the page; with 0 records the index is clamped to 0 above,
		// so this gives (0 - 1) * 10 = -10.
		L_First=(PageIndex-1)*PageSize;
		// Keeps the offset from going negative when the total is 0; then rows 1 to 10 are asked
		// for and none come back.
		if(L_First <0)
			L_First=0;

		// Numbers every matching row with ROW_NUMBER() in strOrderBy order and keeps numbers from
		// L_First + 1 to L_First + PageSize; for index 3 and size 10 that is rows 21 to 30, with
		// the bounds left as arithmetic text for SQL Server to add.
		strViewName="select  * from (select *,(ROW_NUMBER() over (" + strOrderBy + ")) as RowNumber from Stock_DepotManage where " + strViewName + " ) a where a.RowNumber Between " + L_First.ToString() +"+1 and " + L_First.ToString() + " + " + PageSize.ToString() + " order by  RowNumber  ";
		
		try
		{
			// As in the other GetData, a failed read is thrown before list.Clear, so the list
			// keeps its old contents.
			ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strViewName);
		}
		catch (Exception Ex)
		{
			throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strViewName, Ex);
		}
		
		// The list is cleared only after the page query succeeds, so it ends up holding just the
		// current page.
		list.Clear();
		if (ds != null)
		{
			if (ds.Tables.Count > 0)
			{
				if (ds.Tables[0].Rows.Count > 0)
				{
					DataTable dt = ds.Tables[0];
					foreach (DataRow dr in dt.Rows)
					{
					
						Stock_DepotManage tmp = new Stock_DepotManage(int.Parse(Config.NullProcess("int",dr["DepotManageID"].ToString())));

						tmp.ManagerID=int.Parse(Config.NullProcess("int",dr["ManagerID"].ToString()));

						tmp.LogincDepotID=int.Parse(Config.NullProcess("int",dr["LogincDepotID"].ToString()));

						tmp.R_PhyDepotID=int.Parse(Config.NullProcess("int",dr["R_PhyDepotID"].ToString()));

						tmp.IsMaster=int.Parse(Config.NullProcess("int",dr["IsMaster"].ToString()));

						tmp.State=int.Parse(Config.NullProcess("int",dr["State"].ToString()));

						tmp.CreateDate=DateTime.Parse(Config.NullProcess("DateTime",dr["CreateDate"].ToString()));

						tmp.R_LoginDepotName=Config.NullProcess("string",dr["R_LoginDepotName"].ToString());

						tmp.R_PhyDepotName=Config.NullProcess("string",dr["R_PhyDepotName"].ToString());

						tmp.R_ManagerName=Config.NullProcess("string",dr["R_ManagerName"].ToString());

						tmp.R_ManagerPY=Config.NullProcess("string",dr["R_ManagerPY"].ToString());

						tmp.R_LoginDepotPY=Config.NullProcess("string",dr["R_LoginDepotPY"].ToString());

						tmp.R_PhyDepotPY=Config.NullProcess("string",dr["R_PhyDepotPY"].ToString());

list.Add(tmp);
					}
				}
			}
		}
		// Returns the shared list; TotalRecordCount has already been set through the ref
		// parameter.
		return list;
	}

	/// <summary>
	/// 删除一个实体
	/// </summary>
	/// <param name="tmp">将要被删除的Stock_DepotManage对象</param>
	public void Remove(Stock_DepotManage tmp)
	{
		// The item is taken out of the list before the delete runs, so if the delete throws it is
		// gone from the list but still in the table.
		list.Remove(tmp);
		// New objects never reached the table, so for them only the list is changed.
		if (tmp.IsNewData != true)
		{
			String strSQL="Delete_Stock_DepotManage";
			
			SqlParameter[] parameters=
				new SqlParameter[1];
			parameters[0]=new SqlParameter("@DepotManageID",SqlDbType.Int);
			parameters[0].Value=tmp.DepotManageID;
			
			try
			{
				DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL, parameters);
			}
			catch (SqlException SQLex)
			{
				throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.DepotManageID, SQLex);
			} 
		}
	} 	

	/// <summary>
	/// 根据查询条件打开一个数据集
	/// </summary>
	/// <param name="Where">查询条件</param>
	/// <returns>符合条件的数据集，没有数据表时返回null</returns>
	public static DataSet Open(String Where)
	{
		// Hands the caller's Where text to the Select_Stock_DepotManage procedure as a single
		// VarChar(7000) parameter rather than building SQL here.
		String strSQL="Select_Stock_DepotManage";
		
		DataSet ds;
		SqlParameter[] parameters=
			new SqlParameter[1];
		parameters[0]=new SqlParameter("@Where",SqlDbType.VarChar,7000);
		parameters[0].Value=Where;
		
		try
		{
			ds=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL, parameters);
		}
		catch (SqlException SQLex)
		{
			throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, SQLex);
		}
		// Returns the DataSet unchanged when it has any table, even an empty one; null only when
		// nothing or no table came back.
		if (ds != null)
		{
			if (ds.Tables.Count > 0)
			{
				return ds;
			}
		}
		return null;
	}

	/// <summary>
	/// 根据主键打开一条数据
	/// </summary>
	/// <param name="KeyID">主键DepotManageID</param>
	/// <returns>找到的Stock_DepotManage对象，找不到时返回null</returns>
	public static Stock_DepotManage OpenOne(int KeyID)
	{
		// Loads one row by key without adding it to any list; the object is built from the columns
		// the same way GetData does it.
		String strSQL="SelectOne_Stock_DepotManage";
		
		DataSet ds;
		SqlParameter[] parameters=
			new SqlParameter[1];
		parameters[0]=new SqlParameter("@DepotManageID",SqlDbType.Int);
		parameters[0].Value=KeyID;
		
		try
		{
			ds=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL, parameters);
		}
		catch (SqlException SQLex)
		{
			throw new Exception("打开一个数据时发生错误：DepotManageID:" + KeyID.ToString(), SQLex);
		}
		if (ds != null)
		{
			if (ds.Tables.Count > 0)
			{
				// Only the first row is used, and a key with no matching row returns null instead
				// of throwing.
				if (ds.Tables[0].Rows.Count > 0)
				{
					DataRow dr = ds.Tables[0].Rows[0];

					Stock_DepotManage tmp = new Stock_DepotManage(int.Parse(Config.NullProcess("int",dr["DepotManageID"].ToString())));

					tmp.ManagerID=int.Parse(Config.NullProcess("int",dr["ManagerID"].ToString()));

					tmp.LogincDepotID=int.Parse(Config.NullProcess("int",dr["LogincDepotID"].ToString()));

					tmp.R_PhyDepotID=int.Parse(Config.NullProcess("int",dr["R_PhyDepotID"].ToString()));

					tmp.IsMaster=int.Parse(Config.NullProcess("int",dr["IsMaster"].ToString()));

					tmp.State=int.Parse(Config.NullProcess("int",dr["State"].ToString()));

					tmp.CreateDate=DateTime.Parse(Config.NullProcess("DateTime",dr["CreateDate"].ToString()));

					tmp.R_LoginDepotName=Config.NullProcess("string",dr["R_LoginDepotName"].ToString());

					tmp.R_PhyDepotName=Config.NullProcess("string",dr["R_PhyDepotName"].ToString());

					tmp.R_ManagerName=Config.NullProcess("string",dr["R_ManagerName"].ToString());

					tmp.R_ManagerPY=Config.NullProcess("string",dr["R_ManagerPY"].ToString());

					tmp.R_LoginDepotPY=Config.NullProcess("string",dr["R_LoginDepotPY"].ToString());

					tmp.R_PhyDepotPY=Config.NullProcess("string",dr["R_PhyDepotPY"].ToString());

					return tmp;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// 根据主键删除一条数据
	/// </summary>
	/// <param name="KeyID">主键DepotManageID</param>
	public static void Del(int KeyID)
	{
		// Deletes by key only; the instance list is not touched, so a loaded copy of the row can
		// stay in it.
		String strSQL="Delete_Stock_DepotManage";
		
		SqlParameter[] parameters=
			new SqlParameter[1];
		parameters[0]=new SqlParameter("@DepotManageID",SqlDbType.Int);
		parameters[0].Value=KeyID;
		
		try
		{
			DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL, parameters);
		}
		catch (SqlException SQLex)
		{
			throw new Exception("删除数据的时候发生SQL错误：DepotManageID:" + KeyID.ToString(), SQLex);
		}
	}

	/// <summary>
	/// 删除一个实体
	/// </summary>
	/// <param name="tmp">将要被删除的Stock_DepotManage对象</param>
	public static void Del(Stock_DepotManage tmp)
	{
		// Uses only the object's DepotManageID; IsNewData is not checked here, unlike Remove.
		Del(tmp.DepotManageID);
	}

	/// <summary>
	/// 将一个实体的内容更新到数据库
	/// </summary>
	/// <param name="tmp">将要被更新的Stock_DepotManage对象</param>
	public static void Edit(Stock_DepotManage tmp)
	{
		// Static update used by AddNew and Add after an insert, and callable directly for any
		// object holding a key.
		String strSQL="Update_Stock_DepotManage";
		// A null object is ignored without error; otherwise UpdateRedundanceData runs before the
		// parameters are read, so the R_ values sent come from that call.
		if (tmp != null)
		{
			//更新冗余数据的内容
			tmp.UpdateRedundanceData();

			SqlParameter[] parameters=
				new SqlParameter[13];

			parameters[0]=new SqlParameter("@ManagerID",SqlDbType.Int);
			parameters[0].Value=tmp.ManagerID;
			parameters[1]=new SqlParameter("@LogincDepotID",SqlDbType.Int);
			parameters[1].Value=tmp.LogincDepotID;
			parameters[2]=new SqlParameter("@R_PhyDepotID",SqlDbType.Int);
			parameters[2].Value=tmp.R_PhyDepotID;
			parameters[3]=new SqlParameter("@IsMaster",SqlDbType.Int);
			parameters[3].Value=tmp.IsMaster;
			parameters[4]=new SqlParameter("@State",SqlDbType.Int);
			parameters[4].Value=tmp.State;
			parameters[5]=new SqlParameter("@CreateDate",SqlDbType.DateTime);
			parameters[5].Value=tmp.CreateDate;
			parameters[6]=new SqlParameter("@R_LoginDepotName",SqlDbType.VarChar,200);
			parameters[6].Value=tmp.R_LoginDepotName;
			parameters[7]=new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200);
			parameters[7].Value=tmp.R_PhyDepotName;
			parameters[8]=new SqlParameter("@R_ManagerName",SqlDbType.VarChar,200);
			parameters[8].Value=tmp.R_ManagerName;
			parameters[9]=new SqlParameter("@R_ManagerPY",SqlDbType.VarChar,200);
			parameters[9].Value=tmp.R_ManagerPY;
			parameters[10]=new SqlParameter("@R_LoginDepotPY",SqlDbType.VarChar,200);
			parameters[10].Value=tmp.R_LoginDepotPY;
			parameters[11]=new SqlParameter("@R_PhyDepotPY",SqlDbType.VarChar,200);
			parameters[11].Value=tmp.R_PhyDepotPY;
			parameters[12]=new SqlParameter("@DepotManageID",SqlDbType.Int);
			// As in UpdateAll, the key goes last as a string; a key that matches no row still runs
			// the procedure with no exception raised here.
			parameters[12].Value=tmp.DepotManageID.ToString();
			try
			{
				DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL, parameters);
			}
			catch (SqlException SQLex)
			{
				throw new Exception("更新数据的时候发生错误：DepotManageID:" + tmp.DepotManageID.ToString(), SQLex);
			}
		}
	}

	/// <summary>
	/// 将一个新的实体写入数据库，但不加入当前列表
	/// </summary>
	/// <param name="tmp">被写入的对象</param>
	public static void Add(Stock_DepotManage tmp)
	{
		// Same insert as AddNew, including the follow-up Edit, but the object is never put into a
		// list.
		String strSQL="Insert_Stock_DepotManage";
		if (tmp.IsNewData == true)
		{
			DataSet ds;
			SqlParameter[] parameters=
				new SqlParameter[12];

			parameters[0]=new SqlParameter("@ManagerID",SqlDbType.Int);
			parameters[0].Value=tmp.ManagerID;
			parameters[1]=new SqlParameter("@LogincDepotID",SqlDbType.Int);
			parameters[1].Value=tmp.LogincDepotID;
			parameters[2]=new SqlParameter("@R_PhyDepotID",SqlDbType.Int);
			parameters[2].Value=tmp.R_PhyDepotID;
			parameters[3]=new SqlParameter("@IsMaster",SqlDbType.Int);
			parameters[3].Value=tmp.IsMaster;
			parameters[4]=new SqlParameter("@State",SqlDbType.Int);
			parameters[4].Value=tmp.State;
			parameters[5]=new SqlParameter("@CreateDate",SqlDbType.DateTime);
			parameters[5].Value=tmp.CreateDate;
			parameters[6]=new SqlParameter("@R_LoginDepotName",SqlDbType.VarChar,200);
			parameters[6].Value=tmp.R_LoginDepotName;
			parameters[7]=new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200);
			parameters[7].Value=tmp.R_PhyDepotName;
			parameters[8]=new SqlParameter("@R_ManagerName",SqlDbType.VarChar,200);
			parameters[8].Value=tmp.R_ManagerName;
			parameters[9]=new SqlParameter("@R_ManagerPY",SqlDbType.VarChar,200);
			parameters[9].Value=tmp.R_ManagerPY;
			parameters[10]=new SqlParameter("@R_LoginDepotPY",SqlDbType.VarChar,200);
			parameters[10].Value=tmp.R_LoginDepotPY;
			parameters[11]=new SqlParameter("@R_PhyDepotPY",SqlDbType.VarChar,200);
			parameters[11].Value=tmp.R_PhyDepotPY;
			try
			{
				ds=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), strSQL, parameters);
			}
			catch (SqlException SQLex)
			{
				throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_DepotManage", SQLex);
			}
			if (ds != null)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						// The returned first column becomes the object's key, so callers can use
						// DepotManageID after this returns.
						tmp.DepotManageID =int.Parse( ds.Tables[0].Rows[0][0].ToString());
					}

					// Writes the object again through the update procedure, after
					// UpdateRedundanceData, using the key just read.
					Stock_DepotManageOP.Edit(tmp);
				}
			}
		}
	}
}
}
