/*
 * Keeps a working list of Stock_Exchange records and moves them between that list and a SQL Server
 * table, using stored procedures for insert, update, delete and single-row reads, and composed
 * select text for list queries. Instance methods (AddNew, UpdateAll, GetData, Remove) read and
 * change the shared list field, while the static methods (Open, OpenOne, Del, Edit, Add) work on
 * one record or a raw DataSet and cannot reach the list. An insert takes the first cell the insert
 * procedure returns as the new ExchangID and then calls Edit, so every successful insert is
 * followed by a full update of the same row. Each database call opens its own connection from
 * Config.JALSALIAApplicationConnectString through DBHelper, and stored-procedure SqlExceptions are
 * rethrown as Exception with the original kept as the inner exception.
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
  /// One instance owns one working set of records. GetData replaces that set, AddNew and Remove
  /// edit it one record at a time, and UpdateAll writes back whatever in it is marked as changed,
  /// so a caller normally loads with GetData, edits the objects, then calls UpdateAll.
  /// </summary>
  public   class Stock_ExchangeOP
    {
      /// <summary>
      /// The single list shared by all instance methods. GetData clears and refills it, AddNew
      /// appends to it, Remove takes from it and UpdateAll walks it. The static methods cannot see
      /// it, so records written through Add, Edit or Del are not reflected here until the next
      /// GetData.
      /// </summary>
      private List<Stock_Exchange> list = new List<Stock_Exchange>();
      /// <summary>
      /// Hands out the field itself rather than a copy, so objects a caller adds or changes through
      /// it are the ones UpdateAll later writes. The lists returned by both GetData overloads are
      /// this same object, so a later GetData call clears a list the caller is still holding.
      /// </summary>
      public List<Stock_Exchange> List { get { return list;}}
      
      #region 基本操作
      /// <summary>
      /// 将一个Stock_Exchange添加到数据库中
      /// </summary>
      /// <param name="tmp">一个新的Stock_Exchange数据对象</param>
      public void AddNew(Stock_Exchange tmp)
      {
        // Only objects with IsNewData set are handled. For any other object the method returns
        // without touching the list or the database, so calling AddNew on a loaded record does
        // nothing.
        if (tmp.IsNewData )            
        {
            // The Contains check lets the same object be passed twice, and lets UpdateAll call
            // AddNew on an element it is already enumerating, without a second entry or a change
            // to the list during that loop. The object joins the list before the insert runs, so
            // if the insert throws it stays in the list with its old ExchangID.
            if (!list.Contains(tmp)) list.Add(tmp);
            // Procedure that receives the 31 values below; on success its result set is read for
            // the new key.
            string SPName = "Insert_Stock_Exchange";
            DataSet ds;

            // Thirty-one parameters, one for each field the row readers map except ExchangID,
            // which the database supplies. The same layout is built again in UpdateAll, Edit and
            // Add, and the readers in both GetData overloads and OpenOne map the same columns, so
            // adding or renaming a column means changing all of these places together.
            System.Data.SqlClient.SqlParameter[] parameter=new System.Data.SqlClient.SqlParameter[31];
            parameter[0] =new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200);
            parameter[0].Value = tmp.Code;
            // The long SqlParameter constructor is used for every key-like decimal: size 18,
            // direction Input, nullable, precision 18, scale 0, source column name, Current row
            // version and a value of 0. The value is overwritten on the next line, so only the
            // type, precision and scale matter here.
            parameter[1] =new System.Data.SqlClient.SqlParameter("@InputStockID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "InputStockID", System.Data.DataRowVersion.Current, 0);
            parameter[1].Value = tmp.InputStockID;
            parameter[2] =new System.Data.SqlClient.SqlParameter("@OutputStockID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputStockID", System.Data.DataRowVersion.Current, 0);
            parameter[2].Value = tmp.OutputStockID;
            parameter[3] =new System.Data.SqlClient.SqlParameter("@InputManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "InputManagerID", System.Data.DataRowVersion.Current, 0);
            parameter[3].Value = tmp.InputManagerID;
            parameter[4] =new System.Data.SqlClient.SqlParameter("@OutputManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputManagerID", System.Data.DataRowVersion.Current, 0);
            parameter[4].Value = tmp.OutputManagerID;
            // Money fields are declared with precision 18 and scale 4, unlike the IDs which use
            // scale 0, so amounts such as 1234.5678 keep four fraction digits in the declared
            // type.
            parameter[5] =new System.Data.SqlClient.SqlParameter("@InputMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputMoney", System.Data.DataRowVersion.Current, 0);
            parameter[5].Value = tmp.InputMoney;
            parameter[6] =new System.Data.SqlClient.SqlParameter("@OutMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "OutMoney", System.Data.DataRowVersion.Current, 0);
            parameter[6].Value = tmp.OutMoney;
            // DateTime parameters take no size. The value is whatever the object holds, as the
            // readers always fill both dates through DateTime.Parse.
            parameter[7] =new System.Data.SqlClient.SqlParameter("@OutputDate", System.Data.SqlDbType.DateTime);
            parameter[7].Value = tmp.OutputDate;
            parameter[8] =new System.Data.SqlClient.SqlParameter("@InputDate", System.Data.SqlDbType.DateTime);
            parameter[8].Value = tmp.InputDate;
            // Note is the only parameter sized at 2000 characters; the other text fields are
            // declared as VarChar 200.
            parameter[9] =new System.Data.SqlClient.SqlParameter("@Note", System.Data.SqlDbType.VarChar, 2000);
            parameter[9].Value = tmp.Note;
            // MeterialType, InputType and State go as plain Int, matching the int.Parse used when
            // they are read back.
            parameter[10] =new System.Data.SqlClient.SqlParameter("@MeterialType", System.Data.SqlDbType.Int);
            parameter[10].Value = tmp.MeterialType;
            parameter[11] =new System.Data.SqlClient.SqlParameter("@InputType", System.Data.SqlDbType.Int);
            parameter[11].Value = tmp.InputType;
            parameter[12] =new System.Data.SqlClient.SqlParameter("@State", System.Data.SqlDbType.Int);
            parameter[12].Value = tmp.State;
            parameter[13] =new System.Data.SqlClient.SqlParameter("@R_InLogicDepotName", System.Data.SqlDbType.VarChar, 200);
            parameter[13].Value = tmp.R_InLogicDepotName;
            parameter[14] =new System.Data.SqlClient.SqlParameter("@R_InPhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_InPhyDepotID", System.Data.DataRowVersion.Current, 0);
            parameter[14].Value = tmp.R_InPhyDepotID;
            parameter[15] =new System.Data.SqlClient.SqlParameter("@R_InPhyDepotName", System.Data.SqlDbType.VarChar, 200);
            parameter[15].Value = tmp.R_InPhyDepotName;
            parameter[16] =new System.Data.SqlClient.SqlParameter("@R_OutLogicDepotName", System.Data.SqlDbType.VarChar, 200);
            parameter[16].Value = tmp.R_OutLogicDepotName;
            parameter[17] =new System.Data.SqlClient.SqlParameter("@R_OutPhyDepotName", System.Data.SqlDbType.VarChar, 200);
            parameter[17].Value = tmp.R_OutPhyDepotName;
            parameter[18] =new System.Data.SqlClient.SqlParameter("@R_OutPhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_OutPhyDepotID", System.Data.DataRowVersion.Current, 0);
            parameter[18].Value = tmp.R_OutPhyDepotID;
            parameter[19] =new System.Data.SqlClient.SqlParameter("@R_InManagerName", System.Data.SqlDbType.VarChar, 200);
            parameter[19].Value = tmp.R_InManagerName;
            parameter[20] =new System.Data.SqlClient.SqlParameter("@R_InMasterManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_InMasterManagerID", System.Data.DataRowVersion.Current, 0);
            parameter[20].Value = tmp.R_InMasterManagerID;
            parameter[21] =new System.Data.SqlClient.SqlParameter("@R_InMasterManagerName", System.Data.SqlDbType.VarChar, 200);
            parameter[21].Value = tmp.R_InMasterManagerName;
            parameter[22] =new System.Data.SqlClient.SqlParameter("@R_OutManagerName", System.Data.SqlDbType.VarChar, 200);
            parameter[22].Value = tmp.R_OutManagerName;
            parameter[23] =new System.Data.SqlClient.SqlParameter("@R_OutMasterManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_OutMasterManagerID", System.Data.DataRowVersion.Current, 0);
            parameter[23].Value = tmp.R_OutMasterManagerID;
            parameter[24] =new System.Data.SqlClient.SqlParameter("@R_OutMasterManagerName", System.Data.SqlDbType.VarChar, 200);
            parameter[24].Value = tmp.R_OutMasterManagerName;
            parameter[25] =new System.Data.SqlClient.SqlParameter("@AccountID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", System.Data.DataRowVersion.Current, 0);
            parameter[25].Value = tmp.AccountID;
            parameter[26] =new System.Data.SqlClient.SqlParameter("@ProvideMode", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProvideMode", System.Data.DataRowVersion.Current, 0);
            parameter[26].Value = tmp.ProvideMode;
            parameter[27] =new System.Data.SqlClient.SqlParameter("@OldExchangeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OldExchangeID", System.Data.DataRowVersion.Current, 0);
            parameter[27].Value = tmp.OldExchangeID;
            parameter[28] =new System.Data.SqlClient.SqlParameter("@MeterialTypeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", System.Data.DataRowVersion.Current, 0);
            parameter[28].Value = tmp.MeterialTypeID;
            parameter[29] =new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
            parameter[29].Value = tmp.R_MeterialTypeName;
            parameter[30] =new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
            parameter[30].Value = tmp.R_MeterialTypeCode;
	        // Only SqlException is caught and wrapped here; any other exception from DBHelper
	        // passes to the caller unchanged.
	        try
	        {
	            // A new connection is created for this one call. The returned DataSet is kept
	            // because its first cell carries the key of the inserted row.
	            ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),SPName, parameter );
	        }
	        catch ( SqlException ex )
	        {
	            // The message names the procedure rather than a record, because the record has no
	            // key yet at this point.
	            throw new Exception("插入新数据时错误:过程" + SPName , ex );
	        }
	        // With no DataSet or no table, ExchangID is left as it was and Edit is skipped, so the
	        // object stays in the list without a database key.
	        if(null!= ds )
	            if(ds.Tables.Count>0 )
	            {
	                // Reads the first column of the first row as text and parses it as decimal.
	                // For example, a returned cell of 57 sets ExchangID to 57. If the table has no
	                // rows, the key is left unchanged, but Edit below still runs.
	                if(ds.Tables[0].Rows.Count>0 )
	                    tmp.ExchangID =  decimal.Parse(ds.Tables[0].Rows[0][0].ToString()) ;
	                // Right after the insert, the full record is sent again through
	                // Update_Stock_Exchange using the key just read. Edit calls
	                // UpdateRedundanceData first, so the update can carry field values that the
	                // insert did not yet have.
	                Edit(tmp);
	            }
        }
      }
      /// <summary>
      /// 将修改的数据写入到数据库中
      /// </summary>
      public void UpdateAll()
      {
          // The procedure name and the parameter array are declared once and refilled for each
          // changed record in the loop.
          string SPName;

          System.Data.SqlClient.SqlParameter[] parameter;
          // Walks the shared list in order. The AddNew branch cannot change the list during
          // enumeration, because each element is already contained and so is not appended again.
          foreach ( Stock_Exchange i in list )
          {
              // Records whose IsChange flag is off are skipped entirely, so loaded and untouched
              // objects cost no database call.
              if (i.IsChange)
              {
                  // Insert is chosen only when the object is new and has no positive key. For
                  // example, IsNewData true with ExchangID 0 goes to AddNew, while IsNewData true
                  // with ExchangID 15 falls through to the update branch and updates row 15.
                  if (i.IsNewData && i.ExchangID <= 0) AddNew(i);
                  else
                  {
                      // Called before any field is read into a parameter, so whatever values it
                      // changes on the object are the ones that reach the database.
                      i.UpdateRedundanceData();
                      SPName = "Update_Stock_Exchange";
                      // Thirty-two parameters: the same 31 as the insert, plus ExchangID at the
                      // last index as the key of the row to update.
                      parameter = new System.Data.SqlClient.SqlParameter[32];
                      parameter[0] = new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200);
                      parameter[0].Value = i.Code;
                      parameter[1] = new System.Data.SqlClient.SqlParameter("@InputStockID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "InputStockID", System.Data.DataRowVersion.Current, 0);
                      parameter[1].Value = i.InputStockID;
                      parameter[2] = new System.Data.SqlClient.SqlParameter("@OutputStockID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputStockID", System.Data.DataRowVersion.Current, 0);
                      parameter[2].Value = i.OutputStockID;
                      parameter[3] = new System.Data.SqlClient.SqlParameter("@InputManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "InputManagerID", System.Data.DataRowVersion.Current, 0);
                      parameter[3].Value = i.InputManagerID;
                      parameter[4] = new System.Data.SqlClient.SqlParameter("@OutputManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputManagerID", System.Data.DataRowVersion.Current, 0);
                      parameter[4].Value = i.OutputManagerID;
                      parameter[5] = new System.Data.SqlClient.SqlParameter("@InputMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputMoney", System.Data.DataRowVersion.Current, 0);
                      parameter[5].Value = i.InputMoney;
                      parameter[6] = new System.Data.SqlClient.SqlParameter("@OutMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "OutMoney", System.Data.DataRowVersion.Current, 0);
                      parameter[6].Value = i.OutMoney;
                      parameter[7] = new System.Data.SqlClient.SqlParameter("@OutputDate", System.Data.SqlDbType.DateTime);
                      parameter[7].Value = i.OutputDate;
                      parameter[8] = new System.Data.SqlClient.SqlParameter("@InputDate", System.Data.SqlDbType.DateTime);
                      parameter[8].Value = i.InputDate;
                      parameter[9] = new System.Data.SqlClient.SqlParameter("@Note", System.Data.SqlDbType.VarChar, 2000);
                      parameter[9].Value = i.Note;
                      parameter[10] = new System.Data.SqlClient.SqlParameter("@MeterialType", System.Data.SqlDbType.Int);
                      parameter[10].Value = i.MeterialType;
                      parameter[11] = new System.Data.SqlClient.SqlParameter("@InputType", System.Data.SqlDbType.Int);
                      parameter[11].Value = i.InputType;
                      parameter[12] = new System.Data.SqlClient.SqlParameter("@State", System.Data.SqlDbType.Int);
                      parameter[12].Value = i.State;
                      parameter[13] = new System.Data.SqlClient.SqlParameter("@R_InLogicDepotName", System.Data.SqlDbType.VarChar, 200);
                      parameter[13].Value = i.R_InLogicDepotName;
                      parameter[14] = new System.Data.SqlClient.SqlParameter("@R_InPhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_InPhyDepotID", System.Data.DataRowVersion.Current, 0);
                      parameter[14].Value = i.R_InPhyDepotID;
                      parameter[15] = new System.Data.SqlClient.SqlParameter("@R_InPhyDepotName", System.Data.SqlDbType.VarChar, 200);
                      parameter[15].Value = i.R_InPhyDepotName;
                      parameter[16] = new System.Data.SqlClient.SqlParameter("@R_OutLogicDepotName", System.Data.SqlDbType.VarChar, 200);
                      parameter[16].Value = i.R_OutLogicDepotName;
                      parameter[17] = new System.Data.SqlClient.SqlParameter("@R_OutPhyDepotName", System.Data.SqlDbType.VarChar, 200);
                      parameter[17].Value = i.R_OutPhyDepotName;
                      parameter[18] = new System.Data.SqlClient.SqlParameter("@R_OutPhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_OutPhyDepotID", System.Data.DataRowVersion.Current, 0);
                      parameter[18].Value = i.R_OutPhyDepotID;
                      parameter[19] = new System.Data.SqlClient.SqlParameter("@R_InManagerName", System.Data.SqlDbType.VarChar, 200);
                      parameter[19].Value = i.R_InManagerName;
                      parameter[20] = new System.Data.SqlClient.SqlParameter("@R_InMasterManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_InMasterManagerID", System.Data.DataRowVersion.Current, 0);
                      parameter[20].Value = i.R_InMasterManagerID;
                      parameter[21] = new System.Data.SqlClient.SqlParameter("@R_InMasterManagerName", System.Data.SqlDbType.VarChar, 200);
                      parameter[21].Value = i.R_InMasterManagerName;
                      parameter[22] = new System.Data.SqlClient.SqlParameter("@R_OutManagerName", System.Data.SqlDbType.VarChar, 200);
                      parameter[22].Value = i.R_OutManagerName;
                      parameter[23] = new System.Data.SqlClient.SqlParameter("@R_OutMasterManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_OutMasterManagerID", System.Data.DataRowVersion.Current, 0);
                      parameter[23].Value = i.R_OutMasterManagerID;
                      parameter[24] = new System.Data.SqlClient.SqlParameter("@R_OutMasterManagerName", System.Data.SqlDbType.VarChar, 200);
                      parameter[24].Value = i.R_OutMasterManagerName;
                      parameter[25] = new System.Data.SqlClient.SqlParameter("@AccountID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", System.Data.DataRowVersion.Current, 0);
                      parameter[25].Value = i.AccountID;
                      parameter[26] = new System.Data.SqlClient.SqlParameter("@ProvideMode", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProvideMode", System.Data.DataRowVersion.Current, 0);
                      parameter[26].Value = i.ProvideMode;
                      parameter[27] = new System.Data.SqlClient.SqlParameter("@OldExchangeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OldExchangeID", System.Data.DataRowVersion.Current, 0);
                      parameter[27].Value = i.OldExchangeID;
                      parameter[28] = new System.Data.SqlClient.SqlParameter("@MeterialTypeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", System.Data.DataRowVersion.Current, 0);
                      parameter[28].Value = i.MeterialTypeID;
                      parameter[29] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                      parameter[29].Value = i.R_MeterialTypeName;
                      parameter[30] = new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                      parameter[30].Value = i.R_MeterialTypeCode;
                      parameter[31] = new System.Data.SqlClient.SqlParameter("@ExchangID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ExchangID", System.Data.DataRowVersion.Current, 0);
                      // The key is passed as the string form of the decimal, for example "57". The
                      // parameter is declared Decimal(18,0), so the text is converted to that type
                      // when the command is sent.
                      parameter[31].Value = i.ExchangID.ToString();

                      try
                      {
                          // The DataSet returned by the update is not used; only an exception
                          // signals failure.
                          DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SPName, parameter);
                      }
                      catch (SqlException ex)
                      {
                          // A failure stops the whole loop. Records written earlier in the same
                          // pass stay written, and later ones are not attempted. The message
                          // carries the key of the record that failed.
                          throw new Exception("更新数据时发生SQL错误:数据ID=" + i.ExchangID, ex);
                      }
                  }
              }
          }//end foreach
      }
      #endregion
      #region 数据库存取
      /// <summary>
      /// 根据Where条件来查询数据列表
      /// </summary>
      /// <param name="Where">'where'后面的条件表达式</param>
      /// <returns> List for Stock_Exchange</returns>
        public List<Stock_Exchange> GetData(string Where)
        {
            // Builds a plain select over the whole table; the Where text is added to it directly
            // rather than passed as a parameter.
            string sqlText = "";
            // A null or blank condition reads every row. Otherwise double quotes are removed and
            // the result trimmed before it is added after "where 1=1 and", so the caller passes
            // only the condition itself. For example, ` State=1 ` becomes "select * from
            // Stock_Exchange where 1=1 and State=1". The 1=1 lets any condition follow "and".
            if (null!=Where )
                if (Where.Replace("\"", "").Trim().Length > 0)
                    sqlText = "select * from Stock_Exchange where 1=1 and " + Where.Replace("\"", "").Trim() ;
                else
                    sqlText = "select * from Stock_Exchange  " ;
            else
                 sqlText = "select * from Stock_Exchange  "               ; 
            DataSet ds;
            try
            {
                // This read catches every exception type, not only SqlException, and the wrapped
                // message carries the full SQL text that was sent.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlText);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlText, ex);
            }
            // The list is cleared only after the read succeeds, so a failed query leaves the
            // previous contents in place. An empty result leaves the list empty.
            list.Clear();
            if (null != ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        DataTable dataTable = ds.Tables[0];
                        foreach (DataRow tmpRow in dataTable.Rows)
                        {
                            // The key goes through the constructor and every other property is set
                            // afterwards. Each cell is turned to text, passed through
                            // Config.NullProcess with the name of the target type, and then
                            // parsed. A value that the Parse call cannot read throws out of the
                            // loop, leaving the list filled only with the rows before it.
                            Stock_Exchange tmp = new Stock_Exchange(decimal.Parse(Config.NullProcess("decimal", tmpRow["ExchangID"].ToString())));                                 			
                                 tmp.Code = Config.NullProcess("string" , tmpRow["Code"].ToString());
                                 tmp.InputStockID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["InputStockID"].ToString()));
                                 tmp.OutputStockID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["OutputStockID"].ToString()));
                                 tmp.InputManagerID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["InputManagerID"].ToString()));
                                 tmp.OutputManagerID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["OutputManagerID"].ToString()));
                                 tmp.InputMoney = decimal.Parse(Config.NullProcess("decimal" , tmpRow["InputMoney"].ToString()));
                                 tmp.OutMoney = decimal.Parse(Config.NullProcess("decimal" , tmpRow["OutMoney"].ToString()));
                                 // DateTime.Parse reads the text using the current culture, the
                                 // same culture that DataRow's ToString used to produce it, so
                                 // both steps must run under one culture.
                                 tmp.OutputDate = DateTime.Parse(Config.NullProcess("DateTime" , tmpRow["OutputDate"].ToString()));
                                 tmp.InputDate = DateTime.Parse(Config.NullProcess("DateTime" , tmpRow["InputDate"].ToString()));
                                 tmp.Note = Config.NullProcess("string" , tmpRow["Note"].ToString());
                                 tmp.MeterialType = int.Parse(Config.NullProcess("int" , tmpRow["MeterialType"].ToString()));
                                 tmp.InputType = int.Parse(Config.NullProcess("int" , tmpRow["InputType"].ToString()));
                                 tmp.State = int.Parse(Config.NullProcess("int" , tmpRow["State"].ToString()));
                                 tmp.R_InLogicDepotName = Config.NullProcess("string" , tmpRow["R_InLogicDepotName"].ToString());
                                 tmp.R_InPhyDepotID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["R_InPhyDepotID"].ToString()));
                                 tmp.R_InPhyDepotName = Config.NullProcess("string" , tmpRow["R_InPhyDepotName"].ToString());
                                 tmp.R_OutLogicDepotName = Config.NullProcess("string" , tmpRow["R_OutLogicDepotName"].ToString());
                                 tmp.R_OutPhyDepotName = Config.NullProcess("string" , tmpRow["R_OutPhyDepotName"].ToString());
                                 tmp.R_OutPhyDepotID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["R_OutPhyDepotID"].ToString()));
                                 tmp.R_InManagerName = Config.NullProcess("string" , tmpRow["R_InManagerName"].ToString());
                                 tmp.R_InMasterManagerID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["R_InMasterManagerID"].ToString()));
                                 tmp.R_InMasterManagerName = Config.NullProcess("string" , tmpRow["R_InMasterManagerName"].ToString());
                                 tmp.R_OutManagerName = Config.NullProcess("string" , tmpRow["R_OutManagerName"].ToString());
                                 tmp.R_OutMasterManagerID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["R_OutMasterManagerID"].ToString()));
                                 tmp.R_OutMasterManagerName = Config.NullProcess("string" , tmpRow["R_OutMasterManagerName"].ToString());
                                 tmp.AccountID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["AccountID"].ToString()));
                                 tmp.ProvideMode = decimal.Parse(Config.NullProcess("decimal" , tmpRow["ProvideMode"].ToString()));
                                 tmp.OldExchangeID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["OldExchangeID"].ToString()));
                                 tmp.MeterialTypeID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["MeterialTypeID"].ToString()));
                                 tmp.R_MeterialTypeName = Config.NullProcess("string" , tmpRow["R_MeterialTypeName"].ToString());
                                 tmp.R_MeterialTypeCode = Config.NullProcess("string" , tmpRow["R_MeterialTypeCode"].ToString());

                            // Records are appended in the order the rows came back; this unsorted
                            // query sets no order.
                            list.Add(tmp);
                        }
                    }
            // Returns the shared field, not a copy, so the result is the same object the List
            // property exposes.
            return list;
        }
        /// <summary>
        /// 根据具体的条件返回查包括分页功能的页面，单位(List)
        /// </summary>
        /// <param name="Where">'where'后面的条件表达式</param>
        /// <returns>返回List values</returns>
        public List<Stock_Exchange> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // The sort clause is used inside ROW_NUMBER() OVER, which requires an ORDER BY. A null
            // or blank OrderBy therefore falls back to ExchangID. For example, "InputDate desc"
            // becomes " Order by InputDate desc".
            string OrderBy_ = "";
            if (null != OrderBy)
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                    OrderBy_ = " Order by " + OrderBy.Replace("\"", "").Trim();
                else
                    OrderBy_ = " Order by ExchangID  ";
            else
                OrderBy_ = " Order by ExchangID  ";

            // Where_ feeds the paged query and CountSqlText feeds the count query. Both are built
            // from the same cleaned condition so the total and the page are computed over the same
            // rows.
            string Where_ = "";
            string CountSqlText = "";
            if (null != Where)
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    Where_ = "  1=1 and " + Where.Replace("\"", "").Trim();
                    CountSqlText = "select count(*) from Stock_Exchange where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    Where_ = " 1=1 ";
                    CountSqlText = "select count(*) from Stock_Exchange  ";
                }
            else
            {
                Where_ = " 1=1 ";
                CountSqlText = "select count(*) from Stock_Exchange  ";
            }
            DataSet ds;
            try
            {
                // Runs the count query first, because the total is needed to clamp PageIndex
                // before the page itself is read.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), CountSqlText);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + CountSqlText, ex);
            }
            // TotalRecordCount is written only when the count query returns a row; otherwise it
            // keeps the value the caller passed in by reference.
            if (null != ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
            // PageSize and PageIndex are value parameters, so the defaults and the clamping below
            // change only local copies. Only TotalRecordCount is passed back to the caller.
            decimal BeginRecord = 0;
            // A zero or negative page size falls back to 10 rows.
            if (PageSize <= 0)
                PageSize = 10;
            // Pages are counted from 1; zero or negative becomes the first page.
            if (PageIndex <= 0)
                PageIndex = 1;
            // A page past the end is pulled back to the last page. For example, with 23 rows,
            // PageSize 10 and PageIndex 5, 50 is more than 23 and 23 % 10 is 3, so PageIndex
            // becomes 23/10+1 = 3. With 20 rows and PageIndex 3, 20 % 10 is 0, so PageIndex
            // becomes 2.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                if (TotalRecordCount % PageSize == 0)
                    PageIndex = TotalRecordCount / PageSize;
                else
                    PageIndex = TotalRecordCount / PageSize + 1;

            }
            // Integer arithmetic, stored in a decimal. For example, PageIndex 3 and PageSize 10
            // give 20 rows to skip.
            BeginRecord = (PageIndex - 1) * PageSize;          
            // Only reachable when the total is 0. PageIndex was then clamped to 0, giving (0 - 1)
            // * PageSize, a negative start that is reset to 0 here.
            if (BeginRecord < 0)
                BeginRecord = 0;
            // Numbers the filtered rows with ROW_NUMBER in the requested order and keeps numbers
            // BeginRecord+1 through BeginRecord+PageSize. For example, BeginRecord 20 and PageSize
            // 10 give "Between 20+1 and 20 + 10", which is rows 21 to 30. The outer order by
            // RowNumber keeps the page in the requested sort.
            string sqlText = "select  * from (select *,(ROW_NUMBER() over (" + OrderBy_ + ")) as RowNumber from Stock_Exchange where " + Where_ + " ) a where a.RowNumber Between " + BeginRecord + "+1 and " + BeginRecord + " + " + PageSize + " order by  RowNumber  ";
            try
            {
                // Reuses ds from the count query. The count result is no longer needed once
                // TotalRecordCount has been read.
                ds = DBHelper.ReadData(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sqlText);
            }
            catch (Exception ex)
            {
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + sqlText, ex);
            }
            // As in the other overload, the list is cleared only once the page query has
            // succeeded.
            list.Clear();
            if (null != ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        DataTable dataTable = ds.Tables[0];
                        foreach (DataRow tmpRow in dataTable.Rows)
                        {
                            // Same column mapping as the unpaged reader. The extra RowNumber
                            // column in each row is not read.
                            Stock_Exchange tmp = new Stock_Exchange(decimal.Parse(Config.NullProcess("decimal", tmpRow["ExchangID"].ToString())));                                 			
                                 tmp.Code = Config.NullProcess("string" , tmpRow["Code"].ToString());
                                 tmp.InputStockID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["InputStockID"].ToString()));
                                 tmp.OutputStockID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["OutputStockID"].ToString()));
                                 tmp.InputManagerID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["InputManagerID"].ToString()));
                                 tmp.OutputManagerID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["OutputManagerID"].ToString()));
                                 tmp.InputMoney = decimal.Parse(Config.NullProcess("decimal" , tmpRow["InputMoney"].ToString()));
                                 tmp.OutMoney = decimal.Parse(Config.NullProcess("decimal" , tmpRow["OutMoney"].ToString()));
                                 tmp.OutputDate = DateTime.Parse(Config.NullProcess("DateTime" , tmpRow["OutputDate"].ToString()));
                                 tmp.InputDate = DateTime.Parse(Config.NullProcess("DateTime" , tmpRow["InputDate"].ToString()));
                                 tmp.Note = Config.NullProcess("string" , tmpRow["Note"].ToString());
                                 tmp.MeterialType = int.Parse(Config.NullProcess("int" , tmpRow["MeterialType"].ToString()));
                                 tmp.InputType = int.Parse(Config.NullProcess("int" , tmpRow["InputType"].ToString()));
                                 tmp.State = int.Parse(Config.NullProcess("int" , tmpRow["State"].ToString()));
                                 tmp.R_InLogicDepotName = Config.NullProcess("string" , tmpRow["R_InLogicDepotName"].ToString());
                                 tmp.R_InPhyDepotID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["R_InPhyDepotID"].ToString()));
                                 tmp.R_InPhyDepotName = Config.NullProcess("string" , tmpRow["R_InPhyDepotName"].ToString());
                                 tmp.R_OutLogicDepotName = Config.NullProcess("string" , tmpRow["R_OutLogicDepotName"].ToString());
                                 tmp.R_OutPhyDepotName = Config.NullProcess("string" , tmpRow["R_OutPhyDepotName"].ToString());
                                 tmp.R_OutPhyDepotID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["R_OutPhyDepotID"].ToString()));
                                 tmp.R_InManagerName = Config.NullProcess("string" , tmpRow["R_InManagerName"].ToString());
                                 tmp.R_InMasterManagerID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["R_InMasterManagerID"].ToString()));
                                 tmp.R_InMasterManagerName = Config.NullProcess("string" , tmpRow["R_InMasterManagerName"].ToString());
                                 tmp.R_OutManagerName = Config.NullProcess("string" , tmpRow["R_OutManagerName"].ToString());
                                 tmp.R_OutMasterManagerID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["R_OutMasterManagerID"].ToString()));
                                 tmp.R_OutMasterManagerName = Config.NullProcess("string" , tmpRow["R_OutMasterManagerName"].ToString());
                                 tmp.AccountID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["AccountID"].ToString()));
                                 tmp.ProvideMode = decimal.Parse(Config.NullProcess("decimal" , tmpRow["ProvideMode"].ToString()));
                                 tmp.OldExchangeID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["OldExchangeID"].ToString()));
                                 tmp.MeterialTypeID = decimal.Parse(Config.NullProcess("decimal" , tmpRow["MeterialTypeID"].ToString()));
                                 tmp.R_MeterialTypeName = Config.NullProcess("string" , tmpRow["R_MeterialTypeName"].ToString());
                                 tmp.R_MeterialTypeCode = Config.NullProcess("string" , tmpRow["R_MeterialTypeCode"].ToString());
                            list.Add(tmp);

                        }
                    }
            // Returns the shared list holding at most PageSize records of the clamped page.
            return list;
        }
        #endregion
      /// <summary>
      /// 从列表中移除一个数据对象 
      /// </summary>
      /// <param name="tmp">一个Stock_Exchange数据对象</param>
      public void Remove(Stock_Exchange tmp)
      {
          // The object leaves the list before the delete runs, so it is gone from the list even if
          // the delete then throws. If the object was not in the list, List.Remove simply returns
          // false and the delete still runs.
          list.Remove(tmp);
                 // A new object has no stored row, so for it removal from the list is the whole
                 // operation.
                 if (!tmp.IsNewData)
	                 { 
	                 // Same procedure and key parameter as the static Del, which this branch
	                 // matches apart from the list step.
	                 string SPName = "Delete_Stock_Exchange";
	                 System.Data.SqlClient.SqlParameter[] parameter  = new System.Data.SqlClient.SqlParameter[1];
                     parameter[0] = new System.Data.SqlClient.SqlParameter("@ExchangID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ExchangID", System.Data.DataRowVersion.Current, 0);
                     parameter[0].Value = tmp.ExchangID;
	                 try
	                 {
	                    // The returned DataSet is ignored; a delete is judged only by the absence
	                    // of an exception.
	                    DBHelper.ReadDataByStoredProcedure( DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString) , SPName ,parameter );
	                 }
	                 catch ( SqlException ex )
	                 {
	                     throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ExchangID , ex );
	                 }
             }
      }
            #region 静态方法

            /// <summary>
            /// 打开数据集
            /// </summary>
            /// <param name="Where">'where'后面的条件表达式</param>
            /// <returns> DataSet for Stock_Exchange</returns>
            public static  System.Data.DataSet Open(string Where)
            {
               // Unlike GetData, the condition text is handed to Select_Stock_Exchange as a
               // parameter, without quote stripping or a "1=1 and" prefix. Whatever the procedure
               // does with it decides the rows returned.
               string SPName = "Select_Stock_Exchange";

                DataSet ds;
                System.Data.SqlClient.SqlParameter[] parameter  = new System.Data.SqlClient.SqlParameter[1];
                // The condition is declared as VarChar up to 7000 characters.
                parameter[0] = new System.Data.SqlClient.SqlParameter("@Where", System.Data.SqlDbType.VarChar, 7000);
                parameter[0].Value = Where;
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SPName, parameter);
                }
                catch (SqlException ex)
                {
                    throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, ex);
                }

                // Returns the DataSet whenever it has at least one table, even a table with no
                // rows. Null is returned only when there is no DataSet or no table. Neither case
                // touches the instance list.
                if (null != ds)
                    if (ds.Tables.Count > 0)
                    {
                        return ds;
                    }
                return null; 
            }

            /// <summary>
            /// 打开数据库的一个对象，，
            /// </summary>
            /// <param name="KeyID">对象的主键</param>
            ///<returns> 数据实体，类型为 Stock_Exchange</returns>
            public static Stock_Exchange OpenOne(decimal KeyID )
            { 
                // Reads one row by key through SelectOne_Stock_Exchange rather than through
                // composed select text.
                string SPName = "SelectOne_Stock_Exchange";
                DataSet ds;
                System.Data.SqlClient.SqlParameter[] parameter  = new System.Data.SqlClient.SqlParameter[1];
                parameter[0] = new System.Data.SqlClient.SqlParameter("@ExchangID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ExchangID", System.Data.DataRowVersion.Current, 0);
                parameter[0].Value = KeyID;
                try
                {
                    ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), SPName, parameter);
                }
                catch (SqlException ex)
                {
                    throw new Exception("打开一个数据时发生错误：ExchangID:" + KeyID.ToString(), ex);
                }
                // With no DataSet, no table or no row, the method falls through to return null, so
                // callers must check the result before using it.
                if (null != ds)
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow tmpRow = ds.Tables[0].Rows[0];
                            // Only the first row is used. The key goes through the constructor,
                            // and the object initializer then sets the other 31 properties after
                            // the constructor has run, using the same Config.NullProcess and Parse
                            // steps as GetData.
                            return new Stock_Exchange(decimal.Parse(Config.NullProcess("decimal", tmpRow["ExchangID"].ToString()))) 
                            { Code = Config.NullProcess("string", tmpRow["Code"].ToString()),
                             InputStockID = decimal.Parse(Config.NullProcess("decimal", tmpRow["InputStockID"].ToString())),
                             OutputStockID = decimal.Parse(Config.NullProcess("decimal", tmpRow["OutputStockID"].ToString())),
                             InputManagerID = decimal.Parse(Config.NullProcess("decimal", tmpRow["InputManagerID"].ToString())),
                             OutputManagerID = decimal.Parse(Config.NullProcess("decimal", tmpRow["OutputManagerID"].ToString())),
                             InputMoney = decimal.Parse(Config.NullProcess("decimal", tmpRow["InputMoney"].ToString())),
                             OutMoney = decimal.Parse(Config.NullProcess("decimal", tmpRow["OutMoney"].ToString())),
                             OutputDate = DateTime.Parse(Config.NullProcess("DateTime", tmpRow["OutputDate"].ToString())),
                             InputDate = DateTime.Parse(Config.NullProcess("DateTime", tmpRow["InputDate"].ToString())),
                             Note = Config.NullProcess("string", tmpRow["Note"].ToString()),
                             MeterialType = int.Parse(Config.NullProcess("int", tmpRow["MeterialType"].ToString())),
                             InputType = int.Parse(Config.NullProcess("int", tmpRow["InputType"].ToString())),
                             State = int.Parse(Config.NullProcess("int", tmpRow["State"].ToString())),
                             R_InLogicDepotName = Config.NullProcess("string", tmpRow["R_InLogicDepotName"].ToString()),
                             R_InPhyDepotID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_InPhyDepotID"].ToString())),
                             R_InPhyDepotName = Config.NullProcess("string", tmpRow["R_InPhyDepotName"].ToString()),
                             R_OutLogicDepotName = Config.NullProcess("string", tmpRow["R_OutLogicDepotName"].ToString()),
                             R_OutPhyDepotName = Config.NullProcess("string", tmpRow["R_OutPhyDepotName"].ToString()),
                             R_OutPhyDepotID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_OutPhyDepotID"].ToString())),
                             R_InManagerName = Config.NullProcess("string", tmpRow["R_InManagerName"].ToString()),
                             R_InMasterManagerID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_InMasterManagerID"].ToString())),
                             R_InMasterManagerName = Config.NullProcess("string", tmpRow["R_InMasterManagerName"].ToString()),
                             R_OutManagerName = Config.NullProcess("string", tmpRow["R_OutManagerName"].ToString()),
                             R_OutMasterManagerID = decimal.Parse(Config.NullProcess("decimal", tmpRow["R_OutMasterManagerID"].ToString())),
                             R_OutMasterManagerName = Config.NullProcess("string", tmpRow["R_OutMasterManagerName"].ToString()),
                             AccountID = decimal.Parse(Config.NullProcess("decimal", tmpRow["AccountID"].ToString())),
                             ProvideMode = decimal.Parse(Config.NullProcess("decimal", tmpRow["ProvideMode"].ToString())),
                             OldExchangeID = decimal.Parse(Config.NullProcess("decimal", tmpRow["OldExchangeID"].ToString())),
                             MeterialTypeID = decimal.Parse(Config.NullProcess("decimal", tmpRow["MeterialTypeID"].ToString())),
                             R_MeterialTypeName = Config.NullProcess("string", tmpRow["R_MeterialTypeName"].ToString()),
                             R_MeterialTypeCode = Config.NullProcess("string", tmpRow["R_MeterialTypeCode"].ToString()),
                            };                         

                        }

                // Reached when the key matched no row, or when the procedure returned no table.
                return null;
            }
            /// <summary>
            /// 删除数据库中的一个对象
            /// </summary>
            /// <param name="KeyID">The ExchangID of Stock_Exchange</param>
            public static void Del(decimal KeyID)
            {
                // Deletes by key alone, with no IsNewData check and no list update. An instance
                // that loaded the record keeps it in its list until its next GetData or Remove.
                string SPName = "Delete_Stock_Exchange";
                System.Data.SqlClient.SqlParameter[] parameter=new System.Data.SqlClient.SqlParameter[1];
                parameter[0] = new System.Data.SqlClient.SqlParameter("@ExchangID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ExchangID", System.Data.DataRowVersion.Current, 0);
                parameter[0].Value = KeyID;
                try
                {
                    DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),SPName, parameter);
                }
                catch ( SqlException ex )
                {
                    // The wrapped message carries the key that was being deleted.
                    throw new Exception("删除数据的时候发生SQL错误：ExchangID:" + KeyID.ToString() , ex );
                }
            }

            /// <summary>
            /// 删除数据库中的一个对象
            /// </summary>
            /// <param name="tmp">The Stock_Exchange instance</param>
            public static void Del(Stock_Exchange tmp)
            {
                  // Forwards the object's key to the decimal overload, so it sends the same
                  // Delete_Stock_Exchange call.
                  Del(tmp.ExchangID);
            }
            /// <summary>
            /// 将对象写回到数据库
            /// </summary>
            /// <param name="tmp">The Stock_Exchange instance</param>
            public static void Edit(Stock_Exchange tmp)
            {
				// Runs before the parameters are built, so any fields it changes on the object are
				// the values written by the update.
				tmp.UpdateRedundanceData();
                // This is the same procedure UpdateAll uses, and AddNew and Add reach it by
                // calling this method right after an insert.
                string SPName = "Update_Stock_Exchange";
                if ( tmp != null )
                { 
                    // Same 32-parameter layout as in UpdateAll, with ExchangID last as the row
                    // key. The two builders must stay in step with each other and with the
                    // procedure's parameter list.
                    System.Data.SqlClient.SqlParameter[] parameter=new System.Data.SqlClient.SqlParameter[32];
                    parameter[0] =new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200);
                    parameter[0].Value = tmp.Code;
                    parameter[1] =new System.Data.SqlClient.SqlParameter("@InputStockID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "InputStockID", System.Data.DataRowVersion.Current, 0);
                    parameter[1].Value = tmp.InputStockID;
                    parameter[2] =new System.Data.SqlClient.SqlParameter("@OutputStockID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputStockID", System.Data.DataRowVersion.Current, 0);
                    parameter[2].Value = tmp.OutputStockID;
                    parameter[3] =new System.Data.SqlClient.SqlParameter("@InputManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "InputManagerID", System.Data.DataRowVersion.Current, 0);
                    parameter[3].Value = tmp.InputManagerID;
                    parameter[4] =new System.Data.SqlClient.SqlParameter("@OutputManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputManagerID", System.Data.DataRowVersion.Current, 0);
                    parameter[4].Value = tmp.OutputManagerID;
                    parameter[5] =new System.Data.SqlClient.SqlParameter("@InputMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputMoney", System.Data.DataRowVersion.Current, 0);
                    parameter[5].Value = tmp.InputMoney;
                    parameter[6] =new System.Data.SqlClient.SqlParameter("@OutMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "OutMoney", System.Data.DataRowVersion.Current, 0);
                    parameter[6].Value = tmp.OutMoney;
                    parameter[7] =new System.Data.SqlClient.SqlParameter("@OutputDate", System.Data.SqlDbType.DateTime);
                    parameter[7].Value = tmp.OutputDate;
                    parameter[8] =new System.Data.SqlClient.SqlParameter("@InputDate", System.Data.SqlDbType.DateTime);
                    parameter[8].Value = tmp.InputDate;
                    parameter[9] =new System.Data.SqlClient.SqlParameter("@Note", System.Data.SqlDbType.VarChar, 2000);
                    parameter[9].Value = tmp.Note;
                    parameter[10] = new System.Data.SqlClient.SqlParameter("@MeterialType", System.Data.SqlDbType.Int);
                    parameter[10].Value = tmp.MeterialType;
                    parameter[11] = new System.Data.SqlClient.SqlParameter("@InputType", System.Data.SqlDbType.Int);
                    parameter[11].Value = tmp.InputType;
                    parameter[12] = new System.Data.SqlClient.SqlParameter("@State", System.Data.SqlDbType.Int);
                    parameter[12].Value = tmp.State;
                    parameter[13] =new System.Data.SqlClient.SqlParameter("@R_InLogicDepotName", System.Data.SqlDbType.VarChar, 200);
                    parameter[13].Value = tmp.R_InLogicDepotName;
                    parameter[14] =new System.Data.SqlClient.SqlParameter("@R_InPhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_InPhyDepotID", System.Data.DataRowVersion.Current, 0);
                    parameter[14].Value = tmp.R_InPhyDepotID;
                    parameter[15] =new System.Data.SqlClient.SqlParameter("@R_InPhyDepotName", System.Data.SqlDbType.VarChar, 200);
                    parameter[15].Value = tmp.R_InPhyDepotName;
                    parameter[16] =new System.Data.SqlClient.SqlParameter("@R_OutLogicDepotName", System.Data.SqlDbType.VarChar, 200);
                    parameter[16].Value = tmp.R_OutLogicDepotName;
                    parameter[17] =new System.Data.SqlClient.SqlParameter("@R_OutPhyDepotName", System.Data.SqlDbType.VarChar, 200);
                    parameter[17].Value = tmp.R_OutPhyDepotName;
                    parameter[18] =new System.Data.SqlClient.SqlParameter("@R_OutPhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_OutPhyDepotID", System.Data.DataRowVersion.Current, 0);
                    parameter[18].Value = tmp.R_OutPhyDepotID;
                    parameter[19] =new System.Data.SqlClient.SqlParameter("@R_InManagerName", System.Data.SqlDbType.VarChar, 200);
                    parameter[19].Value = tmp.R_InManagerName;
                    parameter[20] =new System.Data.SqlClient.SqlParameter("@R_InMasterManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_InMasterManagerID", System.Data.DataRowVersion.Current, 0);
                    parameter[20].Value = tmp.R_InMasterManagerID;
                    parameter[21] =new System.Data.SqlClient.SqlParameter("@R_InMasterManagerName", System.Data.SqlDbType.VarChar, 200);
                    parameter[21].Value = tmp.R_InMasterManagerName;
                    parameter[22] =new System.Data.SqlClient.SqlParameter("@R_OutManagerName", System.Data.SqlDbType.VarChar, 200);
                    parameter[22].Value = tmp.R_OutManagerName;
                    parameter[23] =new System.Data.SqlClient.SqlParameter("@R_OutMasterManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_OutMasterManagerID", System.Data.DataRowVersion.Current, 0);
                    parameter[23].Value = tmp.R_OutMasterManagerID;
                    parameter[24] =new System.Data.SqlClient.SqlParameter("@R_OutMasterManagerName", System.Data.SqlDbType.VarChar, 200);
                    parameter[24].Value = tmp.R_OutMasterManagerName;
                    parameter[25] =new System.Data.SqlClient.SqlParameter("@AccountID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", System.Data.DataRowVersion.Current, 0);
                    parameter[25].Value = tmp.AccountID;
                    parameter[26] =new System.Data.SqlClient.SqlParameter("@ProvideMode", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProvideMode", System.Data.DataRowVersion.Current, 0);
                    parameter[26].Value = tmp.ProvideMode;
                    parameter[27] =new System.Data.SqlClient.SqlParameter("@OldExchangeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OldExchangeID", System.Data.DataRowVersion.Current, 0);
                    parameter[27].Value = tmp.OldExchangeID;
                    parameter[28] =new System.Data.SqlClient.SqlParameter("@MeterialTypeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", System.Data.DataRowVersion.Current, 0);
                    parameter[28].Value = tmp.MeterialTypeID;
                    parameter[29] =new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                    parameter[29].Value = tmp.R_MeterialTypeName;
                    parameter[30] =new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                    parameter[30].Value = tmp.R_MeterialTypeCode;
                    parameter[31] =new System.Data.SqlClient.SqlParameter("@ExchangID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ExchangID", System.Data.DataRowVersion.Current, 0);
                    // As in UpdateAll, the key is sent as its string form into a Decimal(18,0)
                    // parameter.
                    parameter[31].Value = tmp.ExchangID.ToString();

                    try
                    {
                        // The result is discarded; failure is reported only through the wrapped
                        // SqlException below.
                        DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),SPName , parameter);
                    }
                    catch (SqlException ex)
                    {
                        throw new Exception("更新数据的时候发生错误：ExchangID:" + tmp.ExchangID.ToString(), ex);
                    }

                }
            }
            /// <summary>
            /// 增加新的数据到数据库
            /// </summary>
            /// <param name="tmp">The Stock_Exchange instance</param>
            public static void Add(Stock_Exchange tmp)
            {

                // Static counterpart of AddNew. It inserts and then calls Edit the same way, but
                // it does not place the object in any instance list.
                string SPName = "Insert_Stock_Exchange";
                // Objects without IsNewData are ignored without an error, so calling Add on a
                // loaded record changes nothing.
                if (tmp.IsNewData)
                {

                    DataSet ds;

                    // The same 31-parameter insert layout as AddNew, without ExchangID.
                    System.Data.SqlClient.SqlParameter[] parameter=new System.Data.SqlClient.SqlParameter[31];
                    parameter[0] =new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.VarChar, 200);
                    parameter[0].Value = tmp.Code;
                    parameter[1] =new System.Data.SqlClient.SqlParameter("@InputStockID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "InputStockID", System.Data.DataRowVersion.Current, 0);
                    parameter[1].Value = tmp.InputStockID;
                    parameter[2] =new System.Data.SqlClient.SqlParameter("@OutputStockID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputStockID", System.Data.DataRowVersion.Current, 0);
                    parameter[2].Value = tmp.OutputStockID;
                    parameter[3] =new System.Data.SqlClient.SqlParameter("@InputManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "InputManagerID", System.Data.DataRowVersion.Current, 0);
                    parameter[3].Value = tmp.InputManagerID;
                    parameter[4] =new System.Data.SqlClient.SqlParameter("@OutputManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OutputManagerID", System.Data.DataRowVersion.Current, 0);
                    parameter[4].Value = tmp.OutputManagerID;
                    parameter[5] =new System.Data.SqlClient.SqlParameter("@InputMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "InputMoney", System.Data.DataRowVersion.Current, 0);
                    parameter[5].Value = tmp.InputMoney;
                    parameter[6] =new System.Data.SqlClient.SqlParameter("@OutMoney", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(4)), "OutMoney", System.Data.DataRowVersion.Current, 0);
                    parameter[6].Value = tmp.OutMoney;
                    parameter[7] =new System.Data.SqlClient.SqlParameter("@OutputDate", System.Data.SqlDbType.DateTime);
                    parameter[7].Value = tmp.OutputDate;
                    parameter[8] =new System.Data.SqlClient.SqlParameter("@InputDate", System.Data.SqlDbType.DateTime);
                    parameter[8].Value = tmp.InputDate;
                    parameter[9] =new System.Data.SqlClient.SqlParameter("@Note", System.Data.SqlDbType.VarChar, 2000);
                    parameter[9].Value = tmp.Note;
                    parameter[10] =new System.Data.SqlClient.SqlParameter("@MeterialType", System.Data.SqlDbType.Int);
                    parameter[10].Value = tmp.MeterialType;
                    parameter[11] =new System.Data.SqlClient.SqlParameter("@InputType", System.Data.SqlDbType.Int);
                    parameter[11].Value = tmp.InputType;
                    parameter[12] =new System.Data.SqlClient.SqlParameter("@State", System.Data.SqlDbType.Int);
                    parameter[12].Value = tmp.State;
                    parameter[13] =new System.Data.SqlClient.SqlParameter("@R_InLogicDepotName", System.Data.SqlDbType.VarChar, 200);
                    parameter[13].Value = tmp.R_InLogicDepotName;
                    parameter[14] =new System.Data.SqlClient.SqlParameter("@R_InPhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_InPhyDepotID", System.Data.DataRowVersion.Current, 0);
                    parameter[14].Value = tmp.R_InPhyDepotID;
                    parameter[15] =new System.Data.SqlClient.SqlParameter("@R_InPhyDepotName", System.Data.SqlDbType.VarChar, 200);
                    parameter[15].Value = tmp.R_InPhyDepotName;
                    parameter[16] =new System.Data.SqlClient.SqlParameter("@R_OutLogicDepotName", System.Data.SqlDbType.VarChar, 200);
                    parameter[16].Value = tmp.R_OutLogicDepotName;
                    parameter[17] =new System.Data.SqlClient.SqlParameter("@R_OutPhyDepotName", System.Data.SqlDbType.VarChar, 200);
                    parameter[17].Value = tmp.R_OutPhyDepotName;
                    parameter[18] =new System.Data.SqlClient.SqlParameter("@R_OutPhyDepotID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_OutPhyDepotID", System.Data.DataRowVersion.Current, 0);
                    parameter[18].Value = tmp.R_OutPhyDepotID;
                    parameter[19] =new System.Data.SqlClient.SqlParameter("@R_InManagerName", System.Data.SqlDbType.VarChar, 200);
                    parameter[19].Value = tmp.R_InManagerName;
                    parameter[20] =new System.Data.SqlClient.SqlParameter("@R_InMasterManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_InMasterManagerID", System.Data.DataRowVersion.Current, 0);
                    parameter[20].Value = tmp.R_InMasterManagerID;
                    parameter[21] =new System.Data.SqlClient.SqlParameter("@R_InMasterManagerName", System.Data.SqlDbType.VarChar, 200);
                    parameter[21].Value = tmp.R_InMasterManagerName;
                    parameter[22] =new System.Data.SqlClient.SqlParameter("@R_OutManagerName", System.Data.SqlDbType.VarChar, 200);
                    parameter[22].Value = tmp.R_OutManagerName;
                    parameter[23] =new System.Data.SqlClient.SqlParameter("@R_OutMasterManagerID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "R_OutMasterManagerID", System.Data.DataRowVersion.Current, 0);
                    parameter[23].Value = tmp.R_OutMasterManagerID;
                    parameter[24] =new System.Data.SqlClient.SqlParameter("@R_OutMasterManagerName", System.Data.SqlDbType.VarChar, 200);
                    parameter[24].Value = tmp.R_OutMasterManagerName;
                    parameter[25] =new System.Data.SqlClient.SqlParameter("@AccountID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "AccountID", System.Data.DataRowVersion.Current, 0);
                    parameter[25].Value = tmp.AccountID;
                    parameter[26] =new System.Data.SqlClient.SqlParameter("@ProvideMode", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "ProvideMode", System.Data.DataRowVersion.Current, 0);
                    parameter[26].Value = tmp.ProvideMode;
                    parameter[27] =new System.Data.SqlClient.SqlParameter("@OldExchangeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "OldExchangeID", System.Data.DataRowVersion.Current, 0);
                    parameter[27].Value = tmp.OldExchangeID;
                    parameter[28] =new System.Data.SqlClient.SqlParameter("@MeterialTypeID", System.Data.SqlDbType.Decimal, 18, System.Data.ParameterDirection.Input, true, ((System.Byte)(18)), ((System.Byte)(0)), "MeterialTypeID", System.Data.DataRowVersion.Current, 0);
                    parameter[28].Value = tmp.MeterialTypeID;
                    parameter[29] =new System.Data.SqlClient.SqlParameter("@R_MeterialTypeName", System.Data.SqlDbType.VarChar, 200);
                    parameter[29].Value = tmp.R_MeterialTypeName;
                    parameter[30] =new System.Data.SqlClient.SqlParameter("@R_MeterialTypeCode", System.Data.SqlDbType.VarChar, 200);
                    parameter[30].Value = tmp.R_MeterialTypeCode;

                    try
                    {
                        ds = DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString),SPName, parameter);
                    }
                    catch (SqlException ex)
                    {
                        // The message names the insert procedure, since the record has no key yet
                        // to report.
                        throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_Exchange", ex);
                    }
                    // With no DataSet or no table, ExchangID is not assigned and no follow-up
                    // update is sent.
                    if (null != ds)
                        if (ds.Tables.Count > 0)
                        {
                            // Sets the key from the first cell of the first returned row. For
                            // example, a returned 103 sets ExchangID to 103. If no row comes back,
                            // the key keeps its earlier value.
                            if (ds.Tables[0].Rows.Count > 0)
                                tmp.ExchangID = decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                            // The follow-up update runs whenever a table came back, even when it
                            // had no row and the key was therefore not refreshed.
                            Edit(tmp);
                        }
                }
            }
            #endregion
    }
}
