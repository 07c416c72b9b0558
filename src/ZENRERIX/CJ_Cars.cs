/*
 * Maps rows of the CJ_Cars vehicle table to CJ_Cars objects and moves them to and from the
 * database through DBHelper, using Config.ConnectString. Each CJ_Cars carries IsNewData and
 * IsChange flags that decide whether CJ_CarsOP inserts or updates it. The instance members of
 * CJ_CarsOP share one list: both GetData overloads clear it, refill it and return it, and AddNew,
 * UpdateAll and Remove act on the objects in it. The static members act on one record at a time.
 * An insert calls Insert_CJ_Cars, reads the new CarID from the first returned cell, then writes
 * every field again through Edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Comm;
namespace ZENRERIX
{
    /// <summary>
    /// CJ_Cars表数据映射类
    /// </summary>
    public class CJ_Cars 
    {
        #region 定义变量
        /// <summary>
        /// Table key. It stays 0 on a new object until an insert assigns the value the database
        /// returns.
        /// </summary>
        private decimal _CarID;
        private string _CarCard; //车牌号
        private string _Owners; //车主
        private string _CoreCode; //发动机号
        private string _CanLoad; //载重
        private string _Serno;   //车架号
        private string _Other; //备注
        private string _Brand; //品牌
        private string _PY; //拼音码
        #endregion

        #region 构造函数
        /// <summary>
        /// 传入数据库的具体数据生成一个CJ_Cars的数据类
        /// </summary>
        /// <param name="CarID">CJ_Cars表的内部ID</param>
        public CJ_Cars(decimal CarID)
        {
            // Used when loading an existing row. The object starts as not new and unchanged, but
            // the property setters the loaders call next set IsChange to true again.
            IsChange = false;
            IsNewData = false;
            this._CarID = CarID;
        }
        /// <summary>
        /// 创建一个新的CJ_Cars对象，注意，提交保存的时候将会新建数据
        /// </summary>
        public CJ_Cars()
        {
            // A new object keeps CarID at 0, which together with IsNewData makes UpdateAll route
            // it to AddNew.
            IsNewData = true;
            IsChange = true;
        }
        #endregion


        #region 读写实体属性
        public decimal CarID
        {
            get { return this._CarID; }
            set
            {
                this._CarID = value;
                // Every setter, including this key setter, marks the object changed, and no setter
                // compares the new value with the old one.
                this.IsChange = true;
            }
        }
        public string CarCard
        {
            get { return this._CarCard; }
            set
            {
                this._CarCard = value;
                this.IsChange = true;
            }
        }
        public string Owners
        {
            get { return this._Owners; }
            set
            {
                this._Owners = value;
                this.IsChange = true;
            }
        }
        public string CoreCode
        {
            get { return this._CoreCode; }
            set
            {
                this._CoreCode = value;
                this.IsChange = true;
            }
        }
        public string CanLoad
        {
            get { return this._CanLoad; }
            set
            {
                this._CanLoad = value;
                this.IsChange = true;
            }
        }
        public string Serno
        {
            get { return this._Serno; }
            set
            {
                this._Serno = value;
                this.IsChange = true;
            }
        }
        public string Other
        {
            get { return this._Other; }
            set
            {
                this._Other = value;
                this.IsChange = true;
            }
        }
        public string Brand
        {
            get { return this._Brand; }
            set
            {
                this._Brand = value;
                this.IsChange = true;
            }
        }
        public string PY
        {
            get { return this._PY; }
            set
            {
                this._PY = value;
                this.IsChange = true;
            }
        }
        #endregion
        #region 操作状态信息
        /// <summary>
        /// Written only by the constructors and the property setters, through the private setter
        /// below.
        /// </summary>
        private bool isChange;
        /// <summary>
        /// 指示当前数据类是否发生了数据变化
        /// </summary>
        public bool IsChange
        {
            get { return isChange; }
            private set { isChange = value; }
        }
        /// <summary>
        /// Set only in the constructors. An insert assigns CarID but leaves this flag true.
        /// </summary>
        private bool isNewData;
        /// <summary>
        /// 指示当前数据是否是一个新建数据
        /// </summary>
        public bool IsNewData
        {
            get { return isNewData; }
            private set { isNewData = value; }
        }
        #endregion
        /// <summary>
        /// 构建关联数据,此函数需要在子类继续,在更新的时候调用
        /// </summary>
         public void UpdateRedundanceData()
        { 
         }
         /// <summary>
         /// 将关联数据更新到数据表,此函数需要在子类继续,在更新的时候调用
         /// </summary>
         public void UpdateRedundanceDataToTable()
         { 
         }
         /// <summary>
         /// 根据实体删除数据的时候,所删除的数据是否可以删除.如果不可以删除,则返回否;如果可以删除,返回是
         /// </summary>
         public bool IsDel
         {
             // Asks CJ_pilotOP for rows whose CarID matches, for example the condition " CarID =
             // 12". Any row means the car is still referenced, so it cannot be deleted.
             get
             { 
                 //检测本车辆在通行记录中是否有数据,如果有数据则不能删除
                 if(new CJ_pilotOP().GetData (" CarID = "+this.CarID).Count>0)
                      return false;
                  return true;
             }
         }
    }
    /// <summary>
    /// CJ_Cars类数据操作类
    /// </summary>
    public class CJ_CarsOP
    {
        /// <summary>
        /// Working set shared by the instance methods. The List property hands out this same
        /// instance, so a later GetData call replaces what an earlier caller is holding.
        /// </summary>
        private System.Collections.Generic.List<CJ_Cars> list = new System.Collections.Generic.List<CJ_Cars>();

        /// <summary>
        /// 当前list保存的数据结果
        /// </summary>
        public System.Collections.Generic.List<CJ_Cars> List
        {
            get { return list; }
        }
        /// <summary>
        /// 产生一个新的记录，此方法把对象放到List集中，并立即写入数据表
        /// </summary>
        /// <param name="tmp"></param>
        public void AddNew(CJ_Cars tmp)
        {
            // Objects not flagged as new are ignored without error.
            if (tmp.IsNewData)
            {
                // CJ_Cars does not override Equals, so Contains compares references. When
                // UpdateAll calls this while iterating list, the object is already present and the
                // list is left unmodified, which keeps that enumeration valid.
                if (!list.Contains(tmp)) list.Add(tmp);
                string ProcedureName = "Insert_CJ_Cars";

                // Eight VarChar(300) parameters carry the fields. CarID is not sent, because the
                // key comes back from the procedure.
                SqlParameter[] parameters ={
                    new SqlParameter("@CarCard",SqlDbType.VarChar,300),
                    new SqlParameter("@Owners",SqlDbType.VarChar,300),
                    new SqlParameter("@CoreCode",SqlDbType.VarChar,300),
                    new SqlParameter("@CanLoad",SqlDbType.VarChar,300),
                    new SqlParameter("@Serno",SqlDbType.VarChar,300),
                    new SqlParameter("@Other",SqlDbType.VarChar,300),
                    new SqlParameter("@Brand",SqlDbType.VarChar,300),
                    new SqlParameter("@PY",SqlDbType.VarChar,300)};
                parameters[0].Value = tmp.CarCard;
                parameters[1].Value = tmp.Owners;
                parameters[2].Value = tmp.CoreCode;
                parameters[3].Value = tmp.CanLoad;
                parameters[4].Value = tmp.Serno;
                parameters[5].Value = tmp.Other;
                parameters[6].Value = tmp.Brand;
                parameters[7].Value = tmp.PY;

                DataSet ds;
                try
                {
                    // A new connection is created for each call.
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
                }
                catch (SqlException err)
                {
                    // Only SqlException is wrapped, and other exceptions propagate unchanged.
                    throw new Exception("插入新数据时错误:过程" + ProcedureName, err);
                }
                if (null != ds)
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first row is the new key, so the text "15"
                            // becomes 15. Assigning it through the CarID setter also sets
                            // IsChange.
                            tmp.CarID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs whenever a table came back, even one with no rows, in which case
                        // the update uses the CarID the object already had.
                        CJ_CarsOP.Edit(tmp);
                    }
            }
        }
        /// <summary>
        /// 更新所有标记为改变了的数据
        /// </summary>
        public void UpdateAll()
        {
            string ProcedureName;
            SqlParameter[] parameters;
            foreach (CJ_Cars tmp in list)
            {
                // Only objects marked changed are written. Objects filled by GetData count as
                // changed, because their setters ran after construction.
                if (tmp.IsChange)
                {
                    // New objects without a key are inserted. One already inserted has CarID above
                    // 0 and takes the update branch even though IsNewData is still true.
                    if (tmp.IsNewData && tmp.CarID <= 0)
                    {
                        AddNew(tmp);
                    }
                    else
                    {
                        // The hook runs before each update, as it also does in Edit, and in this
                        // class its body is empty.
                        tmp.UpdateRedundanceData();
                        ProcedureName = "Update_CJ_Cars";
                        // The same eight fields as the insert, plus CarID as a ninth Decimal
                        // parameter with precision 18 and scale 0.
                        parameters = new SqlParameter[]{
                            new SqlParameter("@CarCard",SqlDbType.VarChar,300),
                            new SqlParameter("@Owners",SqlDbType.VarChar,300),
                            new SqlParameter("@CoreCode",SqlDbType.VarChar,300),
                            new SqlParameter("@CanLoad",SqlDbType.VarChar,300),
                            new SqlParameter("@Serno",SqlDbType.VarChar,300),
                            new SqlParameter("@Other",SqlDbType.VarChar,300),
                            new SqlParameter("@Brand",SqlDbType.VarChar,300),
                            new SqlParameter("@PY",SqlDbType.VarChar,300),
                        new SqlParameter("@CarID",SqlDbType.Decimal,18,ParameterDirection .Input,true, 18, 0,"CarID", DataRowVersion.Current, 0)};
                        parameters[0].Value = tmp.CarCard;
                        parameters[1].Value = tmp.Owners;
                        parameters[2].Value = tmp.CoreCode;
                        parameters[3].Value = tmp.CanLoad;
                        parameters[4].Value = tmp.Serno;
                        parameters[5].Value = tmp.Other;
                        parameters[6].Value = tmp.Brand;
                        parameters[7].Value = tmp.PY;
                        parameters[8].Value = tmp.CarID.ToString();

                        try
                        {
                            DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
                        }
                        catch (SqlException err)
                        {
                            // An error ends the loop, and objects written earlier in this pass
                            // stay written.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.CarID, err);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 根据条件返回一个结果集
        /// </summary>
        /// <param name="Where">要求所有的字段必须新名。</param>
        public System.Collections.Generic.List<CJ_Cars> GetData(string Where)
        {
            // The condition text goes to Select_CJ_Cars as a single VarChar(7000) parameter, and
            // this overload adds no paging or ordering of its own.
            string ProcedureName="Select_CJ_Cars";
            DataSet ds;
            SqlParameter[] parameters = {
                    new SqlParameter("@Where",SqlDbType .VarChar ,7000)
            };
            parameters[0].Value = Where;


            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
            }
            catch (SqlException err)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, err);
            }

            //构造返回参数
            list.Clear();
            // With no table or no rows the method returns the cleared, empty list, never null.
            if (null != ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        CJ_Cars tmpdata;
                        foreach (DataRow dr in dt.Rows)
                        {
                            // The CarID text passes through Config.NullProcess with the type name
                            // before parsing, and the key constructor marks the object as
                            // existing.
                            tmpdata = new CJ_Cars(decimal.Parse(Config.NullProcess("decimal",dr["CarID"].ToString())));
                            tmpdata.CarCard=Config.NullProcess("string",dr["CarCard"].ToString());
                            tmpdata.Owners=Config.NullProcess("string",dr["Owners"].ToString());
                            tmpdata.CoreCode=Config.NullProcess("string",dr["CoreCode"].ToString());
                            tmpdata.CanLoad=Config.NullProcess("string",dr["CanLoad"].ToString());
                            tmpdata.Serno=Config.NullProcess("string",dr["Serno"].ToString());
                            tmpdata.Other=Config.NullProcess("string",dr["Other"].ToString());
                            tmpdata.Brand=Config.NullProcess("string",dr["Brand"].ToString());
                            tmpdata.PY=Config.NullProcess("string",dr["PY"].ToString());
                            list.Add(tmpdata);
                        }
                    }
            // The returned reference is the shared list field, not a copy.
            return list;
        }
		/// <summary>
        /// 根据条件返回一个结果集
        /// </summary>
        /// <param name="Where">要求所有的字段必须新名。</param>
		/// <param name="OrderBy">排序字段</param>
		/// <param name="PageSize">每一页的数据量</param>
		/// <param name="PageIndex">页码,如果当前页码超过了总页数，则将当前页码设置成总页数</param>
		/// <param name="TotalRecordCount">输出,符合条件的数据总量</param>
        public System.Collections.Generic.List<CJ_Cars> GetData(string Where ,string OrderBy ,int PageSize, int PageIndex, ref int TotalRecordCount)
        {
			// Double quotes are stripped from the sort text. A null, empty or quote-only value
			// falls back to ordering by CarID.
			string strOrderBy="";
			if(null!=OrderBy)
			{
				if(OrderBy.Replace("\"","").Trim().Length>0)
				{
					strOrderBy = " Order by "+OrderBy.Replace("\"","").Trim();
				}
				else
				{
					strOrderBy = " Order by CarID  ";
				}
			}
			else
			{
				strOrderBy = " Order by CarID  ";
			}
			string strWhere="";
			string strCountWhere="";
			if(null!=Where)
			{
				if(Where.Replace("\"","").Trim().Length>0)
				{
					// After the same quote stripping, the condition is kept as " 1=1 and <cond>"
					// for the page query and also embedded in the count query.
					strWhere  = "  1=1 and "+Where.Replace("\"","").Trim();
					strCountWhere ="select count(*) from CJ_Cars where 1=1 and "+Where.Replace("\"","").Trim();
				}
				else
				{
					strWhere  ="";
					// Without a condition, the whole table is counted and the page query below
					// takes its unfiltered form.
					strCountWhere ="select count(*) from CJ_Cars  ";
				}
			}
			else
			{
				strWhere  ="";
				strCountWhere ="select count(*) from CJ_Cars  ";
			}
			//首先查询总数
			DataSet ds;
			try
			{
				// The count runs first as plain SQL through DBHelper.ReadData, because the page
				// number is clamped against it.
				ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.ConnectString), strCountWhere);
			}
			catch(Exception err)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+strCountWhere,err);
			}
			if(null!=ds)
				if(ds.Tables.Count>0)
					if(ds.Tables[0].Rows.Count>0)
					{
						// TotalRecordCount is passed by ref and is assigned only when a row comes
						// back. Otherwise it keeps the caller's value.
						TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
					}

			//分页
			decimal   MyTestTmp = 0;


			// Non-positive inputs fall back to ten rows per page and page one.
			if(PageSize<=0)
				PageSize = 10;
			if(PageIndex<=0)
				PageIndex = 1;
			// A page past the end moves to the last page. With 25 records and PageSize 10,
			// PageIndex 5 gives 50 > 25, and since 25 % 10 = 5, PageIndex becomes 25/10 + 1 = 3.
			if(PageIndex*PageSize>TotalRecordCount)
			{
				if(TotalRecordCount%PageSize ==0)
					PageIndex = TotalRecordCount/PageSize;
				else
					PageIndex = TotalRecordCount/PageSize + 1;
			}
			// Number of rows to skip, so page 3 of size 10 skips 20. With 0 records PageIndex was
			// clamped to 0, giving -10, which the next check resets to 0.
			MyTestTmp = (PageIndex-1)*PageSize;
			if(MyTestTmp <0)
				MyTestTmp=0;
			if(strWhere.Length==0)
			{
				// Paging uses TOP with NOT IN: the page is the first PageSize rows, in the same
				// order, whose CarID is not among the first MyTestTmp rows. Page 3 of 10 reads
				// "select top 10 * from CJ_Cars where CarID not in (select top 20 CarID from
				// CJ_Cars  Order by CarID  ) ...".
				strWhere = "select top "+ PageSize +" * from CJ_Cars where CarID not in (select top "+ MyTestTmp +" CarID from CJ_Cars "+strOrderBy+" )  "+strOrderBy+" " ;
			}
			else
			{
				// A condition is applied twice, in the skipped subquery and in the outer query, so
				// both sides count rows from the same filtered set. strWhere is reused to hold the
				// full SQL.
				strWhere = "select top "+ PageSize +" * from CJ_Cars where CarID not in (select top "+ MyTestTmp +" CarID from CJ_Cars where "+strWhere+strOrderBy+" ) and ("+strWhere+")"+strOrderBy+" " ;
			}


			try
			{
				ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.ConnectString), strWhere);
			}
			catch(Exception err)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+strWhere,err);
			}

			//	构造返回参数
			list.Clear();
			// Rows are mapped exactly as in the unpaged overload, and the same shared list is
			// returned.
			if(null!=ds)
				if(ds.Tables.Count>0)
					if(ds.Tables[0].Rows.Count>0)
					{
						DataTable dt = ds.Tables[0];
						CJ_Cars tmpdata;
						foreach(DataRow dr in dt.Rows)
						{
							tmpdata = new CJ_Cars(decimal.Parse(Config.NullProcess("decimal",dr["CarID"].ToString())));
                            tmpdata.CarCard=Config.NullProcess("string",dr["CarCard"].ToString());
                            tmpdata.Owners=Config.NullProcess("string",dr["Owners"].ToString());
                            tmpdata.CoreCode=Config.NullProcess("string",dr["CoreCode"].ToString());
                            tmpdata.CanLoad=Config.NullProcess("string",dr["CanLoad"].ToString());
                            tmpdata.Serno=Config.NullProcess("string",dr["Serno"].ToString());
                            tmpdata.Other=Config.NullProcess("string",dr["Other"].ToString());
                            tmpdata.Brand=Config.NullProcess("string",dr["Brand"].ToString());
                            tmpdata.PY=Config.NullProcess("string",dr["PY"].ToString());
                            list.Add(tmpdata);
						}
					}
            return list;
        }

        /// <summary>
        /// 删除当前列表内的一个数据
        /// </summary>
        /// <param name="tmp">需要被删除的数据</param>
        public void Remove(CJ_Cars tmp)
        {
            // The object always leaves the list first. Only one not flagged as new is then deleted
            // in the database by its CarID.
            list.Remove(tmp);
            if (!tmp.IsNewData)
            {
                //开始真正的执行数据表的修改
                string ProcedureName = "Delete_CJ_Cars";

                SqlParameter[] parameters ={
				    new SqlParameter("@CarID",SqlDbType.Decimal,18,ParameterDirection .Input,true, 18, 0,"CarID", DataRowVersion.Current, 0)};
                parameters[0].Value = tmp.CarID;
                try
                {
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
                }
                catch (SqlException err)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.CarID, err);
                }
            }
        }

        /// <summary>
        /// 根据条件生成一个数据集,如果为空则表示没有符合条件的数据
        /// </summary>
        /// <param name="Where">要求所有的字段必须新名。</param>
        public static System.Data.DataSet Open(string Where)
        {
            // Unlike GetData, this static method leaves the list alone. It returns the raw
            // DataSet, or null when no table comes back.
            string ProcedureName = "Select_CJ_Cars";
            DataSet ds;
            SqlParameter[] parameters = {
                    new SqlParameter("@Where",SqlDbType .VarChar ,7000)
            };
            parameters[0].Value = Where;


            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
            }
            catch (SqlException err)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, err);
            }
            if (null != ds)
                if (ds.Tables.Count > 0)
                    return ds;
            return null;
        }

        /// <summary>
        /// 采用主键值打开指定的一个数据，如果数据不存在，则会返回空
        /// </summary>
        /// <param name="KeyID">需要打开的数据主键值</param>
        public static CJ_Cars OpenOne(decimal KeyID)
        {
            // Reads the row by key through SelectOne_CJ_Cars. Only the first returned row is used,
            // and null means no row exists.
            string ProcedureName = "SelectOne_CJ_Cars";
            DataSet ds;
            SqlParameter[] parameters = {
                    new SqlParameter("@CarID",SqlDbType.Decimal,18,ParameterDirection .Input,true, 18, 0,"CarID", DataRowVersion.Current, 0)
            };
            parameters[0].Value = KeyID;


            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
            }
            catch (SqlException err)
            {
                throw new Exception("打开一个数据时发生错误：CarID:" + KeyID.ToString(), err);
            }
            if (null != ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        CJ_Cars tmpData = new CJ_Cars(decimal.Parse(Config.NullProcess("decimal", dr["CarID"].ToString())));
                        tmpData.CarCard = Config.NullProcess("string", dr["CarCard"].ToString());
                        tmpData.Owners = Config.NullProcess("string", dr["Owners"].ToString());
                        tmpData.CoreCode = Config.NullProcess("string", dr["CoreCode"].ToString());
                        tmpData.CanLoad = Config.NullProcess("string", dr["CanLoad"].ToString());
                        tmpData.Serno = Config.NullProcess("string", dr["Serno"].ToString());
                        tmpData.Other = Config.NullProcess("string", dr["Other"].ToString());
                        tmpData.Brand = Config.NullProcess("string", dr["Brand"].ToString());
                        tmpData.PY = Config.NullProcess("string", dr["PY"].ToString());
                        return tmpData;
                    }
            return null;
        }

        /// <summary>
        /// 采用主键值删除指定的一个数据，如果数据不存在，也不会出错
        /// </summary>
        /// <param name="KeyID">需要删除的数据主键值</param>
        public static void Del(decimal KeyID)
        {
            string ProcedureName = "Delete_CJ_Cars";

            SqlParameter[] parameters ={
				new SqlParameter("@CarID",SqlDbType.Decimal,18,ParameterDirection .Input,true, 18, 0,"CarID", DataRowVersion.Current, 0)};
            parameters[0].Value = KeyID;
            try
            {
                // The record is read before deletion only to build the log text. When it does not
                // exist, the delete still runs and nothing is logged. Errors from OpenOne arrive
                // already wrapped in a plain Exception, so they pass through this catch, which
                // takes only SqlException.
                CJ_Cars tmp = CJ_CarsOP.OpenOne(KeyID);
                string log = tmp == null ? null : "成功删除了车辆数据:车牌号["+tmp.CarCard+"] 发动机["+tmp.CoreCode+"]  车架号["+tmp.Serno+"]  车主["+tmp.Owners+"]";
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
                // The log entry is written only after the delete call returned without error.
                if (log != null)
                    CJ_Log.Add(LogType.车辆维护, log);
            }
            catch (SqlException err)
            {
                throw new Exception("删除数据的时候发生SQL错误：CarID:" + KeyID.ToString(), err);
            }
        }
        /// <summary>
        /// 采用主键值删除指定的一个数据，如果数据不存在，也不会出错
        /// </summary>
        /// <param name="tmp">需要删除的数据</param>
        public static void Del(CJ_Cars tmp)
        {
            // Deletes by key only, and the object is not removed from any CJ_CarsOP list.
            CJ_CarsOP.Del(tmp.CarID);
        }

        /// <summary>
        /// 采用主键值更新指定的一个数据
        /// </summary>
        public static void Edit(CJ_Cars tmp)
        {
            // The hook runs before each update, as it does in UpdateAll.
            tmp.UpdateRedundanceData();
            string ProcedureName = "Update_CJ_Cars";
            if (tmp != null)
            {
                // Writes every field of the object, keyed by CarID, whether or not IsChange is
                // set, and leaves both flags unchanged.
                SqlParameter[] parameters ={
			    new SqlParameter("@CarCard",SqlDbType.VarChar,300),
			    new SqlParameter("@Owners",SqlDbType.VarChar,300),
			    new SqlParameter("@CoreCode",SqlDbType.VarChar,300),
			    new SqlParameter("@CanLoad",SqlDbType.VarChar,300),
			    new SqlParameter("@Serno",SqlDbType.VarChar,300),
			    new SqlParameter("@Other",SqlDbType.VarChar,300),
			    new SqlParameter("@Brand",SqlDbType.VarChar,300),
			    new SqlParameter("@PY",SqlDbType.VarChar,300),
			    new SqlParameter("@CarID",SqlDbType.Decimal,18,ParameterDirection .Input,true, 18, 0,"CarID", DataRowVersion.Current, 0)};
                parameters[0].Value = tmp.CarCard;
                parameters[1].Value = tmp.Owners;
                parameters[2].Value = tmp.CoreCode;
                parameters[3].Value = tmp.CanLoad;
                parameters[4].Value = tmp.Serno;
                parameters[5].Value = tmp.Other;
                parameters[6].Value = tmp.Brand;
                parameters[7].Value = tmp.PY;
                parameters[8].Value = tmp.CarID.ToString();
                try
                {
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
                }
                catch (SqlException err)
                {
                    throw new Exception("更新数据的时候发生错误：CarID:" + tmp.CarID.ToString(), err);
                }
            }
        }
        /// <summary>
        /// 增加一个新的数据
        /// </summary>
        public static void Add(CJ_Cars tmp)
        {
            // Static counterpart of AddNew with the same insert-then-Edit sequence, but it touches
            // no list. Objects not flagged as new are ignored.
            string ProcedureName = "Insert_CJ_Cars";
            if (tmp.IsNewData)
            {
                DataSet ds;
                SqlParameter[] parameters ={
                    new SqlParameter("@CarCard",SqlDbType.VarChar,300),
                    new SqlParameter("@Owners",SqlDbType.VarChar,300),
                    new SqlParameter("@CoreCode",SqlDbType.VarChar,300),
                    new SqlParameter("@CanLoad",SqlDbType.VarChar,300),
                    new SqlParameter("@Serno",SqlDbType.VarChar,300),
                    new SqlParameter("@Other",SqlDbType.VarChar,300),
                    new SqlParameter("@Brand",SqlDbType.VarChar,300),
                    new SqlParameter("@PY",SqlDbType.VarChar,300)};
                parameters[0].Value = tmp.CarCard;
                parameters[1].Value = tmp.Owners;
                parameters[2].Value = tmp.CoreCode;
                parameters[3].Value = tmp.CanLoad;
                parameters[4].Value = tmp.Serno;
                parameters[5].Value = tmp.Other;
                parameters[6].Value = tmp.Brand;
                parameters[7].Value = tmp.PY;

                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), ProcedureName, parameters);
                }
                catch (SqlException err)
                {
                    throw new Exception("增加数据的时候发生错误：过程=Insert_CJ_Cars", err);
                }
                if (null != ds)
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first returned row becomes the key, for
                            // example "15" becomes 15.
                            tmp.CarID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                        }
                        // Edit then rewrites the row using the key just assigned. If the result
                        // table had no rows, the update uses the CarID the object already had.
                        CJ_CarsOP.Edit(tmp);
                    }
            }
        }
    }
}
