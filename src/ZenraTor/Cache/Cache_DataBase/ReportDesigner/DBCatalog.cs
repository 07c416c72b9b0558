/*
 * Looks up a column's description in the database catalog through ADO, choosing a query from the
 * provider text found in the connection string, and maps a report data set item to its type,
 * connection text and SQL text. GetDatabaseType classifies the connection, then
 * GetDatabaseFieldDescribing runs an Oracle comment query, a SQL Server query chosen by the major
 * server version, or an ADOX catalog lookup for any other provider. A failure or a blank
 * description gives back the field name itself.
 */
using System;
using System.Linq;
using ADODB;
using ADOX;

namespace Applications.ReportDesigner
{
/// <summary>
/// 数据库目录浏览器
/// </summary>
public class DBCatalog
{
	public DBCatalog()
	{
		
	}

  /// <summary>
  /// 转义SQL字符串中的单引号
  /// </summary>
  private static string EscapeSql(string strValue)
  {
    // Doubling each single quote keeps the value inside the quoted literal of the built query; for
    // example a'b becomes a''b, and null becomes an empty string.
    return strValue==null?"":strValue.Replace("'","''");
  }

  /// <summary>
  /// 读取数据库字段描述
  /// </summary>
  /// <param name="objConn">ADO数据库连接</param>
  /// <param name="strTableName">表名称</param>
  /// <param name="strFieldName">字段名称</param>
  /// <returns>字段描述</returns>
  public static string GetDatabaseFieldDescribing(ADODB.Connection objConn,string strTableName,string strFieldName)
  {
    //不同类型数据库读取数据集的方式不同,获取数据库类型
    string strConnString=DBCatalog.GetDatabaseType(objConn); 

    // Starts as the field name so that every path that finds no description, the catch included,
    // falls back to it.
    string strResult=strFieldName;
    Recordset rs=null;
    try
    {         
        rs=new Recordset();

        switch(strConnString)
        {
          case "ORACLE":
            // upper() on both sides makes the table and column match case-insensitive against
            // Oracle's user_col_comments view, which covers the current user's tables.
            rs.Open("select comments from sys.user_col_comments"+
              " where upper(table_name)=upper('"+EscapeSql(strTableName)+"') and upper(column_name)=upper('"+EscapeSql(strFieldName)+"')",
              objConn,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockOptimistic,0);
            //设置描述信息
            if(!rs.EOF)
            {
              // A NULL comment keeps the field name as the result.
              if(rs.Fields[0].Value != null && rs.Fields[0].Value!=DBNull.Value)
                strResult=rs.Fields[0].Value.ToString();
            }
            rs.Close();
            break;
          case "SQLSERVER":
            rs.Open("select @@version as ver",objConn,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockOptimistic,0);
            if(!rs.EOF)
            {
              // Takes the major version from the @@version text: given 'X - 9.00.1399', the part
              // after ' - ' is '9.00.1399', and the piece before the first '.' is '9'.
              string strVersion=rs.Fields[0].Value.ToString().Trim();
              int intPos=0;
              intPos=strVersion.IndexOf(" - ");
              if(intPos>0)
              {
                intPos=intPos+3;
                strVersion=strVersion.Substring(intPos);
                intPos=strVersion.IndexOf(".");
                if(intPos>=1)
                {
                  strVersion=strVersion.Substring(0,intPos).Trim();
                   // The version recordset is closed here so the same Recordset object can open
                   // the description query below.
                   rs.Close();
                  // Major versions above 9 are clamped to 9 so newer servers use the sys catalog
                  // views; 10 becomes 9, while a non-numeric piece makes int.Parse throw into the
                  // catch.
                  switch(Math.Min(int.Parse(strVersion),9)) // 2005 以后的版本同用 sys 目录
                  {
                    case 8:
                      // sql server 2000
                      rs.Open("select p.value from sysobjects t, syscolumns c, sysproperties p"+
                              " Where p.id=t.id and p.smallid=c.colid and t.id=c.id and t.name='"+EscapeSql(strTableName)+
                              "' and c.name='"+EscapeSql(strFieldName)+"'",
                              objConn,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockOptimistic,0);
                      if(!rs.EOF)
                      {
                        if(rs.Fields[0].Value != null && rs.Fields[0].Value!=DBNull.Value)
                          strResult=rs.Fields[0].Value.ToString();
                      } 
                      break;
                    // Joins extended_properties to the column through major_id and minor_id, and
                    // only the first returned row is read.
                    case 9:
                      //sql server 2005
                      rs.Open("select p.value from sys.tables t, sys.columns c, sys.extended_properties p"+
                              " Where p.major_id=t.object_id and p.minor_id=c.column_id and t.object_id=c.object_id and t.name='"+EscapeSql(strTableName)+
                              "' and c.name='"+EscapeSql(strFieldName)+"'",
                              objConn,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockOptimistic,0);
                      if(!rs.EOF)
                      {
                        if(rs.Fields[0].Value != null && rs.Fields[0].Value!=DBNull.Value)
                          strResult=rs.Fields[0].Value.ToString();
                      }
                      break; 
                    default:
                      //其他
                      break;
                  }
                }
              }
            }
            rs.Close();
            break;
          // Any provider left unclassified goes to ADOX, which reads the column's DESCRIPTION
          // property by table and column name; a missing table, column or property throws into the
          // catch.
          default:
            //其他
            Catalog objCatalog=new Catalog();
            objCatalog.ActiveConnection=objConn;
            strResult=objCatalog.Tables[strTableName].Columns[strFieldName].Properties["DESCRIPTION"].Value.ToString();
            objCatalog = null; 
            break;
        };           
        rs=null;
    }
    catch
    {
      // Any exception ends up here, and strResult keeps whatever it held, usually the field name.
      rs=null;
    }
    // A blank or whitespace-only description also falls back to the field name.
    if(string.IsNullOrEmpty(strResult.Trim()))
      strResult=strFieldName;
    return strResult;
  }

  /// <summary>
  /// 返回数据库类型
  /// </summary>
  /// <param name="objConn">ADO数据库连接</param>
  /// <returns>数据库类型["SQLSERVER"]</returns>
  public static string GetDatabaseType(ADODB.Connection objConn)
  {
    string strSource=objConn.ConnectionString.ToLower();
    string strResult="";
    // Matching uses lower-cased substrings and tests sqloledb first, so a string containing both
    // words counts as SQLSERVER; anything else yields an empty string.
    if(strSource.IndexOf("sqloledb")>=0)
      strResult="SQLSERVER";
    else if(strSource.IndexOf("oracle")>=0)
      strResult="ORACLE";    
    return strResult;
  }

  /// <summary>
  /// 返回数据库类型
  /// </summary>
  /// <param name="strConnString">连接字符串</param>
  /// <returns>数据库类型["SQLSERVER"]</returns>
  public static string GetDatabaseType(string strConnString)
  {
    // Same rules as the overload above, applied to a raw connection string; a null string throws
    // at ToLower.
    string strSource=strConnString.ToLower();
    string strResult="";
    if(strSource.IndexOf("sqloledb")>=0)
      strResult="SQLSERVER";
    else if(strSource.IndexOf("oracle")>=0)
      strResult="ORACLE"; 
    return strResult;
  }

  public static int lngGetDataSetType(App_Report_DataSet ReportDatasetItem)
  {
    // A null item gives -1 in place of a type code.
    if(ReportDatasetItem==null)
      return -1;
    return ReportDatasetItem.type.Value;
  }

  public static string strGetDataSetConn(App_Report_DataSet ReportDatasetItem)
  {
    if(ReportDatasetItem==null)
      return "";
    // Null and empty connection text both come back as an empty string, so callers need to check
    // only one case.
    return string.IsNullOrEmpty(ReportDatasetItem.conn)?"":ReportDatasetItem.conn;
  }

  public static string strGetDataSetSql(App_Report_DataSet ReportDatasetItem)
  {
    if(ReportDatasetItem==null)
      return "";
    switch(ReportDatasetItem.type)
    {
      // Types 0 and 1 both return the stored SQL text, or an empty string when it is null or
      // empty.
      case 0:
        return string.IsNullOrEmpty(ReportDatasetItem.sql_str)?"":ReportDatasetItem.sql_str;
      case 1:
        return string.IsNullOrEmpty(ReportDatasetItem.sql_str)?"":ReportDatasetItem.sql_str;
      case 2:
        if(!string.IsNullOrEmpty(ReportDatasetItem.cus_prog) && !string.IsNullOrEmpty(ReportDatasetItem.return_variable))
        {
          return "";
        }
        return "";
      case 3:
         if(!string.IsNullOrEmpty(ReportDatasetItem.cus_prog) && !string.IsNullOrEmpty(ReportDatasetItem.return_variable))
        {
          return "";
        }
        return "";
      default:
        return "";
    }
  }
}
}
