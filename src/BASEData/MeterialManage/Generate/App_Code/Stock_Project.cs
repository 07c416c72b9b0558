/*
 * Loads rows of the Stock_Project table into Stock_Project objects and writes them back, mostly
 * through stored procedures, plus one batch of inline UPDATE statements that copies the project's
 * name, code and PY into other stock tables. Stock_Project tracks two flags: IsNewData, which only
 * the constructors set, and IsChange, which the parameterless constructor and every property
 * setter set. Stock_ProjectOP keeps a list that GetData refills and that AddNew, UpdateAll and
 * Remove insert, save or delete from; the static Open, OpenOne, Add, Edit and Del work on single
 * records without touching any list. An insert is two round trips: the insert procedure returns
 * the new key in its first cell, and the same object then goes through Edit so the update
 * procedure writes it again with PY recomputed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace JALSALIA.MeterialManage {
public class Stock_Project
{
#region Stock_ProjectMemberVariablesDefine
	private int _ProjectID;
	private string _Name;
	private string _Address;
	private DateTime _CreateDate;
	private DateTime _EndDate;
	private string _Note;
	private decimal _Area;
	private int _State;
	private string _Type;
	private int _PF_MasterManager;
	private string _Code;
	private string _PY;
	/// <summary>
	/// Held as a plain string column; nothing in this class derives it from PF_MasterManager.
	/// </summary>
	private string _R_PF_MasterManagerName;
	
#endregion
#region Stock_ProjectConstructors
	/// <summary>
	/// Used for rows that already exist, so both flags start false; GetData and OpenOne assign
	/// every property right after calling it, and each setter sets IsChange, so the objects they
	/// return come back with IsChange true.
	/// </summary>
	public Stock_Project
	(
	    int ProjectID
	)
	{
		IsChange=false;
		IsNewData=false;
		_ProjectID=ProjectID;
	}
	/// <summary>
	/// Used for a record not yet in the table; ProjectID stays 0, which is what UpdateAll's
	/// ProjectID &lt;= 0 test uses to send the object to AddNew instead of the update procedure.
	/// </summary>
	public Stock_Project
	()
	{
		IsNewData=true;
		IsChange=true;
	}
	// end Constructors

#endregion
#region Stock_ProjectPublicProperties
	public int ProjectID
	{
		get {return _ProjectID;}
		// Every setter marks the object changed even when the new value equals the old one; none
		// of them touches IsNewData.
		set {IsChange=true;_ProjectID=value;}
	}
	public string Name
	{
		get {return _Name;}
		set {IsChange=true;_Name=value;}
	}
	public string Address
	{
		get {return _Address;}
		set {IsChange=true;_Address=value;}
	}
	public DateTime CreateDate
	{
		get {return _CreateDate;}
		set {IsChange=true;_CreateDate=value;}
	}
	public DateTime EndDate
	{
		get {return _EndDate;}
		set {IsChange=true;_EndDate=value;}
	}
	public string Note
	{
		get {return _Note;}
		set {IsChange=true;_Note=value;}
	}
	public decimal Area
	{
		get {return _Area;}
		set {IsChange=true;_Area=value;}
	}
	public int State
	{
		get {return _State;}
		set {IsChange=true;_State=value;}
	}
	public string Type
	{
		get {return _Type;}
		set {IsChange=true;_Type=value;}
	}
	public int PF_MasterManager
	{
		get {return _PF_MasterManager;}
		set {IsChange=true;_PF_MasterManager=value;}
	}
	public string Code
	{
		get {return _Code;}
		set {IsChange=true;_Code=value;}
	}
	public string PY
	{
		get {return _PY;}
		set {IsChange=true;_PY=value;}
	}
	public string R_PF_MasterManagerName
	{
		get {return _R_PF_MasterManagerName;}
		set {IsChange=true;_R_PF_MasterManagerName=value;}
	}
	
	// begin Extended Properties
	private bool _IsChange;
	/// <summary>
	/// Only the keyed constructor sets this to false; saving through AddNew, UpdateAll, Edit or Add
	/// does not clear it.
	/// </summary>
	public bool IsChange
	        {
	            get { return _IsChange; }
	            private set { _IsChange= value; }
	        } //是否数据被更改过
	 private bool _IsNewData;
	/// <summary>
	/// Set only by the constructors, so an object built with the parameterless constructor still
	/// reports true after it has been inserted and given a ProjectID.
	/// </summary>
	public bool IsNewData
	        {
	            get { return _IsNewData; }
	            private set { _IsNewData = value; }
	        } //是否是新数据
	// end Extended Properties 

#endregion
#region Stock_ProjectPublicMethod
public void UpdateRedundanceData ()
	{
		// Recomputes PY from the current Name through Comm.Config.GetPY; Edit and UpdateAll call
		// it before reading PY into @PY, so a renamed project is saved with a matching PY, and
		// going through the setter also sets IsChange.
		PY = Comm.Config.GetPY(this.Name);
	}
	private static string SqlText(string value)
	{
		// Doubles each single quote so a name like O'Neil is written as O''Neil inside the quoted
		// literal; null stays null, and concatenating a null string yields nothing, so a null PY
		// is written as an empty literal.
		return value == null ? null : value.Replace("'", "''");
	}
	//更新冗余字段到表
	public void UpdateRedundanceDataToTable()
	{
	    // Builds one batch of seven UPDATE statements separated only by spaces; Stock_ProjectDepot
	    // receives PY, name and code while the other six tables receive only the name, and the key
	    // column differs per table (ProjectID, ProjectId or R_ProjectID); ProjectID is an int and
	    // is concatenated as its digits. Call it after Name and PY hold their final values, since
	    // it reads them directly; nothing in this file calls it.
	    string strSQL =""
		+" Update Stock_ProjectDepot set R_ProjectPY='"+SqlText(this.PY)+"',R_ProjectName='"+SqlText(this.Name)+"',R_ProjectCode='"+SqlText(this.Code)+"' where ProjectID="+this.ProjectID
		+" Update Stock_Output set R_ProjectName='"+SqlText(this.Name)+"' where ProjectID="+this.ProjectID
		+" Update Stock_ExitInput set R_ProjectName='"+SqlText(this.Name)+"' where R_ProjectID="+this.ProjectID
		+" Update Stock_ExitInputDetail set R_ProjectName='"+SqlText(this.Name)+"' where R_ProjectID ="+this.ProjectID
		+" UPdate Stock_Wear set R_ProjectName = '"+SqlText(this.Name)+"' where ProjectId="+this.ProjectID
		+" UPdate Stock_WearDetail set R_ProjectName = '"+SqlText(this.Name)+"' where R_ProjectID="+this.ProjectID
		+" UPdate Stock_OutDetail set R_ProjectName = '"+SqlText(this.Name)+"' where R_ProjectID="+this.ProjectID
		;
		// Sends the whole batch through ExecCommand on a connection made from the application
		// connection string.
		Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSQL);
	}
#endregion
}
public class Stock_ProjectOP
{

	/// <summary>
	/// Shared state of the class: GetData clears and refills it, AddNew appends, Remove takes out,
	/// and List hands out this same instance, so changes made through List are what UpdateAll later
	/// walks.
	/// </summary>
	private System.Collections.Generic.List<Stock_Project> list = new System.Collections.Generic.List<Stock_Project>();
	public System.Collections.Generic.List<Stock_Project> List
	{
	   get 
	   {
		   return list;
	   }
	}

	/// <summary>
	/// Does nothing for an object whose IsNewData is false.
	/// </summary>
	public void AddNew(Stock_Project tmp)
	{
	        
		if (tmp.IsNewData==true)
		{
			// Stock_Project does not override Equals, so this is a reference check; it also keeps
			// UpdateAll, which calls AddNew for objects already in the list, from adding to the
			// list while it is being enumerated.
			if (!list.Contains(tmp))
			{
				list.Add(tmp);
			}
			string ProName="Insert_Stock_Project";
			DataSet ds;
            // Twelve parameters and no @ProjectID, since the key comes back from the insert
            // procedure; the update procedure takes the same twelve in the same order plus
            // @ProjectID.
            SqlParameter[] param = new SqlParameter[12];
			param[0]=new SqlParameter("@Name",SqlDbType.VarChar,200);
            param[0].Value=tmp.Name;
			param[1]=new SqlParameter("@Address",SqlDbType.VarChar,200);
            param[1].Value=tmp.Address;
			param[2]=new SqlParameter("@CreateDate",SqlDbType.DateTime);
            param[2].Value=tmp.CreateDate;
			param[3]=new SqlParameter("@EndDate",SqlDbType.DateTime);
            param[3].Value=tmp.EndDate;
			param[4]=new SqlParameter("@Note",SqlDbType.VarChar,500);
            param[4].Value=tmp.Note;
			// Uses the long SqlParameter constructor to give @Area precision 18 and scale 4; the
			// "Area" source column and DataRowVersion.Current only matter when the parameter is
			// used with a data adapter.
			param[5]=new SqlParameter("@Area",SqlDbType.Decimal,18, ParameterDirection.Input ,true, 18, 4 ,
				 "Area", DataRowVersion.Current, 0);
            param[5].Value=tmp.Area;
			param[6]=new SqlParameter("@State",SqlDbType.Int);
            param[6].Value=tmp.State;
			param[7]=new SqlParameter("@Type",SqlDbType.VarChar,100);
            param[7].Value=tmp.Type;
			param[8]=new SqlParameter("@PF_MasterManager",SqlDbType.Int);
            param[8].Value=tmp.PF_MasterManager;
			param[9]=new SqlParameter("@Code",SqlDbType.VarChar,500);
            param[9].Value=tmp.Code;
			param[10]=new SqlParameter("@PY",SqlDbType.VarChar,500);
            param[10].Value=tmp.PY;
			param[11]=new SqlParameter("@R_PF_MasterManagerName",SqlDbType.VarChar,500);
            param[11].Value=tmp.R_PF_MasterManagerName;
			
	        try
	        {
	                  // Called through ReadDataByStoredProcedure rather than an execute-only call
	                  // so the new key in the procedure's result set can be read back.
	                  ds=Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),ProName,param);
	        }
	        catch(SqlException sqlE)
	        {
	                 // Only SqlException is wrapped with the procedure name; any other exception
	                 // passes through unchanged.
	                 throw new Exception("插入新数据时错误:过程" + ProName,sqlE);
	        }
	        if(ds!=null)
	        {
	            if (ds.Tables.Count>0)
	            {
					if (ds.Tables[0].Rows.Count>0)
					{
	                    // The first cell of the first row is parsed as the new key, e.g. a
	                    // returned cell "57" sets ProjectID to 57; CreateProjectRoot is called
	                    // after this assignment so it receives the object with its key set.
	                    tmp.ProjectID=int.Parse(ds.Tables[0].Rows[0][0].ToString());
                        JALSALIA.PersonFeeManage.Lib.PF_ProjectStructure.CreateProjectRoot(tmp);
					}
					// Runs whenever at least one table came back, even one with no rows, in which
					// case ProjectID is still 0 when the update procedure is called.
					Edit(tmp);
	            }
	        }
		}
	}


    /// <summary>
    /// Saves every list entry whose IsChange is true; new objects without a key are inserted, and
    /// all others, including new objects that already have a key, go to the update procedure.
    /// </summary>
    public void UpdateAll()
	{
		foreach (Stock_Project tmp in list)
		{
			if (tmp.IsChange == true)
			{
				// Both tests are needed: a new object that has already been inserted has ProjectID
				// above 0 and is therefore updated rather than inserted a second time.
				if (tmp.IsNewData == true && tmp.ProjectID <= 0)
				{
					AddNew(tmp);
				}
				else
				{
					  /** Redundance field change **/
						tmp.UpdateRedundanceData();
					string ProName="Update_Stock_Project";
					  // Same parameters as the insert plus @ProjectID as the thirteenth, matching
					  // Edit's list.
					  SqlParameter[] param = new SqlParameter[13];
					param[0]=new SqlParameter("@Name",SqlDbType.VarChar,200);
					param[0].Value=tmp.Name;
					param[1]=new SqlParameter("@Address",SqlDbType.VarChar,200);
					param[1].Value=tmp.Address;
					param[2]=new SqlParameter("@CreateDate",SqlDbType.DateTime);
					param[2].Value=tmp.CreateDate;
					param[3]=new SqlParameter("@EndDate",SqlDbType.DateTime);
					param[3].Value=tmp.EndDate;
					param[4]=new SqlParameter("@Note",SqlDbType.VarChar,500);
					param[4].Value=tmp.Note;
					param[5]=new SqlParameter("@Area",SqlDbType.Decimal,18, ParameterDirection.Input ,true, 18, 4,
						 "Area", DataRowVersion.Current, 0);
					param[5].Value=tmp.Area;
					param[6]=new SqlParameter("@State",SqlDbType.Int);
					param[6].Value=tmp.State;
					param[7]=new SqlParameter("@Type",SqlDbType.VarChar,100);
					param[7].Value=tmp.Type;
					param[8]=new SqlParameter("@PF_MasterManager",SqlDbType.Int);
					param[8].Value=tmp.PF_MasterManager;
					param[9]=new SqlParameter("@Code",SqlDbType.VarChar,500);
					param[9].Value=tmp.Code;
					param[10]=new SqlParameter("@PY",SqlDbType.VarChar,500);
					param[10].Value=tmp.PY;
					param[11]=new SqlParameter("@R_PF_MasterManagerName",SqlDbType.VarChar,500);
					param[11].Value=tmp.R_PF_MasterManagerName;
					
              param[12]=new SqlParameter("@ProjectID",SqlDbType.Int);
              // ProjectID is passed as its string form to an Int parameter, which the provider
              // converts when the procedure runs.
              param[12].Value=tmp.ProjectID.ToString();
              try
              {
                  Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProName,param);
              }
              catch(SqlException sqlE)
              {
                  // An exception here stops the loop, so list entries after this one are not saved
                  // in that call.
                  throw new Exception("更新数据时发生SQL错误:数据ID="+tmp.ProjectID,sqlE);
              }
				}
			}
       }
    }
	/// <summary>
	/// 打开一个List表。Where表示条件。
	/// 如：Where=" Age>3 and Height<=100 and Weight=80"
	/// </summary>
	/// <param name="Where"></param>
	public System.Collections.Generic.List<Stock_Project> GetData(string Where)
	{
	     
	     //------------------------------------
	     string strSQL="";
	     // A null or blank Where selects every row; otherwise double quotes are stripped and the
	     // rest is trimmed and appended after "where 1=1 and".
	     if (Where!=null)
	     {
	         if (Where.Replace("\"","").Trim().Length>0)//Where is not blank;
	         {
	             // For example Where=" State=1 " gives "select * from Stock_Project where 1=1 and
	             // State=1".
	             strSQL = "select * from Stock_Project where 1=1 and " + Where.Replace("\"","").Trim();
	         }
	         else//if Where is blank;
	         {
	             strSQL = "select * from Stock_Project  ";
	         }
	     }
	     else
	     {
	         strSQL = "select * from Stock_Project  ";
	     }
	     //------------------------------------
	    DataSet ds;
	     try
	     {
	           // Any exception, not only SqlException, is wrapped together with the full SQL text.
	           ds=Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strSQL);
	     }
	     catch(Exception e)
	     {
	          throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strSQL,e);
	     }
		 //清除原来的数据
		 list.Clear();
	     // The list was cleared just above, after the query succeeded, so a failed query leaves
	     // the old contents in place while an empty result leaves the list empty.
	     if (ds!=null)
	     {
	         if (ds.Tables.Count>0)
	         {
	             if (ds.Tables[0].Rows.Count>0)
	             {
	                   DataTable mytab=ds.Tables[0];
	                   foreach(DataRow myrow in mytab.Rows)
	                   {
	                       // Each column is read as text, passed through NullProcess with a type
	                       // name, then parsed; int.Parse, DateTime.Parse and decimal.Parse throw
	                       // on text they can't read, which stops the load with the list only
	                       // partly filled. DateTime text is both produced and parsed with the
	                       // current culture.
	                       Stock_Project tmp=new Stock_Project(int.Parse(Comm.Config.NullProcess("int", myrow["ProjectID"].ToString())));
                         tmp.Name=Comm.Config.NullProcess("string", myrow["Name"].ToString());
                         tmp.Address=Comm.Config.NullProcess("string", myrow["Address"].ToString());
                         tmp.CreateDate= DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["CreateDate"].ToString()));
                         tmp.EndDate= DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["EndDate"].ToString()));
                         tmp.Note=Comm.Config.NullProcess("string", myrow["Note"].ToString());
                         tmp.Area=decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Area"].ToString()));
                         tmp.State=int.Parse(Comm.Config.NullProcess("int", myrow["State"].ToString()));
                         tmp.Type=Comm.Config.NullProcess("string", myrow["Type"].ToString());
                         tmp.PF_MasterManager=int.Parse(Comm.Config.NullProcess("int", myrow["PF_MasterManager"].ToString()));
                         tmp.Code=Comm.Config.NullProcess("string", myrow["Code"].ToString());
                         tmp.PY=Comm.Config.NullProcess("string", myrow["PY"].ToString());
                         tmp.R_PF_MasterManagerName=Comm.Config.NullProcess("string", myrow["R_PF_MasterManagerName"].ToString());
						 
	                       list.Add(tmp);
	                   }
	             }
	         }
	     }
	// Returns the same list instance that the List property exposes, not a copy.
	return list;
	}

	/// <summary>
	/// 打开一个List表。Where表示条件。OrderBy表示排序。
	/// 如：Where=" Age>3 and Height<=100 and Weight=80"
	/// PageSize=10,PageIndex=1.
	/// 在调用这个方法之前，先要得到记录总数才可以。然后传入TotalRecordCount参数。
	/// </summary>
	/// <param name="Where"></param>
	///  <param name="OrderBy"></param>
	///   <param name="PageSize"></param>
	///   <param name="PageIndex"></param>
	///   <param name="TotalRecordCount"></param>
	public System.Collections.Generic.List<Stock_Project> GetData(string Where,string OrderBy,int PageSize,int PageIndex,ref int TotalRecordCount)
	{
	     //------------------------------------
	     string strSQL="";
	     // The ordering text becomes the OVER clause of ROW_NUMBER, so it decides which rows fall
	     // on which page; blank or null falls back to ProjectID.
	     if (OrderBy!=null)
	     {
	         if (OrderBy.Replace("\"","").Trim().Length>0)//OrderBy is not blank;
	         {
	             strSQL = " Order by " + OrderBy.Replace("\"","").Trim();
	         }
	         else//if OrderBy is blank;
	         {
	             strSQL = " Order by ProjectID  ";
	         }
	     }
	     else
	     {
	         strSQL = " Order by ProjectID  ";
	     }
	     string strWhere="";
	     string strCount="";
	     // Where feeds both the row filter and the count query, with double quotes stripped and
	     // the text trimmed as in the other GetData.
	     if (Where!=null)
	     {
	         if (Where.Replace("\"","").Trim().Length>0)//Where is not blank;
	         {
	             strWhere = "  1=1 and " + Where.Replace("\"","").Trim();
	             strCount= "select count(*) from Stock_Project where 1=1 and " + Where.Replace("\"","").Trim();
	         }
	         else//if Where is blank;
	         {
	             strWhere =" 1=1 " ;
	             strCount = "select count(*) from Stock_Project  ";
	         }
	     }
	     else
	     {
	         strWhere =" 1=1 " ;
	         strCount = "select count(*) from Stock_Project  ";
	     }
	      //------------------------------------
	     DataSet ds;
	     try
	     {
	           // The count query runs first; when it returns a row, TotalRecordCount is
	           // overwritten with the database count, so the caller's value is used only if no row
	           // comes back.
	           ds=Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strCount);
	     }
	     catch(Exception e)
	     {
	          throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strCount,e);
	     }
	     if (ds!=null)
	     {
	         if (ds.Tables.Count>0)
	         {
	             if (ds.Tables[0].Rows.Count>0)
	             {
	                 TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
	             }
	         }
	     }
	     decimal Begin=0;
	    // A zero or negative page size becomes 10, and a zero or negative page index becomes 1
	    // below.
	    if (PageSize<=0)
	    {
	         PageSize=10;
	    }
	    if (PageIndex<=0)
	    {
	        PageIndex=1;
	    }
	    //矫正查询位置
	    if (PageIndex*PageSize>TotalRecordCount)
	    {
	        // A page past the end is moved to the last page: with TotalRecordCount 25, PageSize 10
	        // and PageIndex 5, 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25/10 + 1 = 3; with
	        // 20 records it becomes 20/10 = 2.
	        if (TotalRecordCount % PageSize==0)
	        {
	         PageIndex= TotalRecordCount/PageSize ;   
	        }
	        else
	        {
	          PageIndex= TotalRecordCount/PageSize +1;
	        }
	    }
	    // With TotalRecordCount 0 the clamp above sets PageIndex to 0, giving Begin = -PageSize,
	    // which the next check raises to 0.
	    Begin=(PageIndex-1)*PageSize;
	    if (Begin<0)
	    {
	        Begin=0;
	    }
	    
	    
	    // Numbers the filtered rows with ROW_NUMBER and keeps RowNumber from Begin+1 to
	    // Begin+PageSize, leaving the addition to SQL Server: Begin 20 and PageSize 10 produce
	    // "Between 20+1 and 20 + 10", i.e. rows 21 to 30.
	    strWhere="select  * from (select *,(ROW_NUMBER() over ("+strSQL+")) as RowNumber from Stock_Project where " + strWhere +" ) a where a.RowNumber Between "+Begin+"+1 and "+Begin+" + "+PageSize+" order by  RowNumber  " ;
	    try
	    {
	          // Count and page are read by two separate queries on separate connections, so rows
	          // added or removed in between can make TotalRecordCount differ from what the page
	          // shows.
	          ds=Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),strWhere);
	    }
	    catch(Exception e)
	    {
	         throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + strWhere,e);
	    }
		 //清除原来的数据
		 list.Clear();
	     // Fills the list the same way as the unpaged GetData; the extra RowNumber column is not
	     // read.
	     if (ds!=null)
	     {
	         if (ds.Tables.Count>0)
	         {
	             if (ds.Tables[0].Rows.Count>0)
	             {
	                   DataTable mytab=ds.Tables[0];
	                   foreach(DataRow myrow in mytab.Rows)
	                   {
	                       Stock_Project tmp=new Stock_Project(int.Parse(Comm.Config.NullProcess("int", myrow["ProjectID"].ToString())));
                         tmp.Name=Comm.Config.NullProcess("string", myrow["Name"].ToString());
                         tmp.Address=Comm.Config.NullProcess("string", myrow["Address"].ToString());
                         tmp.CreateDate= DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["CreateDate"].ToString()));
                         tmp.EndDate= DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["EndDate"].ToString()));
                         tmp.Note=Comm.Config.NullProcess("string", myrow["Note"].ToString());
                         tmp.Area=decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Area"].ToString()));
                         tmp.State=int.Parse(Comm.Config.NullProcess("int", myrow["State"].ToString()));
                         tmp.Type=Comm.Config.NullProcess("string", myrow["Type"].ToString());
                         tmp.PF_MasterManager=int.Parse(Comm.Config.NullProcess("int", myrow["PF_MasterManager"].ToString()));
                         tmp.Code=Comm.Config.NullProcess("string", myrow["Code"].ToString());
                         tmp.PY=Comm.Config.NullProcess("string", myrow["PY"].ToString());
                         tmp.R_PF_MasterManagerName=Comm.Config.NullProcess("string", myrow["R_PF_MasterManagerName"].ToString());
						 
	                       list.Add(tmp);
	                   }
	             }
	         }
	     }
		return list;
	}
	public void Remove(Stock_Project tmp)
	{
		// The object leaves the list before the delete runs, so if the delete procedure throws, it
		// is already gone from the list but still in the table.
		list.Remove(tmp);
		// Only objects built with the keyed constructor reach the delete procedure; since
		// IsNewData stays true after an insert, removing an object created with the parameterless
		// constructor only drops it from the list.
		if (tmp.IsNewData == false)
        {
			string ProName="Delete_Stock_Project";
            SqlParameter[] param = new SqlParameter[1];
              param[0]=new  SqlParameter("@ProjectID",SqlDbType.Int);
              param[0].Value=tmp.ProjectID;
            try
            {
               Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProName,param);
            }
            catch (SqlException sqlE)
            {
                throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ProjectID,sqlE);
            }
        }
	}

	/// <summary>
	/// 打开一个DataSet表。Where表示条件,不带where字符串。
	/// 如：Where=" Age>3 and Height<=100 and Weight=80"
	/// </summary>
	/// <param name="Where"></param>
    public static DataSet Open(string Where)
    {
        // Unlike GetData, the condition is passed unchanged as a 7000-character VarChar to
        // Select_Stock_Project, with no quote stripping, and the raw DataSet is returned.
        string ProName ="Select_Stock_Project";
        DataSet ds;
        SqlParameter[] param = new SqlParameter[1];
          param[0]=new  SqlParameter("@Where",SqlDbType.VarChar,7000);
          param[0].Value=Where;
        try
        {
            ds=Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProName,param);
        }
        catch(SqlException sqlE)
        {
            throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where,sqlE);
        }
        // Returns null when no DataSet or no table comes back; an empty table is still returned.
        if (ds!=null)
        {
            if (ds.Tables.Count>0)
            {
                return ds;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns null when the procedure yields no row; the object initializer assigns properties
    /// after the keyed constructor, so the result has IsChange true and IsNewData false.
    /// </summary>
    public static Stock_Project OpenOne(int  KeyID)
    {
        string ProName = "SelectOne_Stock_Project";
        DataSet ds;
        SqlParameter[] param = new SqlParameter[1];
          param[0]=new SqlParameter("@ProjectID",SqlDbType.Int);
          param[0].Value=KeyID;
        try
        {
            ds=Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProName,param);
        }
        catch(SqlException sqlE)
        {
            throw new Exception("打开一个数据时发生错误：ProjectID:" + KeyID,sqlE);
        }
        if (ds!=null)
        {
            if (ds.Tables.Count>0)
            {
                if (ds.Tables[0].Rows.Count>0)
                {
                    DataRow myrow=ds.Tables[0].Rows[0];
                    return new Stock_Project (int.Parse(Comm.Config.NullProcess("int",myrow["ProjectID"].ToString())))
                    {
                    Name = Comm.Config.NullProcess("string", myrow["Name"].ToString()), 
                    Address = Comm.Config.NullProcess("string", myrow["Address"].ToString()), 
                    CreateDate =  DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["CreateDate"].ToString())), 
                    EndDate =  DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["EndDate"].ToString())), 
                    Note = Comm.Config.NullProcess("string", myrow["Note"].ToString()), 
                    Area = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Area"].ToString())), 
                    State = int.Parse(Comm.Config.NullProcess("int", myrow["State"].ToString())), 
                    Type = Comm.Config.NullProcess("string", myrow["Type"].ToString()), 
                    PF_MasterManager = int.Parse(Comm.Config.NullProcess("int", myrow["PF_MasterManager"].ToString())), 
                    Code = Comm.Config.NullProcess("string", myrow["Code"].ToString()), 
                    PY = Comm.Config.NullProcess("string", myrow["PY"].ToString()), 
                    R_PF_MasterManagerName = Comm.Config.NullProcess("string", myrow["R_PF_MasterManagerName"].ToString())};
                    
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Deletes by key directly and does not look at or change any Stock_ProjectOP list.
    /// </summary>
    public static void Del(int KeyID)
    {
        string ProName ="Delete_Stock_Project";
        SqlParameter[] param = new SqlParameter[1];
          param[0]=new SqlParameter("@ProjectID",SqlDbType.Int);
          param[0].Value=KeyID;
        try
        {
            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProName,param);
        }
        catch(SqlException sqlE)
        {
            throw new Exception("删除数据的时候发生SQL错误：ProjectID:" + KeyID,sqlE);
        }
    }
    public static void Del(Stock_Project tmp)
    {
        Del(tmp.ProjectID);
    }
    /// <summary>
    /// Saves one object through the update procedure without checking IsChange or IsNewData; AddNew
    /// and Add call it right after an insert to write the row a second time.
    /// </summary>
    public static void Edit(Stock_Project tmp)
    {
		       // Runs before the parameters are built so @PY is derived from the current Name.
		       tmp.UpdateRedundanceData();
        string  ProName ="Update_Stock_Project";
		       if (tmp != null)
		       {
              SqlParameter[] param = new SqlParameter[13];
              param[0]=new SqlParameter("@Name",SqlDbType.VarChar,200);
              param[0].Value=tmp.Name;
              param[1]=new SqlParameter("@Address",SqlDbType.VarChar,200);
              param[1].Value=tmp.Address;
              param[2]=new SqlParameter("@CreateDate",SqlDbType.DateTime);
              param[2].Value=tmp.CreateDate;
              param[3]=new SqlParameter("@EndDate",SqlDbType.DateTime);
              param[3].Value=tmp.EndDate;
              param[4]=new SqlParameter("@Note",SqlDbType.VarChar,500);
              param[4].Value=tmp.Note;
              param[5]=new SqlParameter("@Area",SqlDbType.Decimal,18, ParameterDirection.Input ,true , 18, 4,
                   "Area", DataRowVersion.Current, 0);
              param[5].Value=tmp.Area;
              param[6]=new SqlParameter("@State",SqlDbType.Int);
              param[6].Value=tmp.State;
              param[7]=new SqlParameter("@Type",SqlDbType.VarChar,100);
              param[7].Value=tmp.Type;
              param[8]=new SqlParameter("@PF_MasterManager",SqlDbType.Int);
              param[8].Value=tmp.PF_MasterManager;
              param[9]=new SqlParameter("@Code",SqlDbType.VarChar,500);
              param[9].Value=tmp.Code;
              param[10]=new SqlParameter("@PY",SqlDbType.VarChar,500);
              param[10].Value=tmp.PY;
              param[11]=new SqlParameter("@R_PF_MasterManagerName",SqlDbType.VarChar,500);
              param[11].Value=tmp.R_PF_MasterManagerName;
               
              param[12]=new SqlParameter("@ProjectID",SqlDbType.Int);
              // Sent as the key's string form, as in UpdateAll.
              param[12].Value=tmp.ProjectID.ToString();
              try
              {
                  Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProName,param);
              }
              catch(SqlException sqlE)
              {
                  throw new Exception("更新数据的时候发生错误：ProjectID:" + tmp.ProjectID,sqlE);
              }
		 }
    }
    /// <summary>
    /// Static counterpart of AddNew that does not add the object to any list; an object with
    /// IsNewData false is ignored.
    /// </summary>
    public static void Add(Stock_Project tmp)
    {
        string ProName="Insert_Stock_Project";
        if (tmp.IsNewData)
        {
            DataSet ds;
			
            SqlParameter[] param = new SqlParameter[12];
          param[0]=new SqlParameter("@Name",SqlDbType.VarChar,200);
          param[0].Value=tmp.Name;
          param[1]=new SqlParameter("@Address",SqlDbType.VarChar,200);
          param[1].Value=tmp.Address;
          param[2]=new SqlParameter("@CreateDate",SqlDbType.DateTime);
          param[2].Value=tmp.CreateDate;
          param[3]=new SqlParameter("@EndDate",SqlDbType.DateTime);
          param[3].Value=tmp.EndDate;
          param[4]=new SqlParameter("@Note",SqlDbType.VarChar,500);
          param[4].Value=tmp.Note;
          param[5]=new SqlParameter("@Area",SqlDbType.Decimal,18, ParameterDirection.Input ,true, 18, 4 ,
               "Area", DataRowVersion.Current, 0);
          param[5].Value=tmp.Area;
          param[6]=new SqlParameter("@State",SqlDbType.Int);
          param[6].Value=tmp.State;
          param[7]=new SqlParameter("@Type",SqlDbType.VarChar,100);
          param[7].Value=tmp.Type;
          param[8]=new SqlParameter("@PF_MasterManager",SqlDbType.Int);
          param[8].Value=tmp.PF_MasterManager;
          param[9]=new SqlParameter("@Code",SqlDbType.VarChar,500);
          param[9].Value=tmp.Code;
          param[10]=new SqlParameter("@PY",SqlDbType.VarChar,500);
          param[10].Value=tmp.PY;
          param[11]=new SqlParameter("@R_PF_MasterManagerName",SqlDbType.VarChar,500);
          param[11].Value=tmp.R_PF_MasterManagerName;
            try
            {
                ds=Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProName,param);
            }
            catch(SqlException sqlE)
            {
                throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_Project",sqlE);
            }
            if(ds!=null)
            {
                if (ds.Tables.Count>0)
                {
                	 if (ds.Tables[0].Rows.Count>0)
					 {
                         // The first cell of the returned row becomes the key before
                         // CreateProjectRoot receives the object, as in AddNew.
                         tmp.ProjectID =int.Parse(ds.Tables[0].Rows[0][0].ToString());
                            JALSALIA.PersonFeeManage.Lib.PF_ProjectStructure.CreateProjectRoot(tmp);
					 }
					// Called whenever a table came back, so a result with no rows still leads to
					// an update with ProjectID 0.
					Edit(tmp);
                }
            }
        }
    }
}
 }
