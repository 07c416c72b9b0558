/*
 * Builds insert, update and delete statements for the app_assets_parameter table as plain SQL text
 * and runs each one through Conn.ExecuteSql. String values pass through SqlText and are placed
 * between single quotes, while integer values are concatenated unquoted. Delete first asks
 * Parameter1 for an id list and removes every row in that list with one statement.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using JALSALIA.Common;


/// <summary>
///parameter 的摘要说明
/// </summary>
public class parameter
{
	public parameter()
	{
	}

    /// <summary>
    /// 转义SQL文本
    /// </summary>
    private static string SqlText(string value)
    {
        // Doubling each single quote keeps the value inside its SQL literal, so O'Neil becomes
        // O''Neil; null yields an empty literal ''.
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// 增加参数
    /// </summary>
    /// <returns></returns>
    public int  AddNew(string ParameterName, int ParameterType, string ParameterUnit, int VarcharLength, string EnumValue, long ParentId, int SelectFlag)
    {
        int result;
        string sql = "insert into app_assets_parameter(parametername,parametertype,parameterunit,varcharlength,enumeratevalues,parentid,selectflag) values('" + SqlText(ParameterName) + "'," + ParameterType + ",'" + SqlText(ParameterUnit) + "'," + VarcharLength + ",'" + SqlText(EnumValue) + "'," + ParentId+ ","+SelectFlag+")";
        try
        {
            result = Conn.ExecuteSql(sql);
        }
        catch (Exception)
        {
            // Any exception from running the insert becomes -1 instead of propagating, so callers
            // learn of a failure only from this result.
            result = -1;
        }
        return result;
    }//-----------------------------------------------

    /// <summary>
    /// 删除参数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int Delete(string id)
    {
        string result = new Parameter1().GetSubParameterId(id);
        string sql = "delete app_assets_parameter where id in(" + result + ")";
        // Unlike AddNew, failures here are not caught and reach the caller.
        return Conn.ExecuteSql(sql);
    }//-------------------------------------------------------

    /// <summary>
    /// 修改参数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int Modiyf(string ParameterName, int ParameterType, string ParameterUnit, int VarcharLength, string EnumValue, int SelectFlag,string id)
    {
        // The parentid column is not part of the update, so a parameter keeps the parent it was
        // given in AddNew; id is compared as a quoted string.
        string sql = "update app_assets_parameter set parametername='" + SqlText(ParameterName) + "',parametertype=" + ParameterType + ",parameterunit='" + SqlText(ParameterUnit) + "',varcharlength=" + VarcharLength + ",enumeratevalues='" + SqlText(EnumValue) + "',selectflag="+SelectFlag+" where id='" + SqlText(id) + "'";
        return Conn.ExecuteSql(sql);
    }//-------------------------------------------------------
}
