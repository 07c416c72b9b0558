/*
 * Maps Stock_ExitOutDetail models to rows of the Stock_ExitOutDetail table in the database named
 * by Config.JALSALIAApplicationConnectString. The instance methods share one in-memory list:
 * GetData clears and refills it from SELECT text (whole or one ROW_NUMBER page), AddNew inserts a
 * new model and adds it, UpdateAll writes back changed models, and Remove drops one and deletes
 * its row. The static methods do the same database work without touching any list, using stored
 * procedures for insert, update, delete, select and select-one. An insert reads the new ItemID
 * from the first cell of its result and then calls Edit to send a full update. SqlExceptions, and
 * any exception in the SELECT reads, are rethrown wrapped in Exception with a Chinese message and
 * the original as inner exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Comm;
namespace JALSALIA.MeterialManage
{
    #region  操作类Stock_ExitOutDetailOP
    /// <summary>
    /// Stock_ExitOutDetail操作类:针对表Stock_ExitOutDetail的数据访问层
    /// </summary>
    public class Stock_ExitOutDetailOP
    {
        #region  数据字段属性
		
        /// <summary>
        /// Backing store for every instance method: GetData clears and refills it, AddNew appends
        /// to it, UpdateAll walks it and Remove takes from it. The static methods never read or
        /// change it.
        /// </summary>
        private List<Stock_ExitOutDetail> list = new List<Stock_ExitOutDetail>();

         /// <summary>
        /// 数据字段集合
        /// </summary>
        public  List<Stock_ExitOutDetail> List
        {
            // Returns the field itself, not a copy. Items a caller adds or removes through it are
            // the ones UpdateAll will later save, and it is the same object that both GetData
            // overloads return.
            get { return list; }
        }
		
       #endregion
        #region  构造函数
        /// <summary>
        /// Stock_ExitOutDetail操作类构造函数
        /// </summary>
        public Stock_ExitOutDetailOP()
        {
        }
        #endregion
        #region  模型操作方法
        /// <summary>
        /// 增加一个内存中新的数据模型
        /// </summary>
        public  void AddNew(Stock_ExitOutDetail tmp)
        {
            // Models not flagged as new are ignored entirely: they are neither added to the list
            // nor written. A model the list already contains, by its equality, is not added twice,
            // which also lets UpdateAll call this for an item it is enumerating.
            if (tmp.IsNewData)
            {
                //存储到内存中数据集合中
                if (!list.Contains(tmp)) list.Add(tmp);
                //存储到数据库中
                string ProcedureName = "Insert_Stock_ExitOutDetail";
                // The model is already in the list by this point, so if the insert below throws,
                // it stays in memory without a database row. The DataSet is only read after a
                // successful call, because the catch always rethrows.
                DataSet set;
		        // Twenty-nine inputs. The index assignments below rely on this order, so inserting
		        // or moving an entry shifts every later index. IDs are decimal(18,0) and
		        // quantities and money decimal(18,4). The trailing 0 in each constructor is only a
		        // starting value that the assignments replace. Unlike Add and Edit, Money sits at
		        // index 4 here.
		        SqlParameter[] parameters ={ 
				new SqlParameter("@ExitOutPutID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "ExitOutPutID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@Num", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(4)), "Num",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@Price", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(4)), "Price",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@Money", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(4)), "Money",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@Note", SqlDbType.VarChar, 1000),
				new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200),
				new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int),
				new SqlParameter("@R_LogicDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_LogicDepotID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhyDepotID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_LogincDepotName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200),
				new SqlParameter("@R_Unit", SqlDbType.VarChar, 200),
				new SqlParameter("@R_ExitCode", SqlDbType.VarChar, 200),
				new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_ProviderID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200),
				new SqlParameter("@R_BreedID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_BreedID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_BreedName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_FactoryID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_FactoryID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_FactoryName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_ProvideMode", SqlDbType.Int),
				new SqlParameter("@R_FactoryCode", SqlDbType.VarChar, 200),
				new SqlParameter("@RealNum", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(4)), "RealNum",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@ExitOutPutDate", SqlDbType.DateTime)};
		        // Values are read from the model at this moment. Edit re-reads tmp after the
		        // insert, so changes made in between are picked up by that update.
		        parameters[0].Value = tmp.ExitOutPutID;
		        parameters[1].Value = tmp.MeterialID;
		        parameters[2].Value = tmp.Num;
		        parameters[3].Value = tmp.Price;
		        parameters[4].Value = tmp.Money;
		        // The VarChar sizes above limit how much of each string is sent: Note at 1000
		        // characters, and the R_ text fields at 200.
		        parameters[5].Value = tmp.Note;
		        parameters[6].Value = tmp.R_MeterialName;
		        parameters[7].Value = tmp.R_MeterialCode;
		        parameters[8].Value = tmp.R_IsTurnOverMeterial;
		        parameters[9].Value = tmp.R_LogicDepotID;
		        parameters[10].Value = tmp.R_PhyDepotID;
		        parameters[11].Value = tmp.R_LogincDepotName;
		        parameters[12].Value = tmp.R_PhyDepotName;
		        parameters[13].Value = tmp.R_MeterialTypeID;
		        parameters[14].Value = tmp.R_MeterialTypeName;
		        parameters[15].Value = tmp.R_MeterialTypeCode;
		        parameters[16].Value = tmp.R_Unit;
		        parameters[17].Value = tmp.R_ExitCode;
		        parameters[18].Value = tmp.R_ProviderName;
		        parameters[19].Value = tmp.R_ProviderID;
		        parameters[20].Value = tmp.R_ProviderCode;
		        parameters[21].Value = tmp.R_BreedID;
		        parameters[22].Value = tmp.R_BreedName;
		        parameters[23].Value = tmp.R_FactoryID;
		        parameters[24].Value = tmp.R_FactoryName;
		        parameters[25].Value = tmp.R_ProvideMode;
		        parameters[26].Value = tmp.R_FactoryCode;
		        parameters[27].Value = tmp.RealNum;
		        parameters[28].Value = tmp.ExitOutPutDate;

                // Only SqlException is caught and wrapped. Any other exception from DBHelper
                // passes up unchanged.
                try
                {
                    // The insert is run as a read so that its result set can carry the new key
                    // back.
                    set = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, parameters);
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    // The message names the procedure but not the model's values. The SqlException
                    // is kept as the inner exception.
                    throw new Exception("插入新数据时错误:过程" + ProcedureName, e);
                }
                // When no DataSet or a DataSet with no tables comes back, ItemID keeps its old
                // value and no update follows.
                if (null != set)
                {
                    if (set.Tables.Count>0)
                    {
                        if (set.Tables[0].Rows.Count > 0)
                        {
                            // The first cell of the first row is taken as the new key and parsed
                            // from its text with the current culture. A null cell becomes an empty
                            // string, on which decimal.Parse throws.
                            tmp.ItemID = decimal.Parse(set.Tables[0].Rows[0][0].ToString());
                        }
                        // Runs the update procedure with the key now known, so the row is written
                        // twice. This happens whenever a table came back, even one with no rows,
                        // in which case Edit uses the ItemID that tmp already had.
                        Edit(tmp);
                    }
                }
            }
        }

        /// <summary>
        ///  将内存中字段集合数据模型，如果模型已经更改,更新数据库中对应的记录数据，如果是新数据则插入记录数据
        /// </summary>
        public  void UpdateAll()
        {
            // Enumerates list directly, so nothing may add to or remove from it while this loop
            // runs.
            foreach (Stock_ExitOutDetail tmp in list)
            {
                // Only models reporting a change are written. Unchanged ones cost no database
                // call.
                if (tmp.IsChange)
                {
                    // A model goes through AddNew only when it is new and has no positive key. A
                    // new model that already holds an ItemID above zero is updated instead.
                    // Example: IsNewData true with ItemID 0 inserts; with ItemID 12 it updates row
                    // 12.
                    if (tmp.IsNewData && tmp.ItemID <= 0)
                    {
                        // tmp already comes from list, so AddNew's Contains check skips the Add
                        // that would otherwise invalidate this foreach.
                        AddNew(tmp);
                    }
                    else
                    {
                        // Called before the parameter values are read, so whatever it changes on
                        // tmp is what gets stored.
                        tmp.UpdateRedundanceData();
                        string ProcedureName = "Update_Stock_ExitOutDetail";
                        

		                // Thirty inputs: the same twenty-nine as the insert, in the same order
		                // with Money at index 4, plus ItemID last to select the row.
		                SqlParameter[] parameters ={ 
				            new SqlParameter("@ExitOutPutID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "ExitOutPutID",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@Num", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(4)), "Num",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@Price", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(4)), "Price",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@Money", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(4)), "Money",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@Note", SqlDbType.VarChar, 1000),
				            new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int),
				            new SqlParameter("@R_LogicDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "R_LogicDepotID",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhyDepotID",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@R_LogincDepotName", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_Unit", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_ExitCode", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "R_ProviderID",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_BreedID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "R_BreedID",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@R_BreedName", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_FactoryID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "R_FactoryID",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@R_FactoryName", SqlDbType.VarChar, 200),
				            new SqlParameter("@R_ProvideMode", SqlDbType.Int),
				            new SqlParameter("@R_FactoryCode", SqlDbType.VarChar, 200),
				            new SqlParameter("@RealNum", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(4)), "RealNum",
				                DataRowVersion.Current, (object)0),
				            new SqlParameter("@ExitOutPutDate", SqlDbType.DateTime),
				            new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				                true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID",
				                DataRowVersion.Current, (object)0)};
		                parameters[0].Value = tmp.ExitOutPutID;
		                parameters[1].Value = tmp.MeterialID;
		                parameters[2].Value = tmp.Num;
		                parameters[3].Value = tmp.Price;
		                parameters[4].Value = tmp.Money;
		                parameters[5].Value = tmp.Note;
		                parameters[6].Value = tmp.R_MeterialName;
		                parameters[7].Value = tmp.R_MeterialCode;
		                parameters[8].Value = tmp.R_IsTurnOverMeterial;
		                parameters[9].Value = tmp.R_LogicDepotID;
		                parameters[10].Value = tmp.R_PhyDepotID;
		                parameters[11].Value = tmp.R_LogincDepotName;
		                parameters[12].Value = tmp.R_PhyDepotName;
		                parameters[13].Value = tmp.R_MeterialTypeID;
		                parameters[14].Value = tmp.R_MeterialTypeName;
		                parameters[15].Value = tmp.R_MeterialTypeCode;
		                parameters[16].Value = tmp.R_Unit;
		                parameters[17].Value = tmp.R_ExitCode;
		                parameters[18].Value = tmp.R_ProviderName;
		                parameters[19].Value = tmp.R_ProviderID;
		                parameters[20].Value = tmp.R_ProviderCode;
		                parameters[21].Value = tmp.R_BreedID;
		                parameters[22].Value = tmp.R_BreedName;
		                parameters[23].Value = tmp.R_FactoryID;
		                parameters[24].Value = tmp.R_FactoryName;
		                parameters[25].Value = tmp.R_ProvideMode;
		                parameters[26].Value = tmp.R_FactoryCode;
		                parameters[27].Value = tmp.RealNum;
		                parameters[28].Value = tmp.ExitOutPutDate;
		                // The key is passed in its text form, matched against the row by the
		                // update procedure.
		                parameters[29].Value = tmp.ItemID.ToString();

                        // A failure stops the loop. Models earlier in the list have already been
                        // written; later ones have not.
                        try
                        {
                            DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, parameters);
                        }
                        catch (System.Data.SqlClient.SqlException  e)
                        {
                            throw new Exception("更新数据时发生SQL错误:数据ID=" + tmp.ItemID, e);
                        }
                    }
                    
                }
            }
        }

       

        /// <summary>
        /// 根据数据库记录，填充内存模型,先对原有的集合进行清空
        /// </summary>
        public  List<Stock_ExitOutDetail> GetData(string Where) 
        {
         
            // Despite its name, this holds a complete SELECT statement, not a procedure name.
            string ProcedureName = "";
            if (Where != null)
            {
                 // Double quotes are stripped and the rest is trimmed. What remains is appended as
                 // raw SQL predicate text, so callers must pass a valid condition. A null, empty
                 // or quotes-only Where reads the whole table.
                 if (Where.Replace("\"","").Trim().Length > 0)
                {
                     // The 1=1 lets the caller's condition be joined with a plain and. Example:
                     // Where "ExitOutPutID=5" gives select * from Stock_ExitOutDetail where 1=1
                     // and ExitOutPutID=5.
                     ProcedureName = "select * from Stock_ExitOutDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                     ProcedureName = "select * from Stock_ExitOutDetail  ";
                }
            }
            else
            {
                 ProcedureName = "select * from Stock_ExitOutDetail  ";
            }
            // Assigned only on success; the catch below always rethrows.
            DataSet set;
            try
            {
                // Plain SQL text is sent here, not a stored procedure.
                set = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName);
            }
            catch (Exception e)
            {
                // Any exception, not just SqlException, is wrapped here, and the full statement
                // goes into the message.
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + ProcedureName, e);
            }
            // Cleared only after a successful read, so a failed read leaves the previous contents
            // in place. A read that returns no rows leaves the list empty.
            list.Clear();
            if (null != set)
            {
                if (set.Tables.Count > 0)
                {
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        DataTable table = set.Tables[0];
                        // Each row becomes a fresh model built from its ItemID. Every other column
                        // passes through Config.NullProcess with a type name and is then parsed. A
                        // column name missing from the result makes the DataRow indexer throw.
                        foreach (DataRow row in table.Rows)
                        {
                            //创建一条新的记录
                        	Stock_ExitOutDetail stock_exitoutdetail = new Stock_ExitOutDetail(decimal.Parse(Config.NullProcess("decimal", row["ItemID"].ToString())));
                            stock_exitoutdetail.ExitOutPutID = decimal.Parse(Config.NullProcess("decimal", row["ExitOutPutID"].ToString()));
                            stock_exitoutdetail.MeterialID = decimal.Parse(Config.NullProcess("decimal", row["MeterialID"].ToString()));
                            stock_exitoutdetail.Num = decimal.Parse(Config.NullProcess("decimal", row["Num"].ToString()));
                            stock_exitoutdetail.Price = decimal.Parse(Config.NullProcess("decimal", row["Price"].ToString()));
                            stock_exitoutdetail.Money = decimal.Parse(Config.NullProcess("decimal", row["Money"].ToString()));
                            // String columns pass through Config.NullProcess with "string" and are
                            // stored without parsing.
                            stock_exitoutdetail.Note = Config.NullProcess("string", row["Note"].ToString());
                            stock_exitoutdetail.R_MeterialName = Config.NullProcess("string", row["R_MeterialName"].ToString());
                            stock_exitoutdetail.R_MeterialCode = Config.NullProcess("string", row["R_MeterialCode"].ToString());
                            // Int columns go through int.Parse, so text that is not a whole number
                            // makes the read throw midway, leaving the list partly filled.
                            stock_exitoutdetail.R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", row["R_IsTurnOverMeterial"].ToString()));
                            stock_exitoutdetail.R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", row["R_LogicDepotID"].ToString()));
                            stock_exitoutdetail.R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", row["R_PhyDepotID"].ToString()));
                            stock_exitoutdetail.R_LogincDepotName = Config.NullProcess("string", row["R_LogincDepotName"].ToString());
                            stock_exitoutdetail.R_PhyDepotName = Config.NullProcess("string", row["R_PhyDepotName"].ToString());
                            stock_exitoutdetail.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", row["R_MeterialTypeID"].ToString()));
                            stock_exitoutdetail.R_MeterialTypeName = Config.NullProcess("string", row["R_MeterialTypeName"].ToString());
                            stock_exitoutdetail.R_MeterialTypeCode = Config.NullProcess("string", row["R_MeterialTypeCode"].ToString());
                            stock_exitoutdetail.R_Unit = Config.NullProcess("string", row["R_Unit"].ToString());
                            stock_exitoutdetail.R_ExitCode = Config.NullProcess("string", row["R_ExitCode"].ToString());
                            stock_exitoutdetail.R_ProviderName = Config.NullProcess("string", row["R_ProviderName"].ToString());
                            stock_exitoutdetail.R_ProviderID = decimal.Parse(Config.NullProcess("decimal", row["R_ProviderID"].ToString()));
                            stock_exitoutdetail.R_ProviderCode = Config.NullProcess("string", row["R_ProviderCode"].ToString());
                            stock_exitoutdetail.R_BreedID = decimal.Parse(Config.NullProcess("decimal", row["R_BreedID"].ToString()));
                            stock_exitoutdetail.R_BreedName = Config.NullProcess("string", row["R_BreedName"].ToString());
                            stock_exitoutdetail.R_FactoryID = decimal.Parse(Config.NullProcess("decimal", row["R_FactoryID"].ToString()));
                            stock_exitoutdetail.R_FactoryName = Config.NullProcess("string", row["R_FactoryName"].ToString());
                            stock_exitoutdetail.R_ProvideMode = int.Parse(Config.NullProcess("int", row["R_ProvideMode"].ToString()));
                            stock_exitoutdetail.R_FactoryCode = Config.NullProcess("string", row["R_FactoryCode"].ToString());
                            stock_exitoutdetail.RealNum = decimal.Parse(Config.NullProcess("decimal", row["RealNum"].ToString()));
                            // DateTime.Parse uses the current culture, the same culture ToString
                            // used to format the value, so the round trip stays within one
                            // culture.
                            stock_exitoutdetail.ExitOutPutDate = DateTime.Parse(Config.NullProcess("DateTime", row["ExitOutPutDate"].ToString()));
                            list.Add( stock_exitoutdetail);
                        }
                    }
                }
            }
            // Returns the field itself, so the result changes on the next GetData call on this
            // instance.
            return list;
        }


        /// <summary>
        /// 根据数据库记录，填充内存模型,先对原有的集合进行清空
        /// </summary>
        public  List<Stock_ExitOutDetail> GetData(string Where, string OrderBy,int PageSize,int PageIndex, ref int TotalRecordCount) 
        {
         
            // Quotes are stripped as for Where. The text must be a valid ORDER BY list because it
            // becomes the OVER clause of ROW_NUMBER below. Null or blank sorts by ItemID.
            string OrderByStr = "";
            if (OrderBy != null)
            {
                                 if (OrderBy.Replace("\"","").Trim().Length > 0)
                {
                    OrderByStr = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    OrderByStr = " Order by ItemID  ";
                }
            }
            else
            {
                                 OrderByStr = " Order by ItemID  ";
            }
            
            // In this overload, this collects only the WHERE predicate. It is replaced by the full
            // paged query further down.
            string ProcedureName = "";
            string sqlTotal = "";
            if (Where != null)
            {
                 if (Where.Replace("\"","").Trim().Length > 0)
                {
                     ProcedureName = "  1=1 and " + Where.Replace("\"", "").Trim();
                     // The count uses the same filter as the page query, so TotalRecordCount
                     // matches the rows being paged.
                     sqlTotal = "select count(*) from Stock_ExitOutDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                     ProcedureName = " 1=1 ";
                     sqlTotal = "select count(*) from Stock_ExitOutDetail  ";
                }
            }
            else
            {
                ProcedureName = " 1=1 ";
                sqlTotal = "select count(*) from Stock_ExitOutDetail  ";
            }
            DataSet set;
            try
            {
                // First of two reads: the total is fetched before the page so the page index can
                // be clamped against it.
                set = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlTotal);
            }
            catch (Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlTotal, e);
            }
            if (null != set)
            {
                if (set.Tables.Count > 0)
                {
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        // Written only when the count returns a row. Otherwise the caller's
                        // incoming value is kept and used for the clamping below.
                        TotalRecordCount = int.Parse(set.Tables[0].Rows[0][0].ToString());
                    }
                }
            }

            //分页数据
            decimal iStartIndex =0;
            // PageSize and PageIndex are value parameters, so the defaults and clamping here are
            // not seen by the caller; only TotalRecordCount flows back. A size of zero or less
            // becomes 10.
            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            // A page index of zero or less is read as the first page.
            if (PageIndex <= 0)
            {
                PageIndex = 1;// 当前页码从1开始
            }
            // A page past the end is pulled back to the last page. Example: 25 rows, PageSize 10,
            // PageIndex 5: 50 > 25 and 25 % 10 = 5, so PageIndex becomes 25/10 + 1 = 3.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                //最后一页数据
                if ((TotalRecordCount % PageSize) == 0)
                {
                    // Example: 30 rows, PageSize 10, PageIndex 4: 40 > 30 and 30 % 10 = 0, so
                    // PageIndex becomes 3. With 0 rows this yields 0.
                    PageIndex = TotalRecordCount / PageSize;
                }
                else
                {
                    // A partial last page still counts as a page, hence the + 1.
                    PageIndex = TotalRecordCount/PageSize + 1;
                }
                
            }
            // Example: PageIndex 3 and PageSize 10 give a start of 20.
            iStartIndex = (PageIndex - 1) * PageSize;
            // Drops below zero only when the total is 0 and PageIndex was pulled to 0: (0 - 1) *
            // 10 = -10 becomes 0, and the query then finds no rows.
            if (iStartIndex < 0 )
            {
                iStartIndex =0;
            }
      
            // ROW_NUMBER numbers the filtered rows in the requested order, and the outer query
            // keeps numbers start+1 through start+PageSize. The additions are written into the SQL
            // text and done by the server. Example: start 20 and PageSize 10 give Between 20+1 and
            // 20 + 10, so rows 21 to 30, or 21 to 25 when only 25 exist. The RowNumber column
            // comes back too but is not mapped.
            ProcedureName = "select  * from (select *,(ROW_NUMBER() over (" + OrderByStr + ")) as RowNumber from Stock_ExitOutDetail where " + ProcedureName + " ) a where a.RowNumber Between " + iStartIndex+ "+1 and " + iStartIndex + " + " + PageSize + " order by  RowNumber  ";

            try
            {
                // Reuses set, replacing the count result with the page.
                set = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName);
            }
            catch (Exception e)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + ProcedureName, e);
            }
            // Cleared only after the page read succeeds. A failure in either the count or the page
            // read leaves the old list in place.
            list.Clear();
            if (null != set)
            {
                if (set.Tables.Count > 0)
                {
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        DataTable table = set.Tables[0];
                        // Same column mapping as the unpaged GetData and OpenOne; a column change
                        // has to be made in all three.
                        foreach (DataRow row in table.Rows)
                        {
                            //创建一条新的记录
                        	Stock_ExitOutDetail stock_exitoutdetail = new Stock_ExitOutDetail(decimal.Parse(Config.NullProcess("decimal", row["ItemID"].ToString())));
                            stock_exitoutdetail.ExitOutPutID = decimal.Parse(Config.NullProcess("decimal", row["ExitOutPutID"].ToString()));
                            stock_exitoutdetail.MeterialID = decimal.Parse(Config.NullProcess("decimal", row["MeterialID"].ToString()));
                            stock_exitoutdetail.Num = decimal.Parse(Config.NullProcess("decimal", row["Num"].ToString()));
                            stock_exitoutdetail.Price = decimal.Parse(Config.NullProcess("decimal", row["Price"].ToString()));
                            stock_exitoutdetail.Money = decimal.Parse(Config.NullProcess("decimal", row["Money"].ToString()));
                            stock_exitoutdetail.Note = Config.NullProcess("string", row["Note"].ToString());
                            stock_exitoutdetail.R_MeterialName = Config.NullProcess("string", row["R_MeterialName"].ToString());
                            stock_exitoutdetail.R_MeterialCode = Config.NullProcess("string", row["R_MeterialCode"].ToString());
                            stock_exitoutdetail.R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", row["R_IsTurnOverMeterial"].ToString()));
                            stock_exitoutdetail.R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", row["R_LogicDepotID"].ToString()));
                            stock_exitoutdetail.R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", row["R_PhyDepotID"].ToString()));
                            stock_exitoutdetail.R_LogincDepotName = Config.NullProcess("string", row["R_LogincDepotName"].ToString());
                            stock_exitoutdetail.R_PhyDepotName = Config.NullProcess("string", row["R_PhyDepotName"].ToString());
                            stock_exitoutdetail.R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", row["R_MeterialTypeID"].ToString()));
                            stock_exitoutdetail.R_MeterialTypeName = Config.NullProcess("string", row["R_MeterialTypeName"].ToString());
                            stock_exitoutdetail.R_MeterialTypeCode = Config.NullProcess("string", row["R_MeterialTypeCode"].ToString());
                            stock_exitoutdetail.R_Unit = Config.NullProcess("string", row["R_Unit"].ToString());
                            stock_exitoutdetail.R_ExitCode = Config.NullProcess("string", row["R_ExitCode"].ToString());
                            stock_exitoutdetail.R_ProviderName = Config.NullProcess("string", row["R_ProviderName"].ToString());
                            stock_exitoutdetail.R_ProviderID = decimal.Parse(Config.NullProcess("decimal", row["R_ProviderID"].ToString()));
                            stock_exitoutdetail.R_ProviderCode = Config.NullProcess("string", row["R_ProviderCode"].ToString());
                            stock_exitoutdetail.R_BreedID = decimal.Parse(Config.NullProcess("decimal", row["R_BreedID"].ToString()));
                            stock_exitoutdetail.R_BreedName = Config.NullProcess("string", row["R_BreedName"].ToString());
                            stock_exitoutdetail.R_FactoryID = decimal.Parse(Config.NullProcess("decimal", row["R_FactoryID"].ToString()));
                            stock_exitoutdetail.R_FactoryName = Config.NullProcess("string", row["R_FactoryName"].ToString());
                            stock_exitoutdetail.R_ProvideMode = int.Parse(Config.NullProcess("int", row["R_ProvideMode"].ToString()));
                            stock_exitoutdetail.R_FactoryCode = Config.NullProcess("string", row["R_FactoryCode"].ToString());
                            stock_exitoutdetail.RealNum = decimal.Parse(Config.NullProcess("decimal", row["RealNum"].ToString()));
                            stock_exitoutdetail.ExitOutPutDate = DateTime.Parse(Config.NullProcess("DateTime", row["ExitOutPutDate"].ToString()));
                            list.Add( stock_exitoutdetail);
                        }
                    }
                }
            }
            // Same list object as the List property.
            return list;
        }

           
        /// <summary>
        /// 删除一个内存中的数据模型(同时会删除数据库中对应的记录)
        /// </summary>
        public  void Remove(Stock_ExitOutDetail tmp)
        {
            // Taken out of memory first, so the model is gone from the list even if the delete
            // below throws. A model that is not in the list is simply not found here, and the
            // delete still runs.
            list.Remove(tmp);
            // A new model has no database row yet, so only the in-memory removal happens.
            if (!tmp.IsNewData)
            {
	         string ProcedureName = "Delete_Stock_ExitOutDetail";
	         SqlParameter[] parameters ={ 
	         new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input,
	             true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID",
	             DataRowVersion.Current, (object)0)};
	         // The row is matched by ItemID alone.
	         parameters[0].Value = tmp.ItemID;

                try
                {
                    // Uses the same delete procedure as the static Del.
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, parameters);
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID, e);
                }
            }
        }
        #endregion
        #region  公共方法
              /// <summary>
        /// 根据条件打开查询的记录集合
        /// </summary>
        public static DataSet Open(string Where)
        {
	        // Unlike GetData, the condition goes to a stored procedure as a parameter, unchanged:
	        // no quotes are stripped, and the VarChar size of 7000 limits its length.
	        string ProcedureName = "Select_Stock_ExitOutDetail";
            DataSet set;
	        SqlParameter[] parameters ={ 
	        new SqlParameter("@Where", SqlDbType.VarChar, 7000)};
	        parameters[0].Value = Where;

            try
            {
                 set= DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, parameters);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where,e);
            }
            // Returns the whole DataSet when it has at least one table, even if that table is
            // empty, and null otherwise. Nothing is put into any list.
            if (null != set)
            {
                if (set.Tables.Count > 0)
                {
                   return set;
                }

            }
            // Callers must check for null before using the result.
            return null;
        }

        /// <summary>
        /// 根据ID获取数据模型
        /// </summary>
        public static Stock_ExitOutDetail OpenOne(decimal KeyID)
        {
	        // Reads one record by key through a stored procedure and maps it the same way GetData
	        // does, without adding it to any list.
	        string ProcedureName = "SelectOne_Stock_ExitOutDetail";
               DataSet set;
	        SqlParameter[] parameters ={ 
	        new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input,
	            true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID",
	            DataRowVersion.Current, (object)0)};
	        parameters[0].Value = KeyID;

            try
            {
                 set= DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, parameters);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception("打开一个数据时发生错误：ItemID:" + KeyID.ToString(), e);
            }
                // Returns null when no table or no row comes back, so a missing key gives null
                // rather than an exception.
                if (null != set)
                {
                    if (set.Tables.Count > 0)
                    {
                        if (set.Tables[0].Rows.Count > 0)
                        {
                            // Only the first row is used if more are returned.
                            DataRow row = set.Tables[0].Rows[0];
                        	// The key goes through the constructor and every other field through
                        	// an object initializer, so those setters run after the constructor.
                        	Stock_ExitOutDetail tmp = new Stock_ExitOutDetail(decimal.Parse(Config.NullProcess("decimal", row["ItemID"].ToString())))
                        {
                            ExitOutPutID = decimal.Parse(Config.NullProcess("decimal", row["ExitOutPutID"].ToString())), 
                            MeterialID = decimal.Parse(Config.NullProcess("decimal", row["MeterialID"].ToString())), 
                            Num = decimal.Parse(Config.NullProcess("decimal", row["Num"].ToString())), 
                            Price = decimal.Parse(Config.NullProcess("decimal", row["Price"].ToString())), 
                            Money = decimal.Parse(Config.NullProcess("decimal", row["Money"].ToString())), 
                            Note = Config.NullProcess("string", row["Note"].ToString()), 
                            R_MeterialName = Config.NullProcess("string", row["R_MeterialName"].ToString()), 
                            R_MeterialCode = Config.NullProcess("string", row["R_MeterialCode"].ToString()), 
                            R_IsTurnOverMeterial = int.Parse(Config.NullProcess("int", row["R_IsTurnOverMeterial"].ToString())), 
                            R_LogicDepotID = decimal.Parse(Config.NullProcess("decimal", row["R_LogicDepotID"].ToString())), 
                            R_PhyDepotID = decimal.Parse(Config.NullProcess("decimal", row["R_PhyDepotID"].ToString())), 
                            R_LogincDepotName = Config.NullProcess("string", row["R_LogincDepotName"].ToString()), 
                            R_PhyDepotName = Config.NullProcess("string", row["R_PhyDepotName"].ToString()), 
                            R_MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", row["R_MeterialTypeID"].ToString())), 
                            R_MeterialTypeName = Config.NullProcess("string", row["R_MeterialTypeName"].ToString()), 
                            R_MeterialTypeCode = Config.NullProcess("string", row["R_MeterialTypeCode"].ToString()), 
                            R_Unit = Config.NullProcess("string", row["R_Unit"].ToString()), 
                            R_ExitCode = Config.NullProcess("string", row["R_ExitCode"].ToString()), 
                            R_ProviderName = Config.NullProcess("string", row["R_ProviderName"].ToString()), 
                            R_ProviderID = decimal.Parse(Config.NullProcess("decimal", row["R_ProviderID"].ToString())), 
                            R_ProviderCode = Config.NullProcess("string", row["R_ProviderCode"].ToString()), 
                            R_BreedID = decimal.Parse(Config.NullProcess("decimal", row["R_BreedID"].ToString())), 
                            R_BreedName = Config.NullProcess("string", row["R_BreedName"].ToString()), 
                            R_FactoryID = decimal.Parse(Config.NullProcess("decimal", row["R_FactoryID"].ToString())), 
                            R_FactoryName = Config.NullProcess("string", row["R_FactoryName"].ToString()), 
                            R_ProvideMode = int.Parse(Config.NullProcess("int", row["R_ProvideMode"].ToString())), 
                            R_FactoryCode = Config.NullProcess("string", row["R_FactoryCode"].ToString()), 
                            RealNum = decimal.Parse(Config.NullProcess("decimal", row["RealNum"].ToString())), 
                            ExitOutPutDate = DateTime.Parse(Config.NullProcess("DateTime", row["ExitOutPutDate"].ToString()))                       };
                            return tmp;
                        }
                    }

                }
            return null;
        }

        /// <summary>
        /// 从数据库中删除记录
        /// </summary>
        public static void Del(decimal KeyID)
        {
            	        // Deletes by key only. No model or list is involved, so an OP instance
            	        // that holds this record keeps it in memory.
            	        string ProcedureName = "Delete_Stock_ExitOutDetail";
            	        
              SqlParameter[] parameters ={ 
	        new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input,
	            true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID",
	            DataRowVersion.Current, (object)0)};
	        parameters[0].Value = KeyID;
            try
            {
                DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, parameters);
            }
             catch (System.Data.SqlClient.SqlException e)
             {
                    throw new Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID.ToString(), e);
             }
        }

        /// <summary>
        /// 从数据库中删除记录
        /// </summary>
        public static void Del(Stock_ExitOutDetail tmp)
        {
            	        // Uses only tmp.ItemID; the model's other fields and its flags are not
            	        // read.
            	        Del(tmp.ItemID);
            	        
        }

        /// <summary>
        /// 更新数据库中的记录，
        /// </summary>
        public static void Edit(Stock_ExitOutDetail tmp)
        {
            string ProcedureName = "Update_Stock_ExitOutDetail";
            // A null model is ignored without any database call.
            if (tmp != null) 
            {
                // Runs before the parameters are filled, so the stored values include whatever
                // this sets on tmp.
                tmp.UpdateRedundanceData();

		    // Same fields as the update in UpdateAll, but ordered differently: Money is last and
		    // gets its value directly from the constructor, so index 4 here is Note and ItemID is
		    // at 28. Edits to the assignments below have to follow this order, not UpdateAll's.
		    SqlParameter[] parameters ={ 
				new SqlParameter("@ExitOutPutID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "ExitOutPutID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@Num", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(4)), "Num",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@Price", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(4)), "Price",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@Note", SqlDbType.VarChar, 1000),
				new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200),
				new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int),
				new SqlParameter("@R_LogicDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_LogicDepotID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhyDepotID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_LogincDepotName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200),
				new SqlParameter("@R_Unit", SqlDbType.VarChar, 200),
				new SqlParameter("@R_ExitCode", SqlDbType.VarChar, 200),
				new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_ProviderID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200),
				new SqlParameter("@R_BreedID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_BreedID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_BreedName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_FactoryID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "R_FactoryID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@R_FactoryName", SqlDbType.VarChar, 200),
				new SqlParameter("@R_ProvideMode", SqlDbType.Int),
				new SqlParameter("@R_FactoryCode", SqlDbType.VarChar, 200),
				new SqlParameter("@RealNum", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(4)), "RealNum",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@ExitOutPutDate", SqlDbType.DateTime),
				new SqlParameter("@ItemID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				    true, ((System.Byte)(18)), ((System.Byte)(0)), "ItemID",
				    DataRowVersion.Current, (object)0),
				new SqlParameter("@Money", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "Money", DataRowVersion.Current, tmp.Money)};
		        // Index 4 is Note here, not Money as in UpdateAll and AddNew.
		        parameters[0].Value = tmp.ExitOutPutID;
		        parameters[1].Value = tmp.MeterialID;
		        parameters[2].Value = tmp.Num;
		        parameters[3].Value = tmp.Price;
		        parameters[4].Value = tmp.Note;
		        parameters[5].Value = tmp.R_MeterialName;
		        parameters[6].Value = tmp.R_MeterialCode;
		        parameters[7].Value = tmp.R_IsTurnOverMeterial;
		        parameters[8].Value = tmp.R_LogicDepotID;
		        parameters[9].Value = tmp.R_PhyDepotID;
		        parameters[10].Value = tmp.R_LogincDepotName;
		        parameters[11].Value = tmp.R_PhyDepotName;
		        parameters[12].Value = tmp.R_MeterialTypeID;
		        parameters[13].Value = tmp.R_MeterialTypeName;
		        parameters[14].Value = tmp.R_MeterialTypeCode;
		        parameters[15].Value = tmp.R_Unit;
		        parameters[16].Value = tmp.R_ExitCode;
		        parameters[17].Value = tmp.R_ProviderName;
		        parameters[18].Value = tmp.R_ProviderID;
		        parameters[19].Value = tmp.R_ProviderCode;
		        parameters[20].Value = tmp.R_BreedID;
		        parameters[21].Value = tmp.R_BreedName;
		        parameters[22].Value = tmp.R_FactoryID;
		        parameters[23].Value = tmp.R_FactoryName;
		        parameters[24].Value = tmp.R_ProvideMode;
		        parameters[25].Value = tmp.R_FactoryCode;
		        parameters[26].Value = tmp.RealNum;
		        parameters[27].Value = tmp.ExitOutPutDate;
		        // The key's text selects the row. After Add or AddNew, it holds the key the insert
		        // returned.
		        parameters[28].Value = tmp.ItemID.ToString();

                try
                {
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, parameters);
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    throw new Exception("更新数据的时候发生错误：ItemID:" + tmp.ItemID.ToString(), e);
                }
                
            }
        }
     

        /// <summary>
        /// 向数据库中加入一条记录
        /// </summary>
        public static void Add(Stock_ExitOutDetail tmp)
        {
	        string ProcedureName = "Insert_Stock_ExitOutDetail";
                // Does nothing for a model not flagged as new.
                if (tmp.IsNewData)
                {
                    DataSet set;
		            // Same layout as Edit's without ItemID: Money is last and set in its
		            // constructor, and Note is at index 4.
		            SqlParameter[] parameters ={ 
				        new SqlParameter("@ExitOutPutID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(0)), "ExitOutPutID",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@MeterialID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialID",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@Num", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(4)), "Num",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@Price", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(4)), "Price",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@Note", SqlDbType.VarChar, 1000),
				        new SqlParameter("@R_MeterialName", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_MeterialCode", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_IsTurnOverMeterial", SqlDbType.Int),
				        new SqlParameter("@R_LogicDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(0)), "R_LogicDepotID",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@R_PhyDepotID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(0)), "R_PhyDepotID",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@R_LogincDepotName", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_PhyDepotName", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_MeterialTypeID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(0)), "R_MeterialTypeID",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@R_MeterialTypeName", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_MeterialTypeCode", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_Unit", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_ExitCode", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_ProviderName", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_ProviderID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(0)), "R_ProviderID",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@R_ProviderCode", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_BreedID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(0)), "R_BreedID",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@R_BreedName", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_FactoryID", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(0)), "R_FactoryID",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@R_FactoryName", SqlDbType.VarChar, 200),
				        new SqlParameter("@R_ProvideMode", SqlDbType.Int),
				        new SqlParameter("@R_FactoryCode", SqlDbType.VarChar, 200),
				        new SqlParameter("@RealNum", SqlDbType.Decimal, 18, ParameterDirection.Input,
				            true, ((System.Byte)(18)), ((System.Byte)(4)), "RealNum",
				            DataRowVersion.Current, (object)0),
				        new SqlParameter("@ExitOutPutDate", SqlDbType.DateTime),
				        new SqlParameter("@Money", SqlDbType.Decimal, 18, ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "Money", DataRowVersion.Current, tmp.Money)};
		            // Same index layout as Edit, minus ItemID.
		            parameters[0].Value = tmp.ExitOutPutID;
		            parameters[1].Value = tmp.MeterialID;
		            parameters[2].Value = tmp.Num;
		            parameters[3].Value = tmp.Price;
		            parameters[4].Value = tmp.Note;
		            parameters[5].Value = tmp.R_MeterialName;
		            parameters[6].Value = tmp.R_MeterialCode;
		            parameters[7].Value = tmp.R_IsTurnOverMeterial;
		            parameters[8].Value = tmp.R_LogicDepotID;
		            parameters[9].Value = tmp.R_PhyDepotID;
		            parameters[10].Value = tmp.R_LogincDepotName;
		            parameters[11].Value = tmp.R_PhyDepotName;
		            parameters[12].Value = tmp.R_MeterialTypeID;
		            parameters[13].Value = tmp.R_MeterialTypeName;
		            parameters[14].Value = tmp.R_MeterialTypeCode;
		            parameters[15].Value = tmp.R_Unit;
		            parameters[16].Value = tmp.R_ExitCode;
		            parameters[17].Value = tmp.R_ProviderName;
		            parameters[18].Value = tmp.R_ProviderID;
		            parameters[19].Value = tmp.R_ProviderCode;
		            parameters[20].Value = tmp.R_BreedID;
		            parameters[21].Value = tmp.R_BreedName;
		            parameters[22].Value = tmp.R_FactoryID;
		            parameters[23].Value = tmp.R_FactoryName;
		            parameters[24].Value = tmp.R_ProvideMode;
		            parameters[25].Value = tmp.R_FactoryCode;
		            parameters[26].Value = tmp.RealNum;
		            parameters[27].Value = tmp.ExitOutPutDate;

                    try
                    {
                        // Does the same database work as AddNew, but the model is not added to any
                        // OP instance's list.
                        set=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), ProcedureName, parameters);
                    }
                    catch (System.Data.SqlClient.SqlException  e)
                    {
                        // The message names the procedure, and the SqlException is kept as the
                        // inner exception.
                        throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_ExitOutDetail",e);
                    }
                    // If no table comes back, tmp keeps its old ItemID and no update follows.
                    if (null != set)
                    {
                        if (set.Tables.Count > 0)
                        {
                            if (set.Tables[0].Rows.Count > 0)
                            {
                                // Takes the new key from the first cell of the result, as AddNew
                                // does.
                                tmp.ItemID = decimal.Parse(set.Tables[0].Rows[0][0].ToString());
                            }
                            // As in AddNew, the fresh insert is followed by a full update whenever
                            // a table came back, even one with no rows.
                            Edit(tmp);
                        }
                    }
                }
        }

        #endregion
		}
	#endregion
}
