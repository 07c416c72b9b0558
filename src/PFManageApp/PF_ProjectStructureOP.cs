/*
 * Keeps an in-memory list of PF_ProjectStructure objects and moves them to and from SQL Server
 * through DBHelper, using stored procedures for insert, update, delete and single-row reads, and
 * built SQL text for list queries. The instance methods work on the shared list: the GetData
 * overloads replace its contents, AddNew appends and inserts, UpdateAll writes every changed
 * entry, and Remove drops an entry and deletes its row. The static methods act on one object or
 * key and never touch any list. Every insert is followed by a call to Edit, so the redundant
 * fields refreshed by UpdateRedundanceData are written once the new PSID is known. Each database
 * call opens its own connection from Config.JALSALIAApplicationConnectString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Comm;
using System.Data.SqlClient;
using JALSALIA.PersonFeeManage.Lib;

namespace JALSALIA.PersonFeeManage.Lib 
{
	/// <summary>
	/// Instance state is only the list below; the static region works without an instance and
	/// shares nothing with it.
	/// </summary>
	public class PF_ProjectStructureOP
	{
		/// <summary>
		/// Shared buffer for the instance methods: both GetData overloads clear and refill it,
		/// AddNew appends to it, and Remove takes entries out. GetData returns this same object, so
		/// a list a caller got earlier changes when GetData runs again.
		/// </summary>
		private List<PF_ProjectStructure> list = new List<PF_ProjectStructure>();

	   	/// <summary>
	   	/// Hands out the live list itself, so objects a caller adds here are picked up by the next
	   	/// UpdateAll.
	   	/// </summary>
	   	public List<PF_ProjectStructure> List
		{
			get{return list;}
		}

		#region "业务方法"
		/// <summary>
		/// Does nothing unless IsNewData is set, not even adding to the list. Otherwise it inserts
		/// through the insert procedure with 20 parameters (PSID is not sent), takes the new key
		/// from the first cell of the first returned row, and then calls Edit. Edit refreshes the
		/// redundant fields and writes the whole row again.
		/// </summary>
		public void AddNew(PF_ProjectStructure tmp)
		{
			if(tmp.IsNewData)
			{		
				// UpdateAll calls this while looping over the list, and the object is already in
				// the list at that point. This check skips the Add, so the list is not changed
				// during that foreach, which would make the enumerator throw.
				if (!list.Contains(tmp)) list.Add(tmp);
		
				string _Procedure = "Insert_PF_ProjectStructure";
		
				// Parameter order and sizes must match the procedure. Key columns (DepID, Owner,
				// Manager, ProjectID) are decimal with scale 0, money-like values use scale 4, and
				// text fields are varchar(500).
				SqlParameter[] _Param=new SqlParameter[20];
				_Param[0]=new SqlParameter("@DepID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"DepID",DataRowVersion.Current,0);
				_Param[0].Value=tmp.DepID;
				_Param[1]=new SqlParameter("@Layer",SqlDbType.Int);
				_Param[1].Value=tmp.Layer;
				_Param[2]=new SqlParameter("@Name",SqlDbType.VarChar,500);
				_Param[2].Value=tmp.Name;
				_Param[3]=new SqlParameter("@ComputeValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"ComputeValue",DataRowVersion.Current,0);
				_Param[3].Value=tmp.ComputeValue;
				_Param[4]=new SqlParameter("@InputValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputValue",DataRowVersion.Current,0);
				_Param[4].Value=tmp.InputValue;
				_Param[5]=new SqlParameter("@Num",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Num",DataRowVersion.Current,0);
				_Param[5].Value=tmp.Num;
				_Param[6]=new SqlParameter("@TotalComputeValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalComputeValue",DataRowVersion.Current,0);
				_Param[6].Value=tmp.TotalComputeValue;
				_Param[7]=new SqlParameter("@TotalInputValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalInputValue",DataRowVersion.Current,0);
				_Param[7].Value=tmp.TotalInputValue;
				_Param[8]=new SqlParameter("@Owner",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"Owner",DataRowVersion.Current,0);
				_Param[8].Value=tmp.Owner;
				_Param[9]=new SqlParameter("@Manager",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"Manager",DataRowVersion.Current,0);
				_Param[9].Value=tmp.Manager;
				_Param[10]=new SqlParameter("@DzValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DzValue",DataRowVersion.Current,0);
				_Param[10].Value=tmp.DzValue;
				_Param[11]=new SqlParameter("@PreBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PreBlanaceValue",DataRowVersion.Current,0);
				_Param[11].Value=tmp.PreBlanaceValue;
				_Param[12]=new SqlParameter("@PredBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PredBlanaceValue",DataRowVersion.Current,0);
				_Param[12].Value=tmp.PredBlanaceValue;
				_Param[13]=new SqlParameter("@WorkDrawBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WorkDrawBlanaceValue",DataRowVersion.Current,0);
				_Param[13].Value=tmp.WorkDrawBlanaceValue;
				_Param[14]=new SqlParameter("@WorkDrawedBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WorkDrawedBlanaceValue",DataRowVersion.Current,0);
				_Param[14].Value=tmp.WorkDrawedBlanaceValue;
				_Param[15]=new SqlParameter("@ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ProjectID",DataRowVersion.Current,0);
				_Param[15].Value=tmp.ProjectID;
				_Param[16]=new SqlParameter("@PY",SqlDbType.VarChar,500);
				_Param[16].Value=tmp.PY;
				_Param[17]=new SqlParameter("@R_ProjectName",SqlDbType.VarChar,500);
				_Param[17].Value=tmp.R_ProjectName;
				_Param[18]=new SqlParameter("@R_OwnerName",SqlDbType.VarChar,500);
				_Param[18].Value=tmp.R_OwnerName;
				_Param[19]=new SqlParameter("@R_ManagerName",SqlDbType.VarChar,500);
				_Param[19].Value=tmp.R_ManagerName;
				 
				DataSet _Result;
				try
				{
			 		// The returned DataSet is expected to carry the generated key; a new
			 		// connection is created for this call alone.
			 		_Result=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),_Procedure,_Param);
				}
				catch(SqlException ADOE)
				{
					// Only SqlException is wrapped with the procedure name; any other exception
					// passes through unchanged.
					throw new Exception("插入新数据时错误:过程"+_Procedure,ADOE);
				}

				// If no DataSet or no table comes back, PSID stays as it was and Edit is not
				// called. If a table with no rows comes back, Edit still runs, using the old PSID.
				if(null!=_Result)
				{
					if(_Result.Tables.Count>0)
					{
						if(_Result.Tables[0].Rows.Count>0)
						{
						// The first column of the first row is parsed as the new key; an empty or
						// non-numeric value makes decimal.Parse throw after the row has already
						// been inserted.
						tmp.PSID=decimal.Parse(_Result.Tables[0].Rows[0][0].ToString());
						}
						Edit(tmp);
					}
				}			
			}
		}
		/// <summary>
		/// Writes back every entry whose IsChange is set, one database call per entry, skipping the
		/// rest. Each entry goes through its own call, so if one throws, the entries before it stay
		/// saved and the ones after it are not written.
		/// </summary>
		public void UpdateAll()
		{
		    foreach(PF_ProjectStructure tmp in list)
			{					     
				if(tmp.IsChange)
		   		{
					// New objects that still have no key go through AddNew. A new object that
					// already got a PSID (for example after an earlier AddNew) falls into the
					// update branch. So does any object that is not new, whatever its PSID.
					if(tmp.IsNewData && tmp.PSID <= 0)
					{						
						AddNew(tmp);
					}
					else //在更新数据时更新冗余字段中的数据
					{		   
						// Redundant fields are refreshed before the parameters are built, so the
						// update writes the refreshed values.
						tmp.UpdateRedundanceData();

						string _Procedure = "Update_PF_ProjectStructure";
		
						// Same 20 fields as the insert, plus PSID in the last slot as the row key.
						SqlParameter[] _Param=new SqlParameter[21];
						_Param[0]=new SqlParameter("@DepID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"DepID",DataRowVersion.Current,0);
						_Param[0].Value=tmp.DepID;
						_Param[1]=new SqlParameter("@Layer",SqlDbType.Int);
						_Param[1].Value=tmp.Layer;
						_Param[2]=new SqlParameter("@Name",SqlDbType.VarChar,500);
						_Param[2].Value=tmp.Name;
						_Param[3]=new SqlParameter("@ComputeValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"ComputeValue",DataRowVersion.Current,0);
						_Param[3].Value=tmp.ComputeValue;
						_Param[4]=new SqlParameter("@InputValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputValue",DataRowVersion.Current,0);
						_Param[4].Value=tmp.InputValue;
						_Param[5]=new SqlParameter("@Num",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Num",DataRowVersion.Current,0);
						_Param[5].Value=tmp.Num;
						_Param[6]=new SqlParameter("@TotalComputeValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalComputeValue",DataRowVersion.Current,0);
						_Param[6].Value=tmp.TotalComputeValue;
						_Param[7]=new SqlParameter("@TotalInputValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalInputValue",DataRowVersion.Current,0);
						_Param[7].Value=tmp.TotalInputValue;
						_Param[8]=new SqlParameter("@Owner",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"Owner",DataRowVersion.Current,0);
						_Param[8].Value=tmp.Owner;
						_Param[9]=new SqlParameter("@Manager",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"Manager",DataRowVersion.Current,0);
						_Param[9].Value=tmp.Manager;
						_Param[10]=new SqlParameter("@DzValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DzValue",DataRowVersion.Current,0);
						_Param[10].Value=tmp.DzValue;
						_Param[11]=new SqlParameter("@PreBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PreBlanaceValue",DataRowVersion.Current,0);
						_Param[11].Value=tmp.PreBlanaceValue;
						_Param[12]=new SqlParameter("@PredBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PredBlanaceValue",DataRowVersion.Current,0);
						_Param[12].Value=tmp.PredBlanaceValue;
						_Param[13]=new SqlParameter("@WorkDrawBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WorkDrawBlanaceValue",DataRowVersion.Current,0);
						_Param[13].Value=tmp.WorkDrawBlanaceValue;
						_Param[14]=new SqlParameter("@WorkDrawedBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WorkDrawedBlanaceValue",DataRowVersion.Current,0);
						_Param[14].Value=tmp.WorkDrawedBlanaceValue;
						_Param[15]=new SqlParameter("@ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ProjectID",DataRowVersion.Current,0);
						_Param[15].Value=tmp.ProjectID;
						_Param[16]=new SqlParameter("@PY",SqlDbType.VarChar,500);
						_Param[16].Value=tmp.PY;
						_Param[17]=new SqlParameter("@R_ProjectName",SqlDbType.VarChar,500);
						_Param[17].Value=tmp.R_ProjectName;
						_Param[18]=new SqlParameter("@R_OwnerName",SqlDbType.VarChar,500);
						_Param[18].Value=tmp.R_OwnerName;
						_Param[19]=new SqlParameter("@R_ManagerName",SqlDbType.VarChar,500);
						_Param[19].Value=tmp.R_ManagerName;
						_Param[20]=new SqlParameter("@PSID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"PSID",DataRowVersion.Current,0);
						_Param[20].Value=tmp.PSID.ToString();

						try
						{
							// The result is discarded; an update that matches no row raises
							// nothing here.
							DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),_Procedure,_Param);
						}
						catch(SqlException ADOE)
						{
							throw new Exception("更新数据时发生SQL错误:数据ID="+tmp.PSID,ADOE);
						}
				   }//else
		  		}//if(tmp.IsChange)		
			}//foreach(PF_ProjectStructure tmp in list)			
		}

		/// <summary>
		/// Loads rows into the list using an optional filter. Double quotes are stripped from Where
		/// and it is trimmed. A non-blank result is appended after "where 1=1 and", so a null or
		/// blank filter loads the whole table. Example: Where = "\"ProjectID=5\"" gives "select *
		/// from PF_ProjectStructure where 1=1 and ProjectID=5".
		/// </summary>
		public List<PF_ProjectStructure> GetData(string Where)
		{
		

			string _Sql="";           
			if(null!=Where)
			{
				// Quotes are removed before the emptiness test, so a filter made only of quotes
				// and spaces counts as blank.
				if(Where.Replace("\"","").Trim().Length>0)
				{
					_Sql="select * from PF_ProjectStructure where 1=1 and "+
						 Where.Replace("\"","").Trim();
				}
				else
				{
					_Sql="select * from PF_ProjectStructure  ";
				}			
			}
			else
			{
					_Sql="select * from PF_ProjectStructure  ";
			}
			

		
			DataSet _Result;
			try
			{
				 // Runs the built SQL text directly, not a stored procedure.
				 _Result = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), _Sql);
			}
			catch(Exception ADOE)
			{
			    // Any exception is caught here, not only SqlException, and the message carries the
			    // full SQL that failed.
			    throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+_Sql,ADOE);
			}
	
			// The list is cleared only after the read succeeds, so a failed query leaves the
			// previous contents in place.
			list.Clear();
			if(null!=_Result)
			{
			    if(_Result.Tables.Count>0)
				{
			     	if(_Result.Tables[0].Rows.Count>0)
				 	{
					  
						foreach(DataRow _tmp in _Result.Tables[0].Rows)
						{

							// Each column passes through Config.NullProcess with a type tag before
							// being parsed; PSID goes to the constructor. A value the parse cannot
							// read throws, and the list is left holding only the rows added before
							// that one.
							PF_ProjectStructure tmp = new PF_ProjectStructure(decimal.Parse(Config.NullProcess("decimal",_tmp["PSID"].ToString())));
							tmp.DepID=decimal.Parse(Config.NullProcess("decimal",_tmp["DepID"].ToString()));
							tmp.Layer=int.Parse(Config.NullProcess("int",_tmp["Layer"].ToString()));
							tmp.Name=Config.NullProcess("string",_tmp["Name"].ToString());
							tmp.ComputeValue=decimal.Parse(Config.NullProcess("decimal",_tmp["ComputeValue"].ToString()));
							tmp.InputValue=decimal.Parse(Config.NullProcess("decimal",_tmp["InputValue"].ToString()));
							tmp.Num=decimal.Parse(Config.NullProcess("decimal",_tmp["Num"].ToString()));
							tmp.TotalComputeValue=decimal.Parse(Config.NullProcess("decimal",_tmp["TotalComputeValue"].ToString()));
							tmp.TotalInputValue=decimal.Parse(Config.NullProcess("decimal",_tmp["TotalInputValue"].ToString()));
							tmp.Owner=decimal.Parse(Config.NullProcess("decimal",_tmp["Owner"].ToString()));
							tmp.Manager=decimal.Parse(Config.NullProcess("decimal",_tmp["Manager"].ToString()));
							tmp.DzValue=decimal.Parse(Config.NullProcess("decimal",_tmp["DzValue"].ToString()));
							tmp.PreBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["PreBlanaceValue"].ToString()));
							tmp.PredBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["PredBlanaceValue"].ToString()));
							tmp.WorkDrawBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["WorkDrawBlanaceValue"].ToString()));
							tmp.WorkDrawedBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["WorkDrawedBlanaceValue"].ToString()));
							tmp.ProjectID=decimal.Parse(Config.NullProcess("decimal",_tmp["ProjectID"].ToString()));
							tmp.PY=Config.NullProcess("string",_tmp["PY"].ToString());
							tmp.R_ProjectName=Config.NullProcess("string",_tmp["R_ProjectName"].ToString());
							tmp.R_OwnerName=Config.NullProcess("string",_tmp["R_OwnerName"].ToString());
							tmp.R_ManagerName=Config.NullProcess("string",_tmp["R_ManagerName"].ToString());
										
							list.Add(tmp);
				 		}
					}
				}
			}

			return list;
		 }

		/// <summary>
		/// Paged variant: counts the matching rows into TotalRecordCount, moves PageIndex into
		/// range, then selects one page with ROW_NUMBER. The list is refilled the same way as the
		/// plain overload, and PageSize and PageIndex changes stay local to this method.
		/// </summary>
		public List<PF_ProjectStructure> GetData(string Where,string OrderBy,int PageSize,int PageIndex,ref int TotalRecordCount)
		{
			//构造读取数据SQL
			//无排序字段时，以主键排序
			string _OrderBy="";
			// ROW_NUMBER needs an ORDER BY inside OVER, so a null or blank OrderBy falls back to
			// PSID. Double quotes are stripped the same way as in the filter.
			if(null!=OrderBy)
			{
				if(OrderBy.Replace("\"","").Trim().Length>0)
				{
					_OrderBy=" Order by "+OrderBy.Replace("\"","").Trim();
				}
				else
				{
					_OrderBy=" Order by PSID  ";
				}		
			}
			else
			{
				_OrderBy=" Order by PSID  ";
			}
		
			// _Where first holds only the condition; further down it is reused to hold the
			// complete paging query.
			string _Where="";
			string _Sql="";
			if(null!=Where)
			{
				if(Where.Replace("\"","").Trim().Length>0)
				{
					_Where="  1=1 and "+Where.Replace("\"","").Trim();
					_Sql="select count(*) from PF_ProjectStructure where 1=1 and "+
						 Where.Replace("\"","").Trim();
				}
				else
				{
					_Where=" 1=1 ";
					_Sql="select count(*) from PF_ProjectStructure  ";
				}			
			}
			else
			{
				_Where=" 1=1 ";
				_Sql="select count(*) from PF_ProjectStructure  ";
			}
			
			DataSet _Result;	
			try
			{
				 _Result = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), _Sql);
			}
			catch(Exception ADOE)
			{
			
			    throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+_Sql,ADOE);
			}
			
			if(null!=_Result)////获得总记录数
			{
			    if(_Result.Tables.Count>0)
				{
			     	if(_Result.Tables[0].Rows.Count>0)
				 	{
						// The count is assigned only if a row comes back; otherwise
						// TotalRecordCount keeps whatever value the caller passed in.
						TotalRecordCount=int.Parse(_Result.Tables[0].Rows[0][0].ToString());
					}
				}
			}
				
			decimal _beginRecordCount=0;

			// Non-positive inputs default to 10 rows per page and the first page.
			if(PageSize<=0)
			{
				PageSize=10;
			}
			if(PageIndex<=0)
			{
				PageIndex=1;
			}
			// A page past the end is moved to the last page. Example: 25 rows, PageSize 10,
			// PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex becomes 3 and the page covers
			// rows 21 to 30, of which 5 exist.
			if(PageIndex*PageSize>TotalRecordCount)//获得记录范围的开始序号
			{
				if(TotalRecordCount%PageSize==0)
				{
					PageIndex=TotalRecordCount/PageSize;
				}
				else
				{
					PageIndex=TotalRecordCount/PageSize+1;
				}
			}
			// With zero matching rows, the clamp above sets PageIndex to 0, which gives (0 - 1) *
			// 10 = -10 here; the check below raises it to 0.
			_beginRecordCount=(PageIndex-1)*PageSize;

			if(_beginRecordCount<0)
			{
				_beginRecordCount=0;
			}
			
			// Wraps the filtered table with a RowNumber column and keeps rows from begin+1 to
			// begin+PageSize. The bounds are written as SQL arithmetic, for example "20+1 and 20 +
			// 10", and the outer ORDER BY RowNumber keeps the page in the chosen order.
			_Where="select  * from (select *,(ROW_NUMBER() over ("+_OrderBy+")) as RowNumber from PF_ProjectStructure where "+
	              _Where +
				   " ) a where a.RowNumber Between "+_beginRecordCount+"+1 and "+
				   _beginRecordCount+" + "+PageSize+" order by  RowNumber  ";  
				   
			try
			{
				 _Result = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), _Where);
			}
			catch(Exception ADOE)
			{
			
			    throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+_Where,ADOE);
			}

			// As in the plain overload, the list is cleared only after the page query succeeds.
			list.Clear();
			if(null!=_Result)
			{
			    if(_Result.Tables.Count>0)
				{
			     	if(_Result.Tables[0].Rows.Count>0)
				 	{
						  
						// Only the entity columns are read; the extra RowNumber column is ignored.
						foreach(DataRow _tmp in _Result.Tables[0].Rows)
						{

							PF_ProjectStructure tmp = new PF_ProjectStructure(decimal.Parse(Config.NullProcess("decimal",_tmp["PSID"].ToString())));
							tmp.DepID=decimal.Parse(Config.NullProcess("decimal",_tmp["DepID"].ToString()));
							tmp.Layer=int.Parse(Config.NullProcess("int",_tmp["Layer"].ToString()));
							tmp.Name=Config.NullProcess("string",_tmp["Name"].ToString());
							tmp.ComputeValue=decimal.Parse(Config.NullProcess("decimal",_tmp["ComputeValue"].ToString()));
							tmp.InputValue=decimal.Parse(Config.NullProcess("decimal",_tmp["InputValue"].ToString()));
							tmp.Num=decimal.Parse(Config.NullProcess("decimal",_tmp["Num"].ToString()));
							tmp.TotalComputeValue=decimal.Parse(Config.NullProcess("decimal",_tmp["TotalComputeValue"].ToString()));
							tmp.TotalInputValue=decimal.Parse(Config.NullProcess("decimal",_tmp["TotalInputValue"].ToString()));
							tmp.Owner=decimal.Parse(Config.NullProcess("decimal",_tmp["Owner"].ToString()));
							tmp.Manager=decimal.Parse(Config.NullProcess("decimal",_tmp["Manager"].ToString()));
							tmp.DzValue=decimal.Parse(Config.NullProcess("decimal",_tmp["DzValue"].ToString()));
							tmp.PreBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["PreBlanaceValue"].ToString()));
							tmp.PredBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["PredBlanaceValue"].ToString()));
							tmp.WorkDrawBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["WorkDrawBlanaceValue"].ToString()));
							tmp.WorkDrawedBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["WorkDrawedBlanaceValue"].ToString()));
							tmp.ProjectID=decimal.Parse(Config.NullProcess("decimal",_tmp["ProjectID"].ToString()));
							tmp.PY=Config.NullProcess("string",_tmp["PY"].ToString());
							tmp.R_ProjectName=Config.NullProcess("string",_tmp["R_ProjectName"].ToString());
							tmp.R_OwnerName=Config.NullProcess("string",_tmp["R_OwnerName"].ToString());
							tmp.R_ManagerName=Config.NullProcess("string",_tmp["R_ManagerName"].ToString());
										
							list.Add(tmp);
				 		}
					}
				}
			}

			return list;
		 }

		 /// <summary>
		 /// Takes the object out of the list first, then deletes its row only if it was already
		 /// saved. If the delete throws, the object is already gone from the list while its row
		 /// remains.
		 /// </summary>
		 public void Remove(PF_ProjectStructure tmp)
		 {
	
			list.Remove(tmp);		
		
			//如果该数据未提交到数据库则不从数据库中删除该数据
			if(!tmp.IsNewData)
			{
				string _Procedure = "Delete_PF_ProjectStructure";
		
				SqlParameter[] _Param=new SqlParameter[1];
				// The row is identified by PSID alone.
				_Param[0]=new SqlParameter("@PSID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"PSID",DataRowVersion.Current,0);
				_Param[0].Value=tmp.PSID;
				

				try
				{
					DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),_Procedure,_Param);
				}
				catch(SqlException ADOE)
				{
					throw new Exception("删除数据的时候发生错误:数据ID="+tmp.PSID,ADOE);
				}
			}
		}


		#endregion

		#region "静态业务方法"
		/// <summary>
		/// Passes the caller's filter text unchanged to the select procedure as varchar(7000). It
		/// returns the DataSet when it holds at least one table and null otherwise, and builds no
		/// objects.
		/// </summary>
		public static DataSet Open(string Where)
		{

		   string _Procedure = "Select_PF_ProjectStructure";

		   SqlParameter[] _Param=new SqlParameter[1];
		   _Param[0]=new SqlParameter("@Where",SqlDbType.VarChar,7000);
		   _Param[0].Value=Where;

		   DataSet _Result;
		   try
		   {
			   _Result=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),_Procedure,_Param);
		   }
		   catch(SqlException ADOE)
		   {
			   throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where,ADOE);
		   }
		
		   if(null!=_Result)
		   {
			 if(_Result.Tables.Count>0)
			 {
			   return _Result;
			 }
		   }
		   return null;
		      
		}

		/// <summary>
		/// Reads one row by key through the single-row procedure and returns it as a new object.
		/// Returns null when no row comes back; the result is not added to any list.
		/// </summary>
		public static PF_ProjectStructure OpenOne(decimal KeyID)
		{

		   string _Procedure = "SelectOne_PF_ProjectStructure";

		   SqlParameter[] _Param=new SqlParameter[1];
		   _Param[0]=new SqlParameter("@PSID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"PSID",DataRowVersion.Current,0);
		   _Param[0].Value=KeyID;

		   DataSet _Result;
		   try
		   {
			   _Result=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),_Procedure,_Param);
		   }
		   catch(SqlException ADOE)
		   {
			   throw new Exception("打开一个数据时发生错误：PSID:"+KeyID,ADOE);
		   }
		
		   if(null!=_Result)
		   {
			 if(_Result.Tables.Count>0)
			 {
			 	if(_Result.Tables[0].Rows.Count>0)
			 	{
					DataRow _tmp = _Result.Tables[0].Rows[0];
				
					// PSID goes through the constructor and the rest through an object
					// initializer, with the same NullProcess-then-parse rule as GetData.
					return new PF_ProjectStructure(decimal.Parse(Config.NullProcess("decimal",_tmp["PSID"].ToString())))
						{
														DepID=decimal.Parse(Config.NullProcess("decimal",_tmp["DepID"].ToString())),
							Layer=int.Parse(Config.NullProcess("int",_tmp["Layer"].ToString())),
							Name=Config.NullProcess("string",_tmp["Name"].ToString()),
							ComputeValue=decimal.Parse(Config.NullProcess("decimal",_tmp["ComputeValue"].ToString())),
							InputValue=decimal.Parse(Config.NullProcess("decimal",_tmp["InputValue"].ToString())),
							Num=decimal.Parse(Config.NullProcess("decimal",_tmp["Num"].ToString())),
							TotalComputeValue=decimal.Parse(Config.NullProcess("decimal",_tmp["TotalComputeValue"].ToString())),
							TotalInputValue=decimal.Parse(Config.NullProcess("decimal",_tmp["TotalInputValue"].ToString())),
							Owner=decimal.Parse(Config.NullProcess("decimal",_tmp["Owner"].ToString())),
							Manager=decimal.Parse(Config.NullProcess("decimal",_tmp["Manager"].ToString())),
							DzValue=decimal.Parse(Config.NullProcess("decimal",_tmp["DzValue"].ToString())),
							PreBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["PreBlanaceValue"].ToString())),
							PredBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["PredBlanaceValue"].ToString())),
							WorkDrawBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["WorkDrawBlanaceValue"].ToString())),
							WorkDrawedBlanaceValue=decimal.Parse(Config.NullProcess("decimal",_tmp["WorkDrawedBlanaceValue"].ToString())),
							ProjectID=decimal.Parse(Config.NullProcess("decimal",_tmp["ProjectID"].ToString())),
							PY=Config.NullProcess("string",_tmp["PY"].ToString()),
							R_ProjectName=Config.NullProcess("string",_tmp["R_ProjectName"].ToString()),
							R_OwnerName=Config.NullProcess("string",_tmp["R_OwnerName"].ToString()),
							R_ManagerName=Config.NullProcess("string",_tmp["R_ManagerName"].ToString())							
					   };

			 	}
			 }
		   }
		   return null;
		      
		}

		/// <summary>
		/// Deletes by key directly, with no IsNewData check and no list change.
		/// </summary>
		public static void Del(decimal KeyID)
		{
			string _Procedure = "Delete_PF_ProjectStructure";
		   
			SqlParameter[] _Param=new SqlParameter[1];
			_Param[0]=new SqlParameter("@PSID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"PSID",DataRowVersion.Current,0);
			_Param[0].Value=KeyID;
			try
			{
				DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),_Procedure,_Param);
			}
			catch(SqlException ADOE)
			{
				throw new Exception("删除数据的时候发生SQL错误：PSID:"+KeyID,ADOE);
			}
		}

		/// <summary>
		/// Delegates with the object's PSID, so a null argument throws NullReferenceException, and
		/// the object stays in any list that holds it.
		/// </summary>
		public static void Del(PF_ProjectStructure tmp)
		{
			Del(tmp.PSID);
		}

		/// <summary>
		/// Writes every field of an existing row through the update procedure, after refreshing its
		/// redundant fields. A null argument does nothing. AddNew and Add call this straight after
		/// inserting, so the refreshed fields reach the new row.
		/// </summary>
		public static void Edit(PF_ProjectStructure tmp)
		{
			string _Procedure = "Update_PF_ProjectStructure";
		
			if(tmp!=null)
			{
				tmp.UpdateRedundanceData();

				SqlParameter[] _Param=new SqlParameter[21];
				_Param[0]=new SqlParameter("@DepID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"DepID",DataRowVersion.Current,0);
				_Param[0].Value=tmp.DepID;
				_Param[1]=new SqlParameter("@Layer",SqlDbType.Int);
				_Param[1].Value=tmp.Layer;
				_Param[2]=new SqlParameter("@Name",SqlDbType.VarChar,500);
				_Param[2].Value=tmp.Name;
				_Param[3]=new SqlParameter("@ComputeValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"ComputeValue",DataRowVersion.Current,0);
				_Param[3].Value=tmp.ComputeValue;
				_Param[4]=new SqlParameter("@InputValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputValue",DataRowVersion.Current,0);
				_Param[4].Value=tmp.InputValue;
				_Param[5]=new SqlParameter("@Num",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Num",DataRowVersion.Current,0);
				_Param[5].Value=tmp.Num;
				_Param[6]=new SqlParameter("@TotalComputeValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalComputeValue",DataRowVersion.Current,0);
				_Param[6].Value=tmp.TotalComputeValue;
				_Param[7]=new SqlParameter("@TotalInputValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalInputValue",DataRowVersion.Current,0);
				_Param[7].Value=tmp.TotalInputValue;
				_Param[8]=new SqlParameter("@Owner",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"Owner",DataRowVersion.Current,0);
				_Param[8].Value=tmp.Owner;
				_Param[9]=new SqlParameter("@Manager",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"Manager",DataRowVersion.Current,0);
				_Param[9].Value=tmp.Manager;
				_Param[10]=new SqlParameter("@DzValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DzValue",DataRowVersion.Current,0);
				_Param[10].Value=tmp.DzValue;
				_Param[11]=new SqlParameter("@PreBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PreBlanaceValue",DataRowVersion.Current,0);
				_Param[11].Value=tmp.PreBlanaceValue;
				_Param[12]=new SqlParameter("@PredBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PredBlanaceValue",DataRowVersion.Current,0);
				_Param[12].Value=tmp.PredBlanaceValue;
				_Param[13]=new SqlParameter("@WorkDrawBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WorkDrawBlanaceValue",DataRowVersion.Current,0);
				_Param[13].Value=tmp.WorkDrawBlanaceValue;
				_Param[14]=new SqlParameter("@WorkDrawedBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WorkDrawedBlanaceValue",DataRowVersion.Current,0);
				_Param[14].Value=tmp.WorkDrawedBlanaceValue;
				_Param[15]=new SqlParameter("@ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ProjectID",DataRowVersion.Current,0);
				_Param[15].Value=tmp.ProjectID;
				_Param[16]=new SqlParameter("@PY",SqlDbType.VarChar,500);
				_Param[16].Value=tmp.PY;
				_Param[17]=new SqlParameter("@R_ProjectName",SqlDbType.VarChar,500);
				_Param[17].Value=tmp.R_ProjectName;
				_Param[18]=new SqlParameter("@R_OwnerName",SqlDbType.VarChar,500);
				_Param[18].Value=tmp.R_OwnerName;
				_Param[19]=new SqlParameter("@R_ManagerName",SqlDbType.VarChar,500);
				_Param[19].Value=tmp.R_ManagerName;
				_Param[20]=new SqlParameter("@PSID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"PSID",DataRowVersion.Current,0);
				_Param[20].Value=tmp.PSID.ToString();

				try
				{
					DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),_Procedure,_Param);
				}
				catch(SqlException ADOE)
				{
					throw new Exception("更新数据的时候发生错误：PSID:"+tmp.PSID,ADOE);
				}
			}
		}

		/// <summary>
		/// Static form of AddNew: the same insert and follow-up Edit, but it adds to no list. A
		/// null argument throws at the IsNewData check, and an object not marked new is ignored.
		/// </summary>
		public static void Add(PF_ProjectStructure tmp)
		{
			string _Procedure = "Insert_PF_ProjectStructure";

			if(tmp.IsNewData)
			{
		
				DataSet _Result;
				SqlParameter[] _Param=new SqlParameter[20];
				_Param[0]=new SqlParameter("@DepID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"DepID",DataRowVersion.Current,0);
				_Param[0].Value=tmp.DepID;
				_Param[1]=new SqlParameter("@Layer",SqlDbType.Int);
				_Param[1].Value=tmp.Layer;
				_Param[2]=new SqlParameter("@Name",SqlDbType.VarChar,500);
				_Param[2].Value=tmp.Name;
				_Param[3]=new SqlParameter("@ComputeValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"ComputeValue",DataRowVersion.Current,0);
				_Param[3].Value=tmp.ComputeValue;
				_Param[4]=new SqlParameter("@InputValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"InputValue",DataRowVersion.Current,0);
				_Param[4].Value=tmp.InputValue;
				_Param[5]=new SqlParameter("@Num",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Num",DataRowVersion.Current,0);
				_Param[5].Value=tmp.Num;
				_Param[6]=new SqlParameter("@TotalComputeValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalComputeValue",DataRowVersion.Current,0);
				_Param[6].Value=tmp.TotalComputeValue;
				_Param[7]=new SqlParameter("@TotalInputValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TotalInputValue",DataRowVersion.Current,0);
				_Param[7].Value=tmp.TotalInputValue;
				_Param[8]=new SqlParameter("@Owner",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"Owner",DataRowVersion.Current,0);
				_Param[8].Value=tmp.Owner;
				_Param[9]=new SqlParameter("@Manager",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"Manager",DataRowVersion.Current,0);
				_Param[9].Value=tmp.Manager;
				_Param[10]=new SqlParameter("@DzValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DzValue",DataRowVersion.Current,0);
				_Param[10].Value=tmp.DzValue;
				_Param[11]=new SqlParameter("@PreBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PreBlanaceValue",DataRowVersion.Current,0);
				_Param[11].Value=tmp.PreBlanaceValue;
				_Param[12]=new SqlParameter("@PredBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"PredBlanaceValue",DataRowVersion.Current,0);
				_Param[12].Value=tmp.PredBlanaceValue;
				_Param[13]=new SqlParameter("@WorkDrawBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WorkDrawBlanaceValue",DataRowVersion.Current,0);
				_Param[13].Value=tmp.WorkDrawBlanaceValue;
				_Param[14]=new SqlParameter("@WorkDrawedBlanaceValue",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"WorkDrawedBlanaceValue",DataRowVersion.Current,0);
				_Param[14].Value=tmp.WorkDrawedBlanaceValue;
				_Param[15]=new SqlParameter("@ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ProjectID",DataRowVersion.Current,0);
				_Param[15].Value=tmp.ProjectID;
				_Param[16]=new SqlParameter("@PY",SqlDbType.VarChar,500);
				_Param[16].Value=tmp.PY;
				_Param[17]=new SqlParameter("@R_ProjectName",SqlDbType.VarChar,500);
				_Param[17].Value=tmp.R_ProjectName;
				_Param[18]=new SqlParameter("@R_OwnerName",SqlDbType.VarChar,500);
				_Param[18].Value=tmp.R_OwnerName;
				_Param[19]=new SqlParameter("@R_ManagerName",SqlDbType.VarChar,500);
				_Param[19].Value=tmp.R_ManagerName;

				
				try
				{
					_Result=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),_Procedure,_Param);
				}
				catch(SqlException ADOE)
				{
					throw new Exception("增加数据的时候发生错误：过程=Insert_PF_ProjectStructure",ADOE);
				}
						
				// Same rule as AddNew: Edit runs whenever a table comes back, even with no rows,
				// in which case it uses the PSID the object already had.
				if(null!=_Result)
				{
					if(_Result.Tables.Count>0)
					{
						if(_Result.Tables[0].Rows.Count>0)
						{
							tmp.PSID=decimal.Parse(_Result.Tables[0].Rows[0][0].ToString());
						}
						Edit(tmp);//更新冗余数据字段
					}
				}
			}
		}
		#endregion
	}		
}
