/*
 * Maps consignee records between a SQL Server table and CJ_Consignee objects through the Insert_,
 * Update_, Select_, SelectOne_ and Delete_CJ_Consignee stored procedures, plus two ad-hoc queries
 * for paging. Instance methods work on a private list: the GetData overloads clear and refill it
 * from query rows, AddNew and UpdateAll write new or changed items from it, and Remove drops an
 * item from it and deletes rows of items not marked new. Static methods (Open, OpenOne, Add, Edit,
 * Del) do the same database work without any list. An insert that returns a result table is
 * followed by an Edit call that re-sends all fields after the returned key is copied onto the
 * object. SqlExceptions are rewrapped in a plain Exception carrying the procedure name, key or
 * filter text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Comm;
/*
 *  CID			CID			CID			
 *  Name			Name			收件单位			
 *  Target			Target			业务类型			
 *  Address			Address			地址			
 *  LinkName			LinkName			联系人			
 *  LinkInfo			LinkInfo			联系方式			
 *  PY			PY			全拼			
 *  LinkPY			LinkPY			联系人拼音			
 *  ClientID			ClientID			客户
 * */
namespace ZENRERIX
{
    /// <summary>
    /// Each instance owns one working list, and the GetData overloads return that same list object,
    /// so a later load replaces what an earlier caller was handed.
    /// </summary>
    public class CJ_ConsigneeOP
    {
        /// <summary>
        /// Filled by GetData (after clearing) and by AddNew, emptied of single items by Remove; the
        /// List property exposes this same object, so outside edits change it directly.
        /// </summary>
        private List<CJ_Consignee> list = new List<CJ_Consignee>();
        /// <summary>
        /// 获取集合列表
        /// </summary>
        public List<CJ_Consignee> List
        {
            get { return list; }
        }
        /// <summary>
        /// 把实例化的对象增加到数据库中
        /// </summary>
        public void AddNew(CJ_Consignee tmp)
        {
            // Objects not flagged as new are ignored entirely: nothing is listed or written.
            if (tmp.IsNewData)
            {
                // Listed before the insert runs, so the object stays in the list even when the
                // insert throws; Contains keeps a re-added object from appearing twice.
                if (!list.Contains(tmp)) list.Add(tmp);
                string GetName = "Insert_CJ_Consignee";
                DataSet ds;
                    // Eight inputs for the insert procedure; CID is not sent and is instead read
                    // back from the procedure's first result cell below.
                    SqlParameter[] paras = new SqlParameter[8];
                    paras[0] = new SqlParameter("@Name",SqlDbType.VarChar,300);
                    paras[0].Value=tmp.Name;
                    paras[1] = new SqlParameter("@Target",SqlDbType.VarChar,300);
                    paras[1].Value=tmp.Target;
                    paras[2] = new SqlParameter("@Address",SqlDbType.VarChar,500);
                    paras[2].Value=tmp.Address;
                    paras[3] = new SqlParameter("@LinkName",SqlDbType.VarChar,300);
                    paras[3].Value=tmp.LinkName;
                    paras[4] = new SqlParameter("@LinkInfo",SqlDbType.VarChar,300);
                    paras[4].Value=tmp.LinkInfo;
                    paras[5] = new SqlParameter("@PY",SqlDbType.VarChar,300);
                    paras[5].Value=tmp.PY;
                    paras[6] = new SqlParameter("@LinkPY",SqlDbType.VarChar,300);
                    paras[6].Value=tmp.LinkPY;
                    // Decimal input with precision 18 and scale 0, i.e. a whole number; the long
                    // constructor also marks it nullable with source column ClientID, and its
                    // initial 0 is overwritten on the next line.
                    paras[7] = new SqlParameter("@ClientID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0);
                    paras[7].Value=tmp.ClientID;
            // Only SqlException is rewrapped, with the procedure name in the message; any other
            // exception from DBHelper propagates unchanged.
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, GetName, paras);
            }
            catch (SqlException SqlE)
	        {
		        throw new Exception("插入新数据时错误:过程"+GetName,SqlE); 
	        }
                // A null result or one without tables skips both the key copy and the follow-up
                // Edit.
                if (null != ds)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first column of the first row becomes the key, e.g. a returned
                            // 42 becomes CID 42; decimal.Parse throws on a non-numeric cell.
                            tmp.CID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs whenever a table came back, even with no rows, in which case the
                        // update is sent with the CID the object already had.
                        Edit(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// 更新所有被修改的对象到数据库中
        /// </summary>
        public void UpdateAll()
        {
            // Walks the whole list; only items whose IsChange flag is set cause database work.
            foreach (CJ_Consignee tmp in list)
            {
                if (tmp.IsChange)
                {
                    // New items without a positive key are inserted instead of updated; a new item
                    // that already has CID 5, say, falls to the update branch.
                    if (tmp.IsNewData && tmp.CID <= 0)
                    {
                       AddNew(tmp);
                    }
                    else
                    {
                        // Called before the parameters are built, so any values it changes on the
                        // object are the ones read into them.
                        tmp.UpdateRedundanceData();
                        string UpdateName = "Update_CJ_Consignee";
                    // The same eight fields as the insert, plus @CID as the ninth parameter for
                    // the key.
                    SqlParameter[] paras = new SqlParameter[9];
                    paras[0] = new SqlParameter("@Name",SqlDbType.VarChar,300);
                    paras[0].Value=tmp.Name;
                    paras[1] = new SqlParameter("@Target",SqlDbType.VarChar,300);
                    paras[1].Value=tmp.Target;
                    paras[2] = new SqlParameter("@Address",SqlDbType.VarChar,500);
                    paras[2].Value=tmp.Address;
                    paras[3] = new SqlParameter("@LinkName",SqlDbType.VarChar,300);
                    paras[3].Value=tmp.LinkName;
                    paras[4] = new SqlParameter("@LinkInfo",SqlDbType.VarChar,300);
                    paras[4].Value=tmp.LinkInfo;
                    paras[5] = new SqlParameter("@PY",SqlDbType.VarChar,300);
                    paras[5].Value=tmp.PY;
                    paras[6] = new SqlParameter("@LinkPY",SqlDbType.VarChar,300);
                    paras[6].Value=tmp.LinkPY;
                    paras[7] = new SqlParameter("@ClientID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0);
                    paras[7].Value=tmp.ClientID;
                    paras[8] = new SqlParameter("@CID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,0);
                    paras[8].Value=tmp.CID.ToString();
                        // The first failing item aborts the loop: items before it have already
                        // been written and items after it are not attempted.
                        try
                        {
                        DBHelper.ReadDataByStoredProcedure(Config.ConnectString, UpdateName, paras);
                        }
                    catch (SqlException SqlE)
                        {
		                    throw new Exception("更新数据时发生SQL错误:数据ID="+tmp.CID,SqlE); 
	                    }
                    }
                }
            }
        }
        /// <summary>
        /// 按Where条件获取数据实例集合
        /// </summary>
        public List<CJ_Consignee> GetData(string Where)
        {
            string GetName = "Select_CJ_Consignee";
            DataSet ds;
        SqlParameter[] paras = new SqlParameter[1];
        // The filter text travels as a VarChar(7000) parameter to the select procedure, which
        // decides how it is applied.
        paras[0] = new SqlParameter("@Where",SqlDbType.VarChar,7000);
        paras[0].Value=Where;
        try
        {
            ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, GetName, paras);
        }
        catch (SqlException SqlE)
        {
		    throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+Where,SqlE); 
	    }
            // Cleared only after the query succeeded, so a thrown SqlException leaves the previous
            // contents in place; a null or empty result leaves the list empty.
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
                            // Each cell is turned into text and passed to Config.NullProcess with
                            // the target type name; for the two decimal columns its result goes to
                            // decimal.Parse, which throws on anything non-numeric.
                            CJ_Consignee tmp = new CJ_Consignee(decimal.Parse(Config.NullProcess("decimal", dr["CID"].ToString())));
                            tmp.Name = Config.NullProcess("string", dr["Name"].ToString());
                            tmp.Target = Config.NullProcess("string", dr["Target"].ToString());
                            tmp.Address = Config.NullProcess("string", dr["Address"].ToString());
                            tmp.LinkName = Config.NullProcess("string", dr["LinkName"].ToString());
                            tmp.LinkInfo = Config.NullProcess("string", dr["LinkInfo"].ToString());
                            tmp.PY = Config.NullProcess("string", dr["PY"].ToString());
                            tmp.LinkPY = Config.NullProcess("string", dr["LinkPY"].ToString());
                            tmp.ClientID = decimal.Parse(Config.NullProcess("decimal", dr["ClientID"].ToString()));
                            list.Add(tmp);
                        }
                    }
                }
            }
            // Returns the instance's own list, not a copy.
            return list;
        }
        /// <summary>
        /// 自定义SQL方式分页获取CJ_Consignee列表
        /// </summary>
        public List<CJ_Consignee> GetData(string Where,  string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // Double quotes are stripped from OrderBy; null or blank falls back to ordering by
            // CID, e.g. 'Name desc' gives ' Order by Name desc'.
            string Order = "";
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    Order = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    Order=" Order by CID  ";
                }
            }
            else
            {
                Order=" Order by CID  ";
            }
            string Condition = "";
            string SqlCount = "";
            // A non-blank filter, with quotes stripped, is prefixed with '1=1 and' for both the
            // paging condition and the count query; a null or blank filter counts the whole table.
            if (null != Where)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    Condition= "  1=1 and " + Where.Replace("\"", "").Trim();
                    SqlCount="select count(*) from CJ_Consignee where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    Condition = "";
                    SqlCount="select count(*) from CJ_Consignee  ";
                }
            }
            else
            {
                Condition = "";
                SqlCount="select count(*) from CJ_Consignee  ";
            }
            DataSet ds;
            try
            {
                // The count runs first so that the requested page can be clamped to the last
                // existing one.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.ConnectString), SqlCount);
            }
            catch (Exception Err)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + SqlCount, Err);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Set only when a count row comes back; otherwise the caller's incoming
                        // value is kept and used in the clamp below.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal IDMax = 0;
            // Non-positive sizes become 10 and non-positive indexes become 1 before the clamp.
            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // Pages past the end move to the last page: with 23 records and PageSize 10, PageIndex
            // 5 gives 50 > 23 and 23 % 10 = 3, so PageIndex becomes 23 / 10 + 1 = 3. On a partly
            // filled last page the test also fires but yields the same index.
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
            // Rows to skip: page 3 of size 10 skips 20. With zero records the clamp sets PageIndex
            // to 0, giving -10, which is raised to 0.
            IDMax = (PageIndex - 1) * PageSize;
            if (IDMax < 0)
            {
                IDMax = 0;
            }
            // Paging by exclusion: take PageSize rows whose CID is not among the first IDMax CIDs
            // in the same order, e.g. PageSize 10 and IDMax 20 return rows 21 to 30.
            if (Condition.Length == 0)
            {
                Condition = "select top " + PageSize + " * from CJ_Consignee where CID not in (select top " + IDMax + " CID from CJ_Consignee " + Order + " )  " + Order + " ";
            }
            else
            {
                // With a filter, the inner skip list and the outer select both apply the same
                // condition, so skipped and returned rows come from one filtered ordering.
                Condition = "select top " + PageSize + " * from CJ_Consignee where CID not in (select top " + IDMax + " CID from CJ_Consignee where " + Condition + Order + " ) and (" + Condition + ")" + Order + " ";
            }
            try
            {
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.ConnectString), Condition);
            }
            catch (Exception Err)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Condition, Err);
            }
            // Rebuilt exactly as in the single-argument GetData, replacing whatever the list held.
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
                            CJ_Consignee tmp = new CJ_Consignee(decimal.Parse(Config.NullProcess("decimal", dr["CID"].ToString())));
                            tmp.Name = Config.NullProcess("string", dr["Name"].ToString());
                            tmp.Target = Config.NullProcess("string", dr["Target"].ToString());
                            tmp.Address = Config.NullProcess("string", dr["Address"].ToString());
                            tmp.LinkName = Config.NullProcess("string", dr["LinkName"].ToString());
                            tmp.LinkInfo = Config.NullProcess("string", dr["LinkInfo"].ToString());
                            tmp.PY = Config.NullProcess("string", dr["PY"].ToString());
                            tmp.LinkPY = Config.NullProcess("string", dr["LinkPY"].ToString());
                            tmp.ClientID = decimal.Parse(Config.NullProcess("decimal", dr["ClientID"].ToString()));
                            list.Add(tmp);
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 删除指定的CJ_Consignee对象
        /// </summary>
        public void Remove(CJ_Consignee tmp)
        {
            // Taken out of the list first, so it is gone from the list even if the delete below
            // throws.
            list.Remove(tmp);
            // Objects still marked new are only dropped from the list; no delete is sent for them.
            if (!tmp.IsNewData)
            {
                string DelName = "Delete_CJ_Consignee";
                SqlParameter[] paras = new SqlParameter[1];
                paras[0] = new SqlParameter("@CID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,0);
                paras[0].Value=tmp.CID;
                try
                {
                DBHelper.ReadDataByStoredProcedure(Config.ConnectString, DelName, paras);
                }
            catch (SqlException SqlE)
                {
		            throw new Exception("删除数据的时候发生错误:数据ID="+tmp.CID,SqlE); 
	            }
            }
        }
        /// <summary>
        /// 以DataSet方式读取CJ_Consignee的数据集合
        /// </summary>
        public static DataSet Open(string Where)
        {
            string GetName = "Select_CJ_Consignee";
            DataSet ds;
        SqlParameter[] paras = new SqlParameter[1];
        paras[0] = new SqlParameter("@Where",SqlDbType.VarChar,7000);
        paras[0].Value=Where;
        try
        {
            ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, GetName, paras);
        }
            catch (SqlException SqlE)
            {
		        throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where,SqlE); 
	        }
            // Returns the raw DataSet when it has any table, even an empty one; otherwise null.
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
        /// 获取指定的CJ_Consignee的强类型对象
        /// </summary>
        public static CJ_Consignee OpenOne(decimal KeyID)
        {
            // Looks up one row by key; only the first row of the first table is read, and null
            // comes back when there is none.
            string GetName = "SelectOne_CJ_Consignee";
            DataSet ds;
            SqlParameter[] paras = new SqlParameter[1];
            paras[0] = new SqlParameter("@CID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,0);
            paras[0].Value=KeyID;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, GetName, paras);
            }
            catch (SqlException SqlE)
                {
		            throw new Exception("打开一个数据时发生错误：CID:"+KeyID.ToString(),SqlE); 
	            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                            // The key goes through the constructor and the other columns through
                            // the initializer, with the same conversions as GetData.
                            return new CJ_Consignee(decimal.Parse(Config.NullProcess("decimal", dr["CID"].ToString())))
                            {
                                Name = Config.NullProcess("string", dr["Name"].ToString()),
                                Target = Config.NullProcess("string", dr["Target"].ToString()),
                                Address = Config.NullProcess("string", dr["Address"].ToString()),
                                LinkName = Config.NullProcess("string", dr["LinkName"].ToString()),
                                LinkInfo = Config.NullProcess("string", dr["LinkInfo"].ToString()),
                                PY = Config.NullProcess("string", dr["PY"].ToString()),
                                LinkPY = Config.NullProcess("string", dr["LinkPY"].ToString()),
                            ClientID = decimal.Parse(Config.NullProcess("decimal", dr["ClientID"].ToString()))
                            };
                    }
                }
            }
            return null;
        }
	/// <summary>
	/// 删除CJ_Consignee的指定对象
	/// </summary>
	public static void Del(decimal KeyID)
	{
	// Deletes by key alone without touching any list; Remove and Del(CJ_Consignee) send the same
	// procedure.
	string DelName = "Delete_CJ_Consignee";
                SqlParameter[] paras = new SqlParameter[1];
                paras[0] = new SqlParameter("@CID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,0);
                paras[0].Value=KeyID;
                try
                {
                    DBHelper.ReadDataByStoredProcedure(Config.ConnectString, DelName, paras);
                }
            catch (SqlException SqlE)
                {
		            throw new Exception("删除数据的时候发生SQL错误：CID:"+KeyID.ToString(),SqlE); 
	            }
	}
        /// <summary>
        /// 删除CJ_Consignee的指定对象
        /// </summary>
        public static void Del(CJ_Consignee tmp)
        {
            // Uses only the object's CID, whether or not the object is marked new.
            Del(tmp.CID);
        }
	/// <summary>
	/// 更新CJ_Consignee的指定对象
	/// </summary>
   
    public static void Edit(CJ_Consignee tmp)
    {
        // Runs UpdateRedundanceData first, then sends all nine fields, with CID last, to the
        // update procedure; AddNew and Add call this after copying a returned key.
        tmp.UpdateRedundanceData();
        string UpdateName = "Update_CJ_Consignee";
        if (tmp != null)
        {
            SqlParameter[] paras = new SqlParameter[9];
            paras[0] = new SqlParameter("@Name",SqlDbType.VarChar,300);
            paras[0].Value = tmp.Name;
            paras[1] = new SqlParameter("@Target",SqlDbType.VarChar,300);
            paras[1].Value = tmp.Target;
            paras[2] = new SqlParameter("@Address",SqlDbType.VarChar,500);
            paras[2].Value = tmp.Address;
            paras[3] = new SqlParameter("@LinkName",SqlDbType.VarChar,300);
            paras[3].Value = tmp.LinkName;
            paras[4] = new SqlParameter("@LinkInfo",SqlDbType.VarChar,300);
            paras[4].Value = tmp.LinkInfo;
            paras[5] = new SqlParameter("@PY",SqlDbType.VarChar,300);
            paras[5].Value = tmp.PY;
            paras[6] = new SqlParameter("@LinkPY",SqlDbType.VarChar,300);
            paras[6].Value = tmp.LinkPY;
            paras[7] = new SqlParameter("@ClientID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0);
            paras[7].Value = tmp.ClientID;
            paras[8] = new SqlParameter("@CID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,0);
            paras[8].Value = tmp.CID.ToString();
                    try 
                    {
                        DBHelper.ReadDataByStoredProcedure(Config.ConnectString, UpdateName, paras);
                    }
                    catch (SqlException SqlE)
                    {
                        throw new Exception("更新数据的时候发生错误：CID:"+tmp.CID.ToString(), SqlE);
                    }
        }
    }
	/// <summary>
	/// 增加CJ_Consignee的指定对象
	/// </summary>
    public static void Add(CJ_Consignee tmp)
        {
		// Static counterpart of AddNew: same insert, key copy and follow-up Edit, but no list is
		// involved.
		string AddName = "Insert_CJ_Consignee";
		// Objects not marked new are ignored.
		if (tmp.IsNewData)
		{
			DataSet ds;
                        SqlParameter[] paras = new SqlParameter[8];
                        paras[0] = new SqlParameter("@Name",SqlDbType.VarChar,300);
                        paras[0].Value=tmp.Name;
                        paras[1] = new SqlParameter("@Target",SqlDbType.VarChar,300);
                        paras[1].Value=tmp.Target;
                        paras[2] = new SqlParameter("@Address",SqlDbType.VarChar,500);
                        paras[2].Value=tmp.Address;
                        paras[3] = new SqlParameter("@LinkName",SqlDbType.VarChar,300);
                        paras[3].Value=tmp.LinkName;
                        paras[4] = new SqlParameter("@LinkInfo",SqlDbType.VarChar,300);
                        paras[4].Value=tmp.LinkInfo;
                        paras[5] = new SqlParameter("@PY",SqlDbType.VarChar,300);
                        paras[5].Value=tmp.PY;
                        paras[6] = new SqlParameter("@LinkPY",SqlDbType.VarChar,300);
                        paras[6].Value=tmp.LinkPY;
                        paras[7] = new SqlParameter("@ClientID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0);
                        paras[7].Value=tmp.ClientID;
            try
            {
                        ds = DBHelper.ReadDataByStoredProcedure(Config.ConnectString, AddName, paras);
                    }
                    catch (SqlException SqlE)
                    {
		                throw new Exception("增加数据的时候发生错误：过程=Insert_CJ_Consignee",SqlE); 
	                }
                    if (null != ds)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            // As in AddNew, the first cell becomes CID when a row is returned, and
                            // Edit still runs when the table is empty.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                tmp.CID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                            }
                            Edit(tmp);
                        }
                    }
		}
        }
    }
}
