/*
 * Keeps an in-memory list of Stock_OutDetail objects and moves them to and from the
 * Stock_OutDetail table in SQL Server. Insert, update, delete, single-row reads and Open go
 * through stored procedures, while the list reads build SELECT text. Instance methods work on the
 * shared list: GetData clears and refills it, AddNew and Remove change it and write to the
 * database at once, and UpdateAll writes every row flagged as changed. The static methods Open,
 * OpenOne, Del, Edit and Add work on single rows and never touch the list. Inserting is two steps:
 * the insert procedure's first result cell becomes ItemID, then Edit runs the update procedure on
 * the same row.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
#endregion
namespace JALSALIA.MeterialManage
{
	public partial class Stock_OutDetailOP
	{
		/// <summary>
		/// 私有属性：数据集合
		/// </summary>
		private List<Stock_OutDetail> list = new List<Stock_OutDetail>();
		/// <summary>
		/// 访问属性：待持久化的数据集合
		/// </summary>
		public List<Stock_OutDetail> List
		{
			// The getter hands out the same list instance that GetData clears and refills and that
			// AddNew and Remove change, so a reference kept by a caller sees all of those changes.
			get
			{
				// No copy is made; adding to or removing from the returned list changes what
				// UpdateAll will later walk over.
				return list;
			}
		}
		/// <summary>
		/// 在内存中增加一个新数据，并在数据新数据集合中填加此数据
		/// </summary>
		/// <param name="tmp">被增加的数据</param>
		public void AddNew(Stock_OutDetail tmp)
		{
			// Only objects flagged IsNewData are handled; for any other object the method returns
			// without adding it to the list and without writing anything.
			if (tmp.IsNewData)
			{
				// The object enters the list before the insert runs, so if the insert throws it
				// stays in the list without a key from the database.
				list.Add(tmp); 
				  // This procedure name also appears in the wrapped error message below, so
				  // renaming it keeps the message in step.
				  string ProcName = "Insert_Stock_OutDetail"; 
                 
				DataSet ds; 
                // Parameter positions are fixed: 0 to 4 are OutPutID, MeterialID, Num, Price and
                // Money, 5 to 27 follow the order written here, ending with @R_PurposeType.
                // Numeric columns get their value from the long SqlParameter constructor, with
                // precision 18 and scale 0 for IDs or 4 for quantities and amounts. The string,
                // int and date parameters are created empty and filled by index below, so
                // inserting or reordering an entry shifts every index used afterwards.
                SqlParameter[] parameters = { 
				 new SqlParameter("@OutPutID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutPutID", DataRowVersion.Current,tmp.OutPutID ),
  
				 new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID", DataRowVersion.Current,tmp.MeterialID ),
  
				 new SqlParameter("@Num",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Num", DataRowVersion.Current,tmp.Num ),
  
				 new SqlParameter("@Price",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Price", DataRowVersion.Current,tmp.Price ),
  
				 new SqlParameter("@Money",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Money", DataRowVersion.Current,tmp.Money ),
  
				 new SqlParameter("@Note",SqlDbType.VarChar,1000),
				  new SqlParameter("@R_Code",SqlDbType.VarChar,200),
				  new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
				  new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
				  new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int,4),
				 new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID", DataRowVersion.Current,tmp.R_LogicDepotID ),
  
				 new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID", DataRowVersion.Current,tmp.R_PhyDepotID ),
  
				  new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
				 new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID", DataRowVersion.Current,tmp.R_MeterialTypeID ),
  
				  new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
				 new SqlParameter("@R_ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ProjectID", DataRowVersion.Current,tmp.R_ProjectID ),
  
				  new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
				 new SqlParameter("@MeterialBreedID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialBreedID", DataRowVersion.Current,tmp.MeterialBreedID ),
  
				 new SqlParameter("@FactoryID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"FactoryID", DataRowVersion.Current,tmp.FactoryID ),
  
				  new SqlParameter("@R_BreedName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_FactoryName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_FactoryCode",SqlDbType.VarChar,200),
				 new SqlParameter("@RealNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"RealNum", DataRowVersion.Current,tmp.RealNum ),
  
				 new SqlParameter("@OutputDate",SqlDbType.DateTime),
				  new SqlParameter("@R_PurposeType",SqlDbType.VarChar,200)
				};  

                // Each index must match the array above: 5 is @Note, 6 @R_Code, 7 @R_Unit, 8
                // @R_MeterialName, 9 @R_MeterialCode and 10 @R_IsTurnOverMeterial; indexes 11, 15,
                // 18, 20, 21 and 25 already received their values in the constructor and are not
                // set here.
                parameters[5].Value = tmp.Note;
                                parameters[6].Value = tmp.R_Code;
                                parameters[7].Value = tmp.R_Unit;
                                parameters[8].Value = tmp.R_MeterialName;
                                parameters[9].Value = tmp.R_MeterialCode;
                                parameters[10].Value = tmp.R_IsTurnOverMeterial;
                                 
                                // Index 12 is @R_PhyDepotID, which already got this value from its
                                // constructor call; the assignment writes the same property again.
                                parameters[12].Value = tmp.R_PhyDepotID;
                                                                parameters[13].Value = tmp.R_LogincDepotName;
                                parameters[14].Value = tmp.R_PhyDepotName;
                                 
                                // Indexes 16 and 17 are the type name and type code strings; index
                                // 15, the type ID, was set in the constructor.
                                parameters[16].Value = tmp.R_MeterialTypeName;
                                parameters[17].Value = tmp.R_MeterialTypeCode;
                                 
                                parameters[19].Value = tmp.R_ProjectName;
                                 
                                 
                                // Indexes 22 to 24 are the breed name, factory name and factory
                                // code; the numeric IDs at 20 and 21 were set in the constructor.
                                parameters[22].Value = tmp.R_BreedName;
                                parameters[23].Value = tmp.R_FactoryName;
                                parameters[24].Value = tmp.R_FactoryCode;
                                 
                                // Index 26 is @OutputDate; its constructor call carries only the
                                // type, so the DateTime value is given here.
                                parameters[26].Value = tmp.OutputDate;
                                parameters[27].Value = tmp.R_PurposeType;
                                

				try
				{
					// The insert procedure is read as a DataSet because the new key comes back as
					// a result set rather than through an output parameter.
					ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, parameters);
				}
				catch (SqlException SQLexp)
				{
					// Only SqlException is caught and wrapped, with the procedure name in the
					// message; any other exception from the helper passes through unchanged.
					throw new Exception("插入新数据时错误:过程"+ProcName, SQLexp);
				}

				// The expected result is at least one table whose first row holds the new key in
				// its first column; a null DataSet skips the key and the follow-up update
				// entirely.
				if (null != ds)
				{
					  
                if (ds.Tables.Count > 0) 
                { 
                    if (ds.Tables[0].Rows.Count > 0)  
                    {  
						// The cell is turned into text and parsed, so a non-numeric first cell
						// throws FormatException; a cell holding 57 gives ItemID 57.
						tmp.ItemID =decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                    } 
					// Edit runs whenever at least one table came back, even with no rows, in which
					// case the update uses the ItemID the object already had. Edit calls
					// UpdateRedundanceData first, so this second write stores the refreshed values
					// that the insert did not.
					Edit(tmp); 
                }
					
				}
				 
			}
		}
		/// <summary>
		/// 批量更新本集合中所有的临时数据保存到数据库
		/// </summary>
		public void UpdateAll()
		{
			// Walks the shared list in order; rows whose IsChange is false are skipped, so nothing
			// is written for them.
			foreach (Stock_OutDetail tmp in list)
			{
				if (tmp.IsChange)//判断是否是修改过的数据
				{
					// A row is inserted only when it is flagged IsNewData and its ItemID is still
					// zero or less; a new-flagged row that already has a positive key, as after
					// AddNew, is updated instead of inserted a second time.
					if (tmp.IsNewData && tmp.ItemID <= 0)
					{
						// Add is the static insert: it sets ItemID on this same object and runs
						// Edit, and leaves the list alone because the row is already in it.
						Add(tmp);
					}
					else
					{
						// Runs before the parameters are built, so the values read from tmp below
						// include whatever this call refreshes.
						tmp.UpdateRedundanceData();
						// The same procedure Edit uses; the array below repeats Edit's layout so
						// both paths send identical parameters.
						string ProcName = "Update_Stock_OutDetail";
						// Same layout as the insert array with @ItemID appended at index 28, which
						// the update procedure uses to find the row.
						SqlParameter[] parameters = {
					 new SqlParameter("@OutPutID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutPutID", DataRowVersion.Current,tmp.OutPutID ),
  
					 new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID", DataRowVersion.Current,tmp.MeterialID ),
  
					 new SqlParameter("@Num",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Num", DataRowVersion.Current,tmp.Num ),
  
					 new SqlParameter("@Price",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Price", DataRowVersion.Current,tmp.Price ),
  
					 new SqlParameter("@Money",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Money", DataRowVersion.Current,tmp.Money ),
  
					 new SqlParameter("@Note",SqlDbType.VarChar,1000),
					  new SqlParameter("@R_Code",SqlDbType.VarChar,200),
					  new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
					  new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
					  new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int,4),
					 new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID", DataRowVersion.Current,tmp.R_LogicDepotID ),
  
					 new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID", DataRowVersion.Current,tmp.R_PhyDepotID ),
  
					  new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
					 new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID", DataRowVersion.Current,tmp.R_MeterialTypeID ),
  
					  new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
					 new SqlParameter("@R_ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ProjectID", DataRowVersion.Current,tmp.R_ProjectID ),
  
					  new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
					 new SqlParameter("@MeterialBreedID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialBreedID", DataRowVersion.Current,tmp.MeterialBreedID ),
  
					 new SqlParameter("@FactoryID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"FactoryID", DataRowVersion.Current,tmp.FactoryID ),
  
					  new SqlParameter("@R_BreedName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_FactoryName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_FactoryCode",SqlDbType.VarChar,200),
					 new SqlParameter("@RealNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"RealNum", DataRowVersion.Current,tmp.RealNum ),
  
					 new SqlParameter("@OutputDate",SqlDbType.DateTime),
					  new SqlParameter("@R_PurposeType",SqlDbType.VarChar,200),
					 new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID", DataRowVersion.Current,tmp.ItemID.ToString())};
 
                // Indexes here match the insert path, from 5 for @Note to 27 for @R_PurposeType,
                // followed by 28 for the key.
                parameters[5].Value = tmp.Note;
                                parameters[6].Value = tmp.R_Code;
                                parameters[7].Value = tmp.R_Unit;
                                parameters[8].Value = tmp.R_MeterialName;
                                parameters[9].Value = tmp.R_MeterialCode;
                                parameters[10].Value = tmp.R_IsTurnOverMeterial;
                                 
                                parameters[12].Value = tmp.R_PhyDepotID;
                                
                                parameters[13].Value = tmp.R_LogincDepotName;
                                parameters[14].Value = tmp.R_PhyDepotName;
                                 
                                parameters[16].Value = tmp.R_MeterialTypeName;
                                parameters[17].Value = tmp.R_MeterialTypeCode;
                                 
                                parameters[19].Value = tmp.R_ProjectName;
                                 
                                 
                                parameters[22].Value = tmp.R_BreedName;
                                parameters[23].Value = tmp.R_FactoryName;
                                parameters[24].Value = tmp.R_FactoryCode;
                                 
                                parameters[26].Value = tmp.OutputDate;
                                parameters[27].Value = tmp.R_PurposeType;
                                // ItemID is passed as its text form to a Decimal parameter; the
                                // provider converts it when the command runs.
                                parameters[28].Value = tmp.ItemID.ToString();
								try
						{
							// The result of the update procedure is not read; success is judged
							// only by the absence of an exception.
							Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, parameters);
						}
						catch (SqlException SQLexp)
						{
							// A failure ends the loop: rows earlier in the list are already
							// written and later ones are not attempted.
							throw new Exception("更新数据时发生SQL错误:数据ID="+tmp.ItemID, SQLexp);
						}
					}
				}
			}
		}
		/// <summary>
		/// 读取数据集到内存
		/// </summary>
		/// <param name="Where">查询条件</param>
		public List<Stock_OutDetail> GetData(string Where)
		{
			string sqlText = "";
			// Filter handling: double quotes are removed and the text trimmed; if anything remains
			// it is appended after "where 1=1 and", so Where must be a SQL condition over
			// Stock_OutDetail columns, such as OutPutID = 5. Null or blank text reads the whole
			// table.
			if (null != Where)
			{
				if (Where.Replace("\"", "").Trim().Length>0)
				{
					sqlText = "select * from Stock_OutDetail where 1=1 and " + Where.Replace("\"", "").Trim();
				}
				else
				{
					sqlText = "select * from Stock_OutDetail  ";
				}
			}
			else
			{
				sqlText = "select * from Stock_OutDetail  ";
			}

			DataSet ds;
			try
			{
				// ReadData runs plain SQL text; here every exception type is wrapped, with the
				// full statement in the message.
				ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlText);
			}
			catch (Exception SQLexp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlText, SQLexp);
			}
			// The list is cleared only after the read succeeds, so a failed read keeps the
			// previous contents and an empty result leaves the list empty.
			list.Clear();
			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						DataTable table = ds.Tables[0];
						foreach (DataRow Row in table.Rows)
						{
							// Each column's text goes through Comm.Config.NullProcess with the
							// target type name before being parsed; a database null turns into an
							// empty string under ToString, which decimal.Parse cannot read on its
							// own, so these parses depend on what NullProcess returns for that
							// case.
							Stock_OutDetail tmp = new Stock_OutDetail(decimal.Parse(Comm.Config.NullProcess("decimal", Row["ItemID"].ToString())));
												tmp.OutPutID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["OutPutID"].ToString()));
												tmp.MeterialID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["MeterialID"].ToString()));
												tmp.Num = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Num"].ToString()));
												tmp.Price = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Price"].ToString()));
												tmp.Money = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Money"].ToString()));
												tmp.Note = Comm.Config.NullProcess("string",Row["Note"].ToString());
												tmp.R_Code = Comm.Config.NullProcess("string",Row["R_Code"].ToString());
												tmp.R_Unit = Comm.Config.NullProcess("string",Row["R_Unit"].ToString());
												tmp.R_MeterialName = Comm.Config.NullProcess("string",Row["R_MeterialName"].ToString());
												tmp.R_MeterialCode = Comm.Config.NullProcess("string",Row["R_MeterialCode"].ToString());
												// R_IsTurnOverMeterial is the one column read as
												// int; the other numeric columns are decimal.
												tmp.R_IsTurnOverMeterial = int.Parse( Comm.Config.NullProcess("int",Row["R_IsTurnOverMeterial"].ToString()));
												tmp.R_LogicDepotID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_LogicDepotID"].ToString()));
												tmp.R_PhyDepotID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_PhyDepotID"].ToString()));
												tmp.R_LogincDepotName = Comm.Config.NullProcess("string",Row["R_LogincDepotName"].ToString());
												tmp.R_PhyDepotName = Comm.Config.NullProcess("string",Row["R_PhyDepotName"].ToString());
												tmp.R_MeterialTypeID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_MeterialTypeID"].ToString()));
												tmp.R_MeterialTypeName = Comm.Config.NullProcess("string",Row["R_MeterialTypeName"].ToString());
												tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string",Row["R_MeterialTypeCode"].ToString());
												tmp.R_ProjectID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_ProjectID"].ToString()));
												tmp.R_ProjectName = Comm.Config.NullProcess("string",Row["R_ProjectName"].ToString());
												tmp.MeterialBreedID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["MeterialBreedID"].ToString()));
												tmp.FactoryID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["FactoryID"].ToString()));
												tmp.R_BreedName = Comm.Config.NullProcess("string",Row["R_BreedName"].ToString());
												tmp.R_FactoryName = Comm.Config.NullProcess("string",Row["R_FactoryName"].ToString());
												tmp.R_FactoryCode = Comm.Config.NullProcess("string",Row["R_FactoryCode"].ToString());
												tmp.RealNum = decimal.Parse( Comm.Config.NullProcess("decimal",Row["RealNum"].ToString()));
												// DateTime.Parse reads the text that ToString
												// produced from the column, both under the current
												// culture.
												tmp.OutputDate = DateTime.Parse( Comm.Config.NullProcess("DateTime",Row["OutputDate"].ToString()));
												tmp.R_PurposeType = Comm.Config.NullProcess("string",Row["R_PurposeType"].ToString());
								
							list.Add(tmp);
						}
					}
				}
			}
			// Returns the field itself, the same object exposed by List.
			return list;
		}

		/// <summary>
		/// Runs a count query for the filter, normalizes page size and index, then selects one page
		/// with ROW_NUMBER. TotalRecordCount is written only when the count query returns a row;
		/// otherwise it keeps the value the caller passed in, and that value still drives the page
		/// clamp below.
		/// </summary>
		public List<Stock_OutDetail> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
		{
			string sqlOrderBy = "";
			if (null != OrderBy)
			{
				if (OrderBy.Replace("\"", "").Trim().Length > 0)
				{
					// OrderBy gets the same quote stripping and trimming as Where and is placed
					// inside the OVER clause; blank or null falls back to ItemID, since ROW_NUMBER
					// needs an ORDER BY.
					sqlOrderBy = " Order by " + OrderBy.Replace("\"", "").Trim();
				}
				else
				{
					sqlOrderBy = " Order by ItemID  ";
				}
			}
			else
			{
				sqlOrderBy = " Order by ItemID  ";
			}

			string sqlWhere = "";
			string sqlText = "";

			if (null != Where)
			{
				if (Where.Replace("\"", "").Trim().Length > 0)
				{
					// sqlWhere holds only the condition at this point; further down the same
					// variable is reused for the full page query.
					sqlWhere = "  1=1 and " + Where.Replace("\"", "").Trim();
					// The count query uses the same cleaned filter text, so the total matches the
					// rows the page query can number.
					sqlText = "select count(*) from Stock_OutDetail where 1=1 and " + Where.Replace("\"", "").Trim();
				}
				else
				{
					sqlWhere = " 1=1 ";
					sqlText = "select count(*) from Stock_OutDetail  ";
				}
			}
			else
			{
				sqlWhere = " 1=1 ";
				sqlText = "select count(*) from Stock_OutDetail  ";
			}

			DataSet ds;
			try
			{
				ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlText);
			}
			catch (Exception SQLexp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlText, SQLexp);
			}

			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						// The count comes back as the single cell of the first row; with a filter
						// matching nothing it is 0.
						TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
					}
				}
			}

			decimal BeginRow = 0;
			// Defaults: a page size of zero or less becomes 10, and a page index of zero or less
			// becomes 1.
			if (PageSize <= 0) PageSize = 10;
			if (PageIndex <= 0) PageIndex = 1;
					// An index past the end is pulled back to the last page: with total 25, size
					// 10 and index 5, 50 exceeds 25 and 25 % 10 is 5, so the index becomes 25 / 10
					// + 1 = 3. With total 30, 30 % 10 is 0 and the index becomes 30 / 10 = 3.
					// These changes stay local; the caller's argument is unchanged.
					if (PageIndex * PageSize > TotalRecordCount)
			{
                if (TotalRecordCount % PageSize == 0)
                {
                    PageIndex = TotalRecordCount / PageSize;
                }
                else
                {
                    PageIndex = (TotalRecordCount / PageSize) + 1;
                }								
			}
            // First row offset of the page: total 25, size 10, index 3 gives BeginRow 20.
            BeginRow = (PageIndex - 1) * PageSize;
            // With a total of 0 the clamp above sets PageIndex to 0, making BeginRow -10;
            // resetting it to 0 keeps the range at rows 1 to PageSize, which then match nothing.
            if (BeginRow < 0) BeginRow = 0;
			
			// Builds a query numbering the filtered rows with ROW_NUMBER in the chosen order and
			// keeping those from BeginRow+1 to BeginRow+PageSize; with BeginRow 20 and size 10
			// that is rows 21 to 30, and SQL Server evaluates the additions. The extra RowNumber
			// column is returned but not mapped.
			sqlWhere = "select " +
					" " +
					" * " +
					" from (select " +
					" *," +
					"(ROW_NUMBER() over (" + sqlOrderBy + ")) as RowNumber " +
					" from Stock_OutDetail where " + sqlWhere + " ) a" +
					" where a.RowNumber Between " + BeginRow + "+1 and " + BeginRow + " + " + PageSize + " order by  RowNumber  ";
			try
			{
				// The page query's exception is wrapped with the full generated statement, which
				// helps when a bad OrderBy or Where breaks it.
				ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sqlWhere);
			}
			catch (Exception SQLexp)
			{
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlWhere, SQLexp);
			}
			// Cleared only after the page read succeeds; the mapping below is the same as in the
			// unpaged GetData.
			list.Clear();
			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						DataTable table = ds.Tables[0];
						foreach (DataRow Row in table.Rows)
						{
							Stock_OutDetail tmp = new Stock_OutDetail(decimal.Parse(Comm.Config.NullProcess("decimal", Row["ItemID"].ToString())));
														tmp.OutPutID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["OutPutID"].ToString()));
														tmp.MeterialID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["MeterialID"].ToString()));
														tmp.Num = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Num"].ToString()));
														tmp.Price = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Price"].ToString()));
														tmp.Money = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Money"].ToString()));
														tmp.Note = Comm.Config.NullProcess("string",Row["Note"].ToString());
														tmp.R_Code = Comm.Config.NullProcess("string",Row["R_Code"].ToString());
														tmp.R_Unit = Comm.Config.NullProcess("string",Row["R_Unit"].ToString());
														tmp.R_MeterialName = Comm.Config.NullProcess("string",Row["R_MeterialName"].ToString());
														tmp.R_MeterialCode = Comm.Config.NullProcess("string",Row["R_MeterialCode"].ToString());
														tmp.R_IsTurnOverMeterial = int.Parse( Comm.Config.NullProcess("int",Row["R_IsTurnOverMeterial"].ToString()));
														tmp.R_LogicDepotID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_LogicDepotID"].ToString()));
														tmp.R_PhyDepotID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_PhyDepotID"].ToString()));
														tmp.R_LogincDepotName = Comm.Config.NullProcess("string",Row["R_LogincDepotName"].ToString());
														tmp.R_PhyDepotName = Comm.Config.NullProcess("string",Row["R_PhyDepotName"].ToString());
														tmp.R_MeterialTypeID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_MeterialTypeID"].ToString()));
														tmp.R_MeterialTypeName = Comm.Config.NullProcess("string",Row["R_MeterialTypeName"].ToString());
														tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string",Row["R_MeterialTypeCode"].ToString());
														tmp.R_ProjectID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_ProjectID"].ToString()));
														tmp.R_ProjectName = Comm.Config.NullProcess("string",Row["R_ProjectName"].ToString());
														tmp.MeterialBreedID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["MeterialBreedID"].ToString()));
														tmp.FactoryID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["FactoryID"].ToString()));
														tmp.R_BreedName = Comm.Config.NullProcess("string",Row["R_BreedName"].ToString());
														tmp.R_FactoryName = Comm.Config.NullProcess("string",Row["R_FactoryName"].ToString());
														tmp.R_FactoryCode = Comm.Config.NullProcess("string",Row["R_FactoryCode"].ToString());
														tmp.RealNum = decimal.Parse( Comm.Config.NullProcess("decimal",Row["RealNum"].ToString()));
														tmp.OutputDate = DateTime.Parse( Comm.Config.NullProcess("DateTime",Row["OutputDate"].ToString()));
														tmp.R_PurposeType = Comm.Config.NullProcess("string",Row["R_PurposeType"].ToString());
									
								list.Add(tmp);
						}
					}
				}
			}
			// Returns the shared list now holding at most PageSize rows of the current page.
			return list;
		}

		/// <summary>
		/// 移除数据列表中的某个数据，但不从数据库物理删除
		/// </summary>
		/// <param name="tmp">数据</param>
		public void Remove(Stock_OutDetail tmp)
		{
			// The object leaves the list first, whether or not it was in it; List.Remove only
			// returns false when it was absent.
			list.Remove(tmp);
			// Objects not flagged IsNewData are also deleted from the database by ItemID; for
			// new-flagged objects the removal affects only the list.
			if (!tmp.IsNewData)
			{
			  	string ProcName = "Delete_Stock_OutDetail";
                SqlParameter[] parameters = { 
				new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID", DataRowVersion.Current,tmp.ItemID )
				}; 

				try
				{
					// Uses Delete_Stock_OutDetail, the same procedure as Del; the result is not
					// read, and the list removal above is not undone if this throws.
					Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, parameters);
				}
				catch (SqlException SQLexp)
				{
					throw new Exception("删除数据的时候发生错误:数据ID="+tmp.ItemID, SQLexp);
				}
			}
		}

		public static DataSet Open(string Where)
		{
			string ProcName = "Select_Stock_OutDetail";
		    DataSet ds;
            SqlParameter[] parameters = { 
			new SqlParameter("@Where",SqlDbType.VarChar,7000)};
			parameters[0].Value=Where;
			try
			{
				ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, parameters);
			}
			catch (SqlException SQLexp)
			{
			  	throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where, SQLexp);
			}
			if (null != ds)
			{
				  
                // A DataSet with no tables is reported as null just like a null result, so a
                // caller's null check covers both before touching Tables[0].
                if (ds.Tables.Count > 0)
                {
					return ds;
                }
				
			}
			return null;
		}

		/// <summary>
		/// Reads one row by ItemID through SelectOne_Stock_OutDetail and builds an object with the
		/// same NullProcess and parse rules as GetData; no list is touched.
		/// </summary>
		public static Stock_OutDetail OpenOne(decimal KeyID)
		{
			string ProcName = "SelectOne_Stock_OutDetail";
		    DataSet ds;
            SqlParameter[] parameters = { 
			new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,KeyID )
			};
			try
			{
				 ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, parameters);
			}
			catch (SqlException SQLexp)
			{
				throw new Exception("打开一个数据时发生错误：ItemID:"+KeyID.ToString(), SQLexp);
			}
			if (null != ds)
			{
				if (ds.Tables.Count > 0)
				{
					// Only the first row is used if several come back; no table or no row ends in
					// the null return below.
					if (ds.Tables[0].Rows.Count > 0)
					{
						DataRow Row = ds.Tables[0].Rows[0];
						 // The object is built with the key constructor and then an initializer,
						 // so properties are set in the order written here.
						 return new Stock_OutDetail(decimal.Parse(Comm.Config.NullProcess("decimal", Row["ItemID"].ToString())))
						{
																								OutPutID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["OutPutID"].ToString())),
														MeterialID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["MeterialID"].ToString())),
														Num = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Num"].ToString())),
														Price = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Price"].ToString())),
														Money = decimal.Parse( Comm.Config.NullProcess("decimal",Row["Money"].ToString())),
														Note = Comm.Config.NullProcess("string",Row["Note"].ToString()),
														R_Code = Comm.Config.NullProcess("string",Row["R_Code"].ToString()),
														R_Unit = Comm.Config.NullProcess("string",Row["R_Unit"].ToString()),
														R_MeterialName = Comm.Config.NullProcess("string",Row["R_MeterialName"].ToString()),
														R_MeterialCode = Comm.Config.NullProcess("string",Row["R_MeterialCode"].ToString()),
														R_IsTurnOverMeterial = int.Parse( Comm.Config.NullProcess("int",Row["R_IsTurnOverMeterial"].ToString())),
														R_LogicDepotID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_LogicDepotID"].ToString())),
														R_PhyDepotID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_PhyDepotID"].ToString())),
														R_LogincDepotName = Comm.Config.NullProcess("string",Row["R_LogincDepotName"].ToString()),
														R_PhyDepotName = Comm.Config.NullProcess("string",Row["R_PhyDepotName"].ToString()),
														R_MeterialTypeID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_MeterialTypeID"].ToString())),
														R_MeterialTypeName = Comm.Config.NullProcess("string",Row["R_MeterialTypeName"].ToString()),
														R_MeterialTypeCode = Comm.Config.NullProcess("string",Row["R_MeterialTypeCode"].ToString()),
														R_ProjectID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["R_ProjectID"].ToString())),
														R_ProjectName = Comm.Config.NullProcess("string",Row["R_ProjectName"].ToString()),
														MeterialBreedID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["MeterialBreedID"].ToString())),
														FactoryID = decimal.Parse( Comm.Config.NullProcess("decimal",Row["FactoryID"].ToString())),
														R_BreedName = Comm.Config.NullProcess("string",Row["R_BreedName"].ToString()),
														R_FactoryName = Comm.Config.NullProcess("string",Row["R_FactoryName"].ToString()),
														R_FactoryCode = Comm.Config.NullProcess("string",Row["R_FactoryCode"].ToString()),
														RealNum = decimal.Parse( Comm.Config.NullProcess("decimal",Row["RealNum"].ToString())),
														OutputDate = DateTime.Parse( Comm.Config.NullProcess("DateTime",Row["OutputDate"].ToString())),
														R_PurposeType = Comm.Config.NullProcess("string",Row["R_PurposeType"].ToString())
														
						};
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Static delete by key through the same procedure Remove uses; SqlException is wrapped
		/// with the key in the message.
		/// </summary>
		public static void Del(decimal KeyID)
		{
			string ProcName = "Delete_Stock_OutDetail";
		    
            SqlParameter[] parameters = { 
			new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,KeyID )
			};
			try
			{
				Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, parameters);
			}
			catch (SqlException SQLexp)
			{
				throw new Exception("删除数据的时候发生SQL错误：ItemID:"+KeyID.ToString(), SQLexp);
			}
			
		}
		public static void Del(Stock_OutDetail tmp)
		{
			// Delegates to the key overload with the object's ItemID; the object itself is not
			// removed from any list.
			Stock_OutDetailOP.Del(tmp.ItemID);
		}
		/// <summary>
		/// Static update of one row by ItemID, also run by Add and AddNew straight after an insert;
		/// a null argument does nothing.
		/// </summary>
		public static void Edit(Stock_OutDetail tmp)
		{
			string ProcName = "Update_Stock_OutDetail";
			if (tmp != null)
			{
				// Runs before the parameters are built, so the refreshed values are the ones sent.
				tmp.UpdateRedundanceData();
				SqlParameter[] parameters = {
					 new SqlParameter("@OutPutID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutPutID", DataRowVersion.Current,tmp.OutPutID ),
  
					 new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID", DataRowVersion.Current,tmp.MeterialID ),
  
					 new SqlParameter("@Num",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Num", DataRowVersion.Current,tmp.Num ),
  
					 new SqlParameter("@Price",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Price", DataRowVersion.Current,tmp.Price ),
  
					 new SqlParameter("@Money",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Money", DataRowVersion.Current,tmp.Money ),
  
					 new SqlParameter("@Note",SqlDbType.VarChar,1000),
					  new SqlParameter("@R_Code",SqlDbType.VarChar,200),
					  new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
					  new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
					  new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int,4),
					 new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID", DataRowVersion.Current,tmp.R_LogicDepotID ),
  
					 new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID", DataRowVersion.Current,tmp.R_PhyDepotID ),
  
					  new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
					 new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID", DataRowVersion.Current,tmp.R_MeterialTypeID ),
  
					  new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
					 new SqlParameter("@R_ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ProjectID", DataRowVersion.Current,tmp.R_ProjectID ),
  
					  new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
					 new SqlParameter("@MeterialBreedID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialBreedID", DataRowVersion.Current,tmp.MeterialBreedID ),
  
					 new SqlParameter("@FactoryID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"FactoryID", DataRowVersion.Current,tmp.FactoryID ),
  
					  new SqlParameter("@R_BreedName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_FactoryName",SqlDbType.VarChar,200),
					  new SqlParameter("@R_FactoryCode",SqlDbType.VarChar,200),
					 new SqlParameter("@RealNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"RealNum", DataRowVersion.Current,tmp.RealNum ),
  
					 new SqlParameter("@OutputDate",SqlDbType.DateTime),
					  new SqlParameter("@R_PurposeType",SqlDbType.VarChar,200),
					 new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID", DataRowVersion.Current,tmp.ItemID.ToString())};
 
                // Index layout matches UpdateAll's update path: 5 to 27 as in the insert, 28 for
                // @ItemID.
                parameters[5].Value = tmp.Note;
                                parameters[6].Value = tmp.R_Code;
                                parameters[7].Value = tmp.R_Unit;
                                parameters[8].Value = tmp.R_MeterialName;
                                parameters[9].Value = tmp.R_MeterialCode;
                                parameters[10].Value = tmp.R_IsTurnOverMeterial;
                                 
                                parameters[12].Value = tmp.R_PhyDepotID;
                                
                                parameters[13].Value = tmp.R_LogincDepotName;
                                parameters[14].Value = tmp.R_PhyDepotName;
                                 
                                parameters[16].Value = tmp.R_MeterialTypeName;
                                parameters[17].Value = tmp.R_MeterialTypeCode;
                                 
                                parameters[19].Value = tmp.R_ProjectName;
                                 
                                 
                                parameters[22].Value = tmp.R_BreedName;
                                parameters[23].Value = tmp.R_FactoryName;
                                parameters[24].Value = tmp.R_FactoryCode;
                                 
                                parameters[26].Value = tmp.OutputDate;
                                parameters[27].Value = tmp.R_PurposeType;
                                parameters[28].Value = tmp.ItemID.ToString();
				try
				{
					// The update's result set, if any, is ignored.
					Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, parameters);
				}
				catch (SqlException SQLexp)
				{
					throw new Exception("更新数据的时候发生错误：ItemID:"+tmp.ItemID.ToString(), SQLexp);
				}
			}
		}
		/// <summary>
		/// Same insert as AddNew, but the object is not added to any list; objects not flagged
		/// IsNewData are ignored silently.
		/// </summary>
		public static void Add(Stock_OutDetail tmp)
		{
			string ProcName = "Insert_Stock_OutDetail";
			if (tmp.IsNewData)
			{
				  
                DataSet ds; 
                SqlParameter[] parameters = { 
				 new SqlParameter("@OutPutID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"OutPutID", DataRowVersion.Current,tmp.OutPutID ),
  
				 new SqlParameter("@MeterialID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialID", DataRowVersion.Current,tmp.MeterialID ),
  
				 new SqlParameter("@Num",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Num", DataRowVersion.Current,tmp.Num ),
  
				 new SqlParameter("@Price",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Price", DataRowVersion.Current,tmp.Price ),
  
				 new SqlParameter("@Money",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"Money", DataRowVersion.Current,tmp.Money ),
  
				 new SqlParameter("@Note",SqlDbType.VarChar,1000),
				  new SqlParameter("@R_Code",SqlDbType.VarChar,200),
				  new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
				  new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
				  new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int,4),
				 new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID", DataRowVersion.Current,tmp.R_LogicDepotID ),
  
				 new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID", DataRowVersion.Current,tmp.R_PhyDepotID ),
  
				  new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
				 new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID", DataRowVersion.Current,tmp.R_MeterialTypeID ),
  
				  new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
				 new SqlParameter("@R_ProjectID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ProjectID", DataRowVersion.Current,tmp.R_ProjectID ),
  
				  new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
				 new SqlParameter("@MeterialBreedID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"MeterialBreedID", DataRowVersion.Current,tmp.MeterialBreedID ),
  
				 new SqlParameter("@FactoryID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"FactoryID", DataRowVersion.Current,tmp.FactoryID ),
  
				  new SqlParameter("@R_BreedName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_FactoryName",SqlDbType.VarChar,200),
				  new SqlParameter("@R_FactoryCode",SqlDbType.VarChar,200),
				 new SqlParameter("@RealNum",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"RealNum", DataRowVersion.Current,tmp.RealNum ),
  
				 new SqlParameter("@OutputDate",SqlDbType.DateTime),
				  new SqlParameter("@R_PurposeType",SqlDbType.VarChar,200)
				}; 
                parameters[5].Value = tmp.Note;
                                parameters[6].Value = tmp.R_Code;
                                parameters[7].Value = tmp.R_Unit;
                                parameters[8].Value = tmp.R_MeterialName;
                                parameters[9].Value = tmp.R_MeterialCode;
                                parameters[10].Value = tmp.R_IsTurnOverMeterial;
                                 
                                parameters[12].Value = tmp.R_PhyDepotID;
                                parameters[13].Value = tmp.R_LogincDepotName;
                                parameters[14].Value = tmp.R_PhyDepotName;
                                 
                                parameters[16].Value = tmp.R_MeterialTypeName;
                                parameters[17].Value = tmp.R_MeterialTypeCode;
                                 
                                parameters[19].Value = tmp.R_ProjectName;
                                 
                                 
                                parameters[22].Value = tmp.R_BreedName;
                                parameters[23].Value = tmp.R_FactoryName;
                                parameters[24].Value = tmp.R_FactoryCode;
                                 
                                parameters[26].Value = tmp.OutputDate;
                                parameters[27].Value = tmp.R_PurposeType;

				try
				{
					// As in AddNew, the new key is expected in the first cell of the first
					// returned table.
					ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), ProcName, parameters);
				}
				catch (SqlException SQLexp)
				{
					// The message names the insert procedure and wraps only SqlException.
					throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_OutDetail", SQLexp);
				}
				if (null != ds)
				{
					  
                if (ds.Tables.Count > 0) 
                { 
                    if (ds.Tables[0].Rows.Count > 0)  
                    {  
						// Parsing follows AddNew: non-numeric text throws FormatException.
						tmp.ItemID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                    } 
					// Runs whenever a table came back, even an empty one, writing the refreshed
					// values through the update procedure.
					Stock_OutDetailOP.Edit(tmp); 
                }
					
				}
				 
	
			}
		}
	}
}
