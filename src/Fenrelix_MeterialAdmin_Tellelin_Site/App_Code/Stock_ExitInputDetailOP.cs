/*
 * Maps Stock_ExitInputDetail entities to the Stock_ExitInputDetail table. It uses stored
 * procedures and plain SELECT text, both run by Comm.DBHelper over a connection built from
 * Comm.Config.JALSALIAApplicationConnectString. An instance keeps one in-memory list: the GetData
 * overloads clear and refill it, AddNew appends to it, Remove takes from it and UpdateAll walks
 * it, so calls on the same instance share that list. The static members Open, OpenOne, Del, Edit
 * and Add work on single rows and never touch a list. Inserts return the new key in the first cell
 * of the first result row; the key is written back to the entity, and the row is then rewritten
 * through Edit so the full field set, including recalculated redundant fields, is saved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace JALSALIA.MeterialManage 
{
    /// <summary>
    /// Stock_ExitInputDetailOP 的摘要说明
    /// </summary>
    public class Stock_ExitInputDetailOP
    {

        #region 属性
        /// <summary>
        /// Backing store for the instance-level operations. It starts empty and is never replaced,
        /// only cleared and refilled, so the same list object lives as long as this instance does.
        /// </summary>
        List<Stock_ExitInputDetail> list = new List<Stock_ExitInputDetail>();
        /// <summary>
        /// 打开数据集
        /// </summary>
        public List<Stock_ExitInputDetail> List
        {
            // Returns the live list itself rather than a copy. A caller holding this reference
            // sees every later GetData refill, and anything it adds or removes is what UpdateAll
            // will process next.
            get { return list; }
        }

        #endregion

        #region 累加对象方式操作数据
        /// <summary>
        /// 加一个新到数据
        /// </summary>
        /// <param name="tmp">数据实体对象</param>
        public void AddNew(Stock_ExitInputDetail tmp)
        {
            //累加数据
            if (tmp.IsNewData)
            {
                // The entity joins the list before the insert runs, so it stays in the list even
                // if the stored procedure then throws. Contains stops a second entry when
                // UpdateAll calls AddNew for an item it is already iterating, which also keeps
                // UpdateAll's foreach from seeing the list change under it.
                if (!list.Contains(tmp)) list.Add(tmp);

                // The insert procedure's first result cell is read further down as the key of the
                // new row.
                string StoreProceduceName = "Insert_Stock_ExitInputDetail";
                // Stays unassigned if the call throws, which is why the read of it sits after the
                // try block.
                DataSet mydataset;
                // Decimal parameters all use precision 18; the ID columns have scale 0, while Num,
                // Price and Money keep 4 decimal places. The 0 passed as each constructor's value
                // is overwritten by the .Value lines below. In this array @Money sits at index 6,
                // unlike the arrays in Add and Edit where it comes last.
                SqlParameter[] parameters = { 
                                                new SqlParameter("@ExitInputID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ExitInputID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@MeterialID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@MeterialBreedID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"MeterialBreedID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@FactoryID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"FactoryID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Num",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Num",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Price",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Price",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Money",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Money",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Note",SqlDbType.VarChar,1000),
                                           	 new SqlParameter("@R_Code",SqlDbType.VarChar,200),
                                                new SqlParameter("@R_ProjectID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_ProjectID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
                                                new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_BreedName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_FactoryName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_FactoryCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@ExitInputDate",SqlDbType.DateTime)

	                                     };
                // Values are assigned by position, so index i must match the i-th entry of the
                // array above. Inserting or reordering a parameter means renumbering every later
                // assignment, and a slip puts a value into the wrong named parameter without any
                // error here.
                parameters[0].Value = tmp.ExitInputID;
                parameters[1].Value = tmp.MeterialID;
                parameters[2].Value = tmp.MeterialBreedID;
                parameters[3].Value = tmp.FactoryID;
                parameters[4].Value = tmp.Num;
                parameters[5].Value = tmp.Price;
                parameters[6].Value = tmp.Money;
                parameters[7].Value = tmp.Note;
                parameters[8].Value = tmp.R_Code;
                parameters[9].Value = tmp.R_ProjectID;
                parameters[10].Value = tmp.R_ProjectName;
                parameters[11].Value = tmp.R_MeterialName;
                parameters[12].Value = tmp.R_MeterialCode;
                parameters[13].Value = tmp.R_IsTurnOverMeterial;
                parameters[14].Value = tmp.R_LogicDepotID;
                parameters[15].Value = tmp.R_PhyDepotID;
                parameters[16].Value = tmp.R_LogincDepotName;
                parameters[17].Value = tmp.R_PhyDepotName;
                parameters[18].Value = tmp.R_MeterialTypeID;
                parameters[19].Value = tmp.R_MeterialTypeName;
                parameters[20].Value = tmp.R_MeterialTypeCode;
                parameters[21].Value = tmp.R_Unit;
                parameters[22].Value = tmp.R_BreedName;
                parameters[23].Value = tmp.R_FactoryName;
                parameters[24].Value = tmp.R_FactoryCode;
                parameters[25].Value = tmp.ExitInputDate;


                // Only SqlException is wrapped with the procedure name; any other exception type
                // from DBHelper reaches the caller unchanged. In either case the entity has
                // already been added to the list.
                try
                {
                    // A connection is created for this single call from the configured connection
                    // string; the returned DataSet carries whatever the insert procedure selects
                    // back.
                    mydataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), StoreProceduceName, parameters);
                }
                catch (SqlException exc)
                {
                    //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                    throw new Exception("插入新数据时错误:" + "过程" + StoreProceduceName, exc);
                }
                // A null DataSet, or one with no tables, skips both the key write-back and the
                // follow-up Edit, leaving ItemID at whatever value the entity already held.
                if (null != mydataset)
                {
                    if (mydataset.Tables.Count > 0)
                    {
                        // If the procedure returns a table with no rows, ItemID is not updated,
                        // yet the Edit below still runs with the old key. Rows[0][0] must be text
                        // that decimal.Parse accepts; a DBNull cell turns into an empty string and
                        // makes the parse throw FormatException.
                        if (mydataset.Tables[0].Rows.Count>0)
                        { 
                            //新数据添加成功后，要将新的主关键字，也就是ItemID的值
                            //刷新到对象，否则对象只知道自己是新的，但是不知道在数据中新ID
                            tmp.ItemID = decimal.Parse(mydataset.Tables[0].Rows[0][0].ToString());
                        }

                        //刷新新增加的数据到数据库中
                        Edit(tmp);
                    }
                }

            }

        }



        /// <summary>
        /// 更新所有数据到数据库
        /// </summary>
        public void UpdateAll()
        {
            // Declared once and reused for every item that takes the update branch.
            string StoreProceduceName;
            //处理每个数据，更新数据
            foreach (Stock_ExitInputDetail item in list)
            {
                //只有编辑过不是新的数据才会做更新操作，这点尤为重要
                //因为保存更新的一大原因就是抛弃纯粹打开数据就修改更新的情况
                if (item.IsChange)
                {
                    //如果数据仅仅是在内存中打开然后新添加的，这样需要添加数据
                    //相反则更新数据
                    if (item.IsNewData && item.ItemID <= 0)
                    {
                        // AddNew takes its insert path because IsNewData is true, and it will not
                        // add the item to the list again since it is already there. A new item
                        // whose ItemID is already positive is not inserted but falls through to
                        // the update branch. An item with IsChange false is skipped even when it
                        // is new, so new entries are only saved here if they are marked changed.
                        AddNew(item);
                    }
                    else
                    {
                        //刷新冗余字段数据
                        item.UpdateRedundanceData();
                        // This branch repeats what Edit does but builds its own 27-entry array,
                        // with @Money at index 6 and @ItemID at index 26. UpdateRedundanceData has
                        // already run just above, so the refreshed R_ fields are the ones sent.
                        StoreProceduceName = "Update_Stock_ExitInputDetail";
                        // The constructor arguments match those used for the insert; only the
                        // trailing @ItemID entry is added, and it names the row to update.
                        SqlParameter[] parameters = {
                                                new SqlParameter("@ExitInputID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ExitInputID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@MeterialID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@MeterialBreedID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"MeterialBreedID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@FactoryID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"FactoryID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Num",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Num",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Price",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Price",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Money",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Money",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Note",SqlDbType.VarChar,1000),
                                           	 new SqlParameter("@R_Code",SqlDbType.VarChar,200),
                                                new SqlParameter("@R_ProjectID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_ProjectID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
                                                new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_BreedName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_FactoryName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_FactoryCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@ExitInputDate",SqlDbType.DateTime),
	                                     new SqlParameter("@ItemID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)

	                                     };
                        // These indexes follow this array, in which Note is 7 and ExitInputDate is
                        // 25. They do not follow Edit's array, where every entry after Price sits
                        // one position lower.
                        parameters[0].Value = item.ExitInputID;
                        parameters[1].Value = item.MeterialID;
                        parameters[2].Value = item.MeterialBreedID;
                        parameters[3].Value = item.FactoryID;
                        parameters[4].Value = item.Num;
                        parameters[5].Value = item.Price;
                        parameters[6].Value = item.Money;
                        parameters[7].Value = item.Note;
                        parameters[8].Value = item.R_Code;
                        parameters[9].Value = item.R_ProjectID;
                        parameters[10].Value = item.R_ProjectName;
                        parameters[11].Value = item.R_MeterialName;
                        parameters[12].Value = item.R_MeterialCode;
                        parameters[13].Value = item.R_IsTurnOverMeterial;
                        parameters[14].Value = item.R_LogicDepotID;
                        parameters[15].Value = item.R_PhyDepotID;
                        parameters[16].Value = item.R_LogincDepotName;
                        parameters[17].Value = item.R_PhyDepotName;
                        parameters[18].Value = item.R_MeterialTypeID;
                        parameters[19].Value = item.R_MeterialTypeName;
                        parameters[20].Value = item.R_MeterialTypeCode;
                        parameters[21].Value = item.R_Unit;
                        parameters[22].Value = item.R_BreedName;
                        parameters[23].Value = item.R_FactoryName;
                        parameters[24].Value = item.R_FactoryCode;
                        parameters[25].Value = item.ExitInputDate;
                        // The key is passed as its string form; SqlClient converts it to Decimal
                        // because of the parameter's declared type.
                        parameters[26].Value = item.ItemID.ToString();

                        // A SqlException ends the whole loop. Items after the failing one are not
                        // written, while items before it have already been sent in their own
                        // separate calls.
                        try
                        {
                            // The returned DataSet is discarded; success is judged only by the
                            // absence of an exception.
                            Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), StoreProceduceName, parameters);
                        }
                        catch (SqlException exc)
                        {
                            //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                            throw new Exception( "更新数据时发生SQL错误:数据ID="+item.ItemID, exc);
                        } 
                    }
                }

            }

        }


        #endregion

        #region 读取数据列表



        /// <summary>
        /// 取数据
        /// </summary>
        /// <param name="Where">查询条件</param>
        /// <returns>数据库数据集对象</returns>
        public List<Stock_ExitInputDetail> GetData(string Where)
        {
            // Where is raw condition text that is appended after "where 1=1 and ", after double
            // quote characters are stripped and surrounding whitespace is trimmed. For example, a
            // Where of " ExitInputID=5 " gives select * from Stock_ExitInputDetail where 1=1 and
            // ExitInputID=5.
            string SqlString = "";
            if (Where != null)
            {
                // A Where made only of spaces or double quotes counts as blank once stripped, so
                // it selects every row, the same as null.
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    // The "1=1 and" prefix lets the caller's text always be joined with "and",
                    // whatever condition it holds.
                    SqlString = "select * from Stock_ExitInputDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    SqlString = "select * from Stock_ExitInputDetail  ";
                }
            }
            else
            {
                // A null Where gives the same unfiltered query as a blank one.
                SqlString = "select * from Stock_ExitInputDetail  ";
            }

            // Any exception type is wrapped here, unlike the stored-procedure calls, which wrap
            // only SqlException. The message carries the complete SQL text so the failing
            // statement can be seen.
            DataSet mydataset;
            try
            {
                mydataset = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SqlString);
            }
            //如果commond执行错误，要捕获SQL的异常
            catch (Exception exc)
            {
                //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + SqlString, exc);
            }
            // The list is cleared only after the query succeeds, so a failed read leaves the
            // previous contents in place. From here on, a null DataSet, no table or no rows all
            // leave the list empty.
            list.Clear();
            if (null != mydataset)
            {
                if (mydataset.Tables.Count > 0)
                {
                    if (mydataset.Tables[0].Rows.Count > 0)
                    {
                        // select * fixes the column set, so each name read below has to exist in
                        // the table; a missing column makes the DataRow indexer throw
                        // ArgumentException.
                        DataTable mydatatable = mydataset.Tables[0];
                         // Each row becomes a fresh entity built through the key constructor, so
                         // entities that were in the list before are never reused. Any edits made
                         // to them in memory are dropped from this list.
                         foreach (DataRow myrow in mydatatable.Rows)
                    {
                        //创建一个新的对象
                        Stock_ExitInputDetail tmpnew = new Stock_ExitInputDetail(decimal.Parse(Comm.Config.NullProcess("decimal", myrow["ItemID"].ToString())));

                        //赋值，在赋值过程中不断的检查是否有从数据中默认拿到的值，因此
                        //会使用到Comm.Config.NullProcess函数来处理
                        tmpnew.ExitInputID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["ExitInputID"].ToString()));
                        // Every numeric column is turned into text with ToString, passed through
                        // NullProcess with a "decimal" tag, and then parsed. The parse throws if
                        // NullProcess hands back text that is not a number.
                        tmpnew.MeterialID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["MeterialID"].ToString()));
                        tmpnew.MeterialBreedID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["MeterialBreedID"].ToString()));
                        tmpnew.FactoryID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["FactoryID"].ToString()));
                        tmpnew.Num = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Num"].ToString()));
                        tmpnew.Price = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Price"].ToString()));
                        tmpnew.Money = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Money"].ToString()));
                        tmpnew.Note = Comm.Config.NullProcess("string", myrow["Note"].ToString());
                        tmpnew.R_Code = Comm.Config.NullProcess("string", myrow["R_Code"].ToString());
                        tmpnew.R_ProjectID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_ProjectID"].ToString()));
                        tmpnew.R_ProjectName = Comm.Config.NullProcess("string", myrow["R_ProjectName"].ToString());
                        tmpnew.R_MeterialName = Comm.Config.NullProcess("string", myrow["R_MeterialName"].ToString());
                        tmpnew.R_MeterialCode = Comm.Config.NullProcess("string", myrow["R_MeterialCode"].ToString());
                        // The only integer column is read the same way, but with an "int" tag and
                        // int.Parse.
                        tmpnew.R_IsTurnOverMeterial = int.Parse(Comm.Config.NullProcess("int", myrow["R_IsTurnOverMeterial"].ToString()));
                        tmpnew.R_LogicDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_LogicDepotID"].ToString()));
                        tmpnew.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_PhyDepotID"].ToString()));
                        tmpnew.R_LogincDepotName = Comm.Config.NullProcess("string", myrow["R_LogincDepotName"].ToString());
                        tmpnew.R_PhyDepotName = Comm.Config.NullProcess("string", myrow["R_PhyDepotName"].ToString());
                        tmpnew.R_MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_MeterialTypeID"].ToString()));
                        tmpnew.R_MeterialTypeName = Comm.Config.NullProcess("string", myrow["R_MeterialTypeName"].ToString());
                        tmpnew.R_MeterialTypeCode = Comm.Config.NullProcess("string", myrow["R_MeterialTypeCode"].ToString());
                        tmpnew.R_Unit = Comm.Config.NullProcess("string", myrow["R_Unit"].ToString());
                        tmpnew.R_BreedName = Comm.Config.NullProcess("string", myrow["R_BreedName"].ToString());
                        tmpnew.R_FactoryName = Comm.Config.NullProcess("string", myrow["R_FactoryName"].ToString());
                        tmpnew.R_FactoryCode = Comm.Config.NullProcess("string", myrow["R_FactoryCode"].ToString());
                        // DataRow.ToString and DateTime.Parse both use the current culture, so the
                        // date text is written and read back under the same format.
                        tmpnew.ExitInputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["ExitInputDate"].ToString()));


                        //读取完后将此对象放到数组列表中
                        list.Add(tmpnew);
                    }

                   
                    }
                }
            }

            // This is the same object the List property exposes, now holding only the rows just
            // read.
            return list;
        }


        /// <summary>
        /// 取数据
        /// </summary>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序条件</param>
        /// <returns>数据库数据集对象</returns>
        public List<Stock_ExitInputDetail> GetData(string Where, String OrderBy,int PageSize,int PageIndex,ref int TotalRecordCount)
        {
            // OrderBy is raw ORDER BY text, with double quotes stripped and whitespace trimmed.
            // When it is null or blank the rows are ordered by ItemID. The clause goes inside
            // ROW_NUMBER() over (...), so it decides which rows fall on which page.
            string OrderString = "";
            if (OrderBy != null)
            {
                if (OrderBy.Replace("\"", "").Trim().Length > 0)
                {
                    // For example, an OrderBy of "Num desc" gives " Order by Num desc", which is
                    // used only inside the row-numbering window.
                    OrderString = " Order by " + OrderBy.Replace("\"", "").Trim();
                }
                else
                {
                    OrderString = " Order by ItemID  ";
                }
            }
            else
            {
                OrderString = " Order by ItemID  ";
            }
            // WhereString feeds the paged query and TotalRecordCountString counts the same
            // filtered rows, so the total and the pages follow one condition.
            string WhereString = "";
            string TotalRecordCountString = "";
            if (Where != null)
            {
                if (Where.Replace("\"", "").Trim().Length > 0)
                {
                    // The same stripped and trimmed condition text as in the unpaged GetData, but
                    // without the select prefix, because it is placed inside the subquery below.
                    WhereString = "  1=1 and " + Where.Replace("\"", "").Trim();
                    TotalRecordCountString = "select count(*) from Stock_ExitInputDetail where 1=1 and " + Where.Replace("\"", "").Trim();
                }
                else
                {
                    WhereString = " 1=1 ";
                    TotalRecordCountString = "select count(*) from Stock_ExitInputDetail  ";
                }
            }
            else
            {
                WhereString = " 1=1 ";
                TotalRecordCountString = "select count(*) from Stock_ExitInputDetail  ";
            }
            DataSet mydataset;
            try
            {
                // The count runs as a separate query before the page query, so rows inserted or
                // deleted between the two calls can make the total and the page disagree.
                mydataset = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), TotalRecordCountString);
            }
            //如果commond执行错误，要捕获SQL的异常
            catch (Exception exc)
            {
                //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + TotalRecordCountString, exc);
            }
            // If the count query returns no table or no rows, TotalRecordCount keeps the value the
            // caller passed in, and the paging arithmetic below works from that value.
            if (null != mydataset)
            {
                if (mydataset.Tables.Count > 0)
                {
                    if (mydataset.Tables[0].Rows.Count > 0)
                    {
                        // The count(*) result is the first cell; it is written straight into the
                        // caller's ref variable.
                        TotalRecordCount = int.Parse(mydataset.Tables[0].Rows[0][0].ToString());
                    }
                }
            }
            // StartIndex holds an integer result and is concatenated into the SQL as plain digits.
            decimal StartIndex=0;
            // PageSize and PageIndex are value parameters, so the defaults chosen here (10 and 1)
            // and the adjustments below never reach the caller.
            if (PageSize<=0)
            {
                PageSize=10;
            }
            if (PageIndex<=0)
            {
                PageIndex=1;
            }
            // A page past the end is pulled back to the last page. Example: with PageSize 10,
            // PageIndex 5 and TotalRecordCount 23, 50 > 23 and 23 % 10 = 3, so PageIndex becomes
            // 23 / 10 + 1 = 3 and the page covers rows 21 to 30, of which 21 to 23 exist.
            if (PageIndex*PageSize>TotalRecordCount)
            {
                if (TotalRecordCount%PageSize==0)
                {
                    // With 30 rows and PageSize 10, this gives PageIndex 3. With a count of 0, it
                    // gives PageIndex 0, which makes StartIndex -PageSize and triggers the clamp
                    // below.
                    PageIndex=TotalRecordCount/PageSize;
                }
                else
                { 
                    // The integer division rounds down, so adding 1 reaches the partly filled last
                    // page.
                    PageIndex=TotalRecordCount/PageSize+1;
                }
            }
            //计算开始索引
            StartIndex=(PageIndex-1)*PageSize;
            //控制开始索引
            if (StartIndex<0)
            {
                // After an empty count this turns the range into 1 to PageSize, which simply
                // returns no rows.
                StartIndex=0;
            }
            // Rows matching the filter are numbered with ROW_NUMBER in the chosen order, and only
            // RowNumber between StartIndex+1 and StartIndex+PageSize is kept, with SQL Server
            // doing the addition. For StartIndex 20 and PageSize 10 the tail reads Between 20+1
            // and 20 + 10, which is rows 21 to 30. The extra RowNumber column comes back in each
            // row but is not mapped.
            string SqlString = "select  * from (select *,(ROW_NUMBER() over (" + OrderString + ")) as RowNumber from Stock_ExitInputDetail where "+WhereString+" ) a where a.RowNumber Between "+StartIndex+"+1 and "+StartIndex+" + "+PageSize+" order by  RowNumber  ";


            try
            {
                // The DataSet variable from the count query is reused here for the page result.
                mydataset = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SqlString);
            }
            //如果commond执行错误，要捕获SQL的异常
            catch (Exception exc)
            {
                //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                throw new Exception("读取数据列表时发生数据访问错误:Where条件:" + SqlString, exc);
            }
            // As in the unpaged overload, the list is emptied only after the page query succeeds,
            // and then holds just this page.
            list.Clear();
            if (null != mydataset)
            {
                if (mydataset.Tables.Count > 0)
                {
                    if (mydataset.Tables[0].Rows.Count > 0)
                    {
                        DataTable mydatatable = mydataset.Tables[0];
                         // The same column-to-property mapping as in the unpaged GetData. A change
                         // to the entity's columns has to be made in both loops and in OpenOne.
                         foreach (DataRow myrow in mydatatable.Rows)
                    {
                        //创建一个新的对象
                        Stock_ExitInputDetail tmpnew = new Stock_ExitInputDetail(decimal.Parse(Comm.Config.NullProcess("decimal", myrow["ItemID"].ToString())));

                        //赋值，在赋值过程中不断的检查是否有从数据中默认拿到的值，因此
                        //会使用到Comm.Config.NullProcess函数来处理
                        tmpnew.ExitInputID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["ExitInputID"].ToString()));
                        tmpnew.MeterialID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["MeterialID"].ToString()));
                        tmpnew.MeterialBreedID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["MeterialBreedID"].ToString()));
                        tmpnew.FactoryID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["FactoryID"].ToString()));
                        tmpnew.Num = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Num"].ToString()));
                        tmpnew.Price = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Price"].ToString()));
                        tmpnew.Money = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Money"].ToString()));
                        tmpnew.Note = Comm.Config.NullProcess("string", myrow["Note"].ToString());
                        tmpnew.R_Code = Comm.Config.NullProcess("string", myrow["R_Code"].ToString());
                        tmpnew.R_ProjectID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_ProjectID"].ToString()));
                        tmpnew.R_ProjectName = Comm.Config.NullProcess("string", myrow["R_ProjectName"].ToString());
                        tmpnew.R_MeterialName = Comm.Config.NullProcess("string", myrow["R_MeterialName"].ToString());
                        tmpnew.R_MeterialCode = Comm.Config.NullProcess("string", myrow["R_MeterialCode"].ToString());
                        // R_IsTurnOverMeterial is read as an int here too, matching the Int
                        // parameter used when writing it.
                        tmpnew.R_IsTurnOverMeterial = int.Parse(Comm.Config.NullProcess("int", myrow["R_IsTurnOverMeterial"].ToString()));
                        tmpnew.R_LogicDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_LogicDepotID"].ToString()));
                        tmpnew.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_PhyDepotID"].ToString()));
                        tmpnew.R_LogincDepotName = Comm.Config.NullProcess("string", myrow["R_LogincDepotName"].ToString());
                        tmpnew.R_PhyDepotName = Comm.Config.NullProcess("string", myrow["R_PhyDepotName"].ToString());
                        tmpnew.R_MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_MeterialTypeID"].ToString()));
                        tmpnew.R_MeterialTypeName = Comm.Config.NullProcess("string", myrow["R_MeterialTypeName"].ToString());
                        tmpnew.R_MeterialTypeCode = Comm.Config.NullProcess("string", myrow["R_MeterialTypeCode"].ToString());
                        tmpnew.R_Unit = Comm.Config.NullProcess("string", myrow["R_Unit"].ToString());
                        tmpnew.R_BreedName = Comm.Config.NullProcess("string", myrow["R_BreedName"].ToString());
                        tmpnew.R_FactoryName = Comm.Config.NullProcess("string", myrow["R_FactoryName"].ToString());
                        tmpnew.R_FactoryCode = Comm.Config.NullProcess("string", myrow["R_FactoryCode"].ToString());
                        // The date goes through the same culture-bound text round trip as in the
                        // unpaged reader.
                        tmpnew.ExitInputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["ExitInputDate"].ToString()));


                        //读取完后将此对象放到数组列表中
                        list.Add(tmpnew);
                    }


                    }
                }
            }

            // The caller gets the refilled list, and the total row count through the ref argument.
            return list;
        }



        /// <summary>
        /// 从一个数据列表中删除一个元素
        /// </summary>
        /// <param name="tmp">被删除数据实体</param>
        public void Remove(Stock_ExitInputDetail tmp)
        {
            //从列表中删除
            list.Remove(tmp);
            //这个新的数据不是在数据库中的内容，所以不需要从数据库中删除
            //如果是原来在数据库中的内容，那么就从数据库中删除
            if (!tmp.IsNewData)
            {
                //采用存储过程方式删除数据库中这个数据
                string StoreProceduceName = "Delete_Stock_ExitInputDetail";

                // The in-memory removal above happens first, whatever follows, so if this database
                // delete fails the entity is already gone from the list while its row remains. An
                // entity still flagged IsNewData is only dropped from the list, with no database
                // call.
                SqlParameter[] parameters = {	
                                                new SqlParameter("@ItemID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)
	                                     };
                //为ItemID参数赋值，也就是客户在界面要删除的数据
                parameters[0].Value = tmp.ItemID;

                try
                {
                    // This is the same procedure used by the static Del; its result set is
                    // ignored.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), StoreProceduceName, parameters);
                }
                catch (SqlException exc)
                {
                    //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                    throw new Exception("删除数据的时候发生错误:数据ID=" + tmp.ItemID, exc);
                } 
            }
        }



        #endregion


        #region 删除和打开某个数据

        /// <summary>
        /// Passes Where to Select_Stock_ExitInputDetail as a single VarChar parameter declared with
        /// size 7000, instead of building SQL here. It returns the raw DataSet rather than entities
        /// and touches no list.
        /// </summary>
        public static DataSet Open(string Where)
        {
            string StoreProceduceName = "Select_Stock_ExitInputDetail";

            DataSet mydataset;
            SqlParameter[] parameters = {
                                            new SqlParameter("@Where",SqlDbType.VarChar,7000)

                                 };
            // The text is passed as given, without the quote stripping or trimming that GetData
            // applies.
            parameters[0].Value = Where;

            try
            {
                mydataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), StoreProceduceName, parameters);
            }
            //如果commond执行错误，要捕获SQL的异常
            catch (SqlException exc)
            {
                //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                throw new Exception("打开数据集的时候发生SQL错误:Where条件:" + Where, exc);
            }
            // A DataSet with at least one table is returned even when that table has no rows. Null
            // comes back only when there is no DataSet or no table, so callers must check for null
            // and also check the row count.
            if (null != mydataset)
            {
                if (mydataset.Tables.Count > 0)
                {
                    return mydataset;
                }
            }

            //如果没有任何记录的话，就返回一个空值的数据跟踪
            return null;
        }

        /// <summary>
        /// 从数据库得到一个数据指针
        /// </summary>
        /// <param name="KeyID">数据关键字</param>
        /// <returns>数据打开的指针</returns>
        public static Stock_ExitInputDetail OpenOne(decimal KeyID)
        {
            // Reads a row by key through SelectOne_Stock_ExitInputDetail and maps it with the same
            // per-column rules as GetData. If several rows come back, only the first is used; if
            // none do, null is returned.
            string StoreProceduceName = "SelectOne_Stock_ExitInputDetail";

            DataSet mydataset;
            SqlParameter[] parameters = {	
                                                new SqlParameter("@ItemID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)
	                                     };
            parameters[0].Value = KeyID;

            try
            {
                mydataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), StoreProceduceName, parameters);
            }
            //如果commond执行错误，要捕获SQL的异常
            catch (SqlException exc)
            {
                //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                throw new Exception("打开一个数据时发生错误：ItemID:" + KeyID.ToString(), exc);
            }
            if (null != mydataset)
            {
                if (mydataset.Tables.Count > 0)
                {
                    // An empty result falls through to the null return below, rather than
                    // producing an entity with default values.
                    if (mydataset.Tables[0].Rows.Count > 0)
                    {
                        //取出数据中读取的指针，也就是查询的到的数据结果
                        //准备赋值给这个类的对象tmpnew
                        DataRow myrow = mydataset.Tables[0].Rows[0];

                        // The key is taken from the returned row, not from KeyID, so the entity
                        // holds whatever ItemID the procedure selected.
                        Stock_ExitInputDetail tmpnew = new Stock_ExitInputDetail(decimal.Parse(Comm.Config.NullProcess("decimal", myrow["ItemID"].ToString())));
                        tmpnew.ExitInputID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["ExitInputID"].ToString()));
                        tmpnew.MeterialID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["MeterialID"].ToString()));
                        tmpnew.MeterialBreedID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["MeterialBreedID"].ToString()));
                        tmpnew.FactoryID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["FactoryID"].ToString()));
                        tmpnew.Num = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Num"].ToString()));
                        tmpnew.Price = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Price"].ToString()));
                        tmpnew.Money = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["Money"].ToString()));
                        tmpnew.Note = Comm.Config.NullProcess("string", myrow["Note"].ToString());
                        tmpnew.R_Code = Comm.Config.NullProcess("string", myrow["R_Code"].ToString());
                        tmpnew.R_ProjectID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_ProjectID"].ToString()));
                        tmpnew.R_ProjectName = Comm.Config.NullProcess("string", myrow["R_ProjectName"].ToString());
                        tmpnew.R_MeterialName = Comm.Config.NullProcess("string", myrow["R_MeterialName"].ToString());
                        tmpnew.R_MeterialCode = Comm.Config.NullProcess("string", myrow["R_MeterialCode"].ToString());
                        tmpnew.R_IsTurnOverMeterial = int.Parse(Comm.Config.NullProcess("int", myrow["R_IsTurnOverMeterial"].ToString()));
                        tmpnew.R_LogicDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_LogicDepotID"].ToString()));
                        tmpnew.R_PhyDepotID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_PhyDepotID"].ToString()));
                        tmpnew.R_LogincDepotName = Comm.Config.NullProcess("string", myrow["R_LogincDepotName"].ToString());
                        tmpnew.R_PhyDepotName = Comm.Config.NullProcess("string", myrow["R_PhyDepotName"].ToString());
                        tmpnew.R_MeterialTypeID = decimal.Parse(Comm.Config.NullProcess("decimal", myrow["R_MeterialTypeID"].ToString()));
                        tmpnew.R_MeterialTypeName = Comm.Config.NullProcess("string", myrow["R_MeterialTypeName"].ToString());
                        tmpnew.R_MeterialTypeCode = Comm.Config.NullProcess("string", myrow["R_MeterialTypeCode"].ToString());
                        tmpnew.R_Unit = Comm.Config.NullProcess("string", myrow["R_Unit"].ToString());
                        tmpnew.R_BreedName = Comm.Config.NullProcess("string", myrow["R_BreedName"].ToString());
                        tmpnew.R_FactoryName = Comm.Config.NullProcess("string", myrow["R_FactoryName"].ToString());
                        tmpnew.R_FactoryCode = Comm.Config.NullProcess("string", myrow["R_FactoryCode"].ToString());
                        tmpnew.ExitInputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", myrow["ExitInputDate"].ToString()));
                        // The entity is returned on its own and is not added to any instance's
                        // list.
                        return tmpnew;
                    }
                }
            }

            //如果没有任何记录的话，就返回一个空值的数据跟踪
            return null;
        }

        /// <summary>
        /// Deletes by key alone, with no entity or list involved. Nothing here checks whether a row
        /// with that key exists before calling the procedure.
        /// </summary>
        public static void Del(decimal KeyID)
        {
            string StoreProceduceName = "Delete_Stock_ExitInputDetail";

            SqlParameter[] parameters = {	
                                                new SqlParameter("@ItemID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0)
	                                     };
            parameters[0].Value = KeyID;

            try
            {
                // Only SqlException is wrapped, with the key in the message; the result set is
                // discarded.
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), StoreProceduceName, parameters);
            }
            catch (SqlException exc)
            {
                //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                throw new Exception("删除数据的时候发生SQL错误：ItemID:" + KeyID.ToString(), exc);
            }
        }
        #endregion

        #region 编辑和添加
        # region 编辑一个数据



        /// <summary>
        /// Delegates to Del(decimal) with the entity's current ItemID. The entity's IsNewData flag
        /// and any list membership are not consulted, unlike the instance method Remove.
        /// </summary>
        public static void Del(Stock_ExitInputDetail tmp)
        {
            Del(tmp.ItemID);
        }

        /// <summary>
        /// 根据传递来的对象修改数据库
        /// </summary>
        /// <param name="tmp">实体化对象</param>
        public static void Edit(Stock_ExitInputDetail tmp)
        {
            // Writes every field of tmp to the row keyed by tmp.ItemID. AddNew and Add call it
            // right after their insert, so it must work with the key that the insert has just
            // written back.
            string StoreProceduceName = "Update_Stock_ExitInputDetail";
            // A null entity is ignored without a call or an exception.
            if (tmp != null)
            {
                // This runs before any parameter value is read, so the freshly recalculated R_
                // fields are the ones sent.
                tmp.UpdateRedundanceData();
                // Here @Money is the last entry, and it gets tmp.Money through the constructor's
                // value argument, with no later .Value line for it. As a result, Note through
                // ItemID sit one index lower than in UpdateAll's array.
                SqlParameter[] parameters = {
                                                new SqlParameter("@ExitInputID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ExitInputID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@MeterialID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@MeterialBreedID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"MeterialBreedID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@FactoryID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"FactoryID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Num",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Num",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Price",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Price",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Note",SqlDbType.VarChar,1000),
                                           	 new SqlParameter("@R_Code",SqlDbType.VarChar,200),
                                                new SqlParameter("@R_ProjectID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_ProjectID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
                                                new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_BreedName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_FactoryName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_FactoryCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@ExitInputDate",SqlDbType.DateTime),
	                                     new SqlParameter("@ItemID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ItemID",DataRowVersion.Current,0),
	                                     new SqlParameter("@Money",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Money",DataRowVersion.Current,tmp.Money)

	                                     };
                // These positions follow this method's array, in which Note is 6 and ItemID is 25,
                // not the positions used in UpdateAll or AddNew.
                parameters[0].Value = tmp.ExitInputID;
                parameters[1].Value = tmp.MeterialID;
                parameters[2].Value = tmp.MeterialBreedID;
                parameters[3].Value = tmp.FactoryID;
                parameters[4].Value = tmp.Num;
                parameters[5].Value = tmp.Price;
                parameters[6].Value = tmp.Note;
                parameters[7].Value = tmp.R_Code;
                parameters[8].Value = tmp.R_ProjectID;
                parameters[9].Value = tmp.R_ProjectName;
                parameters[10].Value = tmp.R_MeterialName;
                parameters[11].Value = tmp.R_MeterialCode;
                parameters[12].Value = tmp.R_IsTurnOverMeterial;
                parameters[13].Value = tmp.R_LogicDepotID;
                parameters[14].Value = tmp.R_PhyDepotID;
                parameters[15].Value = tmp.R_LogincDepotName;
                parameters[16].Value = tmp.R_PhyDepotName;
                parameters[17].Value = tmp.R_MeterialTypeID;
                parameters[18].Value = tmp.R_MeterialTypeName;
                parameters[19].Value = tmp.R_MeterialTypeCode;
                parameters[20].Value = tmp.R_Unit;
                parameters[21].Value = tmp.R_BreedName;
                parameters[22].Value = tmp.R_FactoryName;
                parameters[23].Value = tmp.R_FactoryCode;
                parameters[24].Value = tmp.ExitInputDate;
                // The key goes in as a string and is converted by the Decimal parameter, as in
                // UpdateAll.
                parameters[25].Value = tmp.ItemID.ToString();




                try
                {
                    // The result set is discarded; only a SqlException is wrapped, with the key
                    // included in the message.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), StoreProceduceName, parameters);
                }
                catch (SqlException exc)
                {
                    //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                    throw new Exception("更新数据的时候发生错误：ItemID:" + tmp.ItemID.ToString(), exc);
                }

            }
        }
        # endregion

        # region 新增加到数据库的时候调用这个方法
        /// <summary>
        /// 增加到数据库的时候使用，仅仅使用属性方式传递表的一些内容，
        /// 新增对象的主键写回到对象中
        /// </summary>
        /// <param name="tmp">参加到数据库的实体化对象</param>
        public static void Add(Stock_ExitInputDetail tmp)
        {
            // Works like AddNew (insert, key write-back, then Edit) but does not check or change
            // any instance's list. An entity not flagged IsNewData is ignored without any database
            // call.
            string StoreProceduceName = "Insert_Stock_ExitInputDetail";
            if (tmp.IsNewData)
            {
                DataSet mydataset;
                // There is no @ItemID parameter, because the procedure returns the new key. @Money
                // comes last and takes tmp.Money through the constructor, so it has no .Value line
                // below.
                SqlParameter[] parameters = {
                                                new SqlParameter("@ExitInputID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"ExitInputID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@MeterialID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"MeterialID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@MeterialBreedID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"MeterialBreedID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@FactoryID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"FactoryID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Num",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Num",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Price",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Price",DataRowVersion.Current,0),
                                           	 new SqlParameter("@Note",SqlDbType.VarChar,1000),
                                           	 new SqlParameter("@R_Code",SqlDbType.VarChar,200),
                                                new SqlParameter("@R_ProjectID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_ProjectID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_ProjectName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_IsTurnOverMeterial",SqlDbType.Int),
                                                new SqlParameter("@R_LogicDepotID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_LogicDepotID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_PhyDepotID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_PhyDepotID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_LogincDepotName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_PhyDepotName",SqlDbType.VarChar,200),
                                                new SqlParameter("@R_MeterialTypeID",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,0,"R_MeterialTypeID",DataRowVersion.Current,0),
                                           	 new SqlParameter("@R_MeterialTypeName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_MeterialTypeCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_Unit",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_BreedName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_FactoryName",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@R_FactoryCode",SqlDbType.VarChar,200),
                                           	 new SqlParameter("@ExitInputDate",SqlDbType.DateTime),
                                           	 new SqlParameter("@Money",SqlDbType.Decimal ,18,ParameterDirection.Input,true,18,4,"Money",DataRowVersion.Current,tmp.Money)

	                                     };
                // These positions follow this array, in which Note is 6 and ExitInputDate is 24.
                parameters[0].Value = tmp.ExitInputID;
                parameters[1].Value = tmp.MeterialID;
                parameters[2].Value = tmp.MeterialBreedID;
                parameters[3].Value = tmp.FactoryID;
                parameters[4].Value = tmp.Num;
                parameters[5].Value = tmp.Price;
                parameters[6].Value = tmp.Note;
                parameters[7].Value = tmp.R_Code;
                parameters[8].Value = tmp.R_ProjectID;
                parameters[9].Value = tmp.R_ProjectName;
                parameters[10].Value = tmp.R_MeterialName;
                parameters[11].Value = tmp.R_MeterialCode;
                parameters[12].Value = tmp.R_IsTurnOverMeterial;
                parameters[13].Value = tmp.R_LogicDepotID;
                parameters[14].Value = tmp.R_PhyDepotID;
                parameters[15].Value = tmp.R_LogincDepotName;
                parameters[16].Value = tmp.R_PhyDepotName;
                parameters[17].Value = tmp.R_MeterialTypeID;
                parameters[18].Value = tmp.R_MeterialTypeName;
                parameters[19].Value = tmp.R_MeterialTypeCode;
                parameters[20].Value = tmp.R_Unit;
                parameters[21].Value = tmp.R_BreedName;
                parameters[22].Value = tmp.R_FactoryName;
                parameters[23].Value = tmp.R_FactoryCode;
                parameters[24].Value = tmp.ExitInputDate;


                try
                {
                    // Only SqlException is wrapped, and its message names the procedure rather
                    // than the entity.
                    mydataset = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), StoreProceduceName, parameters);
                }
                catch (SqlException exc)
                {
                    //上面定义了异常处理函数，这里抛出捕获的异常到上层函数
                    throw new Exception("增加数据的时候发生错误：过程=Insert_Stock_ExitInputDetail", exc);
                }
                // The same write-back rules as in AddNew apply: with no table, Edit is skipped;
                // with a table but no rows, Edit runs with the unchanged ItemID.
                if (null != mydataset)
                {
                    if (mydataset.Tables.Count > 0)
                    {
                        // The first cell of the first row must parse as a decimal; a DBNull cell
                        // becomes an empty string and makes decimal.Parse throw.
                        if (mydataset.Tables[0].Rows.Count > 0)
                        { 
                            //新数据添加成功后，要将新的主关键字，也就是ItemID的值
                            //刷新到对象，否则对象只知道自己是新的，但是不知道在数据中新ID
                            tmp.ItemID = decimal.Parse(mydataset.Tables[0].Rows[0][0].ToString());
                        }

                        //刷新新增加的数据到数据库中
                        Edit(tmp);
                    }
                }
            }

        }


        #endregion
        #endregion
    }
}
