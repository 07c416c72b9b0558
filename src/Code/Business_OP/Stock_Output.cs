/*
 * Keeps an in-memory list of Stock_Output records and moves them to and from the Stock_Output
 * table. Inserts, updates, deletes and single-row reads go through stored procedures, while list
 * and paged reads use built SELECT text. Instance methods work on the shared list: GetData refills
 * it, AddNew and Remove change it and write at once, and UpdateAll walks it and saves each changed
 * item. Static methods do the same database work for one record without touching any list. An
 * insert that returns a result table is followed by a full update of the same record under the key
 * it returned. SqlExceptions from procedure calls are rethrown wrapped with a message naming the
 * procedure or key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Comm;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 集合类
    /// </summary>
    public class Stock_OutputOP
    {
        /// <summary>
        /// 数据列表
        /// </summary>
        public List<Stock_Output> List
        {
            // Returns the same instance the class fills and saves from, so a caller that adds or
            // removes items through it changes what UpdateAll will walk; GetData clears and
            // refills this same instance.
            get { return list; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Stock_OutputOP()
        {
        }

        /// <summary>
        /// Shared working set for the instance methods: GetData replaces its contents, AddNew
        /// appends new items, Remove drops items and UpdateAll saves the changed ones. It starts
        /// empty and is not reassigned in this class, so references taken through List stay
        /// current.
        /// </summary>
        private List<Stock_Output> list = new List<Stock_Output>();    /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="tmp">对象</param>
        public void AddNew(Stock_Output tmp)
        {
            // An item whose IsNewData is false is neither listed nor written here. A new item is
            // listed, inserted through Insert_Stock_Output, given the returned key and then saved
            // again through Edit.
            if (tmp.IsNewData)
            {
                // The Contains check keeps an item from appearing twice; it also leaves the list
                // untouched when UpdateAll calls here for an item it is enumerating, since adding
                // during that foreach would throw InvalidOperationException.
                if (!list.Contains(tmp)) list.Add(tmp);
                string Sql = "Insert_Stock_Output";
            System.Data.DataSet ds;
            // Twenty-four inputs, one per column except OutputID, which the insert produces; order
            // and types match the Update_Stock_Output list in UpdateAll and Edit without its last
            // entry.
            SqlParameter[] sp = new SqlParameter[24]; 
                    // For this decimal overload the arguments are name, type, size, direction,
                    // nullable, precision 18, scale 0, source column, row version and an initial
                    // value of 0, which the next line replaces.
                    sp[0] = new SqlParameter("@StockDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "StockDepotID", DataRowVersion.Current, 0);
        sp[0].Value = tmp.StockDepotID;
        sp[1] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
        sp[1].Value = tmp.Code;
        sp[2] = new SqlParameter("@OutDate", SqlDbType.DateTime);
        sp[2].Value = tmp.OutDate;
        sp[3] = new SqlParameter("@UseUnit", SqlDbType.VarChar, 200);
        sp[3].Value = tmp.UseUnit;
        sp[4] = new SqlParameter("@ProjectID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProjectID", DataRowVersion.Current, 0);
        sp[4].Value = tmp.ProjectID;
        sp[5] = new SqlParameter("@MeterialType", SqlDbType.Int);
        sp[5].Value = tmp.MeterialType;
        sp[6] = new SqlParameter("@OutMode", SqlDbType.Int);
        sp[6].Value = tmp.OutMode;
        // OutMoney is the one decimal declared with scale 4, keeping four digits after the point,
        // unlike the whole-number key columns.
        sp[7] = new SqlParameter("@OutMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "OutMoney", DataRowVersion.Current, 0);
        sp[7].Value = tmp.OutMoney;
        sp[8] = new SqlParameter("@UseMember", SqlDbType.VarChar, 200);
        sp[8].Value = tmp.UseMember;
        sp[9] = new SqlParameter("@StockManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "StockManagerID", DataRowVersion.Current, 0);
        sp[9].Value = tmp.StockManagerID;
        sp[10] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar, 200);
        sp[10].Value = tmp.R_ManagerName;
        sp[11] = new SqlParameter("@R_ProjectName", SqlDbType.VarChar, 200);
        sp[11].Value = tmp.R_ProjectName;
        sp[12] = new SqlParameter("@R_MasterManageID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MasterManageID", DataRowVersion.Current, 0);
        sp[12].Value = tmp.R_MasterManageID;
        sp[13] = new SqlParameter("@R_MasterManageName", SqlDbType.VarChar, 200);
        sp[13].Value = tmp.R_MasterManageName;
        sp[14] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", DataRowVersion.Current, 0);
        sp[14].Value = tmp.AccountID;
        sp[15] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhyDepotID", DataRowVersion.Current, 0);
        sp[15].Value = tmp.R_PhyDepotID;
        sp[16] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
        sp[16].Value = tmp.R_PhyDepotName;
        sp[17] = new SqlParameter("@R_LogincDepotName", SqlDbType.VarChar, 200);
        sp[17].Value = tmp.R_LogincDepotName;
        sp[18] = new SqlParameter("@State", SqlDbType.Int);
        sp[18].Value = tmp.State;
        sp[19] = new SqlParameter("@OldOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OldOutputID", DataRowVersion.Current, 0);
        sp[19].Value = tmp.OldOutputID;
        sp[20] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", DataRowVersion.Current, 0);
        sp[20].Value = tmp.MeterialTypeID;
        sp[21] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
        sp[21].Value = tmp.R_MeterialTypeName;
        sp[22] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
        sp[22].Value = tmp.R_MeterialTypeCode;
        sp[23] = new SqlParameter("@PurposeType", SqlDbType.VarChar, 200);
        sp[23].Value = tmp.PurposeType;
        try
            {
                // DBHelper.CreateDataConnection is called with the application connection string
                // on every call; the procedure's result is read back as a DataSet so its first
                // cell can supply the new key.
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql, sp);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // Only SqlException is wrapped, with the procedure name; any other exception
                // passes through unchanged. The item was already added to the list and stays
                // there.
                throw new Exception("插入新数据时错误:过程" + Sql, e);
            }
            if ((null != ds))
            {
                if ((ds.Tables.Count > 0))
                {
                    if ((ds.Tables[0].Rows.Count > 0))
                    {
                        // The first column of the first row is taken as the new OutputID, parsed
                        // from its text form; a table with no rows leaves OutputID at its earlier
                        // value.
                        tmp.OutputID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                    // Writes the whole record again right after the insert, with
                    // UpdateRedundanceData run on the item first inside Edit; this happens
                    // whenever a table came back, even one with no rows.
                    Edit(tmp);
                }
            }
            }
        }
        /// <summary>
        /// 更新数据集所有的改变行
        /// </summary>
        public void UpdateAll()
        {
            // Walks the live list; nothing in the loop adds or removes items, and the AddNew
            // branch leaves the list alone because the item is already in it.
            foreach (Stock_Output tmp in list)
            {
                // Items whose IsChange is false are skipped with no database call.
                if (tmp.IsChange)
		{
			// An item counts as unsaved only when flagged new and still without a positive key;
			// one flagged new but already holding an OutputID such as 57 goes to the update branch
			// instead.
			if (tmp.IsNewData && tmp.OutputID <= 0)
			{
			     AddNew(tmp);
			}
			else
			{
               // Refreshes the item's derived data before its fields are copied into parameters,
               // the same first step Edit takes.
               tmp.UpdateRedundanceData();
                                string Sql = "Update_Stock_Output";
                                // Repeats Edit's 25 parameters in the same order, key last; a
                                // change to Update_Stock_Output must be made in both places.
                                SqlParameter[] sp = new SqlParameter[25]; 
    sp[0] = new SqlParameter("@StockDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "StockDepotID", DataRowVersion.Current, 0);
    sp[0].Value = tmp.StockDepotID;
    sp[1] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
    sp[1].Value = tmp.Code;
    sp[2] = new SqlParameter("@OutDate", SqlDbType.DateTime);
    sp[2].Value = tmp.OutDate;
    sp[3] = new SqlParameter("@UseUnit", SqlDbType.VarChar, 200);
    sp[3].Value = tmp.UseUnit;
    sp[4] = new SqlParameter("@ProjectID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProjectID", DataRowVersion.Current, 0);
    sp[4].Value = tmp.ProjectID;
    sp[5] = new SqlParameter("@MeterialType", SqlDbType.Int);
    sp[5].Value = tmp.MeterialType;
    sp[6] = new SqlParameter("@OutMode", SqlDbType.Int);
    sp[6].Value = tmp.OutMode;
    sp[7] = new SqlParameter("@OutMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "OutMoney", DataRowVersion.Current, 0);
    sp[7].Value = tmp.OutMoney;
    sp[8] = new SqlParameter("@UseMember", SqlDbType.VarChar, 200);
    sp[8].Value = tmp.UseMember;
    sp[9] = new SqlParameter("@StockManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "StockManagerID", DataRowVersion.Current, 0);
    sp[9].Value = tmp.StockManagerID;
    sp[10] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar, 200);
    sp[10].Value = tmp.R_ManagerName;
    sp[11] = new SqlParameter("@R_ProjectName", SqlDbType.VarChar, 200);
    sp[11].Value = tmp.R_ProjectName;
    sp[12] = new SqlParameter("@R_MasterManageID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MasterManageID", DataRowVersion.Current, 0);
    sp[12].Value = tmp.R_MasterManageID;
    sp[13] = new SqlParameter("@R_MasterManageName", SqlDbType.VarChar, 200);
    sp[13].Value = tmp.R_MasterManageName;
    sp[14] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", DataRowVersion.Current, 0);
    sp[14].Value = tmp.AccountID;
    sp[15] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhyDepotID", DataRowVersion.Current, 0);
    sp[15].Value = tmp.R_PhyDepotID;
    sp[16] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
    sp[16].Value = tmp.R_PhyDepotName;
    sp[17] = new SqlParameter("@R_LogincDepotName", SqlDbType.VarChar, 200);
    sp[17].Value = tmp.R_LogincDepotName;
    sp[18] = new SqlParameter("@State", SqlDbType.Int);
    sp[18].Value = tmp.State;
    sp[19] = new SqlParameter("@OldOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OldOutputID", DataRowVersion.Current, 0);
    sp[19].Value = tmp.OldOutputID;
    sp[20] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", DataRowVersion.Current, 0);
    sp[20].Value = tmp.MeterialTypeID;
    sp[21] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
    sp[21].Value = tmp.R_MeterialTypeName;
    sp[22] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
    sp[22].Value = tmp.R_MeterialTypeCode;
    sp[23] = new SqlParameter("@PurposeType", SqlDbType.VarChar, 200);
    sp[23].Value = tmp.PurposeType;
    sp[24] = new SqlParameter("@OutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputID", DataRowVersion.Current, 0);
    // The key is assigned as text; the provider converts it to the declared decimal type when the
    // command runs.
    sp[24].Value = tmp.OutputID.ToString();
    try
            {
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql, sp);
            }
		    catch (System.Data.SqlClient.SqlException e)
		    {
			// An SqlException for one item stops the loop: earlier items are already written and
			// later ones are not reached.
			throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.OutputID ,e);
		    } 
			}
                }
            }
        }
        /// <summary>
        /// 根据提供的条件获取数据
        /// </summary>
        /// <param name="Where">Where条件指定数据记录范围</param>
        /// <returns>返回数据列表</returns>
        public List<Stock_Output> GetData(string Where)
        {
            // Builds a plain SELECT over the whole table, narrowed by Where when given, replaces
            // the list's contents with the rows and returns the list itself.
            string Sql="";
            if ((null!=Where  ))
            {
                // Double quotes are stripped and the text trimmed; a Where that is null, empty or
                // only quotes and spaces selects every row.
                if ((Where.Replace("\"","").Trim().Length>0))
                {              
                  // The fixed 1=1 prefix lets the caller's text be appended as one more condition:
                  // Where = State=1 gives select * from Stock_Output where 1=1 and State=1.
                  Sql= "select * from Stock_Output where 1=1 and " + Where.Replace("\"","").Trim();
                }else
                {
                  Sql = "select * from Stock_Output  ";
                }
            }else
            {
                Sql = "select * from Stock_Output  ";
            }            System.Data.DataSet ds;
            try
            {
                // Any exception from the read, not only SqlException, is wrapped together with the
                // SQL text that was run.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql);
             }
             catch (Exception e)
             {
                  throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + Sql, e);
            }
            // The list is cleared only after the query succeeded, so a failed read keeps the
            // previous contents; a read with no rows leaves it empty.
            this.list.Clear();
            if ((null != ds))
            {
                if ((ds.Tables.Count > 0))
                {
                    if ((ds.Tables[0].Rows.Count > 0))
                {
                   DataTable dt = ds.Tables[0];
                   Stock_Output tmp ;
                   foreach (DataRow dr in dt.Rows)
			      {
				     // Each field is read by column name, turned to text, passed through
				     // Config.NullProcess with a type tag and then parsed; a value the parse
				     // rejects throws out of the method, leaving the list holding the rows read so
				     // far.
				     tmp = new Stock_Output(decimal.Parse(Config.NullProcess("decimal",  dr["OutputID"].ToString() ) ));
        tmp.StockDepotID = decimal.Parse(Config.NullProcess("decimal",  dr["StockDepotID"].ToString() ) );
        tmp.Code = Config.NullProcess("string",  dr["Code"].ToString() ) ;
        tmp.OutDate =  DateTime.Parse(Config.NullProcess("DateTime", dr["OutDate"].ToString() ) );
        tmp.UseUnit = Config.NullProcess("string",  dr["UseUnit"].ToString() ) ;
        tmp.ProjectID = decimal.Parse(Config.NullProcess( "decimal",dr["ProjectID"].ToString() ) );
        tmp.MeterialType = int.Parse(Config.NullProcess("int", dr["MeterialType"].ToString() ) );
        tmp.OutMode = int.Parse(Config.NullProcess("int", dr["OutMode"].ToString() ) );
        tmp.OutMoney = decimal.Parse(Config.NullProcess( "decimal",dr["OutMoney"].ToString() ) );
        tmp.UseMember = Config.NullProcess("string",  dr["UseMember"].ToString() ) ;
        tmp.StockManagerID = decimal.Parse(Config.NullProcess("decimal",  dr["StockManagerID"].ToString() ) );
        tmp.R_ManagerName = Config.NullProcess("string",  dr["R_ManagerName"].ToString() ) ;
        tmp.R_ProjectName = Config.NullProcess("string",  dr["R_ProjectName"].ToString() ) ;
        tmp.R_MasterManageID = decimal.Parse(Config.NullProcess( "decimal",dr["R_MasterManageID"].ToString() ) );
        tmp.R_MasterManageName = Config.NullProcess("string",  dr["R_MasterManageName"].ToString() ) ;
        tmp.AccountID = decimal.Parse(Config.NullProcess( "decimal",dr["AccountID"].ToString() ) );
        tmp.R_PhyDepotID = decimal.Parse(Config.NullProcess( "decimal",dr["R_PhyDepotID"].ToString() ) );
        tmp.R_PhyDepotName = Config.NullProcess("string",  dr["R_PhyDepotName"].ToString() ) ;
        tmp.R_LogincDepotName = Config.NullProcess("string",  dr["R_LogincDepotName"].ToString() ) ;
        tmp.State = int.Parse(Config.NullProcess("int", dr["State"].ToString() ) );
        tmp.OldOutputID = decimal.Parse(Config.NullProcess( "decimal",dr["OldOutputID"].ToString() ) );
        tmp.MeterialTypeID = decimal.Parse(Config.NullProcess( "decimal",dr["MeterialTypeID"].ToString() ) );
        tmp.R_MeterialTypeName = Config.NullProcess("string",  dr["R_MeterialTypeName"].ToString() ) ;
        tmp.R_MeterialTypeCode = Config.NullProcess("string",  dr["R_MeterialTypeCode"].ToString() ) ;
        tmp.PurposeType = Config.NullProcess("string",  dr["PurposeType"].ToString() ) ;
				     list.Add(tmp);
			      }
                }
            }
            }
            // Same instance as List, so callers holding an earlier result see the new rows too.
            return list;
        }
        /// <summary>
        /// /根据提供的条件获取数据
        /// </summary>
        /// <param name="Where">Where条件指定数据记录范围</param>
        /// <param name="OrderBy">排序相关</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="TotalRecordCount">返回结果：总记录数</param>
        /// <returns>返回数据列表</returns>
        public List<Stock_Output> GetData(string Where,string OrderBy,int PageSize,int PageIndex,ref int TotalRecordCount)
        {
            // Paged read: counts the matching rows, clamps the page number to the last page, asks
            // SQL Server for that slice through ROW_NUMBER and refills the list with it.
            string OrderStr = "";
            if ((null != OrderBy))
            {
              // OrderBy gets the same quote stripping as Where; with nothing usable, rows are
              // ordered by OutputID, which also fixes the numbering the page slice relies on.
              if ((OrderBy.Replace("\"","").Trim().Length > 0))
              {
                OrderStr= " Order by " + OrderBy.Replace("\"","").Trim() ;
              }else
              {
                 OrderStr= " Order by OutputID  ";
              }
            }else
            {
                OrderStr= " Order by OutputID  ";
            }
            string selectStr = "";
            string SqlTotal="";
            if ((null!=Where  ))
            {
                if ((Where.Replace("\"","").Trim().Length>0))
                {              
                  // selectStr holds only the condition here and is wrapped into the full query
                  // further down; SqlTotal counts rows under the same condition.
                  selectStr= "  1=1 and " +Where.Replace("\"","").Trim();
                  SqlTotal= "select count(*) from Stock_Output where 1=1 and " + Where.Replace("\"","").Trim();
                }else
                {
                  selectStr= " 1=1 ";
                  SqlTotal= "select count(*) from Stock_Output  ";
                }
            }else
            {
                selectStr= " 1=1 ";
                 SqlTotal= "select count(*) from Stock_Output  ";
            }
            System.Data.DataSet ds;
            try
            {
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SqlTotal);
             }
             catch (Exception e)
             {
                  throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + SqlTotal, e);
            }
            if ((null != ds))
            {
                if ((ds.Tables.Count > 0))
                {
                    if ((ds.Tables[0].Rows.Count > 0))
                    {
                        // The count goes to the caller's variable and drives the page clamping
                        // below; without a returned row the caller's own value is used.
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            decimal StartIndex = 0 ;
            // Sizes of zero or less fall back to 10 rows per page, and page numbers of zero or
            // less to the first page.
            if (!(PageSize >0))
            {
               PageSize =10 ;
            }
            if (!(PageIndex >0) )
            {
              PageIndex =1;
            }
            // A page past the end moves to the last page. With 25 rows and PageSize 10, PageIndex
            // 5 gives 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25 / 10 + 1 = 3; with 20 rows
            // the remainder is 0 and PageIndex becomes 2.
            if (PageIndex *PageSize  >TotalRecordCount )
            {
              if (TotalRecordCount % PageSize == 0)
              {
                PageIndex = TotalRecordCount / PageSize ;
              }
              else
              {
                PageIndex =TotalRecordCount / PageSize +1;
              }
            }
            // StartIndex counts the rows before the page: page 3 of size 10 gives 20. With no
            // matching rows PageIndex became 0 above, giving -10, which is raised to 0 so the
            // slice starts at row 1 and comes back empty.
            StartIndex = (PageIndex -1)*PageSize ;
            if (StartIndex < 0)
            {
                StartIndex= 0 ;
            }
            // The inner query numbers the filtered rows in OrderStr order; the outer keeps numbers
            // StartIndex+1 through StartIndex+PageSize, with the sums left to SQL Server, so
            // StartIndex 20 and PageSize 10 give Between 20+1 and 20 + 10, rows 21 to 30. The
            // extra RowNumber column is ignored by the mapping below.
            selectStr = "select  * from (select *,(ROW_NUMBER() over ("+OrderStr+")) as RowNumber from Stock_Output where "+ selectStr + " ) a where a.RowNumber Between "+StartIndex+"+1 and "+StartIndex+" + "+PageSize+" order by  RowNumber  ";
            try
            {
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), selectStr);
             }
             catch (Exception e)
             {
                  throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + selectStr, e);
            }
            // As in the unpaged read, the list is replaced only once the slice query has
            // succeeded.
            this.list.Clear();
            if ((null != ds))
            {
                if ((ds.Tables.Count > 0))
                {
                    if ((ds.Tables[0].Rows.Count > 0))
                {
                   DataTable dt = ds.Tables[0];
                   Stock_Output tmp ;
                   foreach (DataRow dr in dt.Rows)
			      {
				     // Row mapping matches the unpaged GetData and OpenOne; a new or renamed
				     // column has to be handled in all three.
				     tmp = new Stock_Output(decimal.Parse(Config.NullProcess("decimal",  dr["OutputID"].ToString() ) ));
        tmp.StockDepotID = decimal.Parse(Config.NullProcess("decimal",  dr["StockDepotID"].ToString() ) );
        tmp.Code = Config.NullProcess("string",  dr["Code"].ToString() ) ;
        tmp.OutDate =  DateTime.Parse(Config.NullProcess("DateTime", dr["OutDate"].ToString() ) );
        tmp.UseUnit = Config.NullProcess("string",  dr["UseUnit"].ToString() ) ;
        tmp.ProjectID = decimal.Parse(Config.NullProcess( "decimal",dr["ProjectID"].ToString() ) );
        tmp.MeterialType = int.Parse(Config.NullProcess("int", dr["MeterialType"].ToString() ) );
        tmp.OutMode = int.Parse(Config.NullProcess("int", dr["OutMode"].ToString() ) );
        tmp.OutMoney = decimal.Parse(Config.NullProcess( "decimal",dr["OutMoney"].ToString() ) );
        tmp.UseMember = Config.NullProcess("string",  dr["UseMember"].ToString() ) ;
        tmp.StockManagerID = decimal.Parse(Config.NullProcess("decimal",  dr["StockManagerID"].ToString() ) );
        tmp.R_ManagerName = Config.NullProcess("string",  dr["R_ManagerName"].ToString() ) ;
        tmp.R_ProjectName = Config.NullProcess("string",  dr["R_ProjectName"].ToString() ) ;
        tmp.R_MasterManageID = decimal.Parse(Config.NullProcess( "decimal",dr["R_MasterManageID"].ToString() ) );
        tmp.R_MasterManageName = Config.NullProcess("string",  dr["R_MasterManageName"].ToString() ) ;
        tmp.AccountID = decimal.Parse(Config.NullProcess( "decimal",dr["AccountID"].ToString() ) );
        tmp.R_PhyDepotID = decimal.Parse(Config.NullProcess( "decimal",dr["R_PhyDepotID"].ToString() ) );
        tmp.R_PhyDepotName = Config.NullProcess("string",  dr["R_PhyDepotName"].ToString() ) ;
        tmp.R_LogincDepotName = Config.NullProcess("string",  dr["R_LogincDepotName"].ToString() ) ;
        tmp.State = int.Parse(Config.NullProcess("int", dr["State"].ToString() ) );
        tmp.OldOutputID = decimal.Parse(Config.NullProcess( "decimal",dr["OldOutputID"].ToString() ) );
        tmp.MeterialTypeID = decimal.Parse(Config.NullProcess( "decimal",dr["MeterialTypeID"].ToString() ) );
        tmp.R_MeterialTypeName = Config.NullProcess("string",  dr["R_MeterialTypeName"].ToString() ) ;
        tmp.R_MeterialTypeCode = Config.NullProcess("string",  dr["R_MeterialTypeCode"].ToString() ) ;
        tmp.PurposeType = Config.NullProcess("string",  dr["PurposeType"].ToString() ) ;
				     list.Add(tmp);
			      }
                }
            }
            }
            // Returns the shared list, now holding at most PageSize items for the clamped page.
            return list;
        }
        /// <summary>
        /// 从集合中删除
        /// </summary>
        /// <param name="tmp">对象</param>
        public void Remove(Stock_Output tmp)
        {
            // The item leaves the list before the delete runs, so it stays out even when the
            // procedure throws. Items still flagged new are only dropped from the list, having no
            // row to delete.
            list.Remove(tmp);
            if (!tmp.IsNewData)
            {
                string Sql = "Delete_Stock_Output";
            SqlParameter[] sp = new SqlParameter[1]; 
            sp[0] = new SqlParameter("@OutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputID", DataRowVersion.Current, 0);
            sp[0].Value = tmp.OutputID;
            try
            {
                // Delete_Stock_Output receives only the key; whatever it returns is ignored.
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql, sp);
            }
            catch (System.Data.SqlClient.SqlException e)
		    {
			throw new Exception("删除数据的时候发生错误:数据ID="+tmp.OutputID, e);
		    } 
            }
        }

        /// <summary>
        /// 打开数据集
        /// </summary>
        public static System.Data.DataSet Open(string Where)
        {
            // Hands the condition to Select_Stock_Output as one varchar(7000) value, with no quote
            // stripping, and returns the raw DataSet, or null when it has no tables; nothing is
            // mapped to objects or listed.
            string Sql="Select_Stock_Output";
            System.Data.DataSet ds;
            SqlParameter[] sp = new SqlParameter[1]; 
            sp[0] = new SqlParameter("@Where", SqlDbType.VarChar,7000);
            sp[0].Value =Where;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql, sp);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where  , e);
            }
            if ((null != ds))
            {
                if ((ds.Tables.Count > 0))
                {
                    return ds;
                }
            }
            return null;
        }
        /// <summary>
        /// 打开一个数据对象
        /// </summary>
        /// <param name="KeyID">主键</param>
        /// <returns>返回数据对象Stock_Output</returns>
        public static Stock_Output OpenOne(decimal KeyID)
        {
            // Loads one record by key and maps the first row, with the same column handling as
            // GetData, into a new object not added to any list; returns null when no table or row
            // comes back.
            string Sql="SelectOne_Stock_Output";
            System.Data.DataSet ds;
            SqlParameter[] sp = new SqlParameter[1]; 
            sp[0] = new SqlParameter("@OutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputID", DataRowVersion.Current, 0);
            sp[0].Value=  KeyID;
            try
            {
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql, sp);
            }
            catch (System.Data.SqlClient.SqlException e)
		    {
			throw new Exception("打开一个数据时发生错误：OutputID:" + KeyID.ToString(), e);
		    } 
            if ((null != ds))
            {
                if ((ds.Tables.Count > 0))
                {
                    if ((ds.Tables[0].Rows.Count > 0))
                    {
                       System.Data.DataRow dr = ds.Tables[0].Rows[0];
				      return new Stock_Output(decimal.Parse(Config.NullProcess("decimal",  dr["OutputID"].ToString() ) ))
				      {
        StockDepotID = decimal.Parse(Config.NullProcess("decimal",  dr["StockDepotID"].ToString() ) ), 
        Code = Config.NullProcess("string",  dr["Code"].ToString() ) , 
        OutDate =  DateTime.Parse(Config.NullProcess("DateTime", dr["OutDate"].ToString() ) ),
        UseUnit = Config.NullProcess("string",  dr["UseUnit"].ToString() ) , 
        ProjectID = decimal.Parse(Config.NullProcess( "decimal",dr["ProjectID"].ToString() ) ), 
        MeterialType = int.Parse(Config.NullProcess("int", dr["MeterialType"].ToString() ) ), 
        OutMode = int.Parse(Config.NullProcess("int", dr["OutMode"].ToString() ) ), 
        OutMoney = decimal.Parse(Config.NullProcess( "decimal",dr["OutMoney"].ToString() ) ), 
        UseMember = Config.NullProcess("string",  dr["UseMember"].ToString() ) , 
        StockManagerID = decimal.Parse(Config.NullProcess("decimal",  dr["StockManagerID"].ToString() ) ), 
        R_ManagerName = Config.NullProcess("string",  dr["R_ManagerName"].ToString() ) , 
        R_ProjectName = Config.NullProcess("string",  dr["R_ProjectName"].ToString() ) , 
        R_MasterManageID = decimal.Parse(Config.NullProcess( "decimal",dr["R_MasterManageID"].ToString() ) ), 
        R_MasterManageName = Config.NullProcess("string",  dr["R_MasterManageName"].ToString() ) , 
        AccountID = decimal.Parse(Config.NullProcess( "decimal",dr["AccountID"].ToString() ) ), 
        R_PhyDepotID = decimal.Parse(Config.NullProcess( "decimal",dr["R_PhyDepotID"].ToString() ) ), 
        R_PhyDepotName = Config.NullProcess("string",  dr["R_PhyDepotName"].ToString() ) , 
        R_LogincDepotName = Config.NullProcess("string",  dr["R_LogincDepotName"].ToString() ) , 
        State = int.Parse(Config.NullProcess("int", dr["State"].ToString() ) ), 
        OldOutputID = decimal.Parse(Config.NullProcess( "decimal",dr["OldOutputID"].ToString() ) ), 
        MeterialTypeID = decimal.Parse(Config.NullProcess( "decimal",dr["MeterialTypeID"].ToString() ) ), 
        R_MeterialTypeName = Config.NullProcess("string",  dr["R_MeterialTypeName"].ToString() ) , 
        R_MeterialTypeCode = Config.NullProcess("string",  dr["R_MeterialTypeCode"].ToString() ) , 
        PurposeType = Config.NullProcess("string",  dr["PurposeType"].ToString() ) 
                };
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 根据编号删除数据
        /// </summary>
        /// <param name="KeyID">编号</param>
        public static void Del(decimal KeyID)
        {
              // Deletes by key at once with no list involved; an instance whose list holds a
              // record with this key keeps it there.
              string Sql = "Delete_Stock_Output";
            SqlParameter[] sp = new SqlParameter[1]; 
            sp[0] = new SqlParameter("@OutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputID", DataRowVersion.Current, 0);
            sp[0].Value = KeyID;
            try
            {
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql, sp);
            }
            catch (System.Data.SqlClient.SqlException e)
		    {
			throw new Exception("删除数据的时候发生SQL错误：OutputID:"+KeyID.ToString() , e);
		    }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="tmp">数据对象</param>
        public static void Del(Stock_Output tmp)
        {
              // Uses only the object's OutputID; unlike Remove, IsNewData is not checked, so the
              // delete runs for any object.
              Del(tmp.OutputID);
        }
        
          /// <summary>
        /// 根据传入的数据对象，更新数据
        /// </summary>
        /// <param name="tmp">数据对象</param>
        public static void Edit(Stock_Output tmp)
        {
            // Refreshes the item's derived data, then writes all 24 columns plus the key through
            // Update_Stock_Output; AddNew and Add call this right after an insert, so a freshly
            // keyed record is saved a second time.
            tmp.UpdateRedundanceData();
            string Sql = "Update_Stock_Output";
            if (tmp != null )
			{
                    // Same 25 parameters in the same order as the update in UpdateAll, with the
                    // key last.
                    SqlParameter[] sp = new SqlParameter[25]; 
    sp[0] = new SqlParameter("@StockDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "StockDepotID", DataRowVersion.Current, 0);
    sp[0].Value = tmp.StockDepotID;
    sp[1] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
    sp[1].Value = tmp.Code;
    sp[2] = new SqlParameter("@OutDate", SqlDbType.DateTime);
    sp[2].Value = tmp.OutDate;
    sp[3] = new SqlParameter("@UseUnit", SqlDbType.VarChar, 200);
    sp[3].Value = tmp.UseUnit;
    sp[4] = new SqlParameter("@ProjectID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProjectID", DataRowVersion.Current, 0);
    sp[4].Value = tmp.ProjectID;
    sp[5] = new SqlParameter("@MeterialType", SqlDbType.Int);
    sp[5].Value = tmp.MeterialType;
    sp[6] = new SqlParameter("@OutMode", SqlDbType.Int);
    sp[6].Value = tmp.OutMode;
    sp[7] = new SqlParameter("@OutMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "OutMoney", DataRowVersion.Current, 0);
    sp[7].Value = tmp.OutMoney;
    sp[8] = new SqlParameter("@UseMember", SqlDbType.VarChar, 200);
    sp[8].Value = tmp.UseMember;
    sp[9] = new SqlParameter("@StockManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "StockManagerID", DataRowVersion.Current, 0);
    sp[9].Value = tmp.StockManagerID;
    sp[10] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar, 200);
    sp[10].Value = tmp.R_ManagerName;
    sp[11] = new SqlParameter("@R_ProjectName", SqlDbType.VarChar, 200);
    sp[11].Value = tmp.R_ProjectName;
    sp[12] = new SqlParameter("@R_MasterManageID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MasterManageID", DataRowVersion.Current, 0);
    sp[12].Value = tmp.R_MasterManageID;
    sp[13] = new SqlParameter("@R_MasterManageName", SqlDbType.VarChar, 200);
    sp[13].Value = tmp.R_MasterManageName;
    sp[14] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", DataRowVersion.Current, 0);
    sp[14].Value = tmp.AccountID;
    sp[15] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhyDepotID", DataRowVersion.Current, 0);
    sp[15].Value = tmp.R_PhyDepotID;
    sp[16] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
    sp[16].Value = tmp.R_PhyDepotName;
    sp[17] = new SqlParameter("@R_LogincDepotName", SqlDbType.VarChar, 200);
    sp[17].Value = tmp.R_LogincDepotName;
    sp[18] = new SqlParameter("@State", SqlDbType.Int);
    sp[18].Value = tmp.State;
    sp[19] = new SqlParameter("@OldOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OldOutputID", DataRowVersion.Current, 0);
    sp[19].Value = tmp.OldOutputID;
    sp[20] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", DataRowVersion.Current, 0);
    sp[20].Value = tmp.MeterialTypeID;
    sp[21] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
    sp[21].Value = tmp.R_MeterialTypeName;
    sp[22] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
    sp[22].Value = tmp.R_MeterialTypeCode;
    sp[23] = new SqlParameter("@PurposeType", SqlDbType.VarChar, 200);
    sp[23].Value = tmp.PurposeType;
    sp[24] = new SqlParameter("@OutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputID", DataRowVersion.Current, 0);
    // Key passed as text; the provider converts it to the decimal parameter type at execution.
    sp[24].Value = tmp.OutputID.ToString();
                    try
            {
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql, sp);
            }
             catch (System.Data.SqlClient.SqlException e)
		    {
			// Only SqlException is wrapped, with the key in the message; other exceptions pass
			// through.
			throw new Exception("更新数据的时候发生错误：OutputID:" + tmp.OutputID.ToString() ,e);
		    } 
		}
        }        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="tmp">数据对象</param>
        public static void Add(Stock_Output tmp)
        {
            // Does for one record what AddNew does, without the list: an item flagged new is
            // inserted, given the returned key and passed to Edit; any other item is left alone
            // with no database call.
            string Sql = "Insert_Stock_Output";
            if (tmp.IsNewData)
            {
                System.Data.DataSet ds;
            SqlParameter[] sp = new SqlParameter[24]; 
                    sp[0] = new SqlParameter("@StockDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "StockDepotID", DataRowVersion.Current, 0);
        sp[0].Value = tmp.StockDepotID;
        sp[1] = new SqlParameter("@Code", SqlDbType.VarChar, 200);
        sp[1].Value = tmp.Code;
        sp[2] = new SqlParameter("@OutDate", SqlDbType.DateTime);
        sp[2].Value = tmp.OutDate;
        sp[3] = new SqlParameter("@UseUnit", SqlDbType.VarChar, 200);
        sp[3].Value = tmp.UseUnit;
        sp[4] = new SqlParameter("@ProjectID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProjectID", DataRowVersion.Current, 0);
        sp[4].Value = tmp.ProjectID;
        sp[5] = new SqlParameter("@MeterialType", SqlDbType.Int);
        sp[5].Value = tmp.MeterialType;
        sp[6] = new SqlParameter("@OutMode", SqlDbType.Int);
        sp[6].Value = tmp.OutMode;
        sp[7] = new SqlParameter("@OutMoney", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "OutMoney", DataRowVersion.Current, 0);
        sp[7].Value = tmp.OutMoney;
        sp[8] = new SqlParameter("@UseMember", SqlDbType.VarChar, 200);
        sp[8].Value = tmp.UseMember;
        sp[9] = new SqlParameter("@StockManagerID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "StockManagerID", DataRowVersion.Current, 0);
        sp[9].Value = tmp.StockManagerID;
        sp[10] = new SqlParameter("@R_ManagerName", SqlDbType.VarChar, 200);
        sp[10].Value = tmp.R_ManagerName;
        sp[11] = new SqlParameter("@R_ProjectName", SqlDbType.VarChar, 200);
        sp[11].Value = tmp.R_ProjectName;
        sp[12] = new SqlParameter("@R_MasterManageID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MasterManageID", DataRowVersion.Current, 0);
        sp[12].Value = tmp.R_MasterManageID;
        sp[13] = new SqlParameter("@R_MasterManageName", SqlDbType.VarChar, 200);
        sp[13].Value = tmp.R_MasterManageName;
        sp[14] = new SqlParameter("@AccountID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", DataRowVersion.Current, 0);
        sp[14].Value = tmp.AccountID;
        sp[15] = new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhyDepotID", DataRowVersion.Current, 0);
        sp[15].Value = tmp.R_PhyDepotID;
        sp[16] = new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200);
        sp[16].Value = tmp.R_PhyDepotName;
        sp[17] = new SqlParameter("@R_LogincDepotName", SqlDbType.VarChar, 200);
        sp[17].Value = tmp.R_LogincDepotName;
        sp[18] = new SqlParameter("@State", SqlDbType.Int);
        sp[18].Value = tmp.State;
        sp[19] = new SqlParameter("@OldOutputID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OldOutputID", DataRowVersion.Current, 0);
        sp[19].Value = tmp.OldOutputID;
        sp[20] = new SqlParameter("@MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", DataRowVersion.Current, 0);
        sp[20].Value = tmp.MeterialTypeID;
        sp[21] = new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200);
        sp[21].Value = tmp.R_MeterialTypeName;
        sp[22] = new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200);
        sp[22].Value = tmp.R_MeterialTypeCode;
        sp[23] = new SqlParameter("@PurposeType", SqlDbType.VarChar, 200);
        sp[23].Value = tmp.PurposeType;
        try
            {
                // Same 24 inputs, in the same order, as the insert in AddNew.
                ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), Sql, sp);
            }
             catch (System.Data.SqlClient.SqlException e)
		    {
			throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_Output", e);
		    }            if ((null != ds))
            {
                if ((ds.Tables.Count > 0))
                {
                    if ((ds.Tables[0].Rows.Count > 0))
                    {
                        // As in AddNew, a table without rows leaves OutputID unchanged, yet Edit
                        // still runs for the item.
                        tmp.OutputID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                    Edit(tmp);
                }
            }
            }
        }
    }
}
