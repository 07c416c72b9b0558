/*
 * Reads and writes Stock_Input rows. Queries build SQL text and map each DataRow into a
 * Stock_Input through Read, while OpenOne, Edit and Add call stored procedures with typed
 * parameters made by the Dec, Int and Str helpers. Parameters gives the list shared by insert and
 * update, with Edit adding the key. The query methods share one instance list, and Add inserts and
 * then runs Edit on the returned key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 入库单 (Stock_Input) 的数据操作, 与 Stock_OutputOP / Stock_ExitInputOP 同一模式
    /// </summary>
    public class Stock_InputOP
    {
        /// <summary>
        /// Filled by Fill and returned as is, so each query on this instance clears and reuses this
        /// same list; a list from an earlier call changes when the next query runs.
        /// </summary>
        private List<Stock_Input> list = new List<Stock_Input>();

        /// <summary>
        /// Decimal parameter with precision 18 and the given scale, 0 for ids and 4 for money. The
        /// source column is the name without '@', and the constructor's value is replaced by the
        /// one given.
        /// </summary>
        private static SqlParameter Dec(string name, int scale, decimal value)
        {
            SqlParameter p = new SqlParameter(name, SqlDbType.Decimal, 18, ParameterDirection.Input, true, 18, (byte)scale, name.Substring(1), DataRowVersion.Current, 0);
            p.Value = value;
            return p;
        }

        private static SqlParameter Int(string name, int value)
        {
            SqlParameter p = new SqlParameter(name, SqlDbType.Int);
            p.Value = value;
            return p;
        }

        private static SqlParameter Str(string name, int size, string value)
        {
            // Varchar parameter sized to the column length given, such as 200 for names and 1000
            // for Note.
            SqlParameter p = new SqlParameter(name, SqlDbType.VarChar, size);
            p.Value = value;
            return p;
        }

        /// <summary>
        /// Insert_Stock_Input 的参数 (Update_Stock_Input 另加主键)
        /// </summary>
        private static List<SqlParameter> Parameters(Stock_Input tmp)
        {
            // InputDate is the only DateTime parameter, so it is built inline.
            SqlParameter date = new SqlParameter("@InputDate", SqlDbType.DateTime);
            date.Value = tmp.InputDate;
            // Names must match the parameters of Insert_Stock_Input and Update_Stock_Input; each
            // helper fixes the type and size per field.
            return new List<SqlParameter>
            {
                Str("@Code", 200, tmp.Code), Str("@OutCode", 200, tmp.OutCode), Dec("@ProviderID", 0, tmp.ProviderID), date,
                Dec("@InputMoney", 4, tmp.InputMoney), Int("@LogicDepotID", tmp.LogicDepotID), Int("@PhyDepotID", tmp.PhyDepotID),
                Int("@MemberID", tmp.MemberID), Int("@InputMode", tmp.InputMode), Int("@ProvideMode", tmp.ProvideMode),
                Str("@Note", 1000, tmp.Note), Int("@State", tmp.State), Dec("@OldInputID", 0, tmp.OldInputID),
                Str("@SendMember", 200, tmp.SendMember), Str("@CarCode", 200, tmp.CarCode), Int("@MeterialType", tmp.MeterialType),
                Str("@R_ProviderName", 200, tmp.R_ProviderName), Str("@R_ProviderCode", 200, tmp.R_ProviderCode),
                Str("@R_PhyDepotName", 200, tmp.R_PhyDepotName), Str("@R_LogicDepotName", 200, tmp.R_LogicDepotName),
                Str("@R_ManagerName", 200, tmp.R_ManagerName), Dec("@AccountID", 0, tmp.AccountID),
                Dec("@MasterManagerID", 0, tmp.MasterManagerID), Str("@MasterManagerName", 200, tmp.MasterManagerName),
                Dec("@MeterialTypeID", 0, tmp.MeterialTypeID), Str("@R_MeterialTypeName", 200, tmp.R_MeterialTypeName),
                Str("@R_MeterialTypeCode", 200, tmp.R_MeterialTypeCode)
            };
        }

        private static Stock_Input Read(DataRow row)
        {
            // Each column is turned into text, passed through NullProcess with a type name, then
            // parsed; Parse throws FormatException if that text does not fit the type.
            Stock_Input tmp = new Stock_Input(Decimal.Parse(Comm.Config.NullProcess("decimal", row["InputID"].ToString())));
            tmp.Code = Comm.Config.NullProcess("string", row["Code"].ToString());
            tmp.OutCode = Comm.Config.NullProcess("string", row["OutCode"].ToString());
            tmp.ProviderID = Decimal.Parse(Comm.Config.NullProcess("decimal", row["ProviderID"].ToString()));
            tmp.InputDate = DateTime.Parse(Comm.Config.NullProcess("DateTime", row["InputDate"].ToString()));
            tmp.InputMoney = Decimal.Parse(Comm.Config.NullProcess("decimal", row["InputMoney"].ToString()));
            tmp.LogicDepotID = int.Parse(Comm.Config.NullProcess("int", row["LogicDepotID"].ToString()));
            tmp.PhyDepotID = int.Parse(Comm.Config.NullProcess("int", row["PhyDepotID"].ToString()));
            tmp.MemberID = int.Parse(Comm.Config.NullProcess("int", row["MemberID"].ToString()));
            tmp.InputMode = int.Parse(Comm.Config.NullProcess("int", row["InputMode"].ToString()));
            tmp.ProvideMode = int.Parse(Comm.Config.NullProcess("int", row["ProvideMode"].ToString()));
            tmp.Note = Comm.Config.NullProcess("string", row["Note"].ToString());
            tmp.State = int.Parse(Comm.Config.NullProcess("int", row["State"].ToString()));
            tmp.OldInputID = Decimal.Parse(Comm.Config.NullProcess("decimal", row["OldInputID"].ToString()));
            tmp.SendMember = Comm.Config.NullProcess("string", row["SendMember"].ToString());
            tmp.CarCode = Comm.Config.NullProcess("string", row["CarCode"].ToString());
            tmp.MeterialType = int.Parse(Comm.Config.NullProcess("int", row["MeterialType"].ToString()));
            tmp.R_ProviderName = Comm.Config.NullProcess("string", row["R_ProviderName"].ToString());
            tmp.R_ProviderCode = Comm.Config.NullProcess("string", row["R_ProviderCode"].ToString());
            tmp.R_PhyDepotName = Comm.Config.NullProcess("string", row["R_PhyDepotName"].ToString());
            tmp.R_LogicDepotName = Comm.Config.NullProcess("string", row["R_LogicDepotName"].ToString());
            tmp.R_ManagerName = Comm.Config.NullProcess("string", row["R_ManagerName"].ToString());
            tmp.AccountID = Decimal.Parse(Comm.Config.NullProcess("decimal", row["AccountID"].ToString()));
            tmp.MasterManagerID = Decimal.Parse(Comm.Config.NullProcess("decimal", row["MasterManagerID"].ToString()));
            tmp.MasterManagerName = Comm.Config.NullProcess("string", row["MasterManagerName"].ToString());
            tmp.MeterialTypeID = Decimal.Parse(Comm.Config.NullProcess("decimal", row["MeterialTypeID"].ToString()));
            tmp.R_MeterialTypeName = Comm.Config.NullProcess("string", row["R_MeterialTypeName"].ToString());
            tmp.R_MeterialTypeCode = Comm.Config.NullProcess("string", row["R_MeterialTypeCode"].ToString());
            return tmp;
        }

        private List<Stock_Input> Fill(string strSQL)
        {
            // Reads on a new connection from the platform connection string; when no DataSet or
            // table comes back, the list is just emptied.
            DataSet ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSQL);
            list.Clear();
            if (null != ds && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(Read(row));
                }
            }
            return list;
        }

        public List<Stock_Input> GetData(String Where)
        {
            // Double quotes are removed before the filter is appended after "1=1 and"; a null,
            // blank or quotes-only filter reads the whole table.
            if (null != Where && Where.Replace("\"", "").Trim().Length > 0)
            {
                return Fill("select * from Stock_Input where 1=1 and " + Where.Replace("\"", "").Trim());
            }
            return Fill("select * from Stock_Input  ");
        }

        public List<Stock_Input> GetData(String Where, String OrderBy, int PageSize, int PageIndex, ref int TotalRecordCount)
        {
            // Defaults to InputID; the chosen text also drives ROW_NUMBER, so it decides which
            // rows fall on each page.
            String strSQL = " Order by InputID  ";
            if (null != OrderBy && OrderBy.Replace("\"", "").Trim().Length > 0)
            {
                strSQL = " Order by " + OrderBy.Replace("\"", "").Trim();
            }
            String WhereSQL = " 1=1 ";
            if (null != Where && Where.Replace("\"", "").Trim().Length > 0)
            {
                WhereSQL = "  1=1 and " + Where.Replace("\"", "").Trim();
            }
            // Counts rows under the same filter; TotalRecordCount keeps the caller's value if no
            // row comes back.
            DataSet ds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), "select count(*) from Stock_Input where " + WhereSQL);
            if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                TotalRecordCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
            }

            if (PageSize <= 0)
            {
                PageSize = 10;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            // A page past the end moves to the last page: total 23, size 10, index 5 gives 50 >
            // 23, then 23 % 10 = 3, so index 23 / 10 + 1 = 3 and rows 21 to 30 are asked for, of
            // which 21 to 23 exist.
            if (PageIndex * PageSize > TotalRecordCount)
            {
                PageIndex = TotalRecordCount % PageSize == 0 ? TotalRecordCount / PageSize : TotalRecordCount / PageSize + 1;
            }
            Decimal startIndex = (PageIndex - 1) * PageSize;
            // With no records the last page is 0, making startIndex -PageSize; clamping to 0 asks
            // for rows 1 to PageSize, which gives an empty list.
            if (startIndex < 0)
            {
                startIndex = 0;
            }
            // The bounds are added as text, e.g. "Between 20+1 and 20 + 10", and the outer order
            // by RowNumber keeps the page in the chosen order.
            return Fill("select * from (select *,(ROW_NUMBER() over (" + strSQL + ")) as RowNumber from Stock_Input where " + WhereSQL
                + " ) a where a.RowNumber Between " + startIndex + "+1 and " + startIndex + " + " + PageSize + " order by RowNumber ");
        }

        public static Stock_Input OpenOne(Decimal KeyID)
        {
            DataSet ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString),
                "SelectOne_Stock_Input", Dec("@InputID", 0, KeyID));
            // Only the first row is used; no row gives null.
            if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return Read(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        public static void Edit(Stock_Input tmp)
        {
            if (tmp != null)
            {
                // UpdateRedundanceData runs before the parameters are built; the key is then
                // appended as @InputID for Update_Stock_Input.
                tmp.UpdateRedundanceData();
                List<SqlParameter> ps = Parameters(tmp);
                ps.Add(Dec("@InputID", 0, tmp.InputID));
                Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), "Update_Stock_Input", ps.ToArray());
            }
        }

        public static void Add(Stock_Input tmp)
        {
            // Only bills flagged IsNewData are inserted; otherwise nothing is written.
            if (tmp.IsNewData)
            {
                DataSet ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), "Insert_Stock_Input", Parameters(tmp).ToArray());
                if (null != ds && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first cell of the insert's first result row is taken as the new
                        // InputID.
                        tmp.InputID = Decimal.Parse(ds.Tables[0].Rows[0][0].ToString());
                    }
                    // Runs whenever a table came back, even one with no rows, in which case
                    // Update_Stock_Input gets the InputID the bill already had.
                    Edit(tmp);
                }
            }
        }
    }
}
