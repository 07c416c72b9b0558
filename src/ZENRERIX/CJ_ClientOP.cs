/*
 * Reads and writes one client row through the SelectOne_CJ_Client and Update_CJ_Client stored
 * procedures, using Comm.DBHelper and the connection string from Comm.Config. OpenOne maps the
 * first row of the first result table to a CJ_Client. Edit calls the client's UpdateRedundanceData
 * and then sends every field back, keyed by ClientID. Both methods wrap a SqlException in an
 * Exception whose message carries the ClientID.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ZENRERIX
{
    /// <summary>
    /// 客户信息的数据库操作(OpenOne,Edit)
    /// </summary>
    public class CJ_ClientOP
    {
        #region 打开一个数据OpenOne(decimal KeyID)

        /// <summary>
        /// 按主键打开一个数据
        /// </summary>
        /// <param name="KeyID">ClientID</param>
        /// <returns>客户对象,无数据时为null</returns>
        public static CJ_Client OpenOne(decimal KeyID)
        {
            string strSql = "SelectOne_CJ_Client";
            // The key is sent as an input decimal with precision 18 and scale 0, mapped to the
            // ClientID source column.
            SqlParameter[] Parameters =
                {
                    new SqlParameter("@ClientID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0)
                };
            Parameters[0].Value = KeyID;
            DataSet ds;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                // Only SqlException is wrapped, with the original kept as InnerException; any
                // other exception from the helper passes through unchanged.
                throw new Exception("打开一个数据时发生错误：ClientID:" + KeyID.ToString(), sqlex);
            }
            // A null DataSet, a DataSet with no tables, or a first table with no rows all end in
            // null, so callers must test the result. Rows after the first are ignored.
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // Each column goes through ToString, which turns DBNull into an empty
                        // string, and then through Comm.Config.NullProcess with the target type
                        // name. decimal.Parse and int.Parse throw FormatException if the resulting
                        // text is not a number, and that exception is not caught here. The key
                        // comes from the row, not from KeyID.
                        CJ_Client tmp = new CJ_Client(decimal.Parse(Comm.Config.NullProcess("decimal", dr["ClientID"].ToString())));
                        tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
                        tmp.Address = Comm.Config.NullProcess("string", dr["Address"].ToString());
                        tmp.IsFix = int.Parse(Comm.Config.NullProcess("int", dr["IsFix"].ToString()));
                        tmp.DomainID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["DomainID"].ToString()));
                        tmp.Stars = Comm.Config.NullProcess("string", dr["Stars"].ToString());
                        tmp.PY = Comm.Config.NullProcess("string", dr["PY"].ToString());
                        tmp.SMID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["SMID"].ToString()));
                        tmp.R_DomainName = Comm.Config.NullProcess("string", dr["R_DomainName"].ToString());
                        tmp.R_SellMemberName = Comm.Config.NullProcess("string", dr["R_SellMemberName"].ToString());
                        tmp.CurLinkID = decimal.Parse(Comm.Config.NullProcess("decimal", dr["CurLinkID"].ToString()));
                        tmp.R_CurLinkName = Comm.Config.NullProcess("string", dr["R_CurLinkName"].ToString());
                        tmp.R_CurLinkInfo = Comm.Config.NullProcess("string", dr["R_CurLinkInfo"].ToString());
                        return tmp;
                    }
                }
            }
            return null;
        }

        #endregion

        #region 修改数据Edit(CJ_Client tmp)

        /// <summary>
        /// 修改数据(先更新冗余字段)
        /// </summary>
        /// <param name="tmp">客户对象</param>
        public static void Edit(CJ_Client tmp)
        {
            // This runs before the parameters are filled, so the R_ fields read below carry
            // whatever UpdateRedundanceData has set.
            tmp.UpdateRedundanceData();
            string strSql = "Update_CJ_Client";
            if (tmp != null)
            {
                // Values are assigned below by array position, so adding or reordering a parameter
                // means shifting every later index. The names must match Update_CJ_Client's
                // parameters, because SqlClient binds stored-procedure parameters by name.
                SqlParameter[] Parameters ={
                     new SqlParameter("@Name",SqlDbType.VarChar,200),
                     new SqlParameter("@Address",SqlDbType.VarChar,500),
                     new SqlParameter("@IsFix",SqlDbType.Int),
                     new SqlParameter("@DomainID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"DomainID",DataRowVersion.Current,0),
                     new SqlParameter("@Stars",SqlDbType.VarChar,50),
                     new SqlParameter("@PY",SqlDbType.VarChar,200),
                     new SqlParameter("@SMID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"SMID",DataRowVersion.Current,0),
                     new SqlParameter("@R_DomainName",SqlDbType.VarChar,200),
                     new SqlParameter("@R_SellMemberName",SqlDbType.VarChar,200),
                     new SqlParameter("@CurLinkID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"CurLinkID",DataRowVersion.Current,0),
                     new SqlParameter("@R_CurLinkName",SqlDbType.VarChar,200),
                     new SqlParameter("@R_CurLinkInfo",SqlDbType.VarChar,200),
                     new SqlParameter("@ClientID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"ClientID",DataRowVersion.Current,0) };
                // A null string property leaves that parameter's Value null, which SqlClient
                // treats as not supplied rather than as a database NULL.
                Parameters[0].Value = tmp.Name;
                Parameters[1].Value = tmp.Address;
                Parameters[2].Value = tmp.IsFix;
                Parameters[3].Value = tmp.DomainID;
                Parameters[4].Value = tmp.Stars;
                Parameters[5].Value = tmp.PY;
                Parameters[6].Value = tmp.SMID;
                Parameters[7].Value = tmp.R_DomainName;
                Parameters[8].Value = tmp.R_SellMemberName;
                Parameters[9].Value = tmp.CurLinkID;
                Parameters[10].Value = tmp.R_CurLinkName;
                Parameters[11].Value = tmp.R_CurLinkInfo;
                // ClientID alone is given in its string form, while DomainID, SMID and CurLinkID
                // are given as decimals.
                Parameters[12].Value = tmp.ClientID.ToString();
                try
                {
                    // The update goes through the same read helper, and its DataSet is discarded.
                    // Whether any row had this ClientID is not checked here.
                    Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
                }
                catch (System.Data.SqlClient.SqlException sqlex)
                {
                    throw new Exception("更新数据的时候发生错误：ClientID:" + tmp.ClientID.ToString(), sqlex);
                }
            }
        }

        #endregion
    }
}
