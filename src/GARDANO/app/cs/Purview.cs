/*
 * Adds, deletes and updates rows of app_assets_purview, each holding a user ID, a managed
 * department and a purview value. Each method builds SQL text from its arguments and returns
 * whatever Conn.ExecuteSql returns for it.
 */
using System;

/// <summary>
/// 资产管理权限
/// </summary>
public class Purview
{
	public Purview()
	{
	}
	/// <summary>
	/// SQL字符串转义
	/// </summary>
	private static string SqlText(string value)
	{
		// Doubles every single quote so the value fits inside the quoted literals below; a null
		// value stays null.
		return value == null ? null : value.Replace("'", "''");
	}
	/// <summary>
	/// 添加权限
	/// </summary>
	public int AddNew(string UserId, string Dept, string Purview)
	{
		string strSQL = "insert into app_assets_purview(userid,managedept,purview) values('" + SqlText(UserId) + "','" + SqlText(Dept) + "','" + SqlText(Purview) + "')";
		return Conn.ExecuteSql(strSQL);
	}
	/// <summary>
	/// 删除权限
	/// </summary>
	public int Delete(string id)
	{
		return Conn.ExecuteSql("delete app_assets_purview where id='" + SqlText(id) + "'");
	}
	/// <summary>
	/// 修改权限
	/// </summary>
	public int Modify(string Dept, string Purview, string Id)
	{
		string strSQL = "update app_assets_purview set managedept='" + SqlText(Dept) + "',purview='" + SqlText(Purview) + "' where id='" + SqlText(Id) + "'";
		return Conn.ExecuteSql(strSQL);
	}
}
