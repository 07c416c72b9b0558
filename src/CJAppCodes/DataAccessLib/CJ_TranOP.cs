/*
 * Reads and writes transport tracking records (CJ_Tran) through stored procedures and ad hoc SQL,
 * and keeps an in-memory list of them. The instance methods work on that shared list: GetData
 * clears and refills it, AddNew and Remove change it and the database together, and UpdateAll
 * writes back every changed item. The static methods do the same database work without touching
 * any list. Inserts run an update right after, so the redundant fields filled by
 * UpdateRedundanceData are stored too. SqlException is wrapped with a message that names the
 * procedure, key or condition.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Comm;
namespace ZENRERIX
{
    /// <summary>
    ///数据访问管理 - 运输追踪
    /// </summary>
    public class CJ_TranOP
    {
        public CJ_TranOP() { }

        /// <summary>
        /// 数据访问列表 - 运输追踪
        /// </summary>
        private List<CJ_Tran> list = new List<CJ_Tran>();
        /// <summary>
        /// Returns the same list instance the methods fill, so a reference taken before GetData
        /// sees the cleared and refilled contents afterwards.
        /// </summary>
        public List<CJ_Tran> List { get { return list; } }
		#region 对象操作
        /// <summary>
        /// 把对象加入集合中
        /// </summary>
		/// <param name="tmp">运输追踪</param>
        public void AddNew(CJ_Tran tmp)
        {
			// Items that are not new are ignored here and are neither added to the list nor
			// inserted.
			if(tmp.IsNewData)
			{
	            //把对象存放到数据列表中
    	        if (!list.Contains(tmp)) list.Add(tmp);
		
				// The insert procedure is expected to return the new key in the first cell of its
				// first result row.
				string procName = "Insert_CJ_Tran";
                //设置参数数组
                SqlParameter[] prams = {					
                    new SqlParameter("@DCID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "DCID", DataRowVersion.Current, 0) { Value = tmp.DCID },					
                    new SqlParameter("@RegDate", SqlDbType.DateTime) { Value = tmp.RegDate },					
                    new SqlParameter("@Member", SqlDbType.VarChar, 200) { Value = tmp.Member },					
                    new SqlParameter("@Info", SqlDbType.VarChar, 200) { Value = tmp.Info },					
                    new SqlParameter("@Pos", SqlDbType.VarChar, 200) { Value = tmp.Pos },					
                    new SqlParameter("@Other", SqlDbType.VarChar, 200) { Value = tmp.Other }					
                };

                try
                {
                    DataSet ds;
                    //调用数据库访问方法
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
					//把返回的自动编号赋值给对象
					if(null != ds)
					{
						if(ds.Tables.Count > 0)
						{
							if(ds.Tables[0].Rows.Count > 0)
							{
								// The key is read as text and parsed, so a non-numeric first cell
								// throws FormatException, which the SqlException handler does not
								// catch.
								tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
							}
					//修改该数据，目的是更新其它外键对应的表的冗余数据
					Edit(tmp);
						}
					}					
                }
                catch (SqlException ex)
                {
                    // Only SqlException is wrapped; the list already contains the item at this
                    // point, so a failed insert leaves it in the list.
                    throw new Exception("插入新数据时错误:过程" + procName, ex);
                }

            }
        }
        /// <summary>
        /// 更新数据列表
        /// </summary>
        public void UpdateAll()
        {
            // Walks every item in the list; AddNew does not add a second copy because the item is
            // already contained.
            foreach (CJ_Tran tmp in list)
            {
                if (tmp.IsChange)
                {
					// An item flagged as new that already has a positive ItemID is sent down the
					// update path instead of being inserted again.
					if(tmp.IsNewData && tmp.ItemID <= 0)
					{
						AddNew(tmp);
					}
					else
					{						
					
						//首先给对象中的外键对应的属性赋值，用以更新冗余数据
						 tmp.UpdateRedundanceData();

                // Redundant fields are refreshed before the parameter array is built so the update
                // stores the current values.
                string procName = "Update_CJ_Tran";  
                //设定参数
                        SqlParameter[] prams = {					
                            new SqlParameter("@DCID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "DCID", DataRowVersion.Current, 0) { Value = tmp.DCID },					
                            new SqlParameter("@RegDate", SqlDbType.DateTime) { Value = tmp.RegDate },					
                            new SqlParameter("@Member", SqlDbType.VarChar, 200) { Value = tmp.Member },					
                            new SqlParameter("@Info", SqlDbType.VarChar, 200) { Value = tmp.Info },					
                            new SqlParameter("@Pos", SqlDbType.VarChar, 200) { Value = tmp.Pos },					
                            new SqlParameter("@Other", SqlDbType.VarChar, 200) { Value = tmp.Other },					
                            new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ItemID", DataRowVersion.Current, 0) { Value = tmp.ItemID.ToString() }					
                            };
                        try
                        {
                    //执行数据库更新
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
                        }
                        catch (SqlException ex)
                        {
                            // The exception stops the loop, so items after the failing one are not
                            // written.
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ItemID, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 读取数据列表
        /// </summary>
        /// <param name="Where">条件,如:Price > 0 and Price < 20 </param>
        /// <returns>运输追踪列表</returns>
        public List<CJ_Tran> GetData(string Where)
        {
            //定义过程
            string procName = "Select_CJ_Tran";

            // The condition text is passed as one VarChar parameter of up to 7000 characters and
            // handed to the procedure as is.
            SqlParameter[] prams = {					
            new SqlParameter("@Where", SqlDbType.VarChar, 7000) { Value = Where }					
            };

             try
            {
                DataSet ds;
                  //调用数据库方法，产生数据集
                 ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
                //首先建立数据对象列表
                //目的在于：如果列表中原来有对象，检索以后就会清除原来的对象
                list.Clear();
                //判断数据集中的表数
                    if (null != ds)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            //定义行对象
                            DataRowCollection drc =ds.Tables[0].Rows;
                            // Every row becomes a new CJ_Tran built with the row's ItemID;
                            // Config.NullProcess turns each column's text into a value the parse
                            // below can read, chosen by the type name given.
                            foreach (DataRow r in drc)
                            {
					//由行对象中的值创建新对象
                        CJ_Tran tmp = new CJ_Tran(decimal.Parse(Config.NullProcess("decimal", r[ "ItemID"].ToString())));                     					
						tmp.DCID = decimal.Parse(Config.NullProcess("decimal", r[ "DCID"].ToString()));
						
						tmp.RegDate = DateTime.Parse(Config.NullProcess("DateTime", r[ "RegDate"].ToString()));
						
						tmp.Member = Config.NullProcess("string", r[ "Member"].ToString());
						
						tmp.Info = Config.NullProcess("string", r[ "Info"].ToString());
						
						tmp.Pos = Config.NullProcess("string", r[ "Pos"].ToString());
						
						tmp.Other = Config.NullProcess("string", r[ "Other"].ToString());
						

                        list.Add(tmp);
                            }
                        }
                    }
            }
            catch (SqlException ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, ex);

            }
            // Returns the shared list itself, not a copy.
            return list;
        }

        /// <summary>
        /// 分页读取数据列表
        /// </summary>
        /// <param name="Where">条件</param>
        /// <param name="PageSize">页大小</param>
        /// <param name="PageIndex">页码</param>
		/// <param name="OrderBy">条件，利用扩展排序条件</param>
		/// <param name="TotalRecordCount">返回总记录数</param>
		/// <returns>运输追踪列表</returns>
        public List<CJ_Tran> GetData(string Where,string OrderBy, int PageSize, int PageIndex,ref int TotalRecordCount)
        {
			//构造排序条件，如果没有就用id号来排序
			string OrderStr = "";
			// Double quotes are stripped from the sort text; a null or blank value falls back to
			// sorting by ItemID.
			if(null != OrderBy)
			{
				if(OrderBy.Replace("\"","").Trim().Length > 0)
				{
					OrderStr = " Order by " + OrderBy.Replace("\"","").Trim();
				}
				else
				{
					OrderStr = " Order by ItemID  ";
				}
			}
			else
			{
					OrderStr = " Order by ItemID  ";
			}
			
			//构造sql语句，语句分2个部分
			//第一部分为选择数据的部分，根据是否有Where条件，构造select的Where
			string StrWhere = "";
			//第二部分为计算数据集中的总记录数的部分，根据是否有Where条件，构造 select count(*) 的Where
			string StrCount = "";
			// Quotes are stripped from the condition as well; a non-blank condition is prefixed
			// with "1=1 and" so it can follow another clause, and the same text feeds both the
			// count query and the page query.
			if(null != Where)
			{
				if(Where.Replace("\"","").Trim().Length > 0)
				{
					StrWhere = "  1=1 and " + Where.Replace("\"","").Trim();
					StrCount = "select count(*) from CJ_Tran where 1=1 and " + Where.Replace("\"","").Trim();
				}
				else
				{
					StrWhere="";
					StrCount = "select count(*) from CJ_Tran  ";
				}
			}
			else
			{
					StrWhere="";
					StrCount = "select count(*) from CJ_Tran  ";
			}
			
			//根据where条件产生数据集
			//如果出错可以观察where
			DataSet ds;
			 try
            {                
                 // The total count is read first because the page index is clamped against it
                 // below.
                 ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.ConnectString), StrCount);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + StrCount,ex);
			}
                //根据dataset的表数决定是否进行处理
                    if (null != ds)
                    {
                        if (ds.Tables.Count > 0)
                        {
							if(ds.Tables[0].Rows.Count > 0)
							{
								// TotalRecordCount is only set when a row comes back; otherwise it
								// keeps the value the caller passed in.
								TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
							}
						}
					}
			
			decimal BeginIndex = 0;
			//判断页大小和页码
			if(PageSize <= 0)
				PageSize = 10;
			if(PageIndex <= 0)
				PageIndex = 1;
			// A page past the end is moved to the last page. Example: 25 records, PageSize 10,
			// PageIndex 5 gives 50 > 25, 25 % 10 = 5, so PageIndex becomes 25 / 10 + 1 = 3 and
			// BeginIndex becomes 20.
			if(PageIndex * PageSize > TotalRecordCount)
			{
				if(TotalRecordCount % PageSize == 0)
					PageIndex = TotalRecordCount / PageSize;
				else
					PageIndex =TotalRecordCount / PageSize + 1;
			}
			
			// With zero records, PageIndex is clamped to 0 above, so this gives -PageSize; the
			// check below raises it back to 0.
			BeginIndex = (PageIndex - 1) * PageSize;
			if(BeginIndex < 0)
				BeginIndex = 0;
			
			
			//构造sql语句，语句分2个部分
			//第一部分：
			//select top 第一部分
			//获得返回的页大小记录数
			//
			//第二部分
			//ItemID not in (select top 第二部分
			//排除 (pageIndex-1)*pagesize 范围内的记录
			//如果指定了排序条件，在上面加上排序条件
			//加where条件，用于控制从某个范围内读取数据
			string SQLStr="";
			if(StrWhere.Length == 0)
				{
                // The page is taken by skipping the first BeginIndex ItemIDs in sort order and
                // taking PageSize rows from the rest, with the same sort order used for both
                // parts.
                SQLStr = "select top " + PageSize + " * from CJ_Tran where ItemID not in (select top " + BeginIndex + " ItemID from CJ_Tran " + OrderStr + " )  " + OrderStr + " ";
				
				}
			else
				{
                    // The condition is applied both inside the skipped-ID subquery and to the
                    // outer query, so both parts count only matching rows.
                    SQLStr = "select top " + PageSize + " * from CJ_Tran where ItemID not in (select top " + BeginIndex + " ItemID from CJ_Tran where " + StrWhere + OrderStr + " ) and (" + StrWhere + ")" + OrderStr + " ";
				}

			             try
            {
                    //调用数据库方法，产生数据集
                    ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.ConnectString), SQLStr);
            }
            catch (Exception ex)
            {
                // Any exception is wrapped here, not only SqlException, and the message carries
                // the full SQL text.
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + SQLStr, ex);

            }
                //首先建立数据对象列表
                //目的在于：如果列表中原来有对象，检索以后就会清除原来的对象
                list.Clear();
                //判断数据集中的表数
                if (null != ds)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                            //定义行对象
							DataTable dt = ds.Tables[0];
                            DataRowCollection drc = ds.Tables[0].Rows;
                            // Rows are mapped the same way as in the unpaged GetData.
                            foreach (DataRow r in drc)
                            {
                     
						//由行对象中的值创建新对象
                            CJ_Tran tmp = new CJ_Tran(decimal.Parse(Config.NullProcess("decimal", r["ItemID"].ToString())));                     
						
						tmp.DCID = decimal.Parse(Config.NullProcess("decimal", r[ "DCID"].ToString()));
						
						tmp.RegDate = DateTime.Parse(Config.NullProcess("DateTime", r[ "RegDate"].ToString()));
						
						tmp.Member = Config.NullProcess("string", r[ "Member"].ToString());
						
						tmp.Info = Config.NullProcess("string", r[ "Info"].ToString());
						
						tmp.Pos = Config.NullProcess("string", r[ "Pos"].ToString());
						
						tmp.Other = Config.NullProcess("string", r[ "Other"].ToString());
						
                        list.Add(tmp);
                            }
                        }
                    }
                }
            return list;
        }		


        /// <summary>
        /// 删除一个对象
        /// </summary>
        /// <param name="tmp">运输追踪</param>
        public void Remove(CJ_Tran tmp)
        {
            // The item leaves the list in every case, but the database row is deleted only for
            // items that are not new.
            list.Remove(tmp);
            if (!tmp.IsNewData)
            {

                string procName = "Delete_CJ_Tran";  
                //设定参数
                    SqlParameter[] prams = {					
                            new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ItemID", DataRowVersion.Current, 0) { Value = tmp.ItemID }					
                };

                try
                {
                    //执行数据库更新
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
                }
                catch (SqlException ex)
                {
                    // The item has already left the list, so a failed delete leaves the database
                    // row without a list entry.
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID, ex);
                }

            }
            
        }

		#endregion
        #region 静态方法
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="Where">条件</param>
        /// <returns>
        /// "ItemID"	自动编号
        /// "DCID"	
        /// "RegDate"	
        /// "Member"	
        /// "Info"	
        /// "Pos"	
        /// "Other"	
        /// </returns>
        public static DataSet Open(string Where)
        {
            //定义过程
            string procName = "Select_CJ_Tran";
            //定义参数
            SqlParameter[] prams = {					
            new SqlParameter("@Where", SqlDbType.VarChar, 7000) { Value = Where }					
            };

            // Returns the raw DataSet with the columns named in the summary; it is returned only
            // when at least one table came back.
            try
            {
                DataSet ds;
                    //获取数据集
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
                    if (null != ds)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            return ds;
                        }
                    }
                
            }
            catch (SqlException ex)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);

            }
            // Null means the procedure returned no DataSet or one with no tables.
            return null;
        }

        /// <summary>
        /// 根据唯一编号打开一个数据对象
        /// </summary>
        public static CJ_Tran OpenOne(decimal KeyID)
        {
            //定义过程
            string procName = "SelectOne_CJ_Tran";
            //定义参数
            SqlParameter[] prams = {					
            new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ItemID", DataRowVersion.Current, 0) { Value = KeyID }					
            };

            // Only the first row is used; null is returned when no row matches KeyID.
            try
            {
                DataSet ds;
                                  //获取数据集
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
                    if (null != ds)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                DataRow r = ds.Tables[0].Rows[0];

                                // The record is built by an object initializer, so the constructor
                                // gets ItemID and the other fields are set from the same row.
                                return new CJ_Tran(decimal.Parse(Config.NullProcess("decimal", r["ItemID"].ToString())))
                                {                                    
									DCID = decimal.Parse(Config.NullProcess("decimal", r[ "DCID"].ToString())),									
									 RegDate = DateTime.Parse(Config.NullProcess("DateTime", r[ "RegDate"].ToString())),									
									Member = Config.NullProcess("string", r[ "Member"].ToString()),									
									Info = Config.NullProcess("string", r[ "Info"].ToString()),									
									Pos = Config.NullProcess("string", r[ "Pos"].ToString()),									
									Other = Config.NullProcess("string", r[ "Other"].ToString())									
                                };
                            }
                        }
                    }
                
            }
            catch (SqlException ex)
            {
                throw new Exception("打开一个数据时发生错误：ItemID:" + KeyID.ToString(), ex);

            }
            return null;
        }


        /// <summary>
        ///删除数据
        /// </summary>
        public static void Del(decimal KeyID)
        {

            //定义删除过程
            string procName = "Delete_CJ_Tran";
            //定义参数
            SqlParameter[] prams = {					
                new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ItemID", DataRowVersion.Current, 0) { Value = KeyID }					
            };

            // The record and the car it belongs to are read before the delete so the log text can
            // still describe them; KeyID must match an existing record, because OpenOne returns
            // null otherwise and the next lines read its fields.
            try
            {
                //构造日志信息
                CJ_Tran tmp = OpenOne(KeyID);
                // DCID links the tracking record to a CJ_DefineCar whose contract code, plate and
                // driver name go into the log message.
                CJ_DefineCar smpun = CJ_DefineCarOP.OpenOne(tmp.DCID);
                // The date is formatted with the short date pattern "d" of the current culture.
                string strInfo = "成功删除了运输[合同:" + smpun.HTCode + "  车辆:" + smpun.R_CarCard + "  驾驶员:" + smpun.R_PilotName +
                    "]的追踪数据:位置[" + tmp.Pos + "] 信息[" + tmp.Other + "] 日期[" + tmp.RegDate.ToString("d") + "]"; 
                    //执行删除
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
                    //写入日志
                    CJ_Log.Add(LogType.车辆追踪, strInfo);
                    
             }
            catch (SqlException ex)
            {
                // Only SqlException is wrapped, so errors from building the log message or writing
                // the log pass through unchanged.
                throw new Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID.ToString(), ex);

            }
        }

        /// <summary>
        ///删除数据
        /// </summary>
        public static void Del(CJ_Tran tmp)
        {
            // Only the key is used; the object's other fields are reloaded from the database for
            // the log message.
            Del(tmp.ItemID);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
		/// <param name="tmp">运输追踪</param>
        public static void Edit(CJ_Tran tmp)
        {			
			//首先更新对象中的外键对应的属性，用以更新冗余数据
			tmp.UpdateRedundanceData();
			
            //定义过程

			string procName = "Update_CJ_Tran";
            // When this check runs, tmp has already had UpdateRedundanceData called on it above.
            if (tmp != null)
            {
                //定义参数
                SqlParameter[] prams = {					
                    new SqlParameter("@DCID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "DCID", DataRowVersion.Current, 0) { Value = tmp.DCID },					
                    new SqlParameter("@RegDate", SqlDbType.DateTime) { Value = tmp.RegDate },					
                    new SqlParameter("@Member", SqlDbType.VarChar, 200) { Value = tmp.Member },					
                    new SqlParameter("@Info", SqlDbType.VarChar, 200) { Value = tmp.Info },					
                    new SqlParameter("@Pos", SqlDbType.VarChar, 200) { Value = tmp.Pos },					
                    new SqlParameter("@Other", SqlDbType.VarChar, 200) { Value = tmp.Other },					
                    new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ItemID", DataRowVersion.Current, 0) { Value = tmp.ItemID.ToString() }					
                    };

                // The update procedure is looked up by ItemID, so ItemID must already hold the
                // stored key.
                try
                {
                    //执行数据的修改
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
                }
                catch (SqlException ex)
                {
                    throw new Exception("更新数据的时候发生错误：ItemID:" + tmp.ItemID.ToString(), ex);

                }
            }
        }
		
        /// <summary>
        /// 增加数据
        /// </summary>
		/// <param name="tmp">运输追踪</param>
        public static void Add(CJ_Tran tmp)
        {
			// Same insert as AddNew but without any list: the new key is written back into tmp and
			// Edit then stores the redundant fields.
			string procName = "Insert_CJ_Tran";
			if(tmp.IsNewData)
			{
                //定义参数
                SqlParameter[] prams = {					
                           new SqlParameter("@DCID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "DCID", DataRowVersion.Current, 0) { Value = tmp.DCID },					
                           new SqlParameter("@RegDate", SqlDbType.DateTime) { Value = tmp.RegDate },					
                           new SqlParameter("@Member", SqlDbType.VarChar, 200) { Value = tmp.Member },					
                           new SqlParameter("@Info", SqlDbType.VarChar, 200) { Value = tmp.Info },					
                           new SqlParameter("@Pos", SqlDbType.VarChar, 200) { Value = tmp.Pos },					
                           new SqlParameter("@Other", SqlDbType.VarChar, 200) { Value = tmp.Other }					
                    };
					
				
				 // Items not flagged as new are skipped silently, with no insert and no error.
				 try
                {
                    DataSet ds;
                     //执行增加过程并返回编号
                     ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.ConnectString), procName, prams);
					//把返回的记录编号赋值给对象
					if(null != ds)
					{
						if(ds.Tables.Count > 0)
						{
							if(ds.Tables[0].Rows.Count > 0)
							{
								// A non-numeric first cell throws FormatException here, which the
								// handler below does not wrap.
								tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
							}
					//修改该数据，目的是更新其它外键对应的表的冗余数据
					Edit(tmp);
						}
					}
                }                
                catch (SqlException ex)
                {
                    // The message names the procedure but not the item, because a new item has no
                    // key yet.
                    throw new Exception("增加数据的时候发生错误：过程=" + procName, ex);

                }


			}
        }
        #endregion
    }
}
