/*
 * Checks whether required base tables hold any rows by running a "select top 1" query, named after
 * a Tables value, on the application connection; IsReady needs both depot and supply tables.
 */
using System.Linq;
using Comm;

namespace JALSALIA.MeterialManage.Base
{
    public class BaseDataCheck
    {
        public BaseDataCheck()
        { }

        public static bool IsExistsData(Tables table)
        {
            string sql = "select top 1 * from " + table.ToString();
            return DBHelper.CheckDataExists(DBHelper.CreateDataConnection(Config.JALSALIAApplicationConnectString), sql);
        }

        public static bool IsReady()
        {
            return IsExistsData(Tables.Stock_LogicDepot)
                && IsExistsData(Tables.Stock_Supply);
        }
    }
}
