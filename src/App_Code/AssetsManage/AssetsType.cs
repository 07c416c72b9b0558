/*
 * Maintains rows of app_assets_type by building SQL text and running it through Conn.ExecuteSql,
 * with every string value escaped by SqlText and quoted. Delete collects ids through
 * AssetsType.GetSubTypeId, a class whose name differs from this one only in letter case, and
 * deletes all of those rows at once.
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
///assetsType 的摘要说明
/// </summary>
public class assetsType
{
	public assetsType()
	{
	}

    /// <summary>
    /// 转义SQL文本
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// 增加
    /// </summary>
    /// <returns></returns>
    public int AddNew(string TypeName, string SelectFlag, string ParentId)
    {
        // SelectFlag and ParentId arrive as strings and are written as quoted literals, unlike the
        // numeric columns in parameter.AddNew; exceptions are not caught here.
        string sql = "insert into app_assets_type(typename,selectflag,parentid) values('"+SqlText(TypeName)+"','"+SqlText(SelectFlag)+"','"+SqlText(ParentId)+"')";
        return Conn.ExecuteSql(sql);
    }//----------------------------------------------

    /// <summary>
    /// 删除
    /// </summary>
    /// <returns></returns>
    public int Delete(string id)
    {
        string sql = "delete app_assets_type where id in(" + new AssetsType().GetSubTypeId(id) + ")";
        return Conn.ExecuteSql(sql);
    }//----------------------------------------------

    /// <summary>
    /// 修改
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int Modify( string TypeName, string SelectFlag,string id)
    {
        // Only typename and selectflag change, so parentid stays as it was inserted.
        string sql = "update app_assets_type set typename='" + SqlText(TypeName) + "',selectflag='" + SqlText(SelectFlag) + "' where id='" + SqlText(id) + "'";
        return Conn.ExecuteSql(sql);
    }//--------------------------------------------------
}
