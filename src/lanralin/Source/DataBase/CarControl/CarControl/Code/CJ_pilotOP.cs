/*
 * Keeps a list of CJ_pilot objects and moves them to and from the CJ_pilot table. Inserts,
 * updates, deletes and filtered reads go through the stored procedures Insert_, Update_, Delete_,
 * Select_ and SelectOne_CJ_pilot, each given a parameter array built field by field, while the
 * paged read builds its SQL text directly. The instance methods work on the shared list: the
 * GetData overloads clear and refill it, AddNew appends to it, Remove drops from it and UpdateAll
 * writes its changed members. The static methods act on single records and never touch a list.
 * Each insert is followed by Edit on the same object, so the key read back from the insert result
 * is then used to write the full record.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ZENRERIX
{
    public class CJ_pilotOP{
        
        /// <summary>
        /// Shared working set for every instance method. The List property hands out this same
        /// instance, so a caller holding it sees later clears and refills.
        /// </summary>
        private List<CJ_pilot> list = new List<CJ_pilot>();
        public List<CJ_pilot> List { get { return list; } }
        /// <summary>
        ///  提交新增的数据到数据库
        /// </summary>
        /// <param name="tmp"></param>
        public void AddNew(CJ_pilot tmp)
        {
            // Objects not flagged as new are ignored here: nothing is added to the list and
            // nothing is written.
            if (tmp.IsNewData)
            {
                // The object joins the list before the insert runs, so if the procedure throws it
                // stays in the list with its key unchanged.
                list.Add(tmp);
                string sql = "Insert_CJ_pilot";
                DataSet dataset = null;
                // Nine inputs, with the same names, types and sizes as the first nine that
                // Update_CJ_pilot receives; PilotID is not sent because it is read back from the
                // insert result below.
                System.Data.SqlClient.SqlParameter[] arrPar = new System.Data.SqlClient.SqlParameter[9];
				arrPar[0]=new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar,100);
				arrPar[0].Value=tmp.Name;
				arrPar[1]=new System.Data.SqlClient.SqlParameter("@DrivingLicence",System.Data.SqlDbType.VarChar,100);
				arrPar[1].Value=tmp.DrivingLicence;
				arrPar[2]=new System.Data.SqlClient.SqlParameter("@LinkInfo",System.Data.SqlDbType.VarChar,100);
				arrPar[2].Value=tmp.LinkInfo;
				arrPar[3]=new System.Data.SqlClient.SqlParameter("@IdentityCard",System.Data.SqlDbType.VarChar,100);
				arrPar[3].Value=tmp.IdentityCard;
				arrPar[4]=new System.Data.SqlClient.SqlParameter("@Address",System.Data.SqlDbType.VarChar,100);
				arrPar[4].Value=tmp.Address;
				// This SqlParameter overload declares precision 18 and scale 0, so CarID is sent
				// as a whole-number decimal; the source column name and row version only matter
				// when the parameter is used by a data adapter.
				arrPar[5]=new System.Data.SqlClient.SqlParameter("@CarID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "CarID", System.Data.DataRowVersion.Current,0);
				arrPar[5].Value=tmp.CarID;
				arrPar[6]=new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,100);
				arrPar[6].Value=tmp.PY;
				arrPar[7]=new System.Data.SqlClient.SqlParameter("@R_CarCard",System.Data.SqlDbType.VarChar,300);
				arrPar[7].Value=tmp.R_CarCard;
				arrPar[8]=new System.Data.SqlClient.SqlParameter("@R_Owners",System.Data.SqlDbType.VarChar,300);
				arrPar[8].Value=tmp.R_Owners;
            	try
            	{
                	dataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
            	}
            	catch (	System.Data.SqlClient.SqlException err)
            	{
                	throw (new Exception("插入新数据时错误:过程" + sql, err));
            	}
            	if (null != dataset)
            	{
                	if (dataset.Tables.Count > 0)
                	{
                    	if (dataset.Tables[0].Rows.Count > 0)
                    	{
                        	// The first cell of the first row of the insert result becomes the new
                        	// key: a cell "42" sets PilotID to 42. If the table has no rows,
                        	// PilotID keeps its old value.
                        	tmp.PilotID = decimal.Parse(dataset.Tables[0].Rows[0][0].ToString());
                    	}
						// Edit runs whenever at least one table came back, even one with no rows.
						// It calls UpdateRedundanceData and sends every field together with the
						// key.
						Edit(tmp);
                	}
            	}
            }
        }
        /// <summary>
        ///  提交列表数据到数据库
        /// </summary>
        public void UpdateAll()
        {
            string sql = "";
            System.Data.SqlClient.SqlParameter[] arrPar;
            CJ_pilot tmp;
            foreach (CJ_pilot tmp2 in list)
            {
                tmp = (CJ_pilot)tmp2;
                // Only objects reporting IsChange are written; unchanged ones cost no database
                // call.
                if(tmp.IsChange)
                {
					// A changed object that is still new and has no positive key is inserted
					// through the static Add instead, and continue skips the update. Add itself
					// follows the insert with Edit.
					if(tmp.IsNewData && tmp.PilotID <= 0)
					{
						Add(tmp);
						continue;
					}
					// Runs before the parameters are read, so whatever it sets on the object is
					// part of this update.
					tmp.UpdateRedundanceData();
					sql = "Update_CJ_pilot";
                    arrPar= new System.Data.SqlClient.SqlParameter[10];
					arrPar[0]=new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar,100);
					arrPar[0].Value=tmp.Name;
					arrPar[1]=new System.Data.SqlClient.SqlParameter("@DrivingLicence",System.Data.SqlDbType.VarChar,100);
					arrPar[1].Value=tmp.DrivingLicence;
					arrPar[2]=new System.Data.SqlClient.SqlParameter("@LinkInfo",System.Data.SqlDbType.VarChar,100);
					arrPar[2].Value=tmp.LinkInfo;
					arrPar[3]=new System.Data.SqlClient.SqlParameter("@IdentityCard",System.Data.SqlDbType.VarChar,100);
					arrPar[3].Value=tmp.IdentityCard;
					arrPar[4]=new System.Data.SqlClient.SqlParameter("@Address",System.Data.SqlDbType.VarChar,100);
					arrPar[4].Value=tmp.Address;
					arrPar[5]=new System.Data.SqlClient.SqlParameter("@CarID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "CarID", System.Data.DataRowVersion.Current,0);
					arrPar[5].Value=tmp.CarID;
					arrPar[6]=new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,100);
					arrPar[6].Value=tmp.PY;
					arrPar[7]=new System.Data.SqlClient.SqlParameter("@R_CarCard",System.Data.SqlDbType.VarChar,300);
					arrPar[7].Value=tmp.R_CarCard;
					arrPar[8]=new System.Data.SqlClient.SqlParameter("@R_Owners",System.Data.SqlDbType.VarChar,300);
					arrPar[8].Value=tmp.R_Owners;
					// @PilotID is the tenth parameter and picks the row to update. Its value is
					// passed as text, for example "42", and SqlClient converts it to the declared
					// Decimal type when the command runs.
					arrPar[9]=new System.Data.SqlClient.SqlParameter("@PilotID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "PilotID", System.Data.DataRowVersion.Current,0);
					arrPar[9].Value=tmp.PilotID.ToString();
                	try
                	{
                    	// The result is discarded. An error ends the loop, so objects earlier in
                    	// the list stay written and later ones are not written at all.
                    	Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
                	}
                	catch (System.Data.SqlClient.SqlException err)
                	{
                    	throw (new Exception("更新数据时发生SQL错误:数据ID=" + tmp.PilotID, err));
                	}
                }
			}
        }
        /// <summary>
        /// 读取符合where条件的数据列表
        /// </summary>
        /// <param name="Where"></param>
        /// <returns>符合列表</returns>
        public List<ZENRERIX.CJ_pilot> GetData(string Where)
        {
            // The filter text goes to Select_CJ_pilot as a single VarChar(7000) parameter; how it
            // is applied is up to the procedure.
            string sql = "Select_CJ_pilot";
            DataSet dataset = null;
            System.Data.SqlClient.SqlParameter[] arrPar = new System.Data.SqlClient.SqlParameter[1];
            arrPar[0] = new System.Data.SqlClient.SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000);
            arrPar[0].Value = Where;
            try
            {
                dataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + Where, err));
            }
            // The list is cleared only after the call returns, so a failed read keeps the previous
            // contents; an empty or missing result leaves the list empty.
            list.Clear();
            if (null != dataset)
            {
                if (dataset.Tables.Count > 0)
                {
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
						DataTable table = dataset.Tables[0];
						foreach (DataRow row in table.Rows)
						{
							// Each column's text passes through Comm.Config.NullProcess with a
							// type tag first. Decimal columns are then parsed, and a
							// FormatException from decimal.Parse is not wrapped like the SQL
							// errors.
							var item = new CJ_pilot(decimal.Parse(Comm.Config.NullProcess("decimal", row["PilotID"].ToString())));
							item.Name = Comm.Config.NullProcess("string", row["Name"].ToString());
							item.DrivingLicence = Comm.Config.NullProcess("string", row["DrivingLicence"].ToString());
							item.LinkInfo = Comm.Config.NullProcess("string", row["LinkInfo"].ToString());
							item.IdentityCard = Comm.Config.NullProcess("string", row["IdentityCard"].ToString());
							item.Address = Comm.Config.NullProcess("string", row["Address"].ToString());
							item.CarID = decimal.Parse(Comm.Config.NullProcess("decimal", row["CarID"].ToString()));
							item.PY = Comm.Config.NullProcess("string", row["PY"].ToString());
							item.R_CarCard = Comm.Config.NullProcess("string", row["R_CarCard"].ToString());
							item.R_Owners = Comm.Config.NullProcess("string", row["R_Owners"].ToString());
							list.Add(item);
						}
                    }
                }
            }
            // Returns the shared list itself, not a copy.
            return list;
        }
        /// <summary>
        /// 读取满足Where条件的表Pilot的内容按照PilotID升序排序
        /// </summary>
        /// <param name="PageSize">页面容量</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="Where">Where条件</param>
        /// <param name="OrderBy">OrderBy</param>
        /// <param name="TotalRecordCount">总记录数</param>
        /// <returns>列表</returns>
        public List<CJ_pilot> GetData(string Where, string OrderBy, int PageSize, int PageIndex,ref int TotalRecordCount)
        {
            // Double quotes are stripped and whitespace trimmed from OrderBy. If nothing is left,
            // or it is null, sorting falls back to PilotID ascending. The same clause is used in
            // both the inner and the outer query below.
            string orderBy = "";
            if (null != OrderBy)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    orderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    orderBy = " Order by PilotID  ";
                }
            }
            else
            {
                orderBy = " Order by PilotID  ";
            }
            string sqlWhere;
            string returnSql;
            // The filter gets the same quote stripping and trimming. A non-empty one is prefixed
            // with "1=1 and" and also narrows the count query; an empty or null one makes the
            // query count the whole table.
            if (null != Where)
            {
				if (Where.Replace("\"", "").Trim().Length > 0)
				{
					sqlWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
					returnSql = "select count(*) from CJ_pilot where 1=1 and " + Where.Replace("\"", "").Trim();
				}
				else
				{
					sqlWhere = "";
					returnSql = "select count(*) from CJ_pilot  ";
				}
            }
            else
            {
               	sqlWhere = "";
			    returnSql = "select count(*) from CJ_pilot  ";
            }
            DataSet dataset = null;
            try
            {
                // The count runs first. TotalRecordCount is only assigned when a row comes back;
                // otherwise it keeps the value the caller passed in.
                dataset = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), returnSql);
            }
            catch (Exception err)
            {
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + returnSql, err));
            }
            if (null != dataset)
            {
                if (dataset.Tables.Count > 0)
                {
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        TotalRecordCount = int.Parse(dataset.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal PageCount = 0;
            // A non-positive page size defaults to 10 and a non-positive page index to 1.
            if (PageSize <= 0)
                PageSize = 10;
            if (PageIndex <= 0)
                PageIndex = 1;
            // A page past the end is pulled back to the last page. With 25 records, PageSize 10
            // and PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex = 2 + 1 = 3. With exactly 30
            // records, 30 % 10 = 0 and PageIndex = 3. With 0 records, PageIndex becomes 0.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                if (TotalRecordCount % PageSize == 0)
                    PageIndex = TotalRecordCount / PageSize;
                else
                    PageIndex = TotalRecordCount / PageSize + 1;
            }
            // Despite its name this is the number of rows to skip, not a page count: PageIndex 3
            // with PageSize 10 gives 20. The zero-record case gives (0 - 1) * 10 = -10, which the
            // next check clamps to 0.
            PageCount = (PageIndex - 1) * PageSize;
            if (PageCount < 0)
                PageCount = 0;
			// Paging uses TOP and NOT IN. The inner query takes the first PageCount ids in the
			// chosen order, and the outer one takes the next PageSize rows not among them, in the
			// same order. With PageSize 10 and PageCount 20 this gives "select top 10 * from
			// CJ_pilot where PilotID not in (select top 20 PilotID from CJ_pilot Order by PilotID)
			// Order by PilotID".
			if(sqlWhere.Length==0)
			{
				sqlWhere = "select top "+PageSize+" * from CJ_pilot where PilotID not in (select top " + PageCount + " PilotID from CJ_pilot "+orderBy+" )  " + orderBy+" ";
			}
			else
			{
				// Here sqlWhere still holds "  1=1 and ...", so the inner query reads "where 1=1
				// and ...". The outer query repeats the same text in parentheses, so the skipped
				// ids and the returned rows come from the same filtered set. The variable is then
				// reused for the whole statement.
				sqlWhere = "select top "+PageSize+" * from CJ_pilot where PilotID not in (select top " + PageCount + " PilotID from CJ_pilot where "+sqlWhere+orderBy+" ) and (" +sqlWhere+")"+orderBy+" ";
			}
            try
            {
                dataset = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sqlWhere);
            }
            catch (Exception err)
            {
                throw (new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlWhere, err));
            }
            // As in the other overload, the list is replaced only after the page query returns.
            list.Clear();
            if (null != dataset)
            {
                if (dataset.Tables.Count > 0)
                {
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
						DataTable table = dataset.Tables[0];
						foreach (DataRow row in table.Rows)
						{
							var item = new CJ_pilot(decimal.Parse(Comm.Config.NullProcess("decimal", row["PilotID"].ToString())));
							item.Name = Comm.Config.NullProcess("string", row["Name"].ToString());
							item.DrivingLicence = Comm.Config.NullProcess("string", row["DrivingLicence"].ToString());
							item.LinkInfo = Comm.Config.NullProcess("string", row["LinkInfo"].ToString());
							item.IdentityCard = Comm.Config.NullProcess("string", row["IdentityCard"].ToString());
							item.Address = Comm.Config.NullProcess("string", row["Address"].ToString());
							item.CarID = decimal.Parse(Comm.Config.NullProcess("decimal", row["CarID"].ToString()));
							item.PY = Comm.Config.NullProcess("string", row["PY"].ToString());
							item.R_CarCard = Comm.Config.NullProcess("string", row["R_CarCard"].ToString());
							item.R_Owners = Comm.Config.NullProcess("string", row["R_Owners"].ToString());
							list.Add(item);
						}
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 删除本列表里面的指定数据
        /// </summary>
        /// <param name="tmp">数据对象</param>
        public void Remove(CJ_pilot tmp)
        {
            // The object leaves the list first. Only objects not flagged as new are sent to
            // Delete_CJ_pilot; new ones are just dropped from the list.
            list.Remove(tmp);
            if (!tmp.IsNewData)
            {
                string sql = "Delete_CJ_pilot";
                System.Data.SqlClient.SqlParameter[] arrPar = new System.Data.SqlClient.SqlParameter[1];
				arrPar[0]=new System.Data.SqlClient.SqlParameter("@PilotID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "PilotID", System.Data.DataRowVersion.Current,0);
				arrPar[0].Value=tmp.PilotID;
                try
                {
                    // If this throws, the object has already been removed from the list.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
                }
                catch (System.Data.SqlClient.SqlException err)
                {
                    throw (new Exception("删除数据的时候发生错误:数据ID=" + tmp.PilotID, err));
                }
            }
        }
        /// <summary>
        /// 打开DataSet
        /// </summary>
        /// <param name="Where">条件SQL语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Open(string Where)
        {
            // Same procedure as GetData(Where), but the raw DataSet is returned and no list is
            // touched. Returns null when there is no result or it has no tables.
            string sql = "Select_CJ_pilot";
            DataSet dataset = null;
            System.Data.SqlClient.SqlParameter[] arrPar = new System.Data.SqlClient.SqlParameter[1];
            arrPar[0] = new System.Data.SqlClient.SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000);
            arrPar[0].Value = Where;
            try
            {
                dataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                throw (new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, err));
            }
            if (null != dataset)
            {
                if (dataset.Tables.Count > 0)
                {
                    return dataset;
                }
            }
            return null;
        }
        /// <summary>
        /// 打开一个数据对象
        /// </summary>
        /// <param name="KeyID">主键值</param>
        /// <returns>数据对象</returns>
        public static CJ_pilot OpenOne(decimal KeyID)
        {               
            // Returns null when no row matches KeyID. Otherwise it builds a new object from the
            // first row, using the same NullProcess handling as GetData, and adds it to no list.
            string sql = "SelectOne_CJ_pilot";
            DataSet dataset = null;
            System.Data.SqlClient.SqlParameter[] arrPar = new System.Data.SqlClient.SqlParameter[1];
			arrPar[0]=new System.Data.SqlClient.SqlParameter("@PilotID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "PilotID", System.Data.DataRowVersion.Current,0);
			arrPar[0].Value=KeyID;
			try
			{
                dataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                throw (new Exception("打开一个数据时发生错误：PilotID:" + KeyID.ToString(), err));
            }
            if (null != dataset)
            {
                if (dataset.Tables.Count > 0)
                {
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        var item = new CJ_pilot(decimal.Parse(Comm.Config.NullProcess("decimal", dataset.Tables[0].Rows[0]["PilotID"].ToString()))){ 
							Name = Comm.Config.NullProcess("string", dataset.Tables[0].Rows[0]["Name"].ToString()),
							DrivingLicence = Comm.Config.NullProcess("string", dataset.Tables[0].Rows[0]["DrivingLicence"].ToString()),
							LinkInfo = Comm.Config.NullProcess("string", dataset.Tables[0].Rows[0]["LinkInfo"].ToString()),
							IdentityCard = Comm.Config.NullProcess("string", dataset.Tables[0].Rows[0]["IdentityCard"].ToString()),
							Address = Comm.Config.NullProcess("string", dataset.Tables[0].Rows[0]["Address"].ToString()),
							CarID = decimal.Parse(Comm.Config.NullProcess("decimal", dataset.Tables[0].Rows[0]["CarID"].ToString())),
							PY = Comm.Config.NullProcess("string", dataset.Tables[0].Rows[0]["PY"].ToString()),
							R_CarCard = Comm.Config.NullProcess("string", dataset.Tables[0].Rows[0]["R_CarCard"].ToString()),
							R_Owners = Comm.Config.NullProcess("string", dataset.Tables[0].Rows[0]["R_Owners"].ToString())
						};
                        return item;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 删除指定编号的记录
        /// </summary>
        /// <param name="KeyID"></param>
        public static void Del(decimal KeyID)
        {               
            string sql = "Delete_CJ_pilot";
            System.Data.SqlClient.SqlParameter[] arrPar = new System.Data.SqlClient.SqlParameter[1];
			arrPar[0]=new System.Data.SqlClient.SqlParameter("@PilotID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "PilotID", System.Data.DataRowVersion.Current,0);
			arrPar[0].Value=KeyID;
            try
            {
				// The name is read through OpenOne before the delete, so the log text can still
				// name the record. The log entry is written only after the delete call returns,
				// and a SqlException from any of the three steps is wrapped the same way.
				string comment= "成功删除了驾驶员数据:"+OpenOne(KeyID).Name;
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
				CJ_Log.Add(ZENRERIX.LogType.驾驶员维护,comment);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                throw (new Exception("删除数据的时候发生SQL错误：PilotID:" + KeyID.ToString(), err));
            }
        }
        /// <summary>
        /// 删除指定对象
        /// </summary>
        /// <param name="tmp"></param>
        public static void Del(CJ_pilot tmp)
        {
            // Only the object's key is used; the object is not removed from any list.
            Del(tmp.PilotID);
        }
        /// <summary>
        /// 编辑数据对象
        /// </summary>
        /// <param name="tmp">数据对象</param>
        public static void Edit(CJ_pilot tmp)
        {
			// Runs before the parameters are built, so the values it sets on the object are the
			// ones sent.
			tmp.UpdateRedundanceData();
			string sql = "Update_CJ_pilot";
			if (tmp != null)
            {
				// The same ten parameters, in the same order, as the update step in UpdateAll.
				System.Data.SqlClient.SqlParameter[] arrPar = new System.Data.SqlClient.SqlParameter[10];
				arrPar[0]=new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar,100);
				arrPar[0].Value=tmp.Name;
				arrPar[1]=new System.Data.SqlClient.SqlParameter("@DrivingLicence",System.Data.SqlDbType.VarChar,100);
				arrPar[1].Value=tmp.DrivingLicence;
				arrPar[2]=new System.Data.SqlClient.SqlParameter("@LinkInfo",System.Data.SqlDbType.VarChar,100);
				arrPar[2].Value=tmp.LinkInfo;
				arrPar[3]=new System.Data.SqlClient.SqlParameter("@IdentityCard",System.Data.SqlDbType.VarChar,100);
				arrPar[3].Value=tmp.IdentityCard;
				arrPar[4]=new System.Data.SqlClient.SqlParameter("@Address",System.Data.SqlDbType.VarChar,100);
				arrPar[4].Value=tmp.Address;
				arrPar[5]=new System.Data.SqlClient.SqlParameter("@CarID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "CarID", System.Data.DataRowVersion.Current,0);
				arrPar[5].Value=tmp.CarID;
				arrPar[6]=new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,100);
				arrPar[6].Value=tmp.PY;
				arrPar[7]=new System.Data.SqlClient.SqlParameter("@R_CarCard",System.Data.SqlDbType.VarChar,300);
				arrPar[7].Value=tmp.R_CarCard;
				arrPar[8]=new System.Data.SqlClient.SqlParameter("@R_Owners",System.Data.SqlDbType.VarChar,300);
				arrPar[8].Value=tmp.R_Owners;
				arrPar[9]=new System.Data.SqlClient.SqlParameter("@PilotID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "PilotID", System.Data.DataRowVersion.Current,0);
				arrPar[9].Value=tmp.PilotID.ToString();
                try
                {
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
                }
                catch (System.Data.SqlClient.SqlException err)
                {
                    throw (new Exception("更新数据的时候发生错误：PilotID:" + tmp.PilotID.ToString(), err));
                }
            }
        }
        /// <summary>
        /// 增加一个新的记录
        /// </summary>
        /// <param name="tmp">数据对象</param>
        public static void Add(CJ_pilot tmp)
        {
            string sql = "Insert_CJ_pilot";
            // Does nothing for objects not flagged as new. Unlike AddNew, it adds nothing to any
            // list.
            if (tmp.IsNewData)
            {
                DataSet dataset = null;
                System.Data.SqlClient.SqlParameter[] arrPar = new System.Data.SqlClient.SqlParameter[9];
				arrPar[0]=new System.Data.SqlClient.SqlParameter("@Name",System.Data.SqlDbType.VarChar,100);
				arrPar[0].Value=tmp.Name;
				arrPar[1]=new System.Data.SqlClient.SqlParameter("@DrivingLicence",System.Data.SqlDbType.VarChar,100);
				arrPar[1].Value=tmp.DrivingLicence;
				arrPar[2]=new System.Data.SqlClient.SqlParameter("@LinkInfo",System.Data.SqlDbType.VarChar,100);
				arrPar[2].Value=tmp.LinkInfo;
				arrPar[3]=new System.Data.SqlClient.SqlParameter("@IdentityCard",System.Data.SqlDbType.VarChar,100);
				arrPar[3].Value=tmp.IdentityCard;
				arrPar[4]=new System.Data.SqlClient.SqlParameter("@Address",System.Data.SqlDbType.VarChar,100);
				arrPar[4].Value=tmp.Address;
				arrPar[5]=new System.Data.SqlClient.SqlParameter("@CarID",System.Data.SqlDbType.Decimal,18,System.Data.ParameterDirection.Input, true,18,0, "CarID", System.Data.DataRowVersion.Current,0);
				arrPar[5].Value=tmp.CarID;
				arrPar[6]=new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,100);
				arrPar[6].Value=tmp.PY;
				arrPar[7]=new System.Data.SqlClient.SqlParameter("@R_CarCard",System.Data.SqlDbType.VarChar,300);
				arrPar[7].Value=tmp.R_CarCard;
				arrPar[8]=new System.Data.SqlClient.SqlParameter("@R_Owners",System.Data.SqlDbType.VarChar,300);
				arrPar[8].Value=tmp.R_Owners;
				try
				{
                    dataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString), sql, arrPar);
                }
                catch (System.Data.SqlClient.SqlException err)
                {
                    throw (new Exception("增加数据的时候发生错误：过程=Insert_CJ_pilot", err));
                }
                if (null != dataset)
                {
                    if (dataset.Tables.Count > 0)
                    {
                        if (dataset.Tables[0].Rows.Count > 0)
                        {
                            // As in AddNew, the first cell of the result becomes the key, and Edit
                            // then writes the complete record under that key.
                            tmp.PilotID = decimal.Parse(dataset.Tables[0].Rows[0][0].ToString());
                        }
						Edit(tmp);
                    }
                }
            }
        }
    }
}
