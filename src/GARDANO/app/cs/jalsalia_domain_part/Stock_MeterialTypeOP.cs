/*
 * Loads, caches and saves material-type records in Stock_MeterialType through Comm.DBHelper,
 * always on a connection built from Comm.Config.JALSALIAApplicationConnectString. Instance methods
 * work on the private list: both GetData overloads clear and refill it, AddNew and Remove keep it
 * in step with inserts and deletes, and UpdateAll writes changed items back. The static methods
 * call the stored procedures directly and never touch a list. Inserts take two steps: the first
 * cell the insert procedure returns becomes the ID, then Edit runs the update procedure with that
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Comm;

namespace JALSALIA.MeterialManage
{
	/// <summary>
	/// 物资类别
	/// </summary>
	public class Stock_MeterialTypeOP
	{
		//数据列表
		private List<Stock_MeterialType> list = new List<Stock_MeterialType>();
		/// <summary>
		/// Returns the live list itself, so callers who add or remove items change what UpdateAll
		/// will later save.
		/// </summary>
		public List<Stock_MeterialType> List
		{
			get { return list; }
		}
		/// <summary>
		/// 添加一个新的对象
		/// </summary>
		/// <param name="tmp">新对象</param>
		public void AddNew(Stock_MeterialType tmp)
		{
		    // Items not flagged as new are ignored entirely, with no list change and no database
		    // call.
		    if (tmp.IsNewData)
		    {
		        // The item joins the cache before the insert runs, so it stays in the list even if
		        // the insert throws.
		        if (!list.Contains(tmp)) list.Add(tmp);
		        string sp = "Insert_Stock_MeterialType";
		        DataSet ds;
		        try
		        {
		           ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp,

		                        new SqlParameter("@DEPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "DEPID", DataRowVersion.Current, tmp.DEPID),
		                        new SqlParameter("@TypeName", SqlDbType.VarChar, 200) { Value = tmp.TypeName },
		                        new SqlParameter("@Code", SqlDbType.VarChar, 50) { Value = tmp.Code },
		                        new SqlParameter("@Unit", SqlDbType.VarChar, 50) { Value = tmp.Unit },
		                        new SqlParameter("@LocalCode", SqlDbType.VarChar, 50) { Value = tmp.LocalCode },
		                        new SqlParameter("@Layer", SqlDbType.Int) { Value = tmp.Layer },
		                        new SqlParameter("@PY", SqlDbType.VarChar, 200) { Value = tmp.PY });
		        }
		        catch (System.Data.SqlClient.SqlException sqle)
		        {
		            // Only SqlException is wrapped with the procedure name; any other exception
		            // from DBHelper propagates unchanged.
		            throw new Exception("插入新数据时错误:过程" + sp, sqle);
		        }
		        if (null != ds)
		        {
		            if (ds.Tables.Count > 0)
		            {
		                if (ds.Tables[0].Rows.Count > 0)
		                {
		                    // The first column of the first row is taken as the new key; if the
		                    // returned table has no rows, ID keeps its previous value.
		                    tmp.ID = Decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
		                }
		                // Edit re-sends every field with the ID just read, after
		                // UpdateRedundanceData has run; this step is skipped when the procedure
		                // returns no table at all.
		                Edit(tmp);
		            }
		        }
		    }
		}
		/// <summary>
		/// 更新数据集中所有对象到数据库
		/// </summary>
		public void UpdateAll()
		{
			string sp = "";
			// Adding to list while it is being enumerated would throw; each item here already sits
			// in list, so AddNew's Contains check skips the Add.
			foreach (Stock_MeterialType tmp in list)
			{
				if (tmp.IsChange)
				{
					// Only items that are flagged new and have no positive ID are inserted; a new
					// item that already has an ID is updated instead.
					if (tmp.IsNewData && tmp.ID <= 0)
					{
						AddNew(tmp);
					}
					else
					{
					    // Runs before the parameters are built, so any fields it sets on tmp go
					    // into the update.
					    tmp.UpdateRedundanceData();
						 sp = "Update_Stock_MeterialType";
						try
						{
							Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp,

								new SqlParameter("@DEPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "DEPID", DataRowVersion.Current, tmp.DEPID),
								new SqlParameter("@TypeName", SqlDbType.VarChar, 200) { Value = tmp.TypeName },
								new SqlParameter("@Code", SqlDbType.VarChar, 50) { Value = tmp.Code },
								new SqlParameter("@Unit", SqlDbType.VarChar, 50) { Value = tmp.Unit },
								new SqlParameter("@LocalCode", SqlDbType.VarChar, 50) { Value = tmp.LocalCode },
								new SqlParameter("@Layer", SqlDbType.Int) { Value = tmp.Layer },
								new SqlParameter("@PY", SqlDbType.VarChar, 200) { Value = tmp.PY },
								new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, tmp.ID.ToString())
								);
						}
						catch (System.Data.SqlClient.SqlException sqle)
						{
							throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ID, sqle);
						}
					}
				}
			}
		}
		/// <summary>
		/// 从数据库中读取数据集, 条件是Where.
		/// </summary>
		/// <param name="Where">Where条件</param>
		/// <returns>数据集</returns>
		public List<Stock_MeterialType> GetData(string Where)
		{
			string sp = "";
			if(null != Where)
			{
				// Double quotes are stripped from Where and the result is trimmed; a null or blank
				// condition reads the whole table, otherwise it is appended after "where 1=1 and".
				if (Where.Replace("\"", "").Trim().Length > 0)
				{
					sp = "select * from Stock_MeterialType where 1=1 and " + Where.Replace("\"", "").Trim();
				}
				else
				{
					sp = "select * from Stock_MeterialType  ";
				}
			}
			else
			{
				sp = "select * from Stock_MeterialType  ";
			}
			DataSet ds;
			try
			{
				ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp);
			}
			catch(Exception ex)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sp,ex);
			}
			// The cache is cleared only after the read succeeds, so a failed query leaves the
			// previous contents in place.
			list.Clear();
			if(null != ds)
			{
				if(ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							// Each column goes through Comm.Config.NullProcess with its type name
							// before parsing; ID goes to the constructor and the other columns are
							// set as properties.
							Stock_MeterialType tmp = new Stock_MeterialType(Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ID"].ToString())));
							tmp.DEPID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["DEPID"].ToString()));
							tmp.TypeName = Comm.Config.NullProcess("string", dr["TypeName"].ToString());
							tmp.Code = Comm.Config.NullProcess("string", dr["Code"].ToString());
							tmp.Unit = Comm.Config.NullProcess("string", dr["Unit"].ToString());
							tmp.LocalCode = Comm.Config.NullProcess("string", dr["LocalCode"].ToString());
							tmp.Layer = int.Parse(Comm.Config.NullProcess("int", dr["Layer"].ToString()));
							tmp.PY = Comm.Config.NullProcess("string", dr["PY"].ToString());
							list.Add(tmp);
						}
					}
				}
			}
			// The returned list is the same instance as List, so the next GetData call overwrites
			// what the caller holds.
			return list;
		}
		/// <summary>
		/// 从数据库中读取数据集, 条件是Where和OrderBy，分页方式
		/// </summary>
		/// <param name="Where">Where条件</param>
		/// <param name="OrderBy">OrderBy条件</param>
		/// <param name="PageIndex">当前页码</param>
		/// <param name="PageSize">每页记录</param>
		/// <param name="TotalRecordCount">总记录数</param>
		/// <returns>数据集</returns>
		public List<Stock_MeterialType> GetData(string Where,string OrderBy,int PageSize,int PageIndex,ref int TotalRecordCount)
		{
			string sp = "";
			// sp holds only the ORDER BY clause for ROW_NUMBER at first; a null or blank OrderBy
			// falls back to ID.
			if(null != OrderBy)
			{
				if (OrderBy.Replace("\"", "").Trim().Length > 0)
				{
					sp = " Order by " + OrderBy.Replace("\"", "").Trim();
				}
				else
				{
					sp = " Order by ID  ";
				}
			}
			else
			{
				sp = " Order by ID  ";
			}
			string Where2 = "";
			string Where3 = "";
			// Where2 is the filter for the paged query, and Where3 is a separate count query over
			// the same filter.
			if(null != Where)
			{
				if (Where.Replace("\"", "").Trim().Length > 0)
				{
					Where2 = "  1=1 and " + Where.Replace("\"", "").Trim();
					Where3 = "select count(*) from Stock_MeterialType where 1=1 and " + Where.Replace("\"", "").Trim();
				}
				else
				{
					Where2 =" 1=1 ";
					Where3 = "select count(*) from Stock_MeterialType  ";
				}
			}
			else
			{
				Where2 = " 1=1 ";
				Where3 = "select count(*) from Stock_MeterialType  ";
			}
			DataSet ds;
			try
			{
				ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), Where3);
			}
			catch(Exception ex)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where3,ex);
			}
			if(null != ds)
			{
				if(ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						// If the count query returns no row, TotalRecordCount keeps the value the
						// caller passed in.
						TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
					}
				}
			}
			Decimal FirstIndex = 0;
			// A non-positive page size defaults to 10, and a non-positive page index defaults to
			// 1.
			if (PageSize <= 0) 
			{
				PageSize = 10;
			}
			if (PageIndex <= 0)
			{
				PageIndex = 1;
			}
			// A page past the end is moved to the last page. With 23 records, PageSize 10 and
			// PageIndex 5, 50 > 23 and 23 % 10 = 3, so PageIndex becomes 3 and FirstIndex becomes
			// 20.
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
			FirstIndex = (PageIndex - 1) * PageSize;
			// With zero records the step above sets PageIndex to 0, which makes FirstIndex -10;
			// resetting it to 0 makes the query ask for rows 1 to PageSize.
			if (FirstIndex < 0)
			{
				FirstIndex = 0;
			}
			// Rows are numbered by the ORDER BY, and the outer query keeps rows FirstIndex+1
			// through FirstIndex+PageSize, for example 21 to 30 on the third page of 10.
			sp = "select  * from (select *,(ROW_NUMBER() over (" + sp + ")) as RowNumber from Stock_MeterialType where " + Where2 + " ) a where a.RowNumber Between " + FirstIndex + "+1 and " + FirstIndex + " + " + PageSize + " order by  RowNumber  ";
			try
			{
				ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp);
			}
			catch(Exception ex)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sp,ex);
			}
			// The cache is refilled from the page rows the same way as in the unpaged overload.
			list.Clear();
			if(null != ds)
			{
				if(ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							Stock_MeterialType tmp = new Stock_MeterialType(Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ID"].ToString())));
							tmp.DEPID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["DEPID"].ToString()));
							tmp.TypeName = Comm.Config.NullProcess("string", dr["TypeName"].ToString());
							tmp.Code = Comm.Config.NullProcess("string", dr["Code"].ToString());
							tmp.Unit = Comm.Config.NullProcess("string", dr["Unit"].ToString());
							tmp.LocalCode = Comm.Config.NullProcess("string", dr["LocalCode"].ToString());
							tmp.Layer = int.Parse(Comm.Config.NullProcess("int", dr["Layer"].ToString()));
							tmp.PY = Comm.Config.NullProcess("string", dr["PY"].ToString());
							list.Add(tmp);
						}
					}
				}
			}
			return list;
		}
		/// <summary>
		/// 从数据集中移除一个对象
		/// </summary>
		/// <param name="tmp">对象</param>
		public void Remove(Stock_MeterialType tmp)
		{
			// The item leaves the list before the delete runs, so it is gone from the cache even
			// if the delete throws; items flagged new are only dropped from the list.
			list.Remove(tmp);
			if (!tmp.IsNewData)
			{
				string sp = "Delete_Stock_MeterialType";
				try
				{
					Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp,

							new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, tmp.ID));
				}
				catch (System.Data.SqlClient.SqlException sqle)
				{
					throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ID, sqle);
				}
			}
		}
		/// <summary>
		/// 打开数据集
		/// </summary>
		/// <param name="Where">Where条件</param>
		/// <returns>数据集</returns>
		public static DataSet Open(string Where)
		{
			string sp = "Select_Stock_MeterialType";
			DataSet ds;
			try
			{
				 ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp,

								new SqlParameter("@Where", SqlDbType.VarChar, 7000) { Value = Where });
				// The DataSet is returned only when it has at least one table, otherwise null;
				// Where reaches the procedure as a parameter rather than as SQL text built here.
				if(null != ds)
				{
					if(ds.Tables.Count>0)
					{
						return ds;
					}
				}
			}
			catch(System.Data.SqlClient.SqlException sqle)
			{
				throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where,sqle);
			}
			return null;
		}
		/// <summary>
		/// 从数据库中打开一个数据集,并返回List,条件是KeyID
		/// </summary>
		/// <param name="KeyID">KeyID</param>
		/// <returns>数据集</returns>
		public static Stock_MeterialType OpenOne(decimal KeyID)
		{
			string sp = "SelectOne_Stock_MeterialType";
			DataSet ds;
			try
			{
				 ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp,

							new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, KeyID));
			}
			catch(System.Data.SqlClient.SqlException sqle)
			{
				throw new Exception("打开一个数据时发生错误：ID:" + KeyID.ToString(),sqle);
			}
			// Builds a detached object from the first row only, or returns null when no row comes
			// back.
			if(null != ds)
			{
				if(ds.Tables.Count>0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						DataRow dr = ds.Tables[0].Rows[0];
						Stock_MeterialType tmp = new Stock_MeterialType(Decimal.Parse(Comm.Config.NullProcess("decimal", dr["ID"].ToString())));
						tmp.DEPID = Decimal.Parse(Comm.Config.NullProcess("decimal", dr["DEPID"].ToString()));
						tmp.TypeName = Comm.Config.NullProcess("string", dr["TypeName"].ToString());
						tmp.Code = Comm.Config.NullProcess("string", dr["Code"].ToString());
						tmp.Unit = Comm.Config.NullProcess("string", dr["Unit"].ToString());
						tmp.LocalCode = Comm.Config.NullProcess("string", dr["LocalCode"].ToString());
						tmp.Layer = int.Parse(Comm.Config.NullProcess("int", dr["Layer"].ToString()));
						tmp.PY = Comm.Config.NullProcess("string", dr["PY"].ToString());
						return tmp;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// 从数据集中删除一个数据
		/// </summary>
		/// <param name="KeyID">KeyID</param>
		public static void Del(decimal KeyID)
		{
			string sp = "Delete_Stock_MeterialType";
			try
			{
				// Deletes by key alone; no cached list is updated.
				Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp,

							new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, KeyID));

			}
			catch(System.Data.SqlClient.SqlException sqle)
			{
				throw new Exception("删除数据的时候发生SQL错误：ID:" + KeyID.ToString(),sqle);
			}
		}
		/// <summary>
		/// 从数据集中删除一个数据
		/// </summary>
		/// <param name="tmp">要删除的对象</param>
		public static void Del(Stock_MeterialType tmp)
		{
			// Only tmp.ID is used; tmp is not removed from any list.
			Del(tmp.ID);
		}
		/// <summary>
		/// 编辑一个数据
		/// </summary>
		/// <param name="tmp">修改以后的对象</param>
		public static void Edit(Stock_MeterialType tmp)
		{
			string sp = "Update_Stock_MeterialType";
			// A null argument does nothing and raises no error.
			if (tmp != null)
			{
				tmp.UpdateRedundanceData();
				try
				{
					Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp,

								new SqlParameter("@DEPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "DEPID", DataRowVersion.Current, tmp.DEPID),
								new SqlParameter("@TypeName", SqlDbType.VarChar, 200) { Value = tmp.TypeName },
								new SqlParameter("@Code", SqlDbType.VarChar, 50) { Value = tmp.Code },
								new SqlParameter("@Unit", SqlDbType.VarChar, 50) { Value = tmp.Unit },
								new SqlParameter("@LocalCode", SqlDbType.VarChar, 50) { Value = tmp.LocalCode },
								new SqlParameter("@Layer", SqlDbType.Int) { Value = tmp.Layer },
								new SqlParameter("@PY", SqlDbType.VarChar, 200) { Value = tmp.PY },
								new SqlParameter("@ID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "ID", DataRowVersion.Current, tmp.ID.ToString())
								);
				}
				catch(System.Data.SqlClient.SqlException sqle)
				{
					throw new Exception("更新数据的时候发生错误：ID:" + tmp.ID.ToString(),sqle);
				}
			}
		}
		/// <summary>
		/// 添加一个数据到数据集
		/// </summary>
		/// <param name="tmp">新对象 </param>
		public static void Add(Stock_MeterialType tmp)
		{
			string sp = "Insert_Stock_MeterialType";
			// Uses the same insert-then-Edit sequence as AddNew but without the list; objects not
			// flagged as new are ignored.
			if (tmp.IsNewData)
			{
				DataSet ds;
				try
				{
					ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sp,

								new SqlParameter("@DEPID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, 0, "DEPID", DataRowVersion.Current, tmp.DEPID),
								new SqlParameter("@TypeName", SqlDbType.VarChar, 200) { Value = tmp.TypeName },
								new SqlParameter("@Code", SqlDbType.VarChar, 50) { Value = tmp.Code },
								new SqlParameter("@Unit", SqlDbType.VarChar, 50) { Value = tmp.Unit },
								new SqlParameter("@LocalCode", SqlDbType.VarChar, 50) { Value = tmp.LocalCode },
								new SqlParameter("@Layer", SqlDbType.Int) { Value = tmp.Layer },
								new SqlParameter("@PY", SqlDbType.VarChar, 200) { Value = tmp.PY });
				}
				catch(System.Data.SqlClient.SqlException sqle)
				{
					throw new Exception("增加数据的时候发生错误：过程="+sp,sqle);
				}
				if(null != ds)
				{
					if(ds.Tables.Count > 0)
					{
						if (ds.Tables[0].Rows.Count > 0)
						{
							tmp.ID = Decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
						}
						Edit(tmp);
					}
				}
			}
		}
	}
}
