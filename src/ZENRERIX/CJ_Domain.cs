/*
 * Holds a client domain's name and loads one by DomainID through the SelectOne_CJ_Domain stored
 * procedure. CJ_DomainOP.OpenOne wraps a SqlException in an Exception that names the key. It maps
 * the first row of the first result table into a CJ_Domain and returns null when there is no
 * DataSet, table or row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ZENRERIX
{
    /// <summary>
    /// 客户领域(客户复制其名称)
    /// </summary>
    public class CJ_Domain
    {
        /// <summary>
        /// Only the constructor sets this key, and no member reads it back, so the loaded object
        /// does not expose its DomainID.
        /// </summary>
        private decimal _DomainID;

        /// <summary>
        /// 读取已有数据
        /// </summary>
        public CJ_Domain(decimal DomainID)
        {
            _DomainID = DomainID;
        }

        /// <summary>
        /// 领域名称
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 客户领域的数据库操作
    /// </summary>
    public class CJ_DomainOP
    {
        /// <summary>
        /// 按主键打开一个数据
        /// </summary>
        /// <param name="KeyID">DomainID</param>
        /// <returns>客户领域对象,无数据时为null</returns>
        public static CJ_Domain OpenOne(decimal KeyID)
        {
            string strSql = "SelectOne_CJ_Domain";
            SqlParameter[] Parameters =
                {
                    new SqlParameter("@DomainID",SqlDbType.Decimal,18,ParameterDirection.Input,true,18,0,"DomainID",DataRowVersion.Current,0)
                };
            Parameters[0].Value = KeyID;
            DataSet ds;
            try
            {
                ds = Comm.DBHelper.ReadDataByStoredProcedure(Comm.Config.ConnectString, strSql, Parameters);
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                throw new Exception("打开一个数据时发生错误：DomainID:" + KeyID.ToString(), sqlex);
            }
            if (null != ds)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // The key is taken from the row's DomainID column after NullProcess, not
                        // from KeyID. A blank or non-numeric result makes decimal.Parse throw
                        // FormatException, which is not caught here.
                        CJ_Domain tmp = new CJ_Domain(decimal.Parse(Comm.Config.NullProcess("decimal", dr["DomainID"].ToString())));
                        tmp.Name = Comm.Config.NullProcess("string", dr["Name"].ToString());
                        return tmp;
                    }
                }
            }
            return null;
        }
    }
}
