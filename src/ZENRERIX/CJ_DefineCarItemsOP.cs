/*
 * Loads, saves and deletes deal-detail records (CJ_DefineCarItems) in SQL Server, mostly through
 * stored procedures named Insert_, Update_, Select_, SelectOne_ and Delete_CJ_DefineCarItems; the
 * paged read instead builds and runs its own SELECT text. The instance methods work on one shared
 * in-memory list: both GetData overloads clear and refill it, AddNew appends to it, Remove takes
 * items out of it, and UpdateAll walks it to push changed items back. The static members (Open,
 * OpenOne, Del, Edit, Add) touch the database directly and never read or change any list.
 * Inserting is a two-step sequence in both AddNew and Add: the insert procedure's first returned
 * cell becomes the new ItemID, and Edit is then called so the freshly keyed row is written again
 * with all fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Web;
using Comm;

namespace ZENRERIX
{
	/// <summary>
	/// 成交信息明细操作类
	/// </summary>
	public class CJ_DefineCarItemsOP
	{
		
		/// <summary>
		/// 目标数据类型列表
		/// </summary>
		private List<CJ_DefineCarItems> list=new List<CJ_DefineCarItems>();
		
		/// <summary>
		/// 目标数据类型列表
		/// </summary>
		public List<CJ_DefineCarItems> List
		{
			// Hands out the same list instance the class works on, not a copy, so a caller holding
			// it sees every later Clear and refill done by GetData, and anything the caller adds
			// to it is picked up by UpdateAll.
			get{return list;}
		}
		
        /// <summary>
		/// 为了同类型DBOperation中方法统一将对象的添加方法声明改为AddNew..NewData太容易冲突了。
	    /// 如果这个对象是新的就添加，否则什么都不干。并将新增进来的对象加入到这个包的数据集中。
		/// </summary>
	    /// <param name="tmp">目标数据对象</param>
	    public void AddNew(CJ_DefineCarItems tmp)
		{
			// Only items still flagged as new are inserted; an item loaded from the database or
			// already inserted falls through and nothing at all happens, not even the list append.
			if(tmp.IsNewData){				
				// The membership test keeps one object from appearing twice when AddNew is called
				// repeatedly with it, or when it already came from this list, as it does when
				// UpdateAll routes a new item here.
				if (!list.Contains(tmp)) list.Add(tmp);
				// The insert procedure is expected to return the generated key as the first column
				// of the first row of its first result table; the code below reads only that cell.
				String sql ="Insert_CJ_DefineCarItems";
				DataSet ds;
				// Key-like columns (DCID, PlanItemID, the R_*ID columns, R_PlanID) are declared
				// decimal with scale 0, and amounts and quantities with scale 4. ItemID is not
				// sent, because the database produces it. TransFee, although read back by the load
				// methods, is not among these parameters. String widths follow the column sizes,
				// such as 5000 for EditRecord and 1000 for Note.
				SqlParameter[] cmdParms=new SqlParameter[]{
				                            new SqlParameter("@DCID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "DCID", DataRowVersion.Current, tmp.DCID),
				                            new SqlParameter("@PlanItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "PlanItemID", DataRowVersion.Current, tmp.PlanItemID),
				                            new SqlParameter("@DWS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "DWS", DataRowVersion.Current, tmp.DWS),
				                            new SqlParameter("@TJS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TJS", DataRowVersion.Current, tmp.TJS),
				                            new SqlParameter("@JS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "JS", DataRowVersion.Current, tmp.JS),
				                            new SqlParameter("@TransTotalFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TransTotalFee", DataRowVersion.Current, tmp.TransTotalFee),
				                            new SqlParameter("@TransPreFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TransPreFee", DataRowVersion.Current, tmp.TransPreFee),
				                            new SqlParameter("@SendFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SendFee", DataRowVersion.Current, tmp.SendFee),
				                            new SqlParameter("@OtherFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "OtherFee", DataRowVersion.Current, tmp.OtherFee),
				                            new SqlParameter("@SendMode", SqlDbType.Int){Value=tmp.SendMode},
				                            new SqlParameter("@AccountMode", SqlDbType.Int){Value=tmp.AccountMode},
				                            new SqlParameter("@R_HTCode", SqlDbType.VarChar,200){Value=tmp.R_HTCode},
				                            new SqlParameter("@R_PilotName", SqlDbType.VarChar,200){Value=tmp.R_PilotName},
				                            new SqlParameter("@R_PilotLinkInfo", SqlDbType.VarChar,200){Value=tmp.R_PilotLinkInfo},
				                            new SqlParameter("@R_CarCard", SqlDbType.VarChar,300){Value=tmp.R_CarCard},
				                            new SqlParameter("@R_Owners", SqlDbType.VarChar,300){Value=tmp.R_Owners},
				                            new SqlParameter("@R_ClientID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_ClientID", DataRowVersion.Current, tmp.R_ClientID),
				                            new SqlParameter("@R_SellMemberID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_SellMemberID", DataRowVersion.Current, tmp.R_SellMemberID),
				                            new SqlParameter("@R_Code", SqlDbType.VarChar,200){Value=tmp.R_Code},
				                            new SqlParameter("@R_ClientName", SqlDbType.VarChar,200){Value=tmp.R_ClientName},
				                            new SqlParameter("@R_SellMemberName", SqlDbType.VarChar,200){Value=tmp.R_SellMemberName},
				                            new SqlParameter("@R_LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_LinkID", DataRowVersion.Current, tmp.R_LinkID),
				                            new SqlParameter("@R_LinkName", SqlDbType.VarChar,200){Value=tmp.R_LinkName},
				                            new SqlParameter("@R_LinkInfo", SqlDbType.VarChar,200){Value=tmp.R_LinkInfo},
				                            new SqlParameter("@R_ReceiveName", SqlDbType.VarChar,200){Value=tmp.R_ReceiveName},
				                            new SqlParameter("@R_ReceiveAddress", SqlDbType.VarChar,200){Value=tmp.R_ReceiveAddress},
				                            new SqlParameter("@R_ReceiveLinkName", SqlDbType.VarChar,200){Value=tmp.R_ReceiveLinkName},
				                            new SqlParameter("@R_ReceiveLinkInfo", SqlDbType.VarChar,200){Value=tmp.R_ReceiveLinkInfo},
				                            new SqlParameter("@R_Name", SqlDbType.VarChar,200){Value=tmp.R_Name},
				                            new SqlParameter("@R_DWS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_DWS", DataRowVersion.Current, tmp.R_DWS),
				                            new SqlParameter("@R_TJS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_TJS", DataRowVersion.Current, tmp.R_TJS),
				                            new SqlParameter("@R_JS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_JS", DataRowVersion.Current, tmp.R_JS),
				                            new SqlParameter("@R_Spec", SqlDbType.VarChar,200){Value=tmp.R_Spec},
				                            new SqlParameter("@R_SourceAddress", SqlDbType.VarChar,200){Value=tmp.R_SourceAddress},
				                            new SqlParameter("@R_TargetAddress", SqlDbType.VarChar,200){Value=tmp.R_TargetAddress},
				                            new SqlParameter("@R_AccountMode", SqlDbType.Int){Value=tmp.R_AccountMode},
				                            new SqlParameter("@R_IsAdd", SqlDbType.Int){Value=tmp.R_IsAdd},
				                            new SqlParameter("@R_PreSendDate", SqlDbType.DateTime){Value=tmp.R_PreSendDate},
				                            new SqlParameter("@R_PlanID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_PlanID", DataRowVersion.Current, tmp.R_PlanID),
				                            new SqlParameter("@IsDel", SqlDbType.Int){Value=tmp.IsDel},
				                            new SqlParameter("@IsEdit", SqlDbType.Int){Value=tmp.IsEdit},
				                            new SqlParameter("@IsEnd", SqlDbType.Int){Value=tmp.IsEnd},
				                            new SqlParameter("@EditRecord", SqlDbType.VarChar,5000){Value=tmp.EditRecord},
				                            new SqlParameter("@R_LoadDate", SqlDbType.DateTime){Value=tmp.R_LoadDate},
				                            new SqlParameter("@SafeNo", SqlDbType.VarChar,200){Value=tmp.SafeNo},
				                            new SqlParameter("@SafeFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafeFee", DataRowVersion.Current, tmp.SafeFee),
				                            new SqlParameter("@SafeMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafeMoney", DataRowVersion.Current, tmp.SafeMoney),
				                            new SqlParameter("@SafeUnit", SqlDbType.VarChar,200){Value=tmp.SafeUnit},
				                            new SqlParameter("@SafePrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafePrice", DataRowVersion.Current, tmp.SafePrice),
				                            new SqlParameter("@SafeProcessMember", SqlDbType.VarChar,100){Value=tmp.SafeProcessMember},
				                            new SqlParameter("@Note", SqlDbType.VarChar,1000){Value=tmp.Note},
				                            new SqlParameter("@EndDate", SqlDbType.DateTime){Value=tmp.EndDate}
				};		
				
				// Any SqlException from the procedure call is wrapped with the procedure name and
				// rethrown; other exception types pass through unchanged. In either case, the item
				// has already been appended to the list by this point.
				try{
					ds= Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, sql, cmdParms);
				}catch(SqlException exc){
					throw new Exception("插入新数据时错误:过程" + sql, exc);
				}
				// Each level is checked before it is indexed: a null DataSet, zero tables or zero
				// rows each skip the key assignment instead of throwing.
				if(null!=ds ){
					if(ds.Tables.Count>0){
						if(ds.Tables[0].Rows.Count>0){
							// The key cell is turned into text and parsed back as Decimal. For
							// example, a returned value of 1057 gives ItemID 1057. A DBNull cell
							// would yield an empty string, and Decimal.Parse would throw a
							// FormatException here.
							tmp.ItemID=Decimal.Parse(ds.Tables[0].Rows[0][0].ToString()); 
						}
					    // Once the key is known, the whole object is written again through the
					    // update procedure, which also runs UpdateRedundanceData first. This
					    // happens whenever at least one table came back, even one with no rows, in
					    // which case ItemID keeps the value it had before the insert.
					    Edit(tmp);						
					}
				}
			}
		}
		
		/// <summary>
		/// Pushes every changed item in the list to the database in list order. Each item goes
		/// either to the insert path or to the update procedure, depending on whether it is new and
		/// still unkeyed.
		/// </summary>
		public void UpdateAll(){
			String sql ;
			SqlParameter[] cmdParms;
			foreach(CJ_DefineCarItems tmp in list){
				// Items whose IsChange flag is off are skipped entirely, so an edit that does not
				// set that flag is never saved by this method.
				if(tmp.IsChange){
					// Both conditions must hold to insert. For example, an item with IsNewData
					// true and ItemID 0 is inserted, while an item with IsNewData true but ItemID
					// 42 is sent to the update procedure as row 42.
					if(tmp.IsNewData && tmp.ItemID <= 0){
						// AddNew does the insert, assigns the returned key, and runs Edit for the
						// same item, so a new item costs two procedure calls here.
						AddNew(tmp);
					}else{
						// Redundant fields are refreshed before the parameter array is built, so
						// the values computed by UpdateRedundanceData are the ones that get sent.
						tmp.UpdateRedundanceData();
						sql="Update_CJ_DefineCarItems";
						// Same parameter set as the insert, plus @ItemID at the end to pick the
						// row to update.
						cmdParms=new SqlParameter[]{
				                                    new SqlParameter("@DCID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "DCID", DataRowVersion.Current, tmp.DCID),
				                                    new SqlParameter("@PlanItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "PlanItemID", DataRowVersion.Current, tmp.PlanItemID),
				                                    new SqlParameter("@DWS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "DWS", DataRowVersion.Current, tmp.DWS),
				                                    new SqlParameter("@TJS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TJS", DataRowVersion.Current, tmp.TJS),
				                                    new SqlParameter("@JS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "JS", DataRowVersion.Current, tmp.JS),
				                                    new SqlParameter("@TransTotalFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TransTotalFee", DataRowVersion.Current, tmp.TransTotalFee),
				                                    new SqlParameter("@TransPreFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TransPreFee", DataRowVersion.Current, tmp.TransPreFee),
				                                    new SqlParameter("@SendFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SendFee", DataRowVersion.Current, tmp.SendFee),
				                                    new SqlParameter("@OtherFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "OtherFee", DataRowVersion.Current, tmp.OtherFee),
				                                    new SqlParameter("@SendMode", SqlDbType.Int){Value=tmp.SendMode},
				                                    new SqlParameter("@AccountMode", SqlDbType.Int){Value=tmp.AccountMode},
				                                    new SqlParameter("@R_HTCode", SqlDbType.VarChar,200){Value=tmp.R_HTCode},
				                                    new SqlParameter("@R_PilotName", SqlDbType.VarChar,200){Value=tmp.R_PilotName},
				                                    new SqlParameter("@R_PilotLinkInfo", SqlDbType.VarChar,200){Value=tmp.R_PilotLinkInfo},
				                                    new SqlParameter("@R_CarCard", SqlDbType.VarChar,300){Value=tmp.R_CarCard},
				                                    new SqlParameter("@R_Owners", SqlDbType.VarChar,300){Value=tmp.R_Owners},
				                                    new SqlParameter("@R_ClientID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_ClientID", DataRowVersion.Current, tmp.R_ClientID),
				                                    new SqlParameter("@R_SellMemberID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_SellMemberID", DataRowVersion.Current, tmp.R_SellMemberID),
				                                    new SqlParameter("@R_Code", SqlDbType.VarChar,200){Value=tmp.R_Code},
				                                    new SqlParameter("@R_ClientName", SqlDbType.VarChar,200){Value=tmp.R_ClientName},
				                                    new SqlParameter("@R_SellMemberName", SqlDbType.VarChar,200){Value=tmp.R_SellMemberName},
				                                    new SqlParameter("@R_LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_LinkID", DataRowVersion.Current, tmp.R_LinkID),
				                                    new SqlParameter("@R_LinkName", SqlDbType.VarChar,200){Value=tmp.R_LinkName},
				                                    new SqlParameter("@R_LinkInfo", SqlDbType.VarChar,200){Value=tmp.R_LinkInfo},
				                                    new SqlParameter("@R_ReceiveName", SqlDbType.VarChar,200){Value=tmp.R_ReceiveName},
				                                    new SqlParameter("@R_ReceiveAddress", SqlDbType.VarChar,200){Value=tmp.R_ReceiveAddress},
				                                    new SqlParameter("@R_ReceiveLinkName", SqlDbType.VarChar,200){Value=tmp.R_ReceiveLinkName},
				                                    new SqlParameter("@R_ReceiveLinkInfo", SqlDbType.VarChar,200){Value=tmp.R_ReceiveLinkInfo},
				                                    new SqlParameter("@R_Name", SqlDbType.VarChar,200){Value=tmp.R_Name},
				                                    new SqlParameter("@R_DWS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_DWS", DataRowVersion.Current, tmp.R_DWS),
				                                    new SqlParameter("@R_TJS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_TJS", DataRowVersion.Current, tmp.R_TJS),
				                                    new SqlParameter("@R_JS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_JS", DataRowVersion.Current, tmp.R_JS),
				                                    new SqlParameter("@R_Spec", SqlDbType.VarChar,200){Value=tmp.R_Spec},
				                                    new SqlParameter("@R_SourceAddress", SqlDbType.VarChar,200){Value=tmp.R_SourceAddress},
				                                    new SqlParameter("@R_TargetAddress", SqlDbType.VarChar,200){Value=tmp.R_TargetAddress},
				                                    new SqlParameter("@R_AccountMode", SqlDbType.Int){Value=tmp.R_AccountMode},
				                                    new SqlParameter("@R_IsAdd", SqlDbType.Int){Value=tmp.R_IsAdd},
				                                    new SqlParameter("@R_PreSendDate", SqlDbType.DateTime){Value=tmp.R_PreSendDate},
				                                    new SqlParameter("@R_PlanID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_PlanID", DataRowVersion.Current, tmp.R_PlanID),
				                                    new SqlParameter("@IsDel", SqlDbType.Int){Value=tmp.IsDel},
				                                    new SqlParameter("@IsEdit", SqlDbType.Int){Value=tmp.IsEdit},
				                                    new SqlParameter("@IsEnd", SqlDbType.Int){Value=tmp.IsEnd},
				                                    new SqlParameter("@EditRecord", SqlDbType.VarChar,5000){Value=tmp.EditRecord},
				                                    new SqlParameter("@R_LoadDate", SqlDbType.DateTime){Value=tmp.R_LoadDate},
				                                    new SqlParameter("@SafeNo", SqlDbType.VarChar,200){Value=tmp.SafeNo},
				                                    new SqlParameter("@SafeFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafeFee", DataRowVersion.Current, tmp.SafeFee),
				                                    new SqlParameter("@SafeMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafeMoney", DataRowVersion.Current, tmp.SafeMoney),
				                                    new SqlParameter("@SafeUnit", SqlDbType.VarChar,200){Value=tmp.SafeUnit},
				                                    new SqlParameter("@SafePrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafePrice", DataRowVersion.Current, tmp.SafePrice),
				                                    new SqlParameter("@SafeProcessMember", SqlDbType.VarChar,100){Value=tmp.SafeProcessMember},
				                                    new SqlParameter("@Note", SqlDbType.VarChar,1000){Value=tmp.Note},
				                                    new SqlParameter("@EndDate", SqlDbType.DateTime){Value=tmp.EndDate},
				                                    new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "ItemID", DataRowVersion.Current, tmp.ItemID.ToString())
						};						
						try{
						    // The returned DataSet is discarded; success is judged only by the
						    // absence of an exception.
						    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, sql, cmdParms);
						}catch(SqlException exc){
							// A failure aborts the whole loop. Items earlier in the list have
							// already been sent, and the later ones are not attempted. The error
							// message carries the ItemID of the row that failed.
							throw new Exception("更新数据时发生SQL错误:数据ID="+tmp.ItemID,exc);
						}
					}
				}
			}
		}

		/// <summary>
		/// 根据条件获得对象列表
		/// </summary>		
		public List<CJ_DefineCarItems> GetData(string Where)
		{
			// Loads rows matching a filter into the shared list through the select procedure,
			// which receives the filter text unchanged as one parameter.
			string sql ="Select_CJ_DefineCarItems";
			DataSet ds;
			// The filter travels as a single varchar of up to 7000 characters. How it is applied
			// is decided inside the procedure, not here.
			SqlParameter[] cmdParms=new SqlParameter[]{
	                                                    new SqlParameter("@Where", SqlDbType.VarChar,7000){Value=Where}
			};
			
			try{
				// Only SqlException is wrapped, and the message includes the filter text; any
				// other exception escapes as it is.
				ds= Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, sql, cmdParms);
			}catch(SqlException exc){
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+Where,exc);
			}
			// The list is cleared only after the query has succeeded, so a failing query leaves
			// the previous contents in place. An empty result leaves the list empty.
			list.Clear();
			if(null!=ds ){
				if(ds.Tables.Count>0){
	               if(ds.Tables[0].Rows.Count>0){
						DataTable dt=ds.Tables[0];
	            		foreach(DataRow dr in dt.Rows)
			        	{
		           	   		// Each column is passed through NullProcess with a type name before
		           	   		// parsing, so the value handed to Parse comes from NullProcess and not
		           	   		// from the raw cell. The ItemID goes through the constructor, while
		           	   		// every other field is set afterwards through its property.
		           	   		CJ_DefineCarItems tmp= new CJ_DefineCarItems(Decimal.Parse(Comm.Config.NullProcess("decimal",dr["ItemID"].ToString())));
			           		tmp.DCID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["DCID"].ToString()));
			           		tmp.PlanItemID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["PlanItemID"].ToString()));
			           		tmp.DWS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["DWS"].ToString()));
			           		tmp.TJS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TJS"].ToString()));
			           		tmp.JS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["JS"].ToString()));
			           		tmp.TransTotalFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransTotalFee"].ToString()));
			           		tmp.TransPreFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransPreFee"].ToString()));
			           		// TransFee is read from the row even though the insert and update
			           		// parameter lists do not send it.
			           		tmp.TransFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransFee"].ToString()));
			           		tmp.SendFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SendFee"].ToString()));
			           		tmp.OtherFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["OtherFee"].ToString()));
			           		tmp.SendMode = int.Parse(Comm.Config.NullProcess("int",dr["SendMode"].ToString()));
			           		tmp.AccountMode = int.Parse(Comm.Config.NullProcess("int",dr["AccountMode"].ToString()));
			           		tmp.R_HTCode = Comm.Config.NullProcess("string",dr["R_HTCode"].ToString());
			           		tmp.R_PilotName = Comm.Config.NullProcess("string",dr["R_PilotName"].ToString());
			           		tmp.R_PilotLinkInfo = Comm.Config.NullProcess("string",dr["R_PilotLinkInfo"].ToString());
			           		tmp.R_CarCard = Comm.Config.NullProcess("string",dr["R_CarCard"].ToString());
			           		tmp.R_Owners = Comm.Config.NullProcess("string",dr["R_Owners"].ToString());
			           		tmp.R_ClientID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_ClientID"].ToString()));
			           		tmp.R_SellMemberID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_SellMemberID"].ToString()));
			           		tmp.R_Code = Comm.Config.NullProcess("string",dr["R_Code"].ToString());
			           		tmp.R_ClientName = Comm.Config.NullProcess("string",dr["R_ClientName"].ToString());
			           		tmp.R_SellMemberName = Comm.Config.NullProcess("string",dr["R_SellMemberName"].ToString());
			           		tmp.R_LinkID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_LinkID"].ToString()));
			           		tmp.R_LinkName = Comm.Config.NullProcess("string",dr["R_LinkName"].ToString());
			           		tmp.R_LinkInfo = Comm.Config.NullProcess("string",dr["R_LinkInfo"].ToString());
			           		tmp.R_ReceiveName = Comm.Config.NullProcess("string",dr["R_ReceiveName"].ToString());
			           		tmp.R_ReceiveAddress = Comm.Config.NullProcess("string",dr["R_ReceiveAddress"].ToString());
			           		tmp.R_ReceiveLinkName = Comm.Config.NullProcess("string",dr["R_ReceiveLinkName"].ToString());
			           		tmp.R_ReceiveLinkInfo = Comm.Config.NullProcess("string",dr["R_ReceiveLinkInfo"].ToString());
			           		tmp.R_Name = Comm.Config.NullProcess("string",dr["R_Name"].ToString());
			           		tmp.R_DWS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_DWS"].ToString()));
			           		tmp.R_TJS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_TJS"].ToString()));
			           		tmp.R_JS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_JS"].ToString()));
			           		tmp.R_Spec = Comm.Config.NullProcess("string",dr["R_Spec"].ToString());
			           		tmp.R_SourceAddress = Comm.Config.NullProcess("string",dr["R_SourceAddress"].ToString());
			           		tmp.R_TargetAddress = Comm.Config.NullProcess("string",dr["R_TargetAddress"].ToString());
			           		tmp.R_AccountMode = int.Parse(Comm.Config.NullProcess("int",dr["R_AccountMode"].ToString()));
			           		tmp.R_IsAdd = int.Parse(Comm.Config.NullProcess("int",dr["R_IsAdd"].ToString()));
			           		// Date columns are parsed from their string form with DateTime.Parse,
			           		// which uses the current culture. The text produced by ToString and
			           		// the parsing must therefore agree on format.
			           		tmp.R_PreSendDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["R_PreSendDate"].ToString()));
			           		tmp.R_PlanID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_PlanID"].ToString()));
			           		tmp.IsDel = int.Parse(Comm.Config.NullProcess("int",dr["IsDel"].ToString()));
			           		tmp.IsEdit = int.Parse(Comm.Config.NullProcess("int",dr["IsEdit"].ToString()));
			           		tmp.IsEnd = int.Parse(Comm.Config.NullProcess("int",dr["IsEnd"].ToString()));
			           		tmp.EditRecord = Comm.Config.NullProcess("string",dr["EditRecord"].ToString());
			           		tmp.R_LoadDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["R_LoadDate"].ToString()));
			           		tmp.SafeNo = Comm.Config.NullProcess("string",dr["SafeNo"].ToString());
			           		tmp.SafeFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafeFee"].ToString()));
			           		tmp.SafeMoney = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafeMoney"].ToString()));
			           		tmp.SafeUnit = Comm.Config.NullProcess("string",dr["SafeUnit"].ToString());
			           		tmp.SafePrice = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafePrice"].ToString()));
			           		tmp.SafeProcessMember = Comm.Config.NullProcess("string",dr["SafeProcessMember"].ToString());
			           		tmp.Note = Comm.Config.NullProcess("string",dr["Note"].ToString());
			           		tmp.EndDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["EndDate"].ToString()));
			        		// Rows are appended in the order the procedure returns them, so any
			        		// sorting must come from the procedure.
			        		list.Add(tmp);
			        	}
					}
				}
			}
			// The returned object is the shared field itself. A later GetData call on the same
			// instance clears and refills this same list under the caller.
			return list;
		}
		
		
		
		
		/// <summary>
		/// 根据条件获得对象列表
		/// </summary>		
		public List<CJ_DefineCarItems> GetData(string Where,string OrderBy,int PageSize,int PageIndex,ref int TotalRecordCount)
		{
			// Paged load: counts matching rows into TotalRecordCount, clamps the page number, then
			// builds a SELECT TOP query that skips earlier rows with NOT IN over a nested TOP of
			// ItemIDs. Unlike the other reads, this one sends plain SQL text rather than calling a
			// stored procedure.
			string whereSql="";
				
			// A null or blank sort falls back to ItemID. Any other value has its double quotes
			// removed, is trimmed, and is prefixed with Order by. For example, "R_LoadDate desc"
			// becomes " Order by R_LoadDate desc".
			if(OrderBy==null){
			    OrderBy=" Order by ItemID  ";
			}else{
				if(OrderBy.Replace("\"","").Trim().Length>0 ){
					OrderBy=" Order by " + OrderBy.Replace("\"","").Trim();
				}else{
					OrderBy=" Order by ItemID  ";
				}
			}
		
			string countSql="";
			// The filter is treated the same way: quotes are removed and the text trimmed. A
			// non-blank filter is prefixed with 1=1 and, and that text feeds both the count query
			// and the page query.
			if(Where==null){
			    whereSql="";
				countSql="select count(*) from CJ_DefineCarItems  ";
			}else{
				if(Where.Replace("\"","").Trim().Length>0){
				    // The leading 1=1 lets the filter text be appended after and in both the inner
				    // and outer WHERE clauses below.
				    whereSql="  1=1 and " + Where.Replace("\"","").Trim();
				    countSql="select count(*) from CJ_DefineCarItems where 1=1 and " + Where.Replace("\"","").Trim();					
				}else{
			        whereSql="";
			    	countSql="select count(*) from CJ_DefineCarItems  ";
				}
			}
			DataSet ds1;
			try{
				// The count runs first, over the whole table or the filtered set, on a connection
				// created from the configured connection string. Unlike the procedure calls, any
				// exception here is caught and wrapped with the count SQL.
				ds1=Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString),countSql);//最影响效率的在这里
			}catch(Exception exc){
				throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+countSql,exc);
			}
			if(null!=ds1 ){
				if(ds1.Tables.Count>0){
					if(ds1.Tables[0].Rows.Count>0){
						// The first cell of the count result becomes the total. If no row came
						// back, TotalRecordCount keeps whatever value the caller passed in by
						// reference.
						TotalRecordCount = int.Parse(ds1.Tables[0].Rows[0][0].ToString());//计算记录总数
					}
				}
			}
			Decimal startIndex=0;//查询开始纪录的索引
			// A page size of zero or less becomes 10, and a page index of zero or less becomes 1,
			// before any arithmetic is done.
			if(0>=PageSize) PageSize=10;                //默认处理
			if(0>=PageIndex) PageIndex=1;
			// A page past the end is pulled back to the last page. For example, with total 25,
			// size 10 and index 5: 50 > 25 and 25 % 10 = 5, so the index becomes 25/10 + 1 = 3.
			// With total 20 and index 3 it becomes 2. A request for the partial last page itself,
			// such as index 3 with total 25, stays at 3.
			if(PageIndex*PageSize>TotalRecordCount)
			{
				if(TotalRecordCount%PageSize==0){
					PageIndex=TotalRecordCount/PageSize;
				}else{
					PageIndex=TotalRecordCount/PageSize+1;
				}
			}
			// Zero-based offset of the first row on the page. For example, page 3 of size 10 gives
			// 20. With total 0 the clamp sets the index to 0, giving -10, which the next line
			// raises to 0.
			startIndex=(PageIndex-1)*PageSize;
			if(startIndex<0) startIndex=0;
			// With no filter, the text has this shape: select top 10 * from CJ_DefineCarItems
			// where ItemID not in (select T.ItemID from (select top 20 ItemID ... Order by X) as
			// T) Order by X. The outer sort and the inner sort use the same OrderBy, so the
			// skipped IDs are exactly the first rows of that ordering.
			if(whereSql.Length==0){
				whereSql="select top " + PageSize + " * from CJ_DefineCarItems where ItemID not in "
				 	+ "(select T.ItemID from "
				 	+ "(select top " + startIndex + " ItemID from CJ_DefineCarItems " + OrderBy + " ) as T)  "
				 	+ OrderBy + " ";
			}else{
				// With a filter, the same text appears twice: once in the inner TOP so that only
				// matching rows are counted as skipped, and once in parentheses after and so that
				// the page itself is restricted to matching rows. An offset of 0 yields top 0,
				// whose empty NOT IN set leaves the first page unfiltered by the skip.
				whereSql="select top " + PageSize + " * from CJ_DefineCarItems where ItemID not in "
				 	+ "(select T.ItemID from "
				 	+ "(select top " + startIndex + " ItemID from CJ_DefineCarItems where "
				 	+ whereSql + OrderBy  + " ) as T) and ("  
				 	+ whereSql + ")" + OrderBy  + " ";				
			}
			
			DataSet ds;
			try{
				// A second connection is created for the page query, and failures are wrapped with
				// the full generated SQL.
				ds=Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.ConnectString),whereSql);//最影响效率的在这里
			}catch(Exception exc){
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:"+whereSql,exc);
			}
			// As in the other overload, the shared list is cleared only after the query succeeds,
			// then filled with at most PageSize items in query order.
			list.Clear();
			if(null!=ds ){
				if(ds.Tables.Count>0){
		            if(ds.Tables[0].Rows.Count>0){
						DataTable dt=ds.Tables[0];
		            	foreach(DataRow dr in dt.Rows)
			        	{
		           	   		// This row mapping is the same column-by-column NullProcess-then-Parse
		           	   		// sequence as the other loaders, so a column added to the table must
		           	   		// be added in all three places.
		           	   		CJ_DefineCarItems tmp= new CJ_DefineCarItems(Decimal.Parse(Comm.Config.NullProcess("decimal",dr["ItemID"].ToString())));
			           		tmp.DCID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["DCID"].ToString()));
			           		tmp.PlanItemID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["PlanItemID"].ToString()));
			           		tmp.DWS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["DWS"].ToString()));
			           		tmp.TJS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TJS"].ToString()));
			           		tmp.JS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["JS"].ToString()));
			           		tmp.TransTotalFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransTotalFee"].ToString()));
			           		tmp.TransPreFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransPreFee"].ToString()));
			           		tmp.TransFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransFee"].ToString()));
			           		tmp.SendFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SendFee"].ToString()));
			           		tmp.OtherFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["OtherFee"].ToString()));
			           		tmp.SendMode = int.Parse(Comm.Config.NullProcess("int",dr["SendMode"].ToString()));
			           		tmp.AccountMode = int.Parse(Comm.Config.NullProcess("int",dr["AccountMode"].ToString()));
			           		tmp.R_HTCode = Comm.Config.NullProcess("string",dr["R_HTCode"].ToString());
			           		tmp.R_PilotName = Comm.Config.NullProcess("string",dr["R_PilotName"].ToString());
			           		tmp.R_PilotLinkInfo = Comm.Config.NullProcess("string",dr["R_PilotLinkInfo"].ToString());
			           		tmp.R_CarCard = Comm.Config.NullProcess("string",dr["R_CarCard"].ToString());
			           		tmp.R_Owners = Comm.Config.NullProcess("string",dr["R_Owners"].ToString());
			           		tmp.R_ClientID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_ClientID"].ToString()));
			           		tmp.R_SellMemberID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_SellMemberID"].ToString()));
			           		tmp.R_Code = Comm.Config.NullProcess("string",dr["R_Code"].ToString());
			           		tmp.R_ClientName = Comm.Config.NullProcess("string",dr["R_ClientName"].ToString());
			           		tmp.R_SellMemberName = Comm.Config.NullProcess("string",dr["R_SellMemberName"].ToString());
			           		tmp.R_LinkID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_LinkID"].ToString()));
			           		tmp.R_LinkName = Comm.Config.NullProcess("string",dr["R_LinkName"].ToString());
			           		tmp.R_LinkInfo = Comm.Config.NullProcess("string",dr["R_LinkInfo"].ToString());
			           		tmp.R_ReceiveName = Comm.Config.NullProcess("string",dr["R_ReceiveName"].ToString());
			           		tmp.R_ReceiveAddress = Comm.Config.NullProcess("string",dr["R_ReceiveAddress"].ToString());
			           		tmp.R_ReceiveLinkName = Comm.Config.NullProcess("string",dr["R_ReceiveLinkName"].ToString());
			           		tmp.R_ReceiveLinkInfo = Comm.Config.NullProcess("string",dr["R_ReceiveLinkInfo"].ToString());
			           		tmp.R_Name = Comm.Config.NullProcess("string",dr["R_Name"].ToString());
			           		tmp.R_DWS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_DWS"].ToString()));
			           		tmp.R_TJS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_TJS"].ToString()));
			           		tmp.R_JS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_JS"].ToString()));
			           		tmp.R_Spec = Comm.Config.NullProcess("string",dr["R_Spec"].ToString());
			           		tmp.R_SourceAddress = Comm.Config.NullProcess("string",dr["R_SourceAddress"].ToString());
			           		tmp.R_TargetAddress = Comm.Config.NullProcess("string",dr["R_TargetAddress"].ToString());
			           		tmp.R_AccountMode = int.Parse(Comm.Config.NullProcess("int",dr["R_AccountMode"].ToString()));
			           		tmp.R_IsAdd = int.Parse(Comm.Config.NullProcess("int",dr["R_IsAdd"].ToString()));
			           		tmp.R_PreSendDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["R_PreSendDate"].ToString()));
			           		tmp.R_PlanID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_PlanID"].ToString()));
			           		tmp.IsDel = int.Parse(Comm.Config.NullProcess("int",dr["IsDel"].ToString()));
			           		tmp.IsEdit = int.Parse(Comm.Config.NullProcess("int",dr["IsEdit"].ToString()));
			           		tmp.IsEnd = int.Parse(Comm.Config.NullProcess("int",dr["IsEnd"].ToString()));
			           		tmp.EditRecord = Comm.Config.NullProcess("string",dr["EditRecord"].ToString());
			           		tmp.R_LoadDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["R_LoadDate"].ToString()));
			           		tmp.SafeNo = Comm.Config.NullProcess("string",dr["SafeNo"].ToString());
			           		tmp.SafeFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafeFee"].ToString()));
			           		tmp.SafeMoney = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafeMoney"].ToString()));
			           		tmp.SafeUnit = Comm.Config.NullProcess("string",dr["SafeUnit"].ToString());
			           		tmp.SafePrice = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafePrice"].ToString()));
			           		tmp.SafeProcessMember = Comm.Config.NullProcess("string",dr["SafeProcessMember"].ToString());
			           		tmp.Note = Comm.Config.NullProcess("string",dr["Note"].ToString());
			           		tmp.EndDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["EndDate"].ToString()));
			        		list.Add(tmp);
			        	}
					}
				}
			}
			// Returns the shared list field, now holding only the requested page. TotalRecordCount
			// has already been written back to the caller through ref.
			return list;
		}
		
		/// <summary>
		/// Removes the item from the shared list first. Then, only for an item that was not new, it
		/// deletes the row with that ItemID. A new item is therefore just dropped from memory.
		/// </summary>
		public void Remove(CJ_DefineCarItems tmp)
		{
			// The list removal happens before the database call, so if the delete throws, the item
			// is already gone from the list while the row still exists.
			list.Remove(tmp);
			if(!tmp.IsNewData){
                String sql ="Delete_CJ_DefineCarItems";
                SqlParameter[] cmdParms=new SqlParameter[]{
                        new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "ItemID", DataRowVersion.Current, tmp.ItemID)
			    };
			
			    try{
			    	// The delete procedure is keyed only by ItemID, and any returned result is
			    	// ignored.
			    	Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,sql, cmdParms);
			    }catch(SqlException exc){
			   		throw new Exception("删除数据的时候发生错误:数据ID="+tmp.ItemID,exc);
			    }
			}
		}
		
	    /// <summary>
	    /// Static read that returns the raw DataSet from the select procedure for the given filter,
	    /// without building objects and without touching any instance list.
	    /// </summary>
	    public static DataSet Open(string Where){
			string sql ="Select_CJ_DefineCarItems";
			DataSet ds;
			SqlParameter[] cmdParms=new SqlParameter[]{
	                                                    new SqlParameter("@Where", SqlDbType.VarChar,7000){Value=Where}
			};
			
			try{
				ds= Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, sql, cmdParms);
			}catch(SqlException exc){
				throw new Exception("打开数据集的时候发生SQL错误:Where条件:"+Where,exc);
			}
			// The DataSet is returned when it holds at least one table, even an empty one. A null
			// result or a result with no tables yields null, so callers must check for null before
			// indexing Tables.
			if(null!=ds ){
				if(ds.Tables.Count>0){
	        		return  ds;         
				}
			}
			return null;
	    }
		
	    /// <summary>
	    /// Static lookup of one record by ItemID through the SelectOne procedure. It builds the
	    /// object with the same field mapping as GetData, or returns null.
	    /// </summary>
	    public static CJ_DefineCarItems OpenOne(Decimal KeyID)
		{
			string sql ="SelectOne_CJ_DefineCarItems";
			DataSet ds;
			SqlParameter[] cmdParms=new SqlParameter[]{
	                                                    new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "ItemID", DataRowVersion.Current, KeyID)
			};
			
			try{
				ds= Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, sql, cmdParms);
			}catch(SqlException exc){
				throw new Exception("打开一个数据时发生错误：ItemID:"+KeyID.ToString(),exc);
			}
			if(null!=ds ){
				if(ds.Tables.Count>0){
		            if(ds.Tables[0].Rows.Count>0){
						// Only the first row is used. If the procedure returned more than one, the
						// rest are ignored.
						DataRow dr=ds.Tables[0].Rows[0];
		           	   		CJ_DefineCarItems tmp= new CJ_DefineCarItems(Decimal.Parse(Comm.Config.NullProcess("decimal",dr["ItemID"].ToString())));
			           		tmp.DCID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["DCID"].ToString()));
			           		tmp.PlanItemID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["PlanItemID"].ToString()));
			           		tmp.DWS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["DWS"].ToString()));
			           		tmp.TJS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TJS"].ToString()));
			           		tmp.JS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["JS"].ToString()));
			           		tmp.TransTotalFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransTotalFee"].ToString()));
			           		tmp.TransPreFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransPreFee"].ToString()));
			           		tmp.TransFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["TransFee"].ToString()));
			           		tmp.SendFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SendFee"].ToString()));
			           		tmp.OtherFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["OtherFee"].ToString()));
			           		tmp.SendMode = int.Parse(Comm.Config.NullProcess("int",dr["SendMode"].ToString()));
			           		tmp.AccountMode = int.Parse(Comm.Config.NullProcess("int",dr["AccountMode"].ToString()));
			           		tmp.R_HTCode = Comm.Config.NullProcess("string",dr["R_HTCode"].ToString());
			           		tmp.R_PilotName = Comm.Config.NullProcess("string",dr["R_PilotName"].ToString());
			           		tmp.R_PilotLinkInfo = Comm.Config.NullProcess("string",dr["R_PilotLinkInfo"].ToString());
			           		tmp.R_CarCard = Comm.Config.NullProcess("string",dr["R_CarCard"].ToString());
			           		tmp.R_Owners = Comm.Config.NullProcess("string",dr["R_Owners"].ToString());
			           		tmp.R_ClientID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_ClientID"].ToString()));
			           		tmp.R_SellMemberID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_SellMemberID"].ToString()));
			           		tmp.R_Code = Comm.Config.NullProcess("string",dr["R_Code"].ToString());
			           		tmp.R_ClientName = Comm.Config.NullProcess("string",dr["R_ClientName"].ToString());
			           		tmp.R_SellMemberName = Comm.Config.NullProcess("string",dr["R_SellMemberName"].ToString());
			           		tmp.R_LinkID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_LinkID"].ToString()));
			           		tmp.R_LinkName = Comm.Config.NullProcess("string",dr["R_LinkName"].ToString());
			           		tmp.R_LinkInfo = Comm.Config.NullProcess("string",dr["R_LinkInfo"].ToString());
			           		tmp.R_ReceiveName = Comm.Config.NullProcess("string",dr["R_ReceiveName"].ToString());
			           		tmp.R_ReceiveAddress = Comm.Config.NullProcess("string",dr["R_ReceiveAddress"].ToString());
			           		tmp.R_ReceiveLinkName = Comm.Config.NullProcess("string",dr["R_ReceiveLinkName"].ToString());
			           		tmp.R_ReceiveLinkInfo = Comm.Config.NullProcess("string",dr["R_ReceiveLinkInfo"].ToString());
			           		tmp.R_Name = Comm.Config.NullProcess("string",dr["R_Name"].ToString());
			           		tmp.R_DWS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_DWS"].ToString()));
			           		tmp.R_TJS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_TJS"].ToString()));
			           		tmp.R_JS = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_JS"].ToString()));
			           		tmp.R_Spec = Comm.Config.NullProcess("string",dr["R_Spec"].ToString());
			           		tmp.R_SourceAddress = Comm.Config.NullProcess("string",dr["R_SourceAddress"].ToString());
			           		tmp.R_TargetAddress = Comm.Config.NullProcess("string",dr["R_TargetAddress"].ToString());
			           		tmp.R_AccountMode = int.Parse(Comm.Config.NullProcess("int",dr["R_AccountMode"].ToString()));
			           		tmp.R_IsAdd = int.Parse(Comm.Config.NullProcess("int",dr["R_IsAdd"].ToString()));
			           		tmp.R_PreSendDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["R_PreSendDate"].ToString()));
			           		tmp.R_PlanID = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["R_PlanID"].ToString()));
			           		tmp.IsDel = int.Parse(Comm.Config.NullProcess("int",dr["IsDel"].ToString()));
			           		tmp.IsEdit = int.Parse(Comm.Config.NullProcess("int",dr["IsEdit"].ToString()));
			           		tmp.IsEnd = int.Parse(Comm.Config.NullProcess("int",dr["IsEnd"].ToString()));
			           		tmp.EditRecord = Comm.Config.NullProcess("string",dr["EditRecord"].ToString());
			           		tmp.R_LoadDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["R_LoadDate"].ToString()));
			           		tmp.SafeNo = Comm.Config.NullProcess("string",dr["SafeNo"].ToString());
			           		tmp.SafeFee = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafeFee"].ToString()));
			           		tmp.SafeMoney = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafeMoney"].ToString()));
			           		tmp.SafeUnit = Comm.Config.NullProcess("string",dr["SafeUnit"].ToString());
			           		tmp.SafePrice = Decimal.Parse(Comm.Config.NullProcess("decimal",dr["SafePrice"].ToString()));
			           		tmp.SafeProcessMember = Comm.Config.NullProcess("string",dr["SafeProcessMember"].ToString());
			           		tmp.Note = Comm.Config.NullProcess("string",dr["Note"].ToString());
			           		tmp.EndDate = DateTime.Parse(Comm.Config.NullProcess("DateTime",dr["EndDate"].ToString()));
			        		// The object is built from stored values and returned directly; it is
			        		// not added to any OP list.
			        		return tmp;
					}
				}
			}
			// Null is returned when the DataSet is null, has no tables, or its first table has no
			// rows, which covers an ItemID that does not exist.
			return null;
		}
		 
        /// <summary>
        /// Static delete by key through the same procedure Remove uses. It neither checks that the
        /// row exists nor touches any list.
        /// </summary>
        public static void Del(Decimal KeyID)
		{
			String sql ="Delete_CJ_DefineCarItems";
			SqlParameter[] cmdParms=new SqlParameter[]{
	                new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "ItemID", DataRowVersion.Current, KeyID)
			};
			
			try{
				Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString,sql, cmdParms);
			}catch(SqlException exc){
				throw new Exception("删除数据的时候发生SQL错误：ItemID:"+KeyID.ToString(),exc);
			}
		}
		
		public static void Del(CJ_DefineCarItems tmp)
		{
			// Deletes by the object's current ItemID, whatever its IsNewData flag is. Unlike
			// Remove, it calls the procedure even for an item that was never inserted.
			Del(tmp.ItemID);
		}
		
		/// <summary>
		/// 更新指定的模型到数据库
		/// </summary>
		/// <param name="tmp">操作对象</param>
		public static void Edit(CJ_DefineCarItems tmp)
		{
			String sql;
			// A null argument is silently ignored: no redundant-data refresh and no database call.
			if(tmp!=null){
				// Redundant fields are recomputed before the parameters are captured, so the
				// update sends the refreshed values. This is also why AddNew and Add route through
				// here after inserting.
				tmp.UpdateRedundanceData();
				sql ="Update_CJ_DefineCarItems";
				// Full parameter set matching UpdateAll's update branch, with @ItemID last to
				// select the row. Every column listed is overwritten, not only the ones that
				// changed.
				SqlParameter[] cmdParms=new SqlParameter[]{
				                        new SqlParameter("@DCID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "DCID", DataRowVersion.Current, tmp.DCID),
				                        new SqlParameter("@PlanItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "PlanItemID", DataRowVersion.Current, tmp.PlanItemID),
				                        new SqlParameter("@DWS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "DWS", DataRowVersion.Current, tmp.DWS),
				                        new SqlParameter("@TJS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TJS", DataRowVersion.Current, tmp.TJS),
				                        new SqlParameter("@JS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "JS", DataRowVersion.Current, tmp.JS),
				                        new SqlParameter("@TransTotalFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TransTotalFee", DataRowVersion.Current, tmp.TransTotalFee),
				                        new SqlParameter("@TransPreFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TransPreFee", DataRowVersion.Current, tmp.TransPreFee),
				                        new SqlParameter("@SendFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SendFee", DataRowVersion.Current, tmp.SendFee),
				                        new SqlParameter("@OtherFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "OtherFee", DataRowVersion.Current, tmp.OtherFee),
				                        new SqlParameter("@SendMode", SqlDbType.Int){Value=tmp.SendMode},
				                        new SqlParameter("@AccountMode", SqlDbType.Int){Value=tmp.AccountMode},
				                        new SqlParameter("@R_HTCode", SqlDbType.VarChar,200){Value=tmp.R_HTCode},
				                        new SqlParameter("@R_PilotName", SqlDbType.VarChar,200){Value=tmp.R_PilotName},
				                        new SqlParameter("@R_PilotLinkInfo", SqlDbType.VarChar,200){Value=tmp.R_PilotLinkInfo},
				                        new SqlParameter("@R_CarCard", SqlDbType.VarChar,300){Value=tmp.R_CarCard},
				                        new SqlParameter("@R_Owners", SqlDbType.VarChar,300){Value=tmp.R_Owners},
				                        new SqlParameter("@R_ClientID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_ClientID", DataRowVersion.Current, tmp.R_ClientID),
				                        new SqlParameter("@R_SellMemberID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_SellMemberID", DataRowVersion.Current, tmp.R_SellMemberID),
				                        new SqlParameter("@R_Code", SqlDbType.VarChar,200){Value=tmp.R_Code},
				                        new SqlParameter("@R_ClientName", SqlDbType.VarChar,200){Value=tmp.R_ClientName},
				                        new SqlParameter("@R_SellMemberName", SqlDbType.VarChar,200){Value=tmp.R_SellMemberName},
				                        new SqlParameter("@R_LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_LinkID", DataRowVersion.Current, tmp.R_LinkID),
				                        new SqlParameter("@R_LinkName", SqlDbType.VarChar,200){Value=tmp.R_LinkName},
				                        new SqlParameter("@R_LinkInfo", SqlDbType.VarChar,200){Value=tmp.R_LinkInfo},
				                        new SqlParameter("@R_ReceiveName", SqlDbType.VarChar,200){Value=tmp.R_ReceiveName},
				                        new SqlParameter("@R_ReceiveAddress", SqlDbType.VarChar,200){Value=tmp.R_ReceiveAddress},
				                        new SqlParameter("@R_ReceiveLinkName", SqlDbType.VarChar,200){Value=tmp.R_ReceiveLinkName},
				                        new SqlParameter("@R_ReceiveLinkInfo", SqlDbType.VarChar,200){Value=tmp.R_ReceiveLinkInfo},
				                        new SqlParameter("@R_Name", SqlDbType.VarChar,200){Value=tmp.R_Name},
				                        new SqlParameter("@R_DWS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_DWS", DataRowVersion.Current, tmp.R_DWS),
				                        new SqlParameter("@R_TJS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_TJS", DataRowVersion.Current, tmp.R_TJS),
				                        new SqlParameter("@R_JS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_JS", DataRowVersion.Current, tmp.R_JS),
				                        new SqlParameter("@R_Spec", SqlDbType.VarChar,200){Value=tmp.R_Spec},
				                        new SqlParameter("@R_SourceAddress", SqlDbType.VarChar,200){Value=tmp.R_SourceAddress},
				                        new SqlParameter("@R_TargetAddress", SqlDbType.VarChar,200){Value=tmp.R_TargetAddress},
				                        new SqlParameter("@R_AccountMode", SqlDbType.Int){Value=tmp.R_AccountMode},
				                        new SqlParameter("@R_IsAdd", SqlDbType.Int){Value=tmp.R_IsAdd},
				                        new SqlParameter("@R_PreSendDate", SqlDbType.DateTime){Value=tmp.R_PreSendDate},
				                        new SqlParameter("@R_PlanID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_PlanID", DataRowVersion.Current, tmp.R_PlanID),
				                        new SqlParameter("@IsDel", SqlDbType.Int){Value=tmp.IsDel},
				                        new SqlParameter("@IsEdit", SqlDbType.Int){Value=tmp.IsEdit},
				                        new SqlParameter("@IsEnd", SqlDbType.Int){Value=tmp.IsEnd},
				                        new SqlParameter("@EditRecord", SqlDbType.VarChar,5000){Value=tmp.EditRecord},
				                        new SqlParameter("@R_LoadDate", SqlDbType.DateTime){Value=tmp.R_LoadDate},
				                        new SqlParameter("@SafeNo", SqlDbType.VarChar,200){Value=tmp.SafeNo},
				                        new SqlParameter("@SafeFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafeFee", DataRowVersion.Current, tmp.SafeFee),
				                        new SqlParameter("@SafeMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafeMoney", DataRowVersion.Current, tmp.SafeMoney),
				                        new SqlParameter("@SafeUnit", SqlDbType.VarChar,200){Value=tmp.SafeUnit},
				                        new SqlParameter("@SafePrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafePrice", DataRowVersion.Current, tmp.SafePrice),
				                        new SqlParameter("@SafeProcessMember", SqlDbType.VarChar,100){Value=tmp.SafeProcessMember},
				                        new SqlParameter("@Note", SqlDbType.VarChar,1000){Value=tmp.Note},
				                        new SqlParameter("@EndDate", SqlDbType.DateTime){Value=tmp.EndDate},
				                        new SqlParameter("@ItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "ItemID", DataRowVersion.Current, tmp.ItemID.ToString())
				};						
				try{
					// The DataSet result is discarded. Only SqlException is wrapped, with the
					// ItemID in the message.
					Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, sql, cmdParms);
				}catch(SqlException exc){
					throw new Exception("更新数据的时候发生错误：ItemID:"+tmp.ItemID.ToString(),exc);
				}
			}
		}
		
		/// <summary>
		/// 增加一个新的数据到数据库
		/// </summary>
		/// <param name="tmp">操作对象</param>
		public static void Add(CJ_DefineCarItems tmp)
		{
			// Static counterpart of AddNew: the same insert-then-Edit sequence, but with no list
			// involved. Nothing happens unless the item is flagged as new.
			string sql ="Insert_CJ_DefineCarItems";
			// An item not flagged as new is ignored without error, so calling Add on a loaded
			// record neither inserts nor updates it.
			if(tmp.IsNewData){
				DataSet ds;
				SqlParameter[] cmdParms=new SqlParameter[]{
				                        new SqlParameter("@DCID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "DCID", DataRowVersion.Current, tmp.DCID),
				                        new SqlParameter("@PlanItemID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "PlanItemID", DataRowVersion.Current, tmp.PlanItemID),
				                        new SqlParameter("@DWS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "DWS", DataRowVersion.Current, tmp.DWS),
				                        new SqlParameter("@TJS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TJS", DataRowVersion.Current, tmp.TJS),
				                        new SqlParameter("@JS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "JS", DataRowVersion.Current, tmp.JS),
				                        new SqlParameter("@TransTotalFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TransTotalFee", DataRowVersion.Current, tmp.TransTotalFee),
				                        new SqlParameter("@TransPreFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "TransPreFee", DataRowVersion.Current, tmp.TransPreFee),
				                        new SqlParameter("@SendFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SendFee", DataRowVersion.Current, tmp.SendFee),
				                        new SqlParameter("@OtherFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "OtherFee", DataRowVersion.Current, tmp.OtherFee),
				                        new SqlParameter("@SendMode", SqlDbType.Int){Value=tmp.SendMode},
				                        new SqlParameter("@AccountMode", SqlDbType.Int){Value=tmp.AccountMode},
				                        new SqlParameter("@R_HTCode", SqlDbType.VarChar,200){Value=tmp.R_HTCode},
				                        new SqlParameter("@R_PilotName", SqlDbType.VarChar,200){Value=tmp.R_PilotName},
				                        new SqlParameter("@R_PilotLinkInfo", SqlDbType.VarChar,200){Value=tmp.R_PilotLinkInfo},
				                        new SqlParameter("@R_CarCard", SqlDbType.VarChar,300){Value=tmp.R_CarCard},
				                        new SqlParameter("@R_Owners", SqlDbType.VarChar,300){Value=tmp.R_Owners},
				                        new SqlParameter("@R_ClientID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_ClientID", DataRowVersion.Current, tmp.R_ClientID),
				                        new SqlParameter("@R_SellMemberID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_SellMemberID", DataRowVersion.Current, tmp.R_SellMemberID),
				                        new SqlParameter("@R_Code", SqlDbType.VarChar,200){Value=tmp.R_Code},
				                        new SqlParameter("@R_ClientName", SqlDbType.VarChar,200){Value=tmp.R_ClientName},
				                        new SqlParameter("@R_SellMemberName", SqlDbType.VarChar,200){Value=tmp.R_SellMemberName},
				                        new SqlParameter("@R_LinkID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_LinkID", DataRowVersion.Current, tmp.R_LinkID),
				                        new SqlParameter("@R_LinkName", SqlDbType.VarChar,200){Value=tmp.R_LinkName},
				                        new SqlParameter("@R_LinkInfo", SqlDbType.VarChar,200){Value=tmp.R_LinkInfo},
				                        new SqlParameter("@R_ReceiveName", SqlDbType.VarChar,200){Value=tmp.R_ReceiveName},
				                        new SqlParameter("@R_ReceiveAddress", SqlDbType.VarChar,200){Value=tmp.R_ReceiveAddress},
				                        new SqlParameter("@R_ReceiveLinkName", SqlDbType.VarChar,200){Value=tmp.R_ReceiveLinkName},
				                        new SqlParameter("@R_ReceiveLinkInfo", SqlDbType.VarChar,200){Value=tmp.R_ReceiveLinkInfo},
				                        new SqlParameter("@R_Name", SqlDbType.VarChar,200){Value=tmp.R_Name},
				                        new SqlParameter("@R_DWS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_DWS", DataRowVersion.Current, tmp.R_DWS),
				                        new SqlParameter("@R_TJS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_TJS", DataRowVersion.Current, tmp.R_TJS),
				                        new SqlParameter("@R_JS", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "R_JS", DataRowVersion.Current, tmp.R_JS),
				                        new SqlParameter("@R_Spec", SqlDbType.VarChar,200){Value=tmp.R_Spec},
				                        new SqlParameter("@R_SourceAddress", SqlDbType.VarChar,200){Value=tmp.R_SourceAddress},
				                        new SqlParameter("@R_TargetAddress", SqlDbType.VarChar,200){Value=tmp.R_TargetAddress},
				                        new SqlParameter("@R_AccountMode", SqlDbType.Int){Value=tmp.R_AccountMode},
				                        new SqlParameter("@R_IsAdd", SqlDbType.Int){Value=tmp.R_IsAdd},
				                        new SqlParameter("@R_PreSendDate", SqlDbType.DateTime){Value=tmp.R_PreSendDate},
				                        new SqlParameter("@R_PlanID", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 0, "R_PlanID", DataRowVersion.Current, tmp.R_PlanID),
				                        new SqlParameter("@IsDel", SqlDbType.Int){Value=tmp.IsDel},
				                        new SqlParameter("@IsEdit", SqlDbType.Int){Value=tmp.IsEdit},
				                        new SqlParameter("@IsEnd", SqlDbType.Int){Value=tmp.IsEnd},
				                        new SqlParameter("@EditRecord", SqlDbType.VarChar,5000){Value=tmp.EditRecord},
				                        new SqlParameter("@R_LoadDate", SqlDbType.DateTime){Value=tmp.R_LoadDate},
				                        new SqlParameter("@SafeNo", SqlDbType.VarChar,200){Value=tmp.SafeNo},
				                        new SqlParameter("@SafeFee", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafeFee", DataRowVersion.Current, tmp.SafeFee),
				                        new SqlParameter("@SafeMoney", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafeMoney", DataRowVersion.Current, tmp.SafeMoney),
				                        new SqlParameter("@SafeUnit", SqlDbType.VarChar,200){Value=tmp.SafeUnit},
				                        new SqlParameter("@SafePrice", SqlDbType.Decimal,18,ParameterDirection.Input,true,18, 4, "SafePrice", DataRowVersion.Current, tmp.SafePrice),
				                        new SqlParameter("@SafeProcessMember", SqlDbType.VarChar,100){Value=tmp.SafeProcessMember},
				                        new SqlParameter("@Note", SqlDbType.VarChar,1000){Value=tmp.Note},
				                        new SqlParameter("@EndDate", SqlDbType.DateTime){Value=tmp.EndDate}
				};		
				try{
					ds= Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, sql, cmdParms);
				}catch(SqlException exc){
					// The wrapped message names the insert procedure. No item field is included,
					// because the key does not exist yet.
					throw new Exception("增加数据的时候发生错误：过程=Insert_CJ_DefineCarItems",exc);
				}
				if(null!=ds ){
					if(ds.Tables.Count>0){
						if(ds.Tables[0].Rows.Count>0){
							// The generated key from the first cell is stored on the object, so
							// the Edit call below updates the row that was just inserted.
							tmp.ItemID=Decimal.Parse(ds.Tables[0].Rows[0][0].ToString()); 
						}
					    // Edit writes every field again under the new key. It runs whenever a
					    // table came back, even with no rows, in which case the object's previous
					    // ItemID is used.
					    Edit(tmp);						
					}
				}
			}
		}
	}
}
