/*
 * Maps rows of the CJ_ClientLink table to objects and writes them back through stored procedures
 * and a few direct SQL statements. CJ_ClientLink holds one row's columns, flags itself as changed
 * whenever a property is set, and records whether it was built as a new record or from a key.
 * Before a row is updated, UpdateRedundanceData copies the owning client's name into it and makes
 * it the client's current link when needed. CJ_ClientLinkOP loads rows into its own list with a
 * filter or a paged query, then saves, inserts or deletes them. Its static methods work on single
 * records and never touch that list. An insert reads back the new LinkID and then runs Edit, so
 * the redundant fields are saved as well.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Security.AntiXss;
using System.Net.Mail;
using System.Net.Sockets;
using Hashtable = System.Collections.Specialized.ListDictionary;
using Microsoft.Win32;

namespace ZENRERIX
{
    #region CJ_ClientLink类
	/// <summary>
	/// One row of CJ_ClientLink plus two flags, IsChange and IsNewData, which decide what
	/// CJ_ClientLinkOP does with it.
	/// </summary>
	public class CJ_ClientLink
	{
        /// <summary>
        /// Builds an object for a row that already exists. Objects filled by GetData or OpenOne set
        /// their properties after this constructor, and each setter sets IsChange, so they come
        /// back with IsChange true.
        /// </summary>
        public CJ_ClientLink(decimal LinkID)
		{
            _IsChange = false;
            _IsNewData = false;
            this._LinkID = LinkID;
		}
        /// <summary>
        /// Builds a record not yet in the database; AddNew and Add insert only objects built this
        /// way.
        /// </summary>
        public CJ_ClientLink()
		{
            _IsNewData = true;
            _IsChange = true;
		}



        /// <summary>
        /// Assigned by AddNew and Add from the first column returned by the insert procedure;
        /// UpdateRedundanceData compares it with the client's CurLinkID.
        /// </summary>
        public decimal LinkID
        {
            get
            {
                return _LinkID;
            }
            set
            {
                this._LinkID = value;
                _IsChange = true;

            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this._Name = value;
                _IsChange = true;

            }
        }

        public string LinkInfo
        {
            get
            {
                return _LinkInfo;
            }
            set
            {
                this._LinkInfo = value;
                _IsChange = true;

            }
        }

        public DateTime Birthday
        {
            get
            {
                return _Birthday;
            }
            set
            {
                this._Birthday = value;
                _IsChange = true;

            }
        }

        public string Work
        {
            get
            {
                return _Work;
            }
            set
            {
                this._Work = value;
                _IsChange = true;

            }
        }

        public decimal ClientID
        {
            get
            {
                return _ClientID;
            }
            set
            {
                this._ClientID = value;
                _IsChange = true;

            }
        }

        /// <summary>
        /// A copy of the owning client's Name, refreshed by UpdateRedundanceData rather than kept
        /// in sync by the database.
        /// </summary>
        public string R_ClientName
        {
            get
            {
                return _R_ClientName;
            }
            set
            {
                this._R_ClientName = value;
                _IsChange = true;

            }
        }

        /// <summary>
        /// The value 1 marks this link as the client's current one; UpdateRedundanceData sets the
        /// other links of the same client to 0.
        /// </summary>
        public int IsCurrent
        {
            get
            {
                return _IsCurrent;
            }
            set
            {
                this._IsCurrent = value;
                _IsChange = true;

            }
        }


        
		private decimal _LinkID;		
		private string _Name;		
		private string _LinkInfo;		
		/// <summary>
		/// Starts at Comm.Config.MinDateTimeValue rather than default(DateTime), so a new record
		/// saved without a birthday sends that value to the DateTime parameter.
		/// </summary>
		private DateTime _Birthday = Comm.Config.MinDateTimeValue;		
		private string _Work;		
		private decimal _ClientID;		
		private string _R_ClientName;		
		private int _IsCurrent;		
         /// <summary>
         /// Set to true by every public property setter; only the constructor taking a LinkID
         /// starts it at false. UpdateAll skips objects where it is false.
         /// </summary>
         private bool _IsChange = false;
         public bool IsChange
         {
             get
             {
                 return _IsChange;
             }
             private set
             {
                 _IsChange = value;
             }
         }

         /// <summary>
         /// True only for objects from the parameterless constructor. Nothing here sets it back to
         /// false after an insert, so UpdateAll also checks LinkID &lt;= 0 to tell unsaved records
         /// apart.
         /// </summary>
         private bool _IsNewData = false;
         public bool IsNewData
         {
             get
             {
                 return _IsNewData;
             }
             private set
             {
                 _IsNewData = value;
             }
         }



         /// <summary>
         /// Does nothing unless ClientID &gt; 0. It loads the client, copies its name, and keeps
         /// the client's CurLinkID and the IsCurrent flags consistent. Example: client 7 has
         /// CurLinkID 0 and this link has LinkID 12. The client's CurLinkID becomes 12 and is
         /// saved, and IsCurrent becomes 1. Every other link of client 7 is then set to IsCurrent
         /// 0, and the client is saved again. These writes go straight to the database. The row's
         /// own IsCurrent is written by the Update call that Edit or UpdateAll makes afterwards.
         /// </summary>
         public void UpdateRedundanceData()
         {
             if (this.ClientID > 0)
             {

                CJ_Client tmp = CJ_ClientOP.OpenOne(this.ClientID);                 
                if (tmp != null)
                {
                    this.R_ClientName = tmp.Name;
                    // A link takes over automatically only when it already has a LinkID and the
                    // client has no current link yet. An unsaved link (LinkID 0) is skipped here.
                    if (this.LinkID > 0 && tmp.CurLinkID == 0)
                    {
                        tmp.CurLinkID = this.LinkID;
                        CJ_ClientOP.Edit(tmp);
                        this.IsCurrent = 1;
                    }
                }
                // This also runs when the client could not be loaded. The other links are still
                // cleared, but no CurLinkID is written.
                if (this.IsCurrent == 1)
                {
                    // The values are decimals joined straight into the text. The row with this
                    // LinkID is excluded, so its own flag is left to the following update.
                    string sql = " Update CJ_ClientLink set IsCurrent = 0 where ClientID=" + this.ClientID + " and LinkID<>" + this.LinkID;
                    Comm.DBHelper.ExecCommand(sql);
                    if (tmp != null)
                    {
                        tmp.CurLinkID = this.LinkID;
                        CJ_ClientOP.Edit(tmp);
                    }
                }
             }

         }
         public void UpdateRedundanceDataToTable()
         {

         }
}
    #endregion

    #region CJ_ClientLinkOP类,负责CJ_ClientLink的数据库操作

/// <summary>
/// Database operations for CJ_ClientLink. An instance keeps a working list that GetData fills and
/// that AddNew, Remove and UpdateAll work on.
/// </summary>
public class CJ_ClientLinkOP
{
    /// <summary>
    /// This one list is both returned by both GetData overloads and exposed through List, so
    /// callers holding an earlier result see it cleared and refilled by the next GetData.
    /// </summary>
    private List<CJ_ClientLink> mList = new List<CJ_ClientLink>();

    public List<CJ_ClientLink> List
    {
        get
        {
            return mList;
        }            
    }
    
    /// <summary>
    /// Does nothing unless tmp.IsNewData. The object is added to mList once; Contains compares by
    /// reference, since CJ_ClientLink does not override Equals. Then the row is inserted, the new
    /// key is read back, and Edit writes the redundant fields. If the procedure returns no table,
    /// LinkID stays 0 and Edit is not called.
    /// </summary>
    public void AddNew(CJ_ClientLink tmp)
    {
        if (tmp.IsNewData)
        {
            if (!mList.Contains(tmp)) mList.Add(tmp);
            DataSet ds;
            string ProcCmd;
            ProcCmd = "Insert_CJ_ClientLink";                          
            // The values below are assigned by index, so the order here must match the assignments
            // and the procedure's parameters.
            SqlParameter[] parameters = {					
					new SqlParameter("@Name", SqlDbType.VarChar,200),
					new SqlParameter("@LinkInfo", SqlDbType.VarChar,200),
					new SqlParameter("@Birthday", SqlDbType.DateTime),
					new SqlParameter("@Work", SqlDbType.VarChar,200),
					new SqlParameter("@ClientID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0),
					new SqlParameter("@R_ClientName", SqlDbType.VarChar,200),
					new SqlParameter("@IsCurrent", SqlDbType.Int) 
                          };
            parameters[0].Value =  tmp.Name;
            parameters[1].Value =  tmp.LinkInfo;
            parameters[2].Value =  tmp.Birthday;
            parameters[3].Value =  tmp.Work;
            parameters[4].Value =  tmp.ClientID;
            parameters[5].Value =  tmp.R_ClientName;
            parameters[6].Value =  tmp.IsCurrent;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
            }
            catch (SqlException e)
            {
                // Only SqlException is wrapped with the procedure name; any other exception passes
                // through unchanged.
                throw new Exception("插入新数据时错误:过程" + ProcCmd,e);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first column of the first returned row is taken as the new key. With
                        // a table but no rows, LinkID stays 0 and Edit still runs.
                        tmp.LinkID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                    Edit(tmp);
                }
            }                        
        }
    }
    
    /// <summary>
    /// Saves every object in mList whose IsChange is true. Unsaved new ones are inserted; all
    /// others get their redundant data refreshed and are updated with Update_CJ_ClientLink.
    /// </summary>
    public void UpdateAll()
    {
        string ProcCmd;
        SqlParameter[] parameters;
        foreach (var tmp in mList)
        {
            if (tmp.IsChange)
            {
                if (tmp.IsNewData && tmp.LinkID <= 0)
                {
                  // tmp is already in mList, so AddNew's Contains check stops it from adding it
                  // again. Adding would change the list inside this foreach and make the
                  // enumeration throw.
                  this.AddNew(tmp);
                }
                else
                {
                    // This runs before the parameters are filled, so an IsCurrent or R_ClientName
                    // set by it is included in this update.
                    tmp.UpdateRedundanceData();
					ProcCmd = "Update_CJ_ClientLink";
					parameters = new SqlParameter[]{
					new SqlParameter("@Name", SqlDbType.VarChar,200),
					new SqlParameter("@LinkInfo", SqlDbType.VarChar,200),
					new SqlParameter("@Birthday", SqlDbType.DateTime),
					new SqlParameter("@Work", SqlDbType.VarChar,200),
					new SqlParameter("@ClientID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0),
					new SqlParameter("@R_ClientName", SqlDbType.VarChar,200),
					new SqlParameter("@IsCurrent", SqlDbType.Int),
					new SqlParameter("@LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"LinkID",DataRowVersion.Current,0)};
					parameters[0].Value =  tmp.Name;
					parameters[1].Value =  tmp.LinkInfo;
					parameters[2].Value =  tmp.Birthday;
					parameters[3].Value =  tmp.Work;
					parameters[4].Value =  tmp.ClientID;
					parameters[5].Value =  tmp.R_ClientName;
					parameters[6].Value =  tmp.IsCurrent;
					parameters[7].Value =  tmp.LinkID.ToString();
					try
					{
						Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
					}
					catch (SqlException e)
					{
						throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.LinkID,e);
					}                    
                }
            }
        }
    }
    
    /// <summary>
    /// Loads the rows matching Where through Select_CJ_ClientLink into mList and returns that list.
    /// The Where text is passed to the procedure as one parameter of up to 7000 characters.
    /// </summary>
    public List<CJ_ClientLink> GetData(string Where)
    {
        string ProcCmd;
        ProcCmd = "Select_CJ_ClientLink";                          
        SqlParameter[] parameters = {					
					new SqlParameter("@Where", SqlDbType.VarChar,7000) 
                          };
        parameters[0].Value =  Where;
        DataSet ds = null;
        try
        {
            ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
        }
        catch (SqlException e)
        {
           throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where,e);  
        }
        // mList is cleared only after the query succeeds, so a failed read leaves the previous
        // contents in place.
        mList.Clear();
        if (null != ds)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataTable tb= ds.Tables[0];
foreach (DataRow dr in tb.Rows)
	{
	// Each column is read as a string, passed through Comm.Config.NullProcess with its type name,
	// and then parsed to the property's type.
	CJ_ClientLink tmp = new CJ_ClientLink(decimal.Parse(Comm.Config.NullProcess("decimal", dr["LinkID"].ToString())));
	tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
	tmp.LinkInfo = Comm.Config.NullProcess("string", dr["LinkInfo"].ToString());
	tmp.Birthday = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["Birthday"].ToString()));
	tmp.Work = Comm.Config.NullProcess("string", dr["Work"].ToString());
	tmp.ClientID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ClientID"].ToString()));
	tmp.R_ClientName = Comm.Config.NullProcess("string", dr["R_ClientName"].ToString());
	tmp.IsCurrent = int.Parse(Comm.Config.NullProcess("int", dr["IsCurrent"].ToString()));

					mList.Add(tmp);
				}
                }
            }
        }
		return mList;
	}

	/// <summary>
	/// Reads one page of rows with direct SQL and returns it in mList, setting TotalRecordCount
	/// from a count query. Example: 23 rows, PageSize 10, PageIndex 5. Since 5*10 &gt; 23 and 23 %
	/// 10 = 3, PageIndex becomes 3 and topCount becomes 20. The query then returns the top 10 rows
	/// whose LinkID is not among the first 20, which gives rows 21 to 23.
	/// </summary>
	public List<CJ_ClientLink> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
    {
        string ord = "";
        if(OrderBy!= null)
        {
        // Double quotes are removed and the text is trimmed. If nothing is left, the order falls
        // back to LinkID, as it does for null.
        if(OrderBy.Replace("\"","").Trim().Length>0)
        {
        ord = " Order by " + OrderBy.Replace("\"","").Trim();
        }
        else
        {
        ord = " Order by LinkID  ";
        }
        }
        else
        {
        ord = " Order by LinkID  ";
        }
        
        
        string sql = "";
        string sqlCount="";
        if (Where != null)
        {
            if (Where.Replace("\"","").Trim().Length > 0)
            {
            // Here sql holds only the condition, prefixed with "1=1 and". Later it is replaced by
            // the full paged query, and its emptiness decides which form to build.
            sql = "  1=1 and " + Where.Replace("\"","").Trim();
            sqlCount = "select count(*) from CJ_ClientLink where 1=1 and " + Where.Replace("\"","").Trim();
            }
            else
            {
                sql = "";
                sqlCount = "select count(*) from CJ_ClientLink  ";
            }
        }
        else
        {
            sql = "";
            sqlCount = "select count(*) from CJ_ClientLink  ";
        }

        DataSet ds = null;

        try
        {
            ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sqlCount);
        }
        catch (Exception e)
        {
           throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlCount,e);  
        }
        if (null != ds)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // If the count query returns no row, TotalRecordCount keeps whatever value the
                    // caller passed in.
                    TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                }
            }
        }
        decimal topCount = 0;
        // A PageSize of zero or less becomes 10, and a PageIndex of zero or less becomes 1.
        if (!(PageSize >0))
        {
            PageSize = 10;
        }
        if(!(PageIndex > 0))
        {
            PageIndex = 1;
        }
        // A page past the end is pulled back to the last page. With TotalRecordCount 0, PageIndex
        // becomes 0, so topCount works out to -PageSize and is then raised to 0.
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
        topCount = (PageIndex - 1) * PageSize;
        if (topCount < 0) topCount = 0;
        
        
        if (sql.Length == 0)
        {
            // The subquery uses the same ordering to pick the rows of the earlier pages to skip.
            // This relies on LinkID being unique.
            sql = "select top "+PageSize+" * from CJ_ClientLink where LinkID not in (select top "+topCount+" LinkID from CJ_ClientLink " + ord + " )  " + ord + " ";
        }
        else
        {
            // The condition is applied both in the subquery and in the outer query, so the skipped
            // rows and the returned page come from the same filtered, ordered set.
            sql = "select top "+PageSize+" * from CJ_ClientLink where LinkID not in (select top "+topCount+" LinkID from CJ_ClientLink where " + sql + ord + " ) and (" + sql + ")" + ord + " ";
        }
        
        
        
        try
        {
            ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql);
        }
        catch (Exception e)
        {
           throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sql,e);  
        }
        
        mList.Clear();
        if (null != ds)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataTable tb= ds.Tables[0];
foreach (DataRow dr in tb.Rows)
	{
	CJ_ClientLink tmp = new CJ_ClientLink(decimal.Parse(Comm.Config.NullProcess("decimal", dr["LinkID"].ToString())));
	tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
	tmp.LinkInfo = Comm.Config.NullProcess("string", dr["LinkInfo"].ToString());
	tmp.Birthday = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["Birthday"].ToString()));
	tmp.Work = Comm.Config.NullProcess("string", dr["Work"].ToString());
	tmp.ClientID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ClientID"].ToString()));
	tmp.R_ClientName = Comm.Config.NullProcess("string", dr["R_ClientName"].ToString());
	tmp.IsCurrent = int.Parse(Comm.Config.NullProcess("int", dr["IsCurrent"].ToString()));

					mList.Add(tmp);
				}
                }
            }
        }
		return mList;
	}
    
    
    
    /// <summary>
    /// Always removes the object from mList. The delete procedure runs only for objects not built
    /// as new, so a record made by the parameterless constructor is never deleted in the database
    /// here.
    /// </summary>
    public void Remove(CJ_ClientLink tmp)
	{
        mList.Remove(tmp);
        if(!tmp.IsNewData)
        {
        string ProcCmd = "Delete_CJ_ClientLink";
        SqlParameter[] parameters = {					
					new SqlParameter("@LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"LinkID",DataRowVersion.Current,0) };
		
					parameters[0].Value =  tmp.LinkID;
				
        try
        {
            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
        }
        catch (SqlException e)
        {
            throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.LinkID ,e);
        }          
        }
	}
    
    
    
    
    /// <summary>
    /// Returns the raw DataSet from Select_CJ_ClientLink for the given filter, or null when no
    /// table comes back. mList is not touched.
    /// </summary>
    public static DataSet Open(string Where)
    {
        string ProcCmd = "Select_CJ_ClientLink";
        SqlParameter[] parameters = {					
					new SqlParameter("@Where", SqlDbType.VarChar,7000) 
                          };            
           parameters[0].Value = Where;
           try
           {
               DataSet ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
               if (null != ds)
               {
                   if (ds.Tables.Count > 0)
                   {
                       return ds;
                   }
               }
               return null;
           }
           catch (SqlException e)
           {
               throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where,e);
           }
    }

/// <summary>
/// Loads one record by LinkID, or returns null when no row is found. It is built with an object
/// initializer, so the result has IsChange true and IsNewData false.
/// </summary>
public static CJ_ClientLink OpenOne(decimal KeyID)
	{
		string ProcCmd = "SelectOne_CJ_ClientLink";
		SqlParameter[] parameters = {					
					new SqlParameter("@LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"LinkID",DataRowVersion.Current,0) };
		parameters[0].Value =  KeyID;
		try
		{
			DataSet ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
					DataRow dr = ds.Tables[0].Rows[0];
					return new CJ_ClientLink(decimal.Parse(Comm.Config.NullProcess("decimal", dr["LinkID"].ToString()))){
					Name = Comm.Config.NullProcess("string", dr["Name"].ToString()), 
					LinkInfo = Comm.Config.NullProcess("string", dr["LinkInfo"].ToString()), 
					Birthday = DateTime.Parse(Comm.Config.NullProcess("DateTime", dr["Birthday"].ToString())), 
					Work = Comm.Config.NullProcess("string", dr["Work"].ToString()), 
					ClientID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["ClientID"].ToString())), 
					R_ClientName = Comm.Config.NullProcess("string", dr["R_ClientName"].ToString()), 
					IsCurrent = int.Parse(Comm.Config.NullProcess("int", dr["IsCurrent"].ToString()))};
					}
				}
			}
			return null;
		}
		catch (SqlException e)
		{
			throw new Exception("打开一个数据时发生错误：LinkID:" + KeyID.ToString(),e);
		}
	}

/// <summary>
/// Loads the record before deleting it so the log message can name the client and the contact. The
/// log entry is written only after the delete procedure has run.
/// </summary>
public static void Del(decimal KeyID)
	{
		string ProcCmd = "Delete_CJ_ClientLink";
		SqlParameter[] parameters = {					
					new SqlParameter("@LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"LinkID",DataRowVersion.Current,0) };
		parameters[0].Value =  KeyID;
		try
		{
            CJ_ClientLink tmp = CJ_ClientLinkOP.OpenOne(KeyID);
            string LogStr = "成功删除了客户[" + tmp.R_ClientName + "]的联系人数据:" + tmp.Name;
			Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
            CJ_Log.Add(LogType.客户联系人维护,LogStr);
		}
		catch (SqlException e)
		{
			throw new Exception("删除数据的时候发生SQL错误：LinkID:" + KeyID.ToString(),e);
		}
	}
    /// <summary>
    /// Deletes by the object's LinkID only; any instance list that still holds the object is not
    /// changed.
    /// </summary>
    public static void Del(CJ_ClientLink tmp)
	{
         CJ_ClientLinkOP.Del(tmp.LinkID); 
	}
	/// <summary>
	/// Refreshes the redundant fields when ClientID &gt; 0, then writes every column through
	/// Update_CJ_ClientLink, matching the row by LinkID. AddNew and Add call this right after an
	/// insert.
	/// </summary>
	public static void Edit(CJ_ClientLink tmp)
	{
        if (tmp.ClientID > 0)
        {			
             tmp.UpdateRedundanceData();
        }
		string ProcCmd = "Update_CJ_ClientLink";
		if (tmp != null)
			{
			SqlParameter[] parameters = {					   	                    				
					new SqlParameter("@Name", SqlDbType.VarChar,200),
					new SqlParameter("@LinkInfo", SqlDbType.VarChar,200),
					new SqlParameter("@Birthday", SqlDbType.DateTime),
					new SqlParameter("@Work", SqlDbType.VarChar,200),
					new SqlParameter("@ClientID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0),
					new SqlParameter("@R_ClientName", SqlDbType.VarChar,200),
					new SqlParameter("@IsCurrent", SqlDbType.Int),
					new SqlParameter("@LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"LinkID",DataRowVersion.Current,0)};
					parameters[0].Value =  tmp.Name;
					parameters[1].Value =  tmp.LinkInfo;
					parameters[2].Value =  tmp.Birthday;
					parameters[3].Value =  tmp.Work;
					parameters[4].Value =  tmp.ClientID;
					parameters[5].Value =  tmp.R_ClientName;
					parameters[6].Value =  tmp.IsCurrent;
					// LinkID is passed as text, and the Decimal-typed parameter converts it when
					// the command runs.
					parameters[7].Value =  tmp.LinkID.ToString();
					try
					{
						Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
					}
					catch (SqlException e)
					{
						throw new Exception("更新数据的时候发生错误：LinkID:" + tmp.LinkID.ToString(),e);
					}
			}
	}
     /// <summary>
     /// Inserts without any list. Like AddNew, it requires IsNewData, takes the new LinkID from the
     /// first returned column, and then calls Edit.
     /// </summary>
     public static void Add(CJ_ClientLink tmp)
    {
        DataSet ds;
        string ProcCmd = "Insert_CJ_ClientLink";
        if (tmp.IsNewData)
        {
            SqlParameter[] parameters = {					
					new SqlParameter("@Name", SqlDbType.VarChar,200),
					new SqlParameter("@LinkInfo", SqlDbType.VarChar,200),
					new SqlParameter("@Birthday", SqlDbType.DateTime),
					new SqlParameter("@Work", SqlDbType.VarChar,200),
					new SqlParameter("@ClientID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0),
					new SqlParameter("@R_ClientName", SqlDbType.VarChar,200),
					new SqlParameter("@IsCurrent", SqlDbType.Int) 
                          };
            parameters[0].Value =  tmp.Name;
            parameters[1].Value =  tmp.LinkInfo;
            parameters[2].Value =  tmp.Birthday;
            parameters[3].Value =  tmp.Work;
            parameters[4].Value =  tmp.ClientID;
            parameters[5].Value =  tmp.R_ClientName;
            parameters[6].Value =  tmp.IsCurrent;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), ProcCmd, parameters);
            }
            catch (SqlException e)
            {
                throw new Exception("增加数据的时候发生错误：过程=Insert_CJ_ClientLink",e);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        tmp.LinkID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                    Edit(tmp);
                }
            }
        }
        
    }
}
#endregion
}
