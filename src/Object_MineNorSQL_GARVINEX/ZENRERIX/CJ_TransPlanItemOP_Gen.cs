/*
 * Reads and writes CJ_TransPlanItem rows in SQL Server, and keeps an in-memory list of item
 * objects. Instance methods share that list: the two GetData overloads clear and refill it, AddNew
 * appends to it, Remove takes from it, and UpdateAll walks it to save changed items. The static
 * methods Open, OpenOne, Del, Edit and Add work on single rows or raw data sets and never use the
 * list. Inserts run the Insert procedure, read the new key from the first cell it returns, then
 * call Edit so the full row is written again through the Update procedure. Every row is turned
 * into an object the same way: each column's text goes through Comm.Config.NullProcess with a type
 * tag and is then parsed.
 */
using System;
using System.Data.SqlClient;
using System.Data;


/// <summary>
/// 货单项信息集合类
/// </summary>

namespace ZENRERIX
{     

/// <summary>
/// Owns one list that all instance methods share. Use one instance per working set, because a
/// GetData call replaces whatever AddNew or callers put in the list.
/// </summary>
public class CJ_TransPlanItemOP
{
	#region  ******数据集*******
	
	/// <summary>
	/// 数据集
	/// </summary>
	private System.Collections.Generic.List<CJ_TransPlanItem> list = new System.Collections.Generic.List<CJ_TransPlanItem>();
	
	/// <summary>
	/// 数据集
	/// </summary>
	public System.Collections.Generic.List<CJ_TransPlanItem> List
	{
	  get
	  {
		  // Returns the live list, not a snapshot. Items a caller adds are seen by UpdateAll. A
		  // later GetData clears this same object in place, so a reference taken earlier ends up
		  // holding the new page.
		  return list;
	  }
	}
	#endregion



    #region  *****新增对象*******
	/// <summary>
    /// 新增对象
	/// </summary>
	public void AddNew(CJ_TransPlanItem tmp)
	{
		// Does nothing for an item whose IsNewData is false. Such an item is not even added to the
		// list; use UpdateAll or Edit for existing rows.
		if (tmp.IsNewData)
		{
			// Skips the add when the item is already present, as it is when UpdateAll calls AddNew
			// from inside its own foreach. Adding there would change the list during enumeration.
			if (!list.Contains(tmp)) list.Add(tmp);
			// The insert sends every column except ItemID; the new key is expected back in the
			// procedure's first result cell.
			string PROCName = "Insert_CJ_TransPlanItem";
			// 41 slots for indexes 0 to 40 below. The update arrays in UpdateAll and Edit hold
			// these same 41 plus the key at index 41, and Add repeats this block. A new column has
			// to be added in all four places.
			SqlParameter[] parameters = new SqlParameter[41];
		
		// The long constructor sets size 18, input direction, nullable, precision 18 and scale 0,
		// names the source column and gives a starting value of 0, which the next line overwrites.
		// Scale 0 means key-like decimals such as TPID carry whole numbers only.
		parameters[0] = new SqlParameter("@TPID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"TPID",DataRowVersion.Current,(decimal)0);
		parameters[0].Value = tmp.TPID;


		// VarChar with Size 200, so SqlClient sends at most 200 characters of Name. The Size
		// differs per column (100, 200, 2000, 8000) and should track the column width in the
		// table.
		parameters[1] = new SqlParameter("@Name",System.Data.SqlDbType.VarChar,200);
		parameters[1].Value = tmp.Name;


		// DWS, TJS and JS use scale 4, so these quantities keep four digits after the point. The
		// ED-suffixed counterparts at the end use the same precision.
		parameters[2] = new SqlParameter("@DWS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DWS",DataRowVersion.Current,(decimal)0);
		parameters[2].Value = tmp.DWS;


		parameters[3] = new SqlParameter("@TJS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TJS",DataRowVersion.Current,(decimal)0);
		parameters[3].Value = tmp.TJS;


		parameters[4] = new SqlParameter("@JS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"JS",DataRowVersion.Current,(decimal)0);
		parameters[4].Value = tmp.JS;


		parameters[5] = new SqlParameter("@Spec",System.Data.SqlDbType.VarChar,200);
		parameters[5].Value = tmp.Spec;


		parameters[6] = new SqlParameter("@SourceAddress",System.Data.SqlDbType.VarChar,200);
		parameters[6].Value = tmp.SourceAddress;


		parameters[7] = new SqlParameter("@TargetAddress",System.Data.SqlDbType.VarChar,200);
		parameters[7].Value = tmp.TargetAddress;


		// CID, R_ClientID, R_SellMemberID and R_LinkID are passed like TPID, as decimal(18,0)
		// whole numbers.
		parameters[8] = new SqlParameter("@CID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,(decimal)0);
		parameters[8].Value = tmp.CID;


		// The Is-prefixed flags and AccountMode go as plain Int. They are read back with
		// int.Parse, so their values round-trip as integers.
		parameters[9] = new SqlParameter("@IsAdd",System.Data.SqlDbType.Int);
		parameters[9].Value = tmp.IsAdd;


		parameters[10] = new SqlParameter("@IsDel",System.Data.SqlDbType.Int);
		parameters[10].Value = tmp.IsDel;


		parameters[11] = new SqlParameter("@AccountMode",System.Data.SqlDbType.Int);
		parameters[11].Value = tmp.AccountMode;


		parameters[12] = new SqlParameter("@R_ClientID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ClientID",DataRowVersion.Current,(decimal)0);
		parameters[12].Value = tmp.R_ClientID;


		parameters[13] = new SqlParameter("@R_SellMemberID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_SellMemberID",DataRowVersion.Current,(decimal)0);
		parameters[13].Value = tmp.R_SellMemberID;


		parameters[14] = new SqlParameter("@R_Code",System.Data.SqlDbType.VarChar,200);
		parameters[14].Value = tmp.R_Code;


		parameters[15] = new SqlParameter("@R_ClientName",System.Data.SqlDbType.VarChar,200);
		parameters[15].Value = tmp.R_ClientName;


		parameters[16] = new SqlParameter("@R_SellMemberName",System.Data.SqlDbType.VarChar,200);
		parameters[16].Value = tmp.R_SellMemberName;


		parameters[17] = new SqlParameter("@R_LinkID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LinkID",DataRowVersion.Current,(decimal)0);
		parameters[17].Value = tmp.R_LinkID;


		parameters[18] = new SqlParameter("@R_LinkName",System.Data.SqlDbType.VarChar,200);
		parameters[18].Value = tmp.R_LinkName;


		parameters[19] = new SqlParameter("@R_LinkInfo",System.Data.SqlDbType.VarChar,200);
		parameters[19].Value = tmp.R_LinkInfo;


		parameters[20] = new SqlParameter("@R_ReceiveName",System.Data.SqlDbType.VarChar,200);
		parameters[20].Value = tmp.R_ReceiveName;


		parameters[21] = new SqlParameter("@R_ReceiveAddress",System.Data.SqlDbType.VarChar,200);
		parameters[21].Value = tmp.R_ReceiveAddress;


		parameters[22] = new SqlParameter("@R_ReceiveLinkName",System.Data.SqlDbType.VarChar,200);
		parameters[22].Value = tmp.R_ReceiveLinkName;


		parameters[23] = new SqlParameter("@R_ReceiveLinkInfo",System.Data.SqlDbType.VarChar,200);
		parameters[23].Value = tmp.R_ReceiveLinkInfo;


		// Locate is the only 100-character string parameter; longer text is cut to 100 characters
		// when sent.
		parameters[24] = new SqlParameter("@Locate",System.Data.SqlDbType.VarChar,100);
		parameters[24].Value = tmp.Locate;


		parameters[25] = new SqlParameter("@IsEdit",System.Data.SqlDbType.Int);
		parameters[25].Value = tmp.IsEdit;


		// EditRecord allows 8000 characters, which is the largest fixed VarChar size SQL Server
		// accepts.
		parameters[26] = new SqlParameter("@EditRecord",System.Data.SqlDbType.VarChar,8000);
		parameters[26].Value = tmp.EditRecord;


		parameters[27] = new SqlParameter("@IsDefine",System.Data.SqlDbType.Int);
		parameters[27].Value = tmp.IsDefine;


		parameters[28] = new SqlParameter("@IsLoad",System.Data.SqlDbType.Int);
		parameters[28].Value = tmp.IsLoad;


		parameters[29] = new SqlParameter("@IsEnd",System.Data.SqlDbType.Int);
		parameters[29].Value = tmp.IsEnd;


		parameters[30] = new SqlParameter("@IsBegin",System.Data.SqlDbType.Int);
		parameters[30].Value = tmp.IsBegin;


		// The five DateTime fields are sent as SQL datetime, so their values must fit SQL Server's
		// datetime range for the call to succeed.
		parameters[31] = new SqlParameter("@InputDate",System.Data.SqlDbType.DateTime);
		parameters[31].Value = tmp.InputDate;


		parameters[32] = new SqlParameter("@DefineCarDate",System.Data.SqlDbType.DateTime);
		parameters[32].Value = tmp.DefineCarDate;


		parameters[33] = new SqlParameter("@LoadDate",System.Data.SqlDbType.DateTime);
		parameters[33].Value = tmp.LoadDate;


		parameters[34] = new SqlParameter("@BeginDate",System.Data.SqlDbType.DateTime);
		parameters[34].Value = tmp.BeginDate;


		parameters[35] = new SqlParameter("@EndDate",System.Data.SqlDbType.DateTime);
		parameters[35].Value = tmp.EndDate;


		parameters[36] = new SqlParameter("@CancalType",System.Data.SqlDbType.VarChar,200);
		parameters[36].Value = tmp.CancalType;


		// CancalReson is capped at 2000 characters, while CancalType uses the usual 200.
		parameters[37] = new SqlParameter("@CancalReson",System.Data.SqlDbType.VarChar,2000);
		parameters[37].Value = tmp.CancalReson;


		// TJSED, DWSED and JSED close the array at indexes 38 to 40 with scale 4, matching their
		// TJS, DWS and JS counterparts.
		parameters[38] = new SqlParameter("@TJSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TJSED",DataRowVersion.Current,(decimal)0);
		parameters[38].Value = tmp.TJSED;


		parameters[39] = new SqlParameter("@DWSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DWSED",DataRowVersion.Current,(decimal)0);
		parameters[39].Value = tmp.DWSED;


		parameters[40] = new SqlParameter("@JSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"JSED",DataRowVersion.Current,(decimal)0);
		parameters[40].Value = tmp.JSED;



			// 执行存储过程
			System.Data.DataSet objDataSet;
			// Only SqlException is wrapped with the procedure name. Any other exception from the
			// helper reaches the caller unchanged.
			try
			{
				// The returned DataSet is the only way the new key comes back; no output parameter
				// is declared.
				objDataSet = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
			}
			catch (System.Data.SqlClient.SqlException exc)
			{
				// When this throws, the item has already been added to the list, so it stays there
				// with its old ItemID.
				throw new System.Exception("插入新数据时错误:过程" + PROCName ,exc);
			}

			// With no DataSet, or a DataSet with no tables, both the key assignment and the
			// follow-up Edit are skipped.
			if (null!=objDataSet)
			{
				// Once at least one table is present, Edit runs whether or not a row came back.
				// With no row, Edit sends the item's unchanged ItemID.
				if(objDataSet.Tables.Count>0)
				{
					// The first cell of the first row becomes ItemID through its string text. A
					// DBNull cell gives an empty string, and decimal.Parse then throws a
					// FormatException.
					if(objDataSet.Tables[0].Rows.Count>0)
					{
						    // 获得id
    	    			    tmp.ItemID = decimal.Parse(objDataSet.Tables[0].Rows[0][0].ToString());
						
					}

					//最后修改属性
					Edit(tmp);
				}
		     }
			

		}
	}
	#endregion



	#region  *****更新数据集中的变化内容到数据库*******
	/// <summary>
	/// 更新数据集中的变化内容到数据库
	/// </summary>
	public void UpdateAll()
	{
		// Walks the shared list in order and saves only items whose IsChange is true. An item
		// removed through Remove is no longer visited.
		foreach (CJ_TransPlanItem tmp in list)
		{
			// Items that are unchanged cost no database call.
			if (tmp.IsChange)
			{
			    // Chooses insert only for a new item that has no key yet. For example, IsNewData
			    // with ItemID 0 goes to AddNew, while IsNewData with ItemID 57 takes the update
			    // branch keyed by 57.
			    if (tmp.IsNewData && tmp.ItemID <= 0)
				{
				    // AddNew finds the item already in the list and does not add it again, so the
				    // loop's enumeration is not disturbed.
				    AddNew(tmp);
				}
			    else
				{
				    // Runs before the parameters read the item's fields, so any derived values it
				    // sets are part of this update. Moving it after the parameter block would send
				    // the old values.
				    tmp.UpdateRedundanceData();
		            // Same procedure name and parameter layout that Edit uses for a single item.
		            string PROCName ="Update_CJ_TransPlanItem";
		            // 42 slots: indexes 0 to 40 match the insert layout, and index 41 carries
		            // ItemID as the key.
		            SqlParameter[] parameters = new SqlParameter[42];
		
		// From here to index 40 the block repeats AddNew's parameters one for one, so a column
		// change has to be made here too.
		parameters[0] = new SqlParameter("@TPID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"TPID",DataRowVersion.Current,(decimal)0);
		parameters[0].Value = tmp.TPID;


		parameters[1] = new SqlParameter("@Name",System.Data.SqlDbType.VarChar,200);
		parameters[1].Value = tmp.Name;


		// Decimal quantities again use precision 18 and scale 4.
		parameters[2] = new SqlParameter("@DWS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DWS",DataRowVersion.Current,(decimal)0);
		parameters[2].Value = tmp.DWS;


		parameters[3] = new SqlParameter("@TJS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TJS",DataRowVersion.Current,(decimal)0);
		parameters[3].Value = tmp.TJS;


		parameters[4] = new SqlParameter("@JS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"JS",DataRowVersion.Current,(decimal)0);
		parameters[4].Value = tmp.JS;


		parameters[5] = new SqlParameter("@Spec",System.Data.SqlDbType.VarChar,200);
		parameters[5].Value = tmp.Spec;


		parameters[6] = new SqlParameter("@SourceAddress",System.Data.SqlDbType.VarChar,200);
		parameters[6].Value = tmp.SourceAddress;


		parameters[7] = new SqlParameter("@TargetAddress",System.Data.SqlDbType.VarChar,200);
		parameters[7].Value = tmp.TargetAddress;


		parameters[8] = new SqlParameter("@CID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,(decimal)0);
		parameters[8].Value = tmp.CID;


		parameters[9] = new SqlParameter("@IsAdd",System.Data.SqlDbType.Int);
		parameters[9].Value = tmp.IsAdd;


		parameters[10] = new SqlParameter("@IsDel",System.Data.SqlDbType.Int);
		parameters[10].Value = tmp.IsDel;


		parameters[11] = new SqlParameter("@AccountMode",System.Data.SqlDbType.Int);
		parameters[11].Value = tmp.AccountMode;


		parameters[12] = new SqlParameter("@R_ClientID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ClientID",DataRowVersion.Current,(decimal)0);
		parameters[12].Value = tmp.R_ClientID;


		parameters[13] = new SqlParameter("@R_SellMemberID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_SellMemberID",DataRowVersion.Current,(decimal)0);
		parameters[13].Value = tmp.R_SellMemberID;


		parameters[14] = new SqlParameter("@R_Code",System.Data.SqlDbType.VarChar,200);
		parameters[14].Value = tmp.R_Code;


		parameters[15] = new SqlParameter("@R_ClientName",System.Data.SqlDbType.VarChar,200);
		parameters[15].Value = tmp.R_ClientName;


		parameters[16] = new SqlParameter("@R_SellMemberName",System.Data.SqlDbType.VarChar,200);
		parameters[16].Value = tmp.R_SellMemberName;


		parameters[17] = new SqlParameter("@R_LinkID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LinkID",DataRowVersion.Current,(decimal)0);
		parameters[17].Value = tmp.R_LinkID;


		parameters[18] = new SqlParameter("@R_LinkName",System.Data.SqlDbType.VarChar,200);
		parameters[18].Value = tmp.R_LinkName;


		parameters[19] = new SqlParameter("@R_LinkInfo",System.Data.SqlDbType.VarChar,200);
		parameters[19].Value = tmp.R_LinkInfo;


		parameters[20] = new SqlParameter("@R_ReceiveName",System.Data.SqlDbType.VarChar,200);
		parameters[20].Value = tmp.R_ReceiveName;


		parameters[21] = new SqlParameter("@R_ReceiveAddress",System.Data.SqlDbType.VarChar,200);
		parameters[21].Value = tmp.R_ReceiveAddress;


		parameters[22] = new SqlParameter("@R_ReceiveLinkName",System.Data.SqlDbType.VarChar,200);
		parameters[22].Value = tmp.R_ReceiveLinkName;


		parameters[23] = new SqlParameter("@R_ReceiveLinkInfo",System.Data.SqlDbType.VarChar,200);
		parameters[23].Value = tmp.R_ReceiveLinkInfo;


		parameters[24] = new SqlParameter("@Locate",System.Data.SqlDbType.VarChar,100);
		parameters[24].Value = tmp.Locate;


		parameters[25] = new SqlParameter("@IsEdit",System.Data.SqlDbType.Int);
		parameters[25].Value = tmp.IsEdit;


		parameters[26] = new SqlParameter("@EditRecord",System.Data.SqlDbType.VarChar,8000);
		parameters[26].Value = tmp.EditRecord;


		parameters[27] = new SqlParameter("@IsDefine",System.Data.SqlDbType.Int);
		parameters[27].Value = tmp.IsDefine;


		parameters[28] = new SqlParameter("@IsLoad",System.Data.SqlDbType.Int);
		parameters[28].Value = tmp.IsLoad;


		parameters[29] = new SqlParameter("@IsEnd",System.Data.SqlDbType.Int);
		parameters[29].Value = tmp.IsEnd;


		parameters[30] = new SqlParameter("@IsBegin",System.Data.SqlDbType.Int);
		parameters[30].Value = tmp.IsBegin;


		parameters[31] = new SqlParameter("@InputDate",System.Data.SqlDbType.DateTime);
		parameters[31].Value = tmp.InputDate;


		parameters[32] = new SqlParameter("@DefineCarDate",System.Data.SqlDbType.DateTime);
		parameters[32].Value = tmp.DefineCarDate;


		parameters[33] = new SqlParameter("@LoadDate",System.Data.SqlDbType.DateTime);
		parameters[33].Value = tmp.LoadDate;


		parameters[34] = new SqlParameter("@BeginDate",System.Data.SqlDbType.DateTime);
		parameters[34].Value = tmp.BeginDate;


		parameters[35] = new SqlParameter("@EndDate",System.Data.SqlDbType.DateTime);
		parameters[35].Value = tmp.EndDate;


		parameters[36] = new SqlParameter("@CancalType",System.Data.SqlDbType.VarChar,200);
		parameters[36].Value = tmp.CancalType;


		parameters[37] = new SqlParameter("@CancalReson",System.Data.SqlDbType.VarChar,2000);
		parameters[37].Value = tmp.CancalReson;


		parameters[38] = new SqlParameter("@TJSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TJSED",DataRowVersion.Current,(decimal)0);
		parameters[38].Value = tmp.TJSED;


		parameters[39] = new SqlParameter("@DWSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DWSED",DataRowVersion.Current,(decimal)0);
		parameters[39].Value = tmp.DWSED;


		parameters[40] = new SqlParameter("@JSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"JSED",DataRowVersion.Current,(decimal)0);
		parameters[40].Value = tmp.JSED;



				    // 主关键字
				    parameters[41] = new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,tmp.ItemID.ToString());

				    // 执行存储过程
				    try
				    {
					    // @ItemID, set just above from ItemID's string text through the
					    // constructor's value argument, is the last parameter. Whatever the
					    // procedure returns is discarded.
					    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
				    }
				    catch(System.Data.SqlClient.SqlException exc)
				    {
					    // The exception ends the loop. Items earlier in the list are already
					    // written, and later changed items are not saved until UpdateAll runs
					    // again.
					    throw new System.Exception("更新数据时发生SQL错误:数据ID=" + tmp.ItemID ,exc);
				    }
				}
			}
		}
	}
	#endregion



	#region  *****获取数据列表*******
	/// <summary>
	/// 获取数据列表
	/// </summary>
	public System.Collections.Generic.List<CJ_TransPlanItem> GetData(string Where)
	{
		// Hands the caller's condition text to the Select procedure unchanged. How the procedure
		// applies it is up to the procedure.
		string PROCName = "Select_CJ_TransPlanItem";
		SqlParameter[] parameters = new SqlParameter[1];
		// VarChar 7000, so a condition longer than 7000 characters is cut when sent.
		parameters[0] = new SqlParameter("@Where",SqlDbType.VarChar,7000);
		parameters[0].Value = Where;

		// 执行存储过程
		System.Data.DataSet objDataSet;
		// If the call fails, the exception is raised before list.Clear, so the list keeps its
		// previous contents.
		try
		{
			objDataSet = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
		}
		catch (System.Data.SqlClient.SqlException exc)
		{
			// The message includes the condition text, which helps trace a malformed filter.
			throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + Where,exc);
		}

		//清除集合
		list.Clear();

		// The list has already been cleared here, so a null DataSet, no tables or no rows all
		// return an empty list rather than null.
		if (null!=objDataSet)
		{
			if (objDataSet.Tables.Count>0)
			{
				if (objDataSet.Tables[0].Rows.Count>0)
				{
					// Only the first table is read; any further result sets from the procedure are
					// ignored.
					System.Data.DataTable dt1 = objDataSet.Tables[0];
					foreach (System.Data.DataRow row in dt1.Rows)
					{
						// The item is built from ItemID first, then every other field is assigned.
						// Each value is the column's ToString text passed through NullProcess with
						// a type tag ("decimal", "string", "int", "DateTime") and then parsed. A
						// parse failure stops the loop with the list holding only the rows added
						// so far.
						CJ_TransPlanItem tmp7 = new CJ_TransPlanItem(decimal.Parse(Comm.Config.NullProcess("decimal",row["ItemID"].ToString())));
						
						// What a DBNull column becomes depends on NullProcess, because
						// DBNull.ToString gives an empty string and decimal.Parse cannot read that
						// directly.
						tmp7.TPID = decimal.Parse(Comm.Config.NullProcess("decimal",row["TPID"].ToString()));	
						
						tmp7.Name = Comm.Config.NullProcess("string",row["Name"].ToString());	
						
						// decimal.Parse and the column's ToString both use the current culture, so
						// the text round-trips within one process.
						tmp7.DWS = decimal.Parse(Comm.Config.NullProcess("decimal",row["DWS"].ToString()));	
						
						tmp7.TJS = decimal.Parse(Comm.Config.NullProcess("decimal",row["TJS"].ToString()));	
						
						tmp7.JS = decimal.Parse(Comm.Config.NullProcess("decimal",row["JS"].ToString()));	
						
						tmp7.Spec = Comm.Config.NullProcess("string",row["Spec"].ToString());	
						
						tmp7.SourceAddress = Comm.Config.NullProcess("string",row["SourceAddress"].ToString());	
						
						tmp7.TargetAddress = Comm.Config.NullProcess("string",row["TargetAddress"].ToString());	
						
						tmp7.CID = decimal.Parse(Comm.Config.NullProcess("decimal",row["CID"].ToString()));	
						
						// Flag columns are parsed with int.Parse; a value outside the int range
						// would throw here.
						tmp7.IsAdd = int.Parse(Comm.Config.NullProcess("int",row["IsAdd"].ToString()));	
						
						tmp7.IsDel = int.Parse(Comm.Config.NullProcess("int",row["IsDel"].ToString()));	
						
						tmp7.AccountMode = int.Parse(Comm.Config.NullProcess("int",row["AccountMode"].ToString()));	
						
						tmp7.R_ClientID = decimal.Parse(Comm.Config.NullProcess("decimal",row["R_ClientID"].ToString()));	
						
						tmp7.R_SellMemberID = decimal.Parse(Comm.Config.NullProcess("decimal",row["R_SellMemberID"].ToString()));	
						
						tmp7.R_Code = Comm.Config.NullProcess("string",row["R_Code"].ToString());	
						
						tmp7.R_ClientName = Comm.Config.NullProcess("string",row["R_ClientName"].ToString());	
						
						tmp7.R_SellMemberName = Comm.Config.NullProcess("string",row["R_SellMemberName"].ToString());	
						
						tmp7.R_LinkID = decimal.Parse(Comm.Config.NullProcess("decimal",row["R_LinkID"].ToString()));	
						
						tmp7.R_LinkName = Comm.Config.NullProcess("string",row["R_LinkName"].ToString());	
						
						tmp7.R_LinkInfo = Comm.Config.NullProcess("string",row["R_LinkInfo"].ToString());	
						
						tmp7.R_ReceiveName = Comm.Config.NullProcess("string",row["R_ReceiveName"].ToString());	
						
						tmp7.R_ReceiveAddress = Comm.Config.NullProcess("string",row["R_ReceiveAddress"].ToString());	
						
						tmp7.R_ReceiveLinkName = Comm.Config.NullProcess("string",row["R_ReceiveLinkName"].ToString());	
						
						tmp7.R_ReceiveLinkInfo = Comm.Config.NullProcess("string",row["R_ReceiveLinkInfo"].ToString());	
						
						tmp7.Locate = Comm.Config.NullProcess("string",row["Locate"].ToString());	
						
						tmp7.IsEdit = int.Parse(Comm.Config.NullProcess("int",row["IsEdit"].ToString()));	
						
						tmp7.EditRecord = Comm.Config.NullProcess("string",row["EditRecord"].ToString());	
						
						tmp7.IsDefine = int.Parse(Comm.Config.NullProcess("int",row["IsDefine"].ToString()));	
						
						tmp7.IsLoad = int.Parse(Comm.Config.NullProcess("int",row["IsLoad"].ToString()));	
						
						tmp7.IsEnd = int.Parse(Comm.Config.NullProcess("int",row["IsEnd"].ToString()));	
						
						tmp7.IsBegin = int.Parse(Comm.Config.NullProcess("int",row["IsBegin"].ToString()));	
						
						// DateTime.Parse reads the text that the column's ToString produced under
						// the current culture, so the format matches within the same run.
						tmp7.InputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["InputDate"].ToString()));	
						
						tmp7.DefineCarDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["DefineCarDate"].ToString()));	
						
						tmp7.LoadDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["LoadDate"].ToString()));	
						
						tmp7.BeginDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["BeginDate"].ToString()));	
						
						tmp7.EndDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["EndDate"].ToString()));	
						
						// String columns only pass through NullProcess; they are not parsed.
						tmp7.CancalType = Comm.Config.NullProcess("string",row["CancalType"].ToString());	
						
						tmp7.CancalReson = Comm.Config.NullProcess("string",row["CancalReson"].ToString());	
						
						// The last three decimal fields are mapped like the others. After this the
						// item is appended in the order the procedure returned it.
						tmp7.TJSED = decimal.Parse(Comm.Config.NullProcess("decimal",row["TJSED"].ToString()));	
						
						tmp7.DWSED = decimal.Parse(Comm.Config.NullProcess("decimal",row["DWSED"].ToString()));	
						
						tmp7.JSED = decimal.Parse(Comm.Config.NullProcess("decimal",row["JSED"].ToString()));	
							
						//加入列表
						list.Add(tmp7);
					}
				}
			}
		}

		//返回数据
		return list;
	}
	#endregion
	
	#region  *****获取数据列表*******
	/// <summary>
	/// 获取数据列表
	/// </summary>
	public System.Collections.Generic.List<CJ_TransPlanItem> GetData(string Where, string OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
	{
	    // 首先调整WHere语句和Order语句
	    string myOrderBy = "";
        // Double quotes are stripped and the text trimmed before use. For example "\"InputDate
        // desc\"" becomes " Order by InputDate desc". Null or empty input falls back to ordering
        // by ItemID.
        if(OrderBy != null)
        {
            // The same Replace and Trim run again for the test and for the text, so what is tested
            // is what gets used.
            if(OrderBy.Replace("\"","").Trim().Length > 0)
            {
                myOrderBy = " Order by " + OrderBy.Replace("\"","").Trim();
            }
            else
            {
                // ItemID is the default order because the paging query below skips rows by ItemID.
                myOrderBy = " Order by ItemID  ";
            }
        }
        else
        {
            myOrderBy = " Order by ItemID  ";
        }
	    
	    string myWhere = "";
	    string myCountWhere = "";
	    // Quotes are stripped from Where in the same way. A non-empty condition is prefixed with
	    // "1=1 and" for the row query and wrapped in a full count statement for the total.
	    if(Where != null)
	    {
	        if(Where.Replace("\"","").Trim().Length > 0)
	        {
	            // myWhere holds only a condition here; it is replaced by the complete SELECT
	            // statement further down.
	            myWhere = "  1=1 and " + Where.Replace("\"","").Trim();
	            // The count uses the same cleaned condition as the page query, so TotalRecordCount
	            // and the page describe the same rows.
	            myCountWhere = "select count(*) from CJ_TransPlanItem where 1=1 and " + Where.Replace("\"","").Trim();
	        }
	        else
	        {
	            myWhere = "";
	            // With no condition, myWhere stays empty, which later selects the unfiltered query
	            // shape, and the count covers the whole table.
	            myCountWhere = "select count(*) from CJ_TransPlanItem  ";
	        }
	    }
	    else
	    {
	        myWhere = "";
	        myCountWhere = "select count(*) from CJ_TransPlanItem  ";
	    }
	    
	    
	    // 此部分的设计,是因为SQL2000的数据读取方式比较独特
	    // 首先,先读出数据的总行数,因为在SQL中虽然有这个变量
	    // 但是只有在游标特性的存储过程里面才可能获得.
	    // 而且还不能保证提取出来的行数与实际一致,所以,采用此方式
	    // 非常理想的方法的是将SQL改造为2005,或者采用其他类型的数据库服务器
	    // 在新的数据库服务器里,类似这样的设计,效率将是非常高的.
	    System.Data.DataSet objDataSet1;
	    // Both queries are plain SQL text run on a connection from CreateDataConnection, not
	    // through a stored procedure.
	    try
	    {
	    // The count runs first because the page clamping below needs the total.
	    objDataSet1 = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString),myCountWhere);
	    }
	    catch(System.Exception err2)
	    {
	        // Unlike the procedure calls, any Exception is wrapped here, not only SqlException.
	        throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + myCountWhere,err2);
	    }
	    
	    if (null!=objDataSet1)
		{
			if(objDataSet1.Tables.Count>0)
			{
				if(objDataSet1.Tables[0].Rows.Count>0)
				{
				    // TotalRecordCount is set only when a row comes back; otherwise it keeps the
				    // value the caller passed in through ref.
				    TotalRecordCount = int.Parse(objDataSet1.Tables[0].Rows[0][0].ToString());
				}
			}
		}
		
		// 以上部分完成了总行数的获取,下面的部分才是与典型情景一致的
		// 其实在SQL总体上经过了2005以上的版本之后,下面部分可以与上面的部分一起
		// 封装在一个存储过程里面,这样会大大提高效率.
		decimal beginnum; // 前面各页的行数
		
        // Non-positive inputs fall back to 10 rows per page and page 1.
        if(PageSize <= 0) PageSize = 10;
        if(PageIndex <= 0) PageIndex = 1;
        // A page past the end is moved to the last page. For a total of 23, size 10 and page 5: 50
        // > 23 and 23 % 10 = 3, so page = 2 + 1 = 3. For a total of 20: 20 % 10 = 0, so page = 2.
        if(PageIndex * PageSize > TotalRecordCount)
        {
            if(TotalRecordCount % PageSize == 0)
            {
                // With a total of 0, this sets page to 0, which the check below corrects.
                PageIndex = TotalRecordCount / PageSize;
            }
            else
            {
                PageIndex = TotalRecordCount / PageSize + 1;
            }
        }
        
        // beginnum is the number of rows to skip. Page 3 of size 10 skips 20; the zero-total case
        // gives (0 - 1) * 10 = -10.
        beginnum = (PageIndex - 1) * PageSize;
        
        // Negative skips are raised to 0, so an empty table still produces a valid TOP 0 subquery.
        if(beginnum < 0) 
        {
            beginnum = 0;
        }
	    
	 
	    // 根据传递的Where,OrderBy的查询语句得到Dataset
	    System.Data.DataSet objDataSet2;
	    
	    // An empty myWhere means no condition. For size 10 and skip 20 this builds "select top 10
	    // * from CJ_TransPlanItem where ItemID not in (select top 20 ItemID from CJ_TransPlanItem
	    // Order by ItemID ) Order by ItemID". The same order clause must appear in both parts, or
	    // the skipped rows and the returned rows would follow different orders.
	    if(myWhere.Length == 0)
	    {
	        // beginnum is a decimal made from an integer product, so it prints with no decimal
	        // places, for example "20", and is valid after TOP.
	        myWhere = "select top " + PageSize + " * from CJ_TransPlanItem where ItemID not in (select top " + beginnum + " ItemID from CJ_TransPlanItem " + myOrderBy + " )  " + myOrderBy + " ";
	    }
	    else
	    {
	        // With a condition, the inner skip list and the outer query both filter on "1=1 and
	        // cond". Without the outer filter, rows outside the condition could fill the page.
	        myWhere = "select top " + PageSize + " * from CJ_TransPlanItem where ItemID not in (select top " + beginnum + " ItemID from CJ_TransPlanItem where " + myWhere + myOrderBy + " ) and (" + myWhere + ")" + myOrderBy + " ";
	    }
	    
	    try
	    {
	    // The page query runs only after the count and the clamping, so PageIndex here is already
	    // adjusted.
	    objDataSet2 = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString),myWhere);
	    }
	    catch(System.Exception err2)
	    {
	        // The message carries the full generated statement, not just the caller's condition.
	        throw new System.Exception("读取数据列表时发生数据访问错误:Where条件:" + myWhere,err2);
	    }
	    
	    
		//清除集合
		list.Clear();

		// The list is cleared only after the page query succeeds. From here on it holds only this
		// page, in query order.
		if (null!=objDataSet2)
		{
			if (objDataSet2.Tables.Count>0)
			{
				if (objDataSet2.Tables[0].Rows.Count>0)
				{
					// Only the first table is mapped, and the row-to-object steps are the same as
					// in the unpaged GetData.
					System.Data.DataTable dt1 = objDataSet2.Tables[0];
					foreach (System.Data.DataRow row in dt1.Rows)
					{
						// The per-column parsing matches the other overload, so a type change in a
						// column has to be made in both loops and in OpenOne.
						CJ_TransPlanItem tmp7 = new CJ_TransPlanItem(decimal.Parse(Comm.Config.NullProcess("decimal",row["ItemID"].ToString())));
						
						tmp7.TPID = decimal.Parse(Comm.Config.NullProcess("decimal",row["TPID"].ToString()));	
						
						tmp7.Name = Comm.Config.NullProcess("string",row["Name"].ToString());	
						
						tmp7.DWS = decimal.Parse(Comm.Config.NullProcess("decimal",row["DWS"].ToString()));	
						
						tmp7.TJS = decimal.Parse(Comm.Config.NullProcess("decimal",row["TJS"].ToString()));	
						
						tmp7.JS = decimal.Parse(Comm.Config.NullProcess("decimal",row["JS"].ToString()));	
						
						tmp7.Spec = Comm.Config.NullProcess("string",row["Spec"].ToString());	
						
						tmp7.SourceAddress = Comm.Config.NullProcess("string",row["SourceAddress"].ToString());	
						
						tmp7.TargetAddress = Comm.Config.NullProcess("string",row["TargetAddress"].ToString());	
						
						tmp7.CID = decimal.Parse(Comm.Config.NullProcess("decimal",row["CID"].ToString()));	
						
						tmp7.IsAdd = int.Parse(Comm.Config.NullProcess("int",row["IsAdd"].ToString()));	
						
						tmp7.IsDel = int.Parse(Comm.Config.NullProcess("int",row["IsDel"].ToString()));	
						
						tmp7.AccountMode = int.Parse(Comm.Config.NullProcess("int",row["AccountMode"].ToString()));	
						
						tmp7.R_ClientID = decimal.Parse(Comm.Config.NullProcess("decimal",row["R_ClientID"].ToString()));	
						
						tmp7.R_SellMemberID = decimal.Parse(Comm.Config.NullProcess("decimal",row["R_SellMemberID"].ToString()));	
						
						tmp7.R_Code = Comm.Config.NullProcess("string",row["R_Code"].ToString());	
						
						tmp7.R_ClientName = Comm.Config.NullProcess("string",row["R_ClientName"].ToString());	
						
						// String fields pass through NullProcess without parsing.
						tmp7.R_SellMemberName = Comm.Config.NullProcess("string",row["R_SellMemberName"].ToString());	
						
						tmp7.R_LinkID = decimal.Parse(Comm.Config.NullProcess("decimal",row["R_LinkID"].ToString()));	
						
						tmp7.R_LinkName = Comm.Config.NullProcess("string",row["R_LinkName"].ToString());	
						
						tmp7.R_LinkInfo = Comm.Config.NullProcess("string",row["R_LinkInfo"].ToString());	
						
						tmp7.R_ReceiveName = Comm.Config.NullProcess("string",row["R_ReceiveName"].ToString());	
						
						tmp7.R_ReceiveAddress = Comm.Config.NullProcess("string",row["R_ReceiveAddress"].ToString());	
						
						tmp7.R_ReceiveLinkName = Comm.Config.NullProcess("string",row["R_ReceiveLinkName"].ToString());	
						
						tmp7.R_ReceiveLinkInfo = Comm.Config.NullProcess("string",row["R_ReceiveLinkInfo"].ToString());	
						
						tmp7.Locate = Comm.Config.NullProcess("string",row["Locate"].ToString());	
						
						tmp7.IsEdit = int.Parse(Comm.Config.NullProcess("int",row["IsEdit"].ToString()));	
						
						tmp7.EditRecord = Comm.Config.NullProcess("string",row["EditRecord"].ToString());	
						
						tmp7.IsDefine = int.Parse(Comm.Config.NullProcess("int",row["IsDefine"].ToString()));	
						
						tmp7.IsLoad = int.Parse(Comm.Config.NullProcess("int",row["IsLoad"].ToString()));	
						
						tmp7.IsEnd = int.Parse(Comm.Config.NullProcess("int",row["IsEnd"].ToString()));	
						
						tmp7.IsBegin = int.Parse(Comm.Config.NullProcess("int",row["IsBegin"].ToString()));	
						
						// Date fields rely on culture-matched ToString and DateTime.Parse, as in
						// the other overload.
						tmp7.InputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["InputDate"].ToString()));	
						
						tmp7.DefineCarDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["DefineCarDate"].ToString()));	
						
						tmp7.LoadDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["LoadDate"].ToString()));	
						
						tmp7.BeginDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["BeginDate"].ToString()));	
						
						tmp7.EndDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",row["EndDate"].ToString()));	
						
						tmp7.CancalType = Comm.Config.NullProcess("string",row["CancalType"].ToString());	
						
						tmp7.CancalReson = Comm.Config.NullProcess("string",row["CancalReson"].ToString());	
						
						tmp7.TJSED = decimal.Parse(Comm.Config.NullProcess("decimal",row["TJSED"].ToString()));	
						
						tmp7.DWSED = decimal.Parse(Comm.Config.NullProcess("decimal",row["DWSED"].ToString()));	
						
						// After the last field the item is appended, so the list holds at most
						// PageSize items.
						tmp7.JSED = decimal.Parse(Comm.Config.NullProcess("decimal",row["JSED"].ToString()));	
							
						//加入列表
						list.Add(tmp7);
					}
				}
			}
		}

		//返回数据
		return list;
	}
	#endregion


	#region  *****移除对象*******
	/// <summary>
	/// 移除对象
	/// </summary>
	public void Remove(CJ_TransPlanItem tmp)
	{
		//从列表中删除
		list.Remove(tmp);

		//如果不是新增数据，则删除数据库里面的内容
		if (!tmp.IsNewData)
		{
			// The item has already left the list before this point, whatever happens next. An item
			// still flagged IsNewData is only dropped from memory, with no database call.
			string PROCName = "Delete_CJ_TransPlanItem";
			// One parameter: the key, passed as a decimal(18,0) ItemID.
			SqlParameter[] parameters = new SqlParameter[1];
			
			// 主关键字
			parameters[0] = new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,tmp.ItemID);

			// 执行存储过程
			try
			{
				// The procedure's result is ignored, so deleting a key that no longer exists
				// raises nothing here.
				Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
			}
			catch (System.Data.SqlClient.SqlException exc)
			{
				// If the delete fails, the item is already gone from the list while its row
				// remains in the database.
				throw new System.Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID,exc);
			}
		}
	}
	#endregion

	
	#region  *****修改对象*******
	/// <summary>
	/// 打开数据集
	/// </summary>
	public static System.Data.DataSet Open(string Where)
	{
		// Same procedure and @Where handling as GetData, but it returns the raw DataSet and leaves
		// the list untouched. Callers get all tables and columns as the procedure returns them.
		string PROCName = "Select_CJ_TransPlanItem";
		SqlParameter[] parameters = new SqlParameter[1];
		parameters[0] = new SqlParameter("@Where",SqlDbType.VarChar,7000);
		parameters[0].Value = Where;

		// 执行存储过程
		System.Data.DataSet objDataSet;
		try
		{
			// Only SqlException is wrapped, with the condition text in the message.
			objDataSet = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
		}
		catch (System.Data.SqlClient.SqlException exc)
		{
			throw new System.Exception("打开数据集的时候发生SQL错误:Where条件:" + Where,exc);
		}

		if (null!=objDataSet)
		{
			if(objDataSet.Tables.Count>0)
			{
			    // A DataSet with tables is returned even when its first table has no rows.
			    return(objDataSet);
			}
		}		

        // A null DataSet, or one with no tables, gives null, so callers must check for null before
        // reading Tables.
        return(null);
	}
	#endregion


    #region  *****修改对象*******
	/// <summary>
	/// 打开一个对象
	/// </summary>
	public static CJ_TransPlanItem OpenOne(decimal KeyID)
	{
		// Reads a single item by key through its own SelectOne procedure. The result is a new
		// object that is not placed in any list.
		string PROCName = "SelectOne_CJ_TransPlanItem";
		SqlParameter[] parameters = new SqlParameter[1];
		// The key goes in through the constructor's value argument as a decimal(18,0).
		parameters[0] = new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,KeyID);

		// 执行存储过程
		System.Data.DataSet objDataSet;
		try
		{
			// Only the first row of the first table is used; extra rows are ignored.
			objDataSet = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
		}
		catch (System.Data.SqlClient.SqlException exc)
		{
		    throw new System.Exception("打开一个数据时发生错误：ItemID:" + KeyID.ToString(),exc);
		}

		if (null!=objDataSet)
		{
			if(objDataSet.Tables.Count>0)
			{
			    if(objDataSet.Tables[0].Rows.Count>0)
				{
				    System.Data.DataRow row = objDataSet.Tables[0].Rows[0];
					// The object is built with its ItemID through the constructor, and the
					// remaining fields are set in an object initializer with the same NullProcess
					// and parse steps as GetData. A parse failure throws instead of returning
					// null.
					return new CJ_TransPlanItem( decimal.Parse(Comm.Config.NullProcess("decimal",row["ItemID"].ToString())))
					{
					
						TPID=decimal.Parse(Comm.Config.NullProcess("decimal",row["TPID"].ToString())),
									
						Name=Comm.Config.NullProcess("string",row["Name"].ToString()),
									
						DWS=decimal.Parse(Comm.Config.NullProcess("decimal",row["DWS"].ToString())),
									
						TJS=decimal.Parse(Comm.Config.NullProcess("decimal",row["TJS"].ToString())),
									
						JS=decimal.Parse(Comm.Config.NullProcess("decimal",row["JS"].ToString())),
									
						Spec=Comm.Config.NullProcess("string",row["Spec"].ToString()),
									
						SourceAddress=Comm.Config.NullProcess("string",row["SourceAddress"].ToString()),
									
						TargetAddress=Comm.Config.NullProcess("string",row["TargetAddress"].ToString()),
									
						CID=decimal.Parse(Comm.Config.NullProcess("decimal",row["CID"].ToString())),
									
						IsAdd=int.Parse(Comm.Config.NullProcess("int",row["IsAdd"].ToString())),
									
						IsDel=int.Parse(Comm.Config.NullProcess("int",row["IsDel"].ToString())),
									
						AccountMode=int.Parse(Comm.Config.NullProcess("int",row["AccountMode"].ToString())),
									
						R_ClientID=decimal.Parse(Comm.Config.NullProcess("decimal",row["R_ClientID"].ToString())),
									
						R_SellMemberID=decimal.Parse(Comm.Config.NullProcess("decimal",row["R_SellMemberID"].ToString())),
									
						R_Code=Comm.Config.NullProcess("string",row["R_Code"].ToString()),
									
						R_ClientName=Comm.Config.NullProcess("string",row["R_ClientName"].ToString()),
									
						R_SellMemberName=Comm.Config.NullProcess("string",row["R_SellMemberName"].ToString()),
									
						R_LinkID=decimal.Parse(Comm.Config.NullProcess("decimal",row["R_LinkID"].ToString())),
									
						R_LinkName=Comm.Config.NullProcess("string",row["R_LinkName"].ToString()),
									
						R_LinkInfo=Comm.Config.NullProcess("string",row["R_LinkInfo"].ToString()),
									
						R_ReceiveName=Comm.Config.NullProcess("string",row["R_ReceiveName"].ToString()),
									
						R_ReceiveAddress=Comm.Config.NullProcess("string",row["R_ReceiveAddress"].ToString()),
									
						R_ReceiveLinkName=Comm.Config.NullProcess("string",row["R_ReceiveLinkName"].ToString()),
									
						R_ReceiveLinkInfo=Comm.Config.NullProcess("string",row["R_ReceiveLinkInfo"].ToString()),
									
						Locate=Comm.Config.NullProcess("string",row["Locate"].ToString()),
									
						IsEdit=int.Parse(Comm.Config.NullProcess("int",row["IsEdit"].ToString())),
									
						EditRecord=Comm.Config.NullProcess("string",row["EditRecord"].ToString()),
									
						IsDefine=int.Parse(Comm.Config.NullProcess("int",row["IsDefine"].ToString())),
									
						IsLoad=int.Parse(Comm.Config.NullProcess("int",row["IsLoad"].ToString())),
									
						IsEnd=int.Parse(Comm.Config.NullProcess("int",row["IsEnd"].ToString())),
									
						IsBegin=int.Parse(Comm.Config.NullProcess("int",row["IsBegin"].ToString())),
									
						InputDate=DateTime.Parse(Comm.Config.NullProcess("DateTime",row["InputDate"].ToString())),
									
						DefineCarDate=DateTime.Parse(Comm.Config.NullProcess("DateTime",row["DefineCarDate"].ToString())),
									
						LoadDate=DateTime.Parse(Comm.Config.NullProcess("DateTime",row["LoadDate"].ToString())),
									
						BeginDate=DateTime.Parse(Comm.Config.NullProcess("DateTime",row["BeginDate"].ToString())),
									
						EndDate=DateTime.Parse(Comm.Config.NullProcess("DateTime",row["EndDate"].ToString())),
									
						CancalType=Comm.Config.NullProcess("string",row["CancalType"].ToString()),
									
						CancalReson=Comm.Config.NullProcess("string",row["CancalReson"].ToString()),
									
						TJSED=decimal.Parse(Comm.Config.NullProcess("decimal",row["TJSED"].ToString())),
									
						DWSED=decimal.Parse(Comm.Config.NullProcess("decimal",row["DWSED"].ToString())),
									
						JSED=decimal.Parse(Comm.Config.NullProcess("decimal",row["JSED"].ToString()))
									
					}; 
				}
			}
		}		

        // Null is returned when no DataSet, no table or no row comes back, so a missing key gives
        // null rather than an exception.
        return(null);
	}
	#endregion


	#region  *****删除对象*******
	/// <summary>
	/// 删除对{by id}
	/// </summary>
	public static void Del( decimal KeyID)
	{
		// Static delete by key; no list is involved. It uses the same procedure as Remove, and the
		// Del overload taking an item simply forwards its ItemID here.
		string PROCName = "Delete_CJ_TransPlanItem";
		SqlParameter[] parameters = new SqlParameter[1];
		
		// 主关键字
		parameters[0] = new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,KeyID);

		// 执行存储过程
		try
		{
			// The result is discarded, so a key with no row passes silently.
			Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
		}
		catch (System.Data.SqlClient.SqlException exc)
		{
		    // Only SqlException is wrapped, with the key in the message.
		    throw new System.Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID.ToString() ,exc);
		}
	}

	/// <summary>
	/// 删除对象 {by class}
	/// </summary>
	public static void Del( CJ_TransPlanItem tmp)
	{
		//删除对象
		Del(tmp.ItemID);
	}
	#endregion


	#region  *****编辑对象*******
	/// <summary>
	/// 修改对象
	/// </summary>
	public static void Edit( CJ_TransPlanItem tmp)
	{
	    // 事先对冗余字段进行更新
	    tmp.UpdateRedundanceData();
	    
		// Static full-row update, also called by AddNew and Add right after an insert.
		// UpdateRedundanceData runs above this line, before any parameter reads a field, so
		// derived values are included.
		string PROCName = "Update_CJ_TransPlanItem";

		if (tmp!=null)
		{
		// 42 slots in the same layout as UpdateAll: the 41 data columns, then ItemID at index 41.
		SqlParameter[] parameters = new SqlParameter[42];
		
		// Keep this block identical to the ones in AddNew, UpdateAll and Add; the procedures
		// expect the same parameter names.
		parameters[0] = new SqlParameter("@TPID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"TPID",DataRowVersion.Current,(decimal)0);
		parameters[0].Value = tmp.TPID;


		parameters[1] = new SqlParameter("@Name",System.Data.SqlDbType.VarChar,200);
		parameters[1].Value = tmp.Name;


		parameters[2] = new SqlParameter("@DWS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DWS",DataRowVersion.Current,(decimal)0);
		parameters[2].Value = tmp.DWS;


		parameters[3] = new SqlParameter("@TJS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TJS",DataRowVersion.Current,(decimal)0);
		parameters[3].Value = tmp.TJS;


		parameters[4] = new SqlParameter("@JS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"JS",DataRowVersion.Current,(decimal)0);
		parameters[4].Value = tmp.JS;


		parameters[5] = new SqlParameter("@Spec",System.Data.SqlDbType.VarChar,200);
		parameters[5].Value = tmp.Spec;


		parameters[6] = new SqlParameter("@SourceAddress",System.Data.SqlDbType.VarChar,200);
		parameters[6].Value = tmp.SourceAddress;


		parameters[7] = new SqlParameter("@TargetAddress",System.Data.SqlDbType.VarChar,200);
		parameters[7].Value = tmp.TargetAddress;


		// Key-like decimals use scale 0 here as well.
		parameters[8] = new SqlParameter("@CID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,(decimal)0);
		parameters[8].Value = tmp.CID;


		parameters[9] = new SqlParameter("@IsAdd",System.Data.SqlDbType.Int);
		parameters[9].Value = tmp.IsAdd;


		parameters[10] = new SqlParameter("@IsDel",System.Data.SqlDbType.Int);
		parameters[10].Value = tmp.IsDel;


		parameters[11] = new SqlParameter("@AccountMode",System.Data.SqlDbType.Int);
		parameters[11].Value = tmp.AccountMode;


		parameters[12] = new SqlParameter("@R_ClientID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ClientID",DataRowVersion.Current,(decimal)0);
		parameters[12].Value = tmp.R_ClientID;


		parameters[13] = new SqlParameter("@R_SellMemberID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_SellMemberID",DataRowVersion.Current,(decimal)0);
		parameters[13].Value = tmp.R_SellMemberID;


		parameters[14] = new SqlParameter("@R_Code",System.Data.SqlDbType.VarChar,200);
		parameters[14].Value = tmp.R_Code;


		parameters[15] = new SqlParameter("@R_ClientName",System.Data.SqlDbType.VarChar,200);
		parameters[15].Value = tmp.R_ClientName;


		parameters[16] = new SqlParameter("@R_SellMemberName",System.Data.SqlDbType.VarChar,200);
		parameters[16].Value = tmp.R_SellMemberName;


		parameters[17] = new SqlParameter("@R_LinkID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LinkID",DataRowVersion.Current,(decimal)0);
		parameters[17].Value = tmp.R_LinkID;


		parameters[18] = new SqlParameter("@R_LinkName",System.Data.SqlDbType.VarChar,200);
		parameters[18].Value = tmp.R_LinkName;


		parameters[19] = new SqlParameter("@R_LinkInfo",System.Data.SqlDbType.VarChar,200);
		parameters[19].Value = tmp.R_LinkInfo;


		parameters[20] = new SqlParameter("@R_ReceiveName",System.Data.SqlDbType.VarChar,200);
		parameters[20].Value = tmp.R_ReceiveName;


		parameters[21] = new SqlParameter("@R_ReceiveAddress",System.Data.SqlDbType.VarChar,200);
		parameters[21].Value = tmp.R_ReceiveAddress;


		parameters[22] = new SqlParameter("@R_ReceiveLinkName",System.Data.SqlDbType.VarChar,200);
		parameters[22].Value = tmp.R_ReceiveLinkName;


		parameters[23] = new SqlParameter("@R_ReceiveLinkInfo",System.Data.SqlDbType.VarChar,200);
		parameters[23].Value = tmp.R_ReceiveLinkInfo;


		parameters[24] = new SqlParameter("@Locate",System.Data.SqlDbType.VarChar,100);
		parameters[24].Value = tmp.Locate;


		parameters[25] = new SqlParameter("@IsEdit",System.Data.SqlDbType.Int);
		parameters[25].Value = tmp.IsEdit;


		parameters[26] = new SqlParameter("@EditRecord",System.Data.SqlDbType.VarChar,8000);
		parameters[26].Value = tmp.EditRecord;


		parameters[27] = new SqlParameter("@IsDefine",System.Data.SqlDbType.Int);
		parameters[27].Value = tmp.IsDefine;


		parameters[28] = new SqlParameter("@IsLoad",System.Data.SqlDbType.Int);
		parameters[28].Value = tmp.IsLoad;


		parameters[29] = new SqlParameter("@IsEnd",System.Data.SqlDbType.Int);
		parameters[29].Value = tmp.IsEnd;


		// Date parameters are sent as SQL datetime, as in the other blocks.
		parameters[30] = new SqlParameter("@IsBegin",System.Data.SqlDbType.Int);
		parameters[30].Value = tmp.IsBegin;


		parameters[31] = new SqlParameter("@InputDate",System.Data.SqlDbType.DateTime);
		parameters[31].Value = tmp.InputDate;


		parameters[32] = new SqlParameter("@DefineCarDate",System.Data.SqlDbType.DateTime);
		parameters[32].Value = tmp.DefineCarDate;


		parameters[33] = new SqlParameter("@LoadDate",System.Data.SqlDbType.DateTime);
		parameters[33].Value = tmp.LoadDate;


		parameters[34] = new SqlParameter("@BeginDate",System.Data.SqlDbType.DateTime);
		parameters[34].Value = tmp.BeginDate;


		parameters[35] = new SqlParameter("@EndDate",System.Data.SqlDbType.DateTime);
		parameters[35].Value = tmp.EndDate;


		parameters[36] = new SqlParameter("@CancalType",System.Data.SqlDbType.VarChar,200);
		parameters[36].Value = tmp.CancalType;


		parameters[37] = new SqlParameter("@CancalReson",System.Data.SqlDbType.VarChar,2000);
		parameters[37].Value = tmp.CancalReson;


		parameters[38] = new SqlParameter("@TJSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TJSED",DataRowVersion.Current,(decimal)0);
		parameters[38].Value = tmp.TJSED;


		parameters[39] = new SqlParameter("@DWSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DWSED",DataRowVersion.Current,(decimal)0);
		parameters[39].Value = tmp.DWSED;


		parameters[40] = new SqlParameter("@JSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"JSED",DataRowVersion.Current,(decimal)0);
		parameters[40].Value = tmp.JSED;



		// 主关键字
		parameters[41] = new SqlParameter("@ItemID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,tmp.ItemID.ToString());


            // 执行存储过程
            try
            {
			    // Any return value is discarded. Whether a row was matched is not checked here.
			    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
            }
            catch (System.Data.SqlClient.SqlException exc)
            {
			    // Only SqlException is wrapped, with the ItemID in the message.
			    throw new System.Exception("更新数据的时候发生错误：ItemID:" + tmp.ItemID.ToString(),exc);    
            }
		}
	}
	#endregion


	#region  *****增加对象*******
	/// <summary>
	/// 增加对象
	/// </summary>
	public static void Add(CJ_TransPlanItem tmp)
	{
		// Static insert that mirrors AddNew but never touches the list, so it suits one-off saves.
		string PROCName = "Insert_CJ_TransPlanItem";
		

		// Only items whose IsNewData is true are inserted; other items are ignored without error.
		if (tmp.IsNewData)
		{
		// The same 41 parameters as AddNew's insert, with no key slot.
		SqlParameter[] parameters = new SqlParameter[41];
		
		// This block must stay in step with the other three parameter blocks.
		parameters[0] = new SqlParameter("@TPID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"TPID",DataRowVersion.Current,(decimal)0);
		parameters[0].Value = tmp.TPID;


		parameters[1] = new SqlParameter("@Name",System.Data.SqlDbType.VarChar,200);
		parameters[1].Value = tmp.Name;


		parameters[2] = new SqlParameter("@DWS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DWS",DataRowVersion.Current,(decimal)0);
		parameters[2].Value = tmp.DWS;


		parameters[3] = new SqlParameter("@TJS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TJS",DataRowVersion.Current,(decimal)0);
		parameters[3].Value = tmp.TJS;


		parameters[4] = new SqlParameter("@JS",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"JS",DataRowVersion.Current,(decimal)0);
		parameters[4].Value = tmp.JS;


		parameters[5] = new SqlParameter("@Spec",System.Data.SqlDbType.VarChar,200);
		parameters[5].Value = tmp.Spec;


		parameters[6] = new SqlParameter("@SourceAddress",System.Data.SqlDbType.VarChar,200);
		parameters[6].Value = tmp.SourceAddress;


		parameters[7] = new SqlParameter("@TargetAddress",System.Data.SqlDbType.VarChar,200);
		parameters[7].Value = tmp.TargetAddress;


		parameters[8] = new SqlParameter("@CID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CID",DataRowVersion.Current,(decimal)0);
		parameters[8].Value = tmp.CID;


		parameters[9] = new SqlParameter("@IsAdd",System.Data.SqlDbType.Int);
		parameters[9].Value = tmp.IsAdd;


		parameters[10] = new SqlParameter("@IsDel",System.Data.SqlDbType.Int);
		parameters[10].Value = tmp.IsDel;


		parameters[11] = new SqlParameter("@AccountMode",System.Data.SqlDbType.Int);
		parameters[11].Value = tmp.AccountMode;


		parameters[12] = new SqlParameter("@R_ClientID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_ClientID",DataRowVersion.Current,(decimal)0);
		parameters[12].Value = tmp.R_ClientID;


		parameters[13] = new SqlParameter("@R_SellMemberID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_SellMemberID",DataRowVersion.Current,(decimal)0);
		parameters[13].Value = tmp.R_SellMemberID;


		parameters[14] = new SqlParameter("@R_Code",System.Data.SqlDbType.VarChar,200);
		parameters[14].Value = tmp.R_Code;


		parameters[15] = new SqlParameter("@R_ClientName",System.Data.SqlDbType.VarChar,200);
		parameters[15].Value = tmp.R_ClientName;


		parameters[16] = new SqlParameter("@R_SellMemberName",System.Data.SqlDbType.VarChar,200);
		parameters[16].Value = tmp.R_SellMemberName;


		parameters[17] = new SqlParameter("@R_LinkID",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"R_LinkID",DataRowVersion.Current,(decimal)0);
		parameters[17].Value = tmp.R_LinkID;


		parameters[18] = new SqlParameter("@R_LinkName",System.Data.SqlDbType.VarChar,200);
		parameters[18].Value = tmp.R_LinkName;


		parameters[19] = new SqlParameter("@R_LinkInfo",System.Data.SqlDbType.VarChar,200);
		parameters[19].Value = tmp.R_LinkInfo;


		parameters[20] = new SqlParameter("@R_ReceiveName",System.Data.SqlDbType.VarChar,200);
		parameters[20].Value = tmp.R_ReceiveName;


		parameters[21] = new SqlParameter("@R_ReceiveAddress",System.Data.SqlDbType.VarChar,200);
		parameters[21].Value = tmp.R_ReceiveAddress;


		parameters[22] = new SqlParameter("@R_ReceiveLinkName",System.Data.SqlDbType.VarChar,200);
		parameters[22].Value = tmp.R_ReceiveLinkName;


		parameters[23] = new SqlParameter("@R_ReceiveLinkInfo",System.Data.SqlDbType.VarChar,200);
		parameters[23].Value = tmp.R_ReceiveLinkInfo;


		parameters[24] = new SqlParameter("@Locate",System.Data.SqlDbType.VarChar,100);
		parameters[24].Value = tmp.Locate;


		parameters[25] = new SqlParameter("@IsEdit",System.Data.SqlDbType.Int);
		parameters[25].Value = tmp.IsEdit;


		parameters[26] = new SqlParameter("@EditRecord",System.Data.SqlDbType.VarChar,8000);
		parameters[26].Value = tmp.EditRecord;


		parameters[27] = new SqlParameter("@IsDefine",System.Data.SqlDbType.Int);
		parameters[27].Value = tmp.IsDefine;


		parameters[28] = new SqlParameter("@IsLoad",System.Data.SqlDbType.Int);
		parameters[28].Value = tmp.IsLoad;


		parameters[29] = new SqlParameter("@IsEnd",System.Data.SqlDbType.Int);
		parameters[29].Value = tmp.IsEnd;


		parameters[30] = new SqlParameter("@IsBegin",System.Data.SqlDbType.Int);
		parameters[30].Value = tmp.IsBegin;


		parameters[31] = new SqlParameter("@InputDate",System.Data.SqlDbType.DateTime);
		parameters[31].Value = tmp.InputDate;


		parameters[32] = new SqlParameter("@DefineCarDate",System.Data.SqlDbType.DateTime);
		parameters[32].Value = tmp.DefineCarDate;


		parameters[33] = new SqlParameter("@LoadDate",System.Data.SqlDbType.DateTime);
		parameters[33].Value = tmp.LoadDate;


		parameters[34] = new SqlParameter("@BeginDate",System.Data.SqlDbType.DateTime);
		parameters[34].Value = tmp.BeginDate;


		parameters[35] = new SqlParameter("@EndDate",System.Data.SqlDbType.DateTime);
		parameters[35].Value = tmp.EndDate;


		parameters[36] = new SqlParameter("@CancalType",System.Data.SqlDbType.VarChar,200);
		parameters[36].Value = tmp.CancalType;


		parameters[37] = new SqlParameter("@CancalReson",System.Data.SqlDbType.VarChar,2000);
		parameters[37].Value = tmp.CancalReson;


		parameters[38] = new SqlParameter("@TJSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"TJSED",DataRowVersion.Current,(decimal)0);
		parameters[38].Value = tmp.TJSED;


		parameters[39] = new SqlParameter("@DWSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"DWSED",DataRowVersion.Current,(decimal)0);
		parameters[39].Value = tmp.DWSED;


		parameters[40] = new SqlParameter("@JSED",System.Data.SqlDbType.Decimal,18,ParameterDirection.Input,true,18,4,"JSED",DataRowVersion.Current,(decimal)0);
		parameters[40].Value = tmp.JSED;



                // 执行存储过程
		        System.Data.DataSet objDataSet;
                try
                {
			        // The new key is read from the procedure's result, as in AddNew.
			        objDataSet = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,PROCName,parameters);
			    }
                catch (System.Data.SqlClient.SqlException exc)
                {
				    // The message names the insert procedure with a fixed string, not through
				    // PROCName.
				    throw new System.Exception("增加数据的时候发生错误：过程=Insert_CJ_TransPlanItem",exc);           
                }

				// With no DataSet or no tables, the key stays unchanged and the follow-up Edit is
				// skipped.
				if (null!=objDataSet)
			    {
				    // Once a table comes back, Edit rewrites the row, using the old ItemID if no
				    // row was returned.
				    if(objDataSet.Tables.Count>0)
				    {
					    // The first cell is parsed as decimal text; a DBNull cell makes
					    // decimal.Parse throw a FormatException.
					    if(objDataSet.Tables[0].Rows.Count>0)
					    {
						    // 返回新数据的ID
						    tmp.ItemID = decimal.Parse(objDataSet.Tables[0].Rows[0][0].ToString());
						
					    }

					    // 修改属性
					    Edit(tmp);
				    }
			    }
		}
	}
	#endregion
	

}
 
}
