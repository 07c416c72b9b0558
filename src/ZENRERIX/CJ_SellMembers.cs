/*
 * Holds a salesperson's name and loads one by SMID through the SelectOne_CJ_SellMembers stored
 * procedure. CJ_SellMembersOP.OpenOne turns a SqlException into an Exception naming the SMID. It
 * copies the first row of the first table into a CJ_SellMembers, and answers null when no DataSet,
 * table or row comes back.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ZENRERIX
{
    /// <summary>
    /// 销售员(客户复制其姓名)
    /// </summary>
    public class CJ_SellMembers
    {
        /// <summary>
        /// The constructor is the only writer of this key, and nothing reads it back out of the
        /// object.
        /// </summary>
        private decimal _SMID;

        /// <summary>
        /// 读取已有数据
        /// </summary>
        public CJ_SellMembers(decimal SMID)
        {
            _SMID = SMID;
        }

        /// <summary>
        /// 销售员姓名
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 销售员的数据库操作
    /// </summary>
    public class CJ_SellMembersOP
    {
        /// <summary>
        /// 按主键打开一个数据
        /// </summary>
        /// <param name="KeyID">SMID</param>
        /// <returns>销售员对象,无数据时为null</returns>
        public static CJ_SellMembers OpenOne(decimal KeyID)
        {
            string strSql = "SelectOne_CJ_SellMembers";
            SqlParameter[] Parameters =
                {
                    new SqlParameter("@SMID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"SMID",DataRowVersion.Current,0)
                };
            Parameters[0].Value = KeyID;
            DataSet ds;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                throw new Exception("打开一个数据时发生错误：SMID:" + KeyID.ToString(), sqlex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // The key comes from the row's SMID column, not from KeyID. decimal.Parse
                        // raises FormatException, uncaught here, if NullProcess does not return a
                        // number.
                        CJ_SellMembers tmp = new CJ_SellMembers(decimal.Parse(Comm.Config.NullProcess("decimal", dr["SMID"].ToString())));
                        tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
                        return tmp;
                    }
                }
            }
            return null;
        }
    }
}
