namespace DatasheetManage
{
    /// <summary>
    /// 数据库连接类型
    /// </summary>
    public enum DBConnType
    {
        None,
        OleDB,
        AdoDB
    }
}
