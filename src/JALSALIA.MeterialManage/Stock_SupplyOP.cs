/*
 * Loads, inserts, updates and deletes Stock_Supply records in SQL Server, and keeps an in-memory
 * list of the records it last loaded or added. The instance methods work on that shared list. The
 * two GetData overloads clear and refill it from SELECT text built here. AddNew and Remove change
 * the list and the database together, and UpdateAll walks the list writing back changed entries.
 * The static methods (Open, OpenOne, Add, Edit, Del) call stored procedures directly and never
 * touch a list. When an insert returns a table, it is followed by Edit with the returned SupplyID,
 * so a new record is written in two steps.
 */
namespace JALSALIA.MeterialManage
{
	using System;
    using System.Data;
    using System.Data.SqlClient;
    
    /// <summary>
    /// Each instance holds one working set, and a GetData call replaces whatever AddNew had put in
    /// it earlier.
    /// </summary>
    public class Stock_SupplyOP
    {
	    /// <summary>
	    /// Shared by every instance method: GetData clears and refills it, AddNew appends before
	    /// inserting, Remove takes out before deleting, and UpdateAll reads it.
	    /// </summary>
	    private System.Collections.Generic.List<Stock_Supply> list = new System.Collections.Generic.List<Stock_Supply>();
	    /// <summary>
	    /// Returns the list object itself, so entries a caller adds or removes through it are not
	    /// written to the database; only AddNew, Remove and UpdateAll write through.
	    /// </summary>
	    public System.Collections.Generic.List<Stock_Supply> List
	    {					
		    get
		    {
			    return list;
		    }
	    }
		
	    //链接增加一个eiis_meterialmanage.Stock_Supply，只有在list里的数据要增加到数据库时才调用，该函数为List所自动添加

	    public void AddNew(Stock_Supply tmp)
	    {					
		    // When IsNewData is false the call does nothing at all: the object is neither listed
		    // nor written.
		    if(tmp.IsNewData)
		    {
			    // The object is listed before the insert runs, so if the insert throws it stays in
			    // the list.
			    list.Add(tmp);
			    string dbOP = "Insert_Stock_Supply";
			    DataSet dataResult;
			    // Twenty input parameters, one per stored field except SupplyID, which is not sent
			    // but read back from the first result cell below.
			    SqlParameter[] _SqlParameter = new SqlParameter[20];
                // ID columns are sent as decimal(18,0), while BatNum and Price further down are
                // sent as decimal(18,4).
                _SqlParameter[0] = new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProviderID", DataRowVersion.Current, 0);
                _SqlParameter[0].Value = tmp.ProviderID;
                _SqlParameter[1] = new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", DataRowVersion.Current, 0);
                _SqlParameter[1].Value = tmp.MeterialID;
                _SqlParameter[2] = new SqlParameter("@Note", SqlDbType.VarChar, 2000);
                _SqlParameter[2].Value = tmp.Note;
                _SqlParameter[3] = new SqlParameter("@TimeSpan", SqlDbType.Int);
                _SqlParameter[3].Value = tmp.TimeSpan;
                _SqlParameter[4] = new SqlParameter("@BatNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "BatNum", DataRowVersion.Current, 0);
                _SqlParameter[4].Value = tmp.BatNum;
                _SqlParameter[5] = new SqlParameter("@IsVaild", SqlDbType.Int);
                _SqlParameter[5].Value = tmp.IsVaild;
                _SqlParameter[6] = new SqlParameter("@CreateDate", SqlDbType.DateTime);
                _SqlParameter[6].Value = tmp.CreateDate;
                _SqlParameter[7] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
                _SqlParameter[7].Value = tmp.R_ProviderName;
                _SqlParameter[8] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
                _SqlParameter[8].Value = tmp.R_ProviderCode;
                _SqlParameter[9] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200);
                _SqlParameter[9].Value = tmp.R_MeterialName;
                _SqlParameter[10] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200);
                _SqlParameter[10].Value = tmp.R_MeterialCode;
                _SqlParameter[11] = new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID", DataRowVersion.Current, 0);
                _SqlParameter[11].Value = tmp.R_MeterialTypeID;
                _SqlParameter[12] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                _SqlParameter[12].Value = tmp.R_MeterialTypeName;
                _SqlParameter[13] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                _SqlParameter[13].Value = tmp.R_MeterialTypeCode;
                _SqlParameter[14] = new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int);
                _SqlParameter[14].Value = tmp.R_IsTurnOverMeterial;
                _SqlParameter[15] = new SqlParameter("@R_MeterialUnit", SqlDbType.VarChar, 200);
                _SqlParameter[15].Value = tmp.R_MeterialUnit;
                _SqlParameter[16] = new SqlParameter("@R_ProviderPY", SqlDbType.VarChar, 200);
                _SqlParameter[16].Value = tmp.R_ProviderPY;
                _SqlParameter[17] = new SqlParameter("@R_MeterialPY", SqlDbType.VarChar, 200);
                _SqlParameter[17].Value = tmp.R_MeterialPY;
                _SqlParameter[18] = new SqlParameter("@R_MeterialTypePY", SqlDbType.VarChar, 200);
                _SqlParameter[18].Value = tmp.R_MeterialTypePY;
                _SqlParameter[19] = new SqlParameter("@Price", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "Price", DataRowVersion.Current, 0);
                _SqlParameter[19].Value = tmp.Price;
                //插入数据库
				try
				{
					// Only SqlException is wrapped with the procedure name; exceptions of any
					// other type pass through unchanged.
					dataResult = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), dbOP, _SqlParameter);
				}
                catch(SqlException SqlE)
				{
					//链接时发生错误
					throw new Exception("插入新数据时错误:过程" + dbOP, SqlE);
				}
				// With no DataSet or no table, SupplyID stays as it was and no follow-up update is
				// made.
				if(null!=dataResult)
				{					
					if(dataResult.Tables.Count>0)
					{
						if(dataResult.Tables[0].Rows.Count>0)//返回的应该是唯一值1
						{				
							// The first cell of the first row is parsed from its text as the new
							// key; a non-numeric value makes Decimal.Parse throw after the row has
							// already been inserted.
							tmp.SupplyID=Decimal.Parse(dataResult.Tables[0].Rows[0][0].ToString());
						}
						// Runs even when the result table has no rows, and then updates using
						// whatever SupplyID the object already had. Edit calls
						// UpdateRedundanceData first and then rewrites all 20 fields by key, so
						// the stored row ends up with the values present after that call.
						Edit(tmp);
					}					
				}
		    }			
	    }
		
	    //链接更新一个eiis_meterialmanage.Stock_Supply,对于已经修改过的对象才调用，该函数为List所自动调用

        public void UpdateAll()
	    {					            
	        // Each changed entry is written by a separate procedure call, so an exception stops
	        // the loop with earlier entries already saved and later ones not written.
	        foreach(Stock_Supply tmp in list)
	        {
		        // Entries without IsChange are skipped entirely, so a new entry must also have
		        // IsChange set to be inserted here.
		        if(tmp.IsChange)
		        {
			        // Both conditions are needed for an insert: a new object that already has a
			        // positive SupplyID, such as one AddNew inserted, takes the update branch
			        // instead. Add inserts and calls Edit itself but adds nothing to the list,
			        // which keeps this foreach valid.
			        if(tmp.IsNewData && tmp.SupplyID <= 0)
			        {										
				        Add(tmp);								
			        }
			        else
			        {					
                        // Called before the parameters are built, so the R_ values sent below are
                        // the ones present after this call.
                        tmp.UpdateRedundanceData();    
				        string dbOP="Update_Stock_Supply";						
				        // Same 20 fields as the insert, plus @SupplyID at index 20, which selects
				        // the row to update.
				        SqlParameter[] _SqlParameter=new SqlParameter[21];
						_SqlParameter[0]=new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProviderID", DataRowVersion.Current, 0);
                        _SqlParameter[0].Value=tmp.ProviderID;
						_SqlParameter[1]=new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", DataRowVersion.Current, 0);
                        _SqlParameter[1].Value = tmp.MeterialID;
                        _SqlParameter[2] = new SqlParameter("@Note", SqlDbType.VarChar, 2000);
                        _SqlParameter[2].Value = tmp.Note;
                        _SqlParameter[3] = new SqlParameter("@TimeSpan", SqlDbType.Int);
                        _SqlParameter[3].Value = tmp.TimeSpan;
                        _SqlParameter[4] = new SqlParameter("@BatNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "BatNum", DataRowVersion.Current, 0);
                         _SqlParameter[4].Value=tmp.BatNum;                     
                        _SqlParameter[5] = new SqlParameter("@IsVaild", SqlDbType.Int);
                        _SqlParameter[5].Value = tmp.IsVaild;
                        _SqlParameter[6] = new SqlParameter("@CreateDate", SqlDbType.DateTime);
                        _SqlParameter[6].Value = tmp.CreateDate;
                        _SqlParameter[7] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
                        _SqlParameter[7].Value = tmp.R_ProviderName;
                        _SqlParameter[8] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
                        _SqlParameter[8].Value = tmp.R_ProviderCode;
                        _SqlParameter[9] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200);
                        _SqlParameter[9].Value = tmp.R_MeterialName;
                        _SqlParameter[10] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200);
                        _SqlParameter[10].Value = tmp.R_MeterialCode;
                        _SqlParameter[11] = new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID", DataRowVersion.Current, 0);
                        _SqlParameter[11].Value=tmp.R_MeterialTypeID;
                        _SqlParameter[12] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                        _SqlParameter[12].Value = tmp.R_MeterialTypeName;
                        _SqlParameter[13] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                        _SqlParameter[13].Value = tmp.R_MeterialTypeCode;
                        _SqlParameter[14] = new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int);
                        _SqlParameter[14].Value = tmp.R_IsTurnOverMeterial;
                        _SqlParameter[15] = new SqlParameter("@R_MeterialUnit", SqlDbType.VarChar, 200);
                        _SqlParameter[15].Value = tmp.R_MeterialUnit;
                        _SqlParameter[16] = new SqlParameter("@R_ProviderPY", SqlDbType.VarChar, 200);
                        _SqlParameter[16].Value = tmp.R_ProviderPY;
                        _SqlParameter[17] = new SqlParameter("@R_MeterialPY", SqlDbType.VarChar, 200);
                        _SqlParameter[17].Value = tmp.R_MeterialPY;
                        _SqlParameter[18] = new SqlParameter("@R_MeterialTypePY", SqlDbType.VarChar, 200);
                        _SqlParameter[18].Value = tmp.R_MeterialTypePY;
                        _SqlParameter[19] = new SqlParameter("@Price", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "Price", DataRowVersion.Current, 0);
                        _SqlParameter[19].Value=tmp.Price;   
                        // SupplyID is passed as its text form through the constructor's value
                        // argument, not through a later Value assignment like the other
                        // parameters.
                        _SqlParameter[20] = new SqlParameter("@SupplyID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "SupplyID", DataRowVersion.Current, tmp.SupplyID.ToString());					                     
                        //链接更新数据库
				        try
				        {
					        // The returned DataSet is ignored; the update counts as done unless an
					        // SqlException is raised.
					        Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),dbOP,_SqlParameter);
				        }
				        catch(SqlException SqlE)
				        {
					        //链接时发生错误
					        throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.SupplyID, SqlE);
				        }
			        }
		        }				
	        }
	    }
		
	    //链接获得一个数据集,根据提交的Where条件而不是List里

        public System.Collections.Generic.List<Stock_Supply> GetData(string Where)
	    {					
		    string strSQL="";
		    if(Where!=null)
		    {
			    // Double quotes are stripped and the text is trimmed. A condition that is empty
			    // after that counts as no condition, so a value made only of spaces and quote
			    // marks loads the whole table.
			    if(Where.Replace("\"","").Trim().Length>0)
			    {
				    // The condition is appended as-is after '1=1 and', so it must be a complete
				    // SQL predicate on Stock_Supply columns, such as ProviderID = 5.
				    strSQL="select * from Stock_Supply where 1=1 and " + Where.Replace("\"","").Trim();
			    }
			    else
			    {
				    strSQL="select * from Stock_Supply  ";
			    }
		    }
		    else
		    {
			    strSQL="select * from Stock_Supply  ";
		    }
		
		    DataSet dataResult;
		    try
		    {
			    // Any exception here is wrapped together with the full SQL text. Because
			    // list.Clear comes after this call, a failed read leaves the previous list
			    // contents in place.
			    dataResult = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strSQL);
		    }
		    catch(Exception E)
		    {
			    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSQL, E);
		    }			
			
		    //数据清空
		    list.Clear();			
		    //解析记录集，得到数据
		    if(null!=dataResult)
		    {
			    if(dataResult.Tables.Count>0)
			    {
				    // An empty result still leaves the list cleared, so the caller gets an empty
				    // list rather than null.
				    if(dataResult.Tables[0].Rows.Count>0)
				    {
					    DataTable dt=dataResult.Tables[0];
					    foreach(DataRow dr in dt.Rows)
					    {
						    // Each column goes through NullProcess with a type name before
						    // parsing, so the Parse calls see whatever text NullProcess returns
						    // for database nulls. A column missing from the row makes the DataRow
						    // indexer throw.
						    Stock_Supply temp=new Stock_Supply(Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SupplyID"].ToString())));
						    temp.ProviderID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProviderID"].ToString()));
						    temp.MeterialID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["MeterialID"].ToString()));
						    temp.Note = Comm.Config.NullProcess("string",dr["Note"].ToString());
						    temp.TimeSpan = int.Parse(Comm.Config.NullProcess("int",dr["TimeSpan"].ToString()));
						    temp.BatNum = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["BatNum"].ToString()));
						    temp.IsVaild = int.Parse(Comm.Config.NullProcess("int",dr["IsVaild"].ToString()));
						    temp.CreateDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["CreateDate"].ToString()));
						    temp.R_ProviderName = Comm.Config.NullProcess("string",dr["R_ProviderName"].ToString());
						    temp.R_ProviderCode = Comm.Config.NullProcess("string",dr["R_ProviderCode"].ToString());
						    temp.R_MeterialName = Comm.Config.NullProcess("string",dr["R_MeterialName"].ToString());
						    temp.R_MeterialCode = Comm.Config.NullProcess("string",dr["R_MeterialCode"].ToString());
						    temp.R_MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_MeterialTypeID"].ToString()));
						    temp.R_MeterialTypeName = Comm.Config.NullProcess("string",dr["R_MeterialTypeName"].ToString());
						    temp.R_MeterialTypeCode = Comm.Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString());
						    temp.R_IsTurnOverMeterial = int.Parse(Comm.Config.NullProcess("int",dr["R_IsTurnOverMeterial"].ToString()));
						    temp.R_MeterialUnit = Comm.Config.NullProcess("string",dr["R_MeterialUnit"].ToString());
						    temp.R_ProviderPY = Comm.Config.NullProcess("string",dr["R_ProviderPY"].ToString());
						    temp.R_MeterialPY = Comm.Config.NullProcess("string",dr["R_MeterialPY"].ToString());
						    temp.R_MeterialTypePY = Comm.Config.NullProcess("string",dr["R_MeterialTypePY"].ToString());
						    temp.Price = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["Price"].ToString()));
						    list.Add(temp);
					    }
				    }
			    }
		    }

		    // Returns the shared list itself, so a later GetData call on this instance changes the
		    // contents a previous caller is holding.
		    return list;
	    }
		
	    //链接获得一个数据集,根据提交的Where条件而不是List里，分页读取，读取第几页，解析到List里，分页读取



        public System.Collections.Generic.List<Stock_Supply> GetData(string Where,string OrderBy,int PageSize,int PageIndex, ref int TotalRecordCount)
	    {					

		    //数据排序条件
		    string strOrderBy="";
		    // OrderBy gets the same quote stripping and trimming as Where; when it is null or
		    // blank, the page is ordered by SupplyID.
		    if(OrderBy!=null)
		    {
			    if(OrderBy.Replace("\"","").Trim().Length>0)
			    {
				    // The text is placed inside ROW_NUMBER() OVER(...), so it must be a valid
				    // ORDER BY list, such as CreateDate desc, SupplyID.
				    strOrderBy=" Order by " + OrderBy.Replace("\"","").Trim();
			    }
			    else
			    {
				    strOrderBy=" Order by SupplyID  ";
			    }
		    }
		    else
		    {
			    strOrderBy=" Order by SupplyID  ";
		    }	

		    //Where条件
		    string strWhere="";
		    string strWhereCount="";
		    // Both forms are built from the same condition: a bare predicate for the paged query
		    // and a complete count query, so both select the same rows.
		    if(Where!=null)
		    {
			    if(Where.Replace("\"","").Trim().Length>0)
			    {
				    strWhere= "  1=1 and " + Where.Replace("\"","").Trim();
				    strWhereCount = "select count(*) from Stock_Supply where 1=1 and " + Where.Replace("\"","").Trim();
			    }
			    else
			    {
				    strWhere=" 1=1 ";
				    strWhereCount = "select count(*) from Stock_Supply  ";
			    }
		    }
		    else
		    {
			    strWhere=" 1=1 ";
			    strWhereCount = "select count(*) from Stock_Supply  ";
		    }
		    //记录总条数
		    DataSet dataCount;
		    try
		    {
			    // The count runs as its own query before the page query, so rows added between the
			    // two can make the page and the total disagree.
			    dataCount = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strWhereCount);
		    }
		    catch(Exception E)
		    {
			    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strWhereCount, E);
		    }
		    if(null!=dataCount)
		    {					
			    if(dataCount.Tables.Count>0)
			    {
				    if(dataCount.Tables[0].Rows.Count>0)//返回的应该是唯一值
				    {				
					    // TotalRecordCount is written only when the count returns a row; otherwise
					    // it keeps the value the caller passed in, and that value drives the page
					    // clamping below.
					    TotalRecordCount=int.Parse(dataCount.Tables[0].Rows[0][0].ToString());
				    }
			    }					
		    }
		
		    //计算
		    decimal rowBegin=0;
			
		    //确定每页显示条数
		    if(PageSize<=0)
		    {
			    // PageSize and PageIndex are value parameters, so this correction and the clamp
			    // below affect only this query; the caller is not told which page was actually
			    // returned.
			    PageSize=10;
		    }								
			
		    //当前页序号
		    if(PageIndex<=0)
		    {
			    PageIndex=1;
		    }
		    //当前页序号加载
		    if((PageIndex * PageSize) > TotalRecordCount)
		    {			
			    // A page past the end moves to the last page, which is the total divided by the
			    // size, rounded up. With 25 records, size 10 and page 5: 50 > 25 and 25 % 10 = 5,
			    // so the page becomes 25 / 10 + 1 = 3, covering rows 21 to 30, of which 5 exist.
			    if(TotalRecordCount % PageSize==0)
			    {				
				    // Exact multiple: with 20 records, size 10 and page 3, 30 > 20 and 20 % 10 =
				    // 0, so the page becomes 2. Page 2 itself gives 20, which is not greater than
				    // 20, so it is kept.
				    PageIndex = TotalRecordCount / PageSize;
			    }
			    else
			    {				
				    PageIndex = TotalRecordCount / PageSize + 1;
			    }				
		    }

		    //本页起始
		    rowBegin = (PageIndex - 1) * PageSize;
		    // This is negative only when the total is 0. The clamp then sets the page to 0 and
		    // rowBegin to -PageSize, for example -10. Resetting it to 0 makes the query ask for
		    // rows 1 to PageSize, which returns none.
		    if(rowBegin < 0)
		    {
			    rowBegin = 0;
		    }										
		    //sqlserver 特有写法///链接得到一个表	
		    strWhere="select  * from (select *,(ROW_NUMBER() over (" + strOrderBy + ")) as RowNumber from Stock_Supply where " +  strWhere + " ) a where a.RowNumber Between " + rowBegin + "+1 and " + rowBegin + " + " + PageSize + " order by  RowNumber  ";
		    DataSet dataResult;
		    try
		    {
			    // The query numbers the matching rows with ROW_NUMBER in the given order and keeps
			    // those between rowBegin + 1 and rowBegin + PageSize, with SQL Server doing the
			    // additions. For rowBegin 20 and size 10 that is rows 21 through 30, returned in
			    // row-number order. The extra RowNumber column is ignored by the mapping below.
			    dataResult = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strWhere);
		    }
		    catch(Exception E)
		    {
			    throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strWhere, E);
		    }
		
		    //数据清空
		    list.Clear();
		    //解析记录集，得到数据
		    if(null!=dataResult)
		    {
			    // The mapping matches the unpaged GetData. The list is cleared only after the page
			    // query succeeds, so a failure leaves its old contents.
			    if(dataResult.Tables.Count>0)
			    {
				    if(dataResult.Tables[0].Rows.Count>0)
				    {
					    DataTable dt=dataResult.Tables[0];
					    foreach(DataRow dr in dt.Rows)
					    {
						    Stock_Supply temp=new Stock_Supply(Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SupplyID"].ToString())));
						    temp.ProviderID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProviderID"].ToString()));
						    temp.MeterialID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["MeterialID"].ToString()));
						    temp.Note = Comm.Config.NullProcess("string",dr["Note"].ToString());
						    temp.TimeSpan = int.Parse(Comm.Config.NullProcess("int",dr["TimeSpan"].ToString()));
						    temp.BatNum = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["BatNum"].ToString()));
						    temp.IsVaild = int.Parse(Comm.Config.NullProcess("int",dr["IsVaild"].ToString()));
						    temp.CreateDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["CreateDate"].ToString()));
						    temp.R_ProviderName = Comm.Config.NullProcess("string",dr["R_ProviderName"].ToString());
						    temp.R_ProviderCode = Comm.Config.NullProcess("string",dr["R_ProviderCode"].ToString());
						    temp.R_MeterialName = Comm.Config.NullProcess("string",dr["R_MeterialName"].ToString());
						    temp.R_MeterialCode = Comm.Config.NullProcess("string",dr["R_MeterialCode"].ToString());
						    temp.R_MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_MeterialTypeID"].ToString()));
						    temp.R_MeterialTypeName = Comm.Config.NullProcess("string",dr["R_MeterialTypeName"].ToString());
						    temp.R_MeterialTypeCode = Comm.Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString());
						    temp.R_IsTurnOverMeterial = int.Parse(Comm.Config.NullProcess("int",dr["R_IsTurnOverMeterial"].ToString()));
						    temp.R_MeterialUnit = Comm.Config.NullProcess("string",dr["R_MeterialUnit"].ToString());
						    temp.R_ProviderPY = Comm.Config.NullProcess("string",dr["R_ProviderPY"].ToString());
						    temp.R_MeterialPY = Comm.Config.NullProcess("string",dr["R_MeterialPY"].ToString());
						    temp.R_MeterialTypePY = Comm.Config.NullProcess("string",dr["R_MeterialTypePY"].ToString());
						    temp.Price = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["Price"].ToString()));
						    list.Add(temp);
					    }
				    }
			    }
		    }

		    // Returns the same shared list object; the total reaches the caller through the ref
		    // parameter.
		    return list;
	    }
		
	    //链接,从list中移除一个eiis_meterialmanage.Stock_Supply，只有在List里的数据要从数据库中删除时才调用,该函数为List所自动调用

	    public void Remove(Stock_Supply tmp)
	    {					
		    // The entry leaves the list before the delete runs, so a failing delete still removes
		    // it from memory. The result of List.Remove is ignored, so an object that was never
		    // listed is still deleted from the database.
		    list.Remove(tmp);
		
		    // Objects with IsNewData set are only dropped from the list, and no delete is sent.
		    if(!tmp.IsNewData)
		    {
			    string dbOP="Delete_Stock_Supply";			
			    SqlParameter[] _SqlParameter=new SqlParameter[1];			
			
			    // Only the key is sent, passed through the constructor's value argument.
			    _SqlParameter[0]=new SqlParameter("@SupplyID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "SupplyID", DataRowVersion.Current, tmp.SupplyID);
			    //链接数据库删除
			    try
			    {
				    // As with the other procedure calls, only SqlException is wrapped, and the
				    // returned data is discarded.
				    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),dbOP,_SqlParameter);
			    }
			    catch(SqlException SqlE)
			    {
				    //链接时发生错误
				    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.SupplyID, SqlE);
			    }
		    }
	    }
		
	    //链接获得一张表,根据提交的Where条件

	    public static DataSet Open(string Where)
	    {					
		    //链接得到一个表		
		    string dbOP="Select_Stock_Supply";
		    DataSet dataResult;
		    SqlParameter[] _SqlParameter=new SqlParameter[1];			
		    // The condition is passed unchanged as a single varchar(7000) parameter. Unlike
		    // GetData, quotes are not stripped and nothing is prefixed, so its form is whatever
		    // Select_Stock_Supply expects.
		    _SqlParameter[0]=new SqlParameter("@Where", SqlDbType.VarChar, 7000);
		    _SqlParameter[0].Value=Where;
		    try
		    {
			    dataResult = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),dbOP,_SqlParameter);
		    }
		    catch(SqlException SqlE)
		    {
			    //链接时发生错误
			    throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where,SqlE);
		    }
		    // Returns the raw DataSet when it has at least one table, and null otherwise; nothing
		    // is parsed into objects or added to a list.
		    if(null!=dataResult)
		    {					
			    if(dataResult.Tables.Count>0)
			    {
				    return dataResult;
			    }					
		    }
		    return null;
	    }
		
	    //链接获得一个记录,根据提交的Key条件

	    public static Stock_Supply OpenOne(decimal KeyID)
	    {				
		    //链接得到一个记录		
		    string dbOP="SelectOne_Stock_Supply";
		    DataSet dataResult;
		    SqlParameter[] _SqlParameter=new SqlParameter[1];			
		
		    // Looks up a single row by key through SelectOne_Stock_Supply.
		    _SqlParameter[0]=new SqlParameter("@SupplyID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "SupplyID", DataRowVersion.Current, KeyID);
		    try
		    {
			    dataResult = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),dbOP,_SqlParameter);
		    }
		    catch(SqlException SqlE)
		    {
			    //链接时发生错误
			    throw new Exception("打开一个数据时发生错误：SupplyID:" + KeyID.ToString(), SqlE);
		    }
		    if(null!=dataResult)
		    {					
			    if(dataResult.Tables.Count>0)
			    {
				    // Only the first row is used; any further rows are ignored.
				    if(dataResult.Tables[0].Rows.Count>0)
				    {
					    DataRow dr=dataResult.Tables[0].Rows[0];
					    // Builds the object with the same per-column NullProcess and Parse steps
					    // as GetData, using an object initializer, so each property setter runs
					    // after the constructor that takes SupplyID.
					    return new Stock_Supply(Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SupplyID"].ToString()))){ProviderID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["ProviderID"].ToString())),MeterialID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["MeterialID"].ToString())),Note = Comm.Config.NullProcess("string",dr["Note"].ToString()),TimeSpan = int.Parse(Comm.Config.NullProcess("int",dr["TimeSpan"].ToString())),BatNum = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["BatNum"].ToString())),IsVaild = int.Parse(Comm.Config.NullProcess("int",dr["IsVaild"].ToString())),CreateDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["CreateDate"].ToString())),R_ProviderName = Comm.Config.NullProcess("string",dr["R_ProviderName"].ToString()),R_ProviderCode = Comm.Config.NullProcess("string",dr["R_ProviderCode"].ToString()),R_MeterialName = Comm.Config.NullProcess("string",dr["R_MeterialName"].ToString()),R_MeterialCode = Comm.Config.NullProcess("string",dr["R_MeterialCode"].ToString()),R_MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_MeterialTypeID"].ToString())),R_MeterialTypeName = Comm.Config.NullProcess("string",dr["R_MeterialTypeName"].ToString()),R_MeterialTypeCode = Comm.Config.NullProcess("string",dr["R_MeterialTypeCode"].ToString()),R_IsTurnOverMeterial = int.Parse(Comm.Config.NullProcess("int",dr["R_IsTurnOverMeterial"].ToString())),R_MeterialUnit = Comm.Config.NullProcess("string",dr["R_MeterialUnit"].ToString()),R_ProviderPY = Comm.Config.NullProcess("string",dr["R_ProviderPY"].ToString()),R_MeterialPY = Comm.Config.NullProcess("string",dr["R_MeterialPY"].ToString()),R_MeterialTypePY = Comm.Config.NullProcess("string",dr["R_MeterialTypePY"].ToString()),Price = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["Price"].ToString()))};
				    }
			    }					
		    }
		
		    // Returns null when the procedure returns no table or no row, so callers must check
		    // before using the result.
		    return null;
	    }
		
	    //链接删除一个eiis_meterialmanage.Stock_Supply,根据提交的Key条件

	    public static void Del(decimal KeyID)
	    {					
		    // Deletes by key alone, whether or not any list holds the object; no instance list is
		    // updated.
		    string dbOP="Delete_Stock_Supply";			
		    SqlParameter[] _SqlParameter=new SqlParameter[1];			
		
		    _SqlParameter[0]=new SqlParameter("@SupplyID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "SupplyID", DataRowVersion.Current, KeyID);
		    //链接数据库删除
		    try
		    {
			    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),dbOP,_SqlParameter);
		    }
		    catch(SqlException SqlE)
		    {
			    //链接时发生错误
			    throw new Exception("删除数据的时候发生SQL错误：SupplyID:" + KeyID.ToString(), SqlE);
		    }
	    }
		
	    //链接删除一个eiis_meterialmanage.Stock_Supply,根据提交的Key条件

	    public static void Del(Stock_Supply tmp)
	    {	
		    // Unlike Remove, this ignores IsNewData, so the delete is sent with whatever SupplyID
		    // the object holds.
		    Del(tmp.SupplyID);
	    }
		
		
	    //链接更新一个eiis_meterialmanage.Stock_Supply,根据提交的对象

	    public static void Edit(Stock_Supply tmp)
	    {					
		    string dbOP="Update_Stock_Supply";						
		    // A null argument is silently ignored and raises no error.
		    if(tmp!=null)
		    {					
                // Runs before the fields are read, so the R_ values written are the ones present
                // after this call; AddNew and Add reach it through this method.
                tmp.UpdateRedundanceData();
			    // The parameter set matches the update branch of UpdateAll: 20 fields plus
			    // @SupplyID as the row key.
			    SqlParameter[] _SqlParameter=new SqlParameter[21];					
			    _SqlParameter[0]=new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProviderID", DataRowVersion.Current, 0);
			    _SqlParameter[0].Value=tmp.ProviderID;
			    _SqlParameter[1]=new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", DataRowVersion.Current, 0);
			    _SqlParameter[1].Value=tmp.MeterialID;
                _SqlParameter[2] = new SqlParameter("@Note", SqlDbType.VarChar, 2000);
                _SqlParameter[2].Value = tmp.Note;
                _SqlParameter[3] = new SqlParameter("@TimeSpan", SqlDbType.Int);
                _SqlParameter[3].Value = tmp.TimeSpan;
                _SqlParameter[4] = new SqlParameter("@BatNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "BatNum", DataRowVersion.Current, 0);
			    _SqlParameter[4].Value=tmp.BatNum;
                _SqlParameter[5] = new SqlParameter("@IsVaild", SqlDbType.Int);
                _SqlParameter[5].Value = tmp.IsVaild;
                _SqlParameter[6] = new SqlParameter("@CreateDate", SqlDbType.DateTime);
                _SqlParameter[6].Value = tmp.CreateDate;
                _SqlParameter[7] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
                _SqlParameter[7].Value = tmp.R_ProviderName;
                _SqlParameter[8] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
                _SqlParameter[8].Value = tmp.R_ProviderCode;
                _SqlParameter[9] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200);
                _SqlParameter[9].Value = tmp.R_MeterialName;
                _SqlParameter[10] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200);
                _SqlParameter[10].Value = tmp.R_MeterialCode;
                _SqlParameter[11] = new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID", DataRowVersion.Current, 0);
			    _SqlParameter[11].Value=tmp.R_MeterialTypeID;
                _SqlParameter[12] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                _SqlParameter[12].Value = tmp.R_MeterialTypeName;
                _SqlParameter[13] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                _SqlParameter[13].Value = tmp.R_MeterialTypeCode;
                _SqlParameter[14] = new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int);
                _SqlParameter[14].Value = tmp.R_IsTurnOverMeterial;
                _SqlParameter[15] = new SqlParameter("@R_MeterialUnit", SqlDbType.VarChar, 200);
                _SqlParameter[15].Value = tmp.R_MeterialUnit;
                _SqlParameter[16] = new SqlParameter("@R_ProviderPY", SqlDbType.VarChar, 200);
                _SqlParameter[16].Value = tmp.R_ProviderPY;
                _SqlParameter[17] = new SqlParameter("@R_MeterialPY", SqlDbType.VarChar, 200);
                _SqlParameter[17].Value = tmp.R_MeterialPY;
                _SqlParameter[18] = new SqlParameter("@R_MeterialTypePY", SqlDbType.VarChar, 200);
                _SqlParameter[18].Value = tmp.R_MeterialTypePY;
                _SqlParameter[19] = new SqlParameter("@Price", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "Price", DataRowVersion.Current, 0);
			    _SqlParameter[19].Value=tmp.Price;
                _SqlParameter[20] = new SqlParameter("@SupplyID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "SupplyID", DataRowVersion.Current, tmp.SupplyID.ToString());					                     
			    //链接更新数据库
			    try
			    {
				    // The DataSet returned by the update is discarded.
				    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),dbOP,_SqlParameter);
			    }
			    catch(SqlException SqlE)
			    {
				    //链接时发生错误
				    throw new Exception("更新数据的时候发生错误：SupplyID:" + tmp.SupplyID.ToString(), SqlE);
			    }
		    }
	    }
		
	    //链接增加一个eiis_meterialmanage.Stock_Supply,根据提交的对象

	    public static void Add(Stock_Supply tmp)
	    {					
		    string dbOP="Insert_Stock_Supply";
		    // Works like AddNew without the list: the object is added to no list, and nothing
		    // happens unless IsNewData is set.
		    if(tmp.IsNewData)
		    {
			    DataSet dataResult;					
			    // Same 20 parameters, in the same order, as in AddNew.
			    SqlParameter[] _SqlParameter=new SqlParameter[20];
			    _SqlParameter[0]=new SqlParameter("@ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProviderID", DataRowVersion.Current, 0);
			    _SqlParameter[0].Value=tmp.ProviderID;
			    _SqlParameter[1]=new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID", DataRowVersion.Current, 0);
			    _SqlParameter[1].Value=tmp.MeterialID;
                _SqlParameter[2] = new SqlParameter("@Note", SqlDbType.VarChar, 2000);
                _SqlParameter[2].Value = tmp.Note;
                _SqlParameter[3] = new SqlParameter("@TimeSpan", SqlDbType.Int);
                _SqlParameter[3].Value = tmp.TimeSpan;
                _SqlParameter[4] = new SqlParameter("@BatNum", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "BatNum", DataRowVersion.Current, 0);
			    _SqlParameter[4].Value=tmp.BatNum;
                _SqlParameter[5] = new SqlParameter("@IsVaild", SqlDbType.Int);
                _SqlParameter[5].Value = tmp.IsVaild;
                _SqlParameter[6] = new SqlParameter("@CreateDate", SqlDbType.DateTime);
                _SqlParameter[6].Value = tmp.CreateDate;
                _SqlParameter[7] = new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200);
                _SqlParameter[7].Value = tmp.R_ProviderName;
                _SqlParameter[8] = new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200);
                _SqlParameter[8].Value = tmp.R_ProviderCode;
                _SqlParameter[9] = new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200);
                _SqlParameter[9].Value = tmp.R_MeterialName;
                _SqlParameter[10] = new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200);
                _SqlParameter[10].Value = tmp.R_MeterialCode;
                _SqlParameter[11] = new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID", DataRowVersion.Current, 0);
			    _SqlParameter[11].Value=tmp.R_MeterialTypeID;
                _SqlParameter[12] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
                _SqlParameter[12].Value = tmp.R_MeterialTypeName;
                _SqlParameter[13] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
                _SqlParameter[13].Value = tmp.R_MeterialTypeCode;
                _SqlParameter[14] = new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int);
                _SqlParameter[14].Value = tmp.R_IsTurnOverMeterial;
                _SqlParameter[15] = new SqlParameter("@R_MeterialUnit", SqlDbType.VarChar, 200);
                _SqlParameter[15].Value = tmp.R_MeterialUnit;
                _SqlParameter[16] = new SqlParameter("@R_ProviderPY", SqlDbType.VarChar, 200);
                _SqlParameter[16].Value = tmp.R_ProviderPY;
                _SqlParameter[17] = new SqlParameter("@R_MeterialPY", SqlDbType.VarChar, 200);
                _SqlParameter[17].Value = tmp.R_MeterialPY;
                _SqlParameter[18] = new SqlParameter("@R_MeterialTypePY", SqlDbType.VarChar, 200);
                _SqlParameter[18].Value = tmp.R_MeterialTypePY;
                _SqlParameter[19] = new SqlParameter("@Price", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "Price", DataRowVersion.Current, 0);
			    _SqlParameter[19].Value=tmp.Price;
			    //插入数据库
			    try
			    {
				    // The wrapped message names the procedure with fixed text rather than taking
				    // it from dbOP.
				    dataResult = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), dbOP, _SqlParameter);
			    }
			    catch(SqlException SqlE)
			    {
				    //链接时发生错误
				    throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_Supply", SqlE);
			    }
			    if(null!=dataResult)
			    {					
				    if(dataResult.Tables.Count>0)
				    {
					    if(dataResult.Tables[0].Rows.Count>0)//返回的应该是唯一值1
					    {	
						    // The new key is written back into the object, so the Edit below and
						    // any later Remove or Del use it.
						    tmp.SupplyID=Decimal.Parse(dataResult.Tables[0].Rows[0][0].ToString());
					    }
					    // As in AddNew, this update runs whenever a table came back, even one
					    // without rows, and is the second write of the insert.
					    Edit(tmp);
				    }					
			    }
		    }
	    }
    }
}
