namespace DatasheetManage
{
    /// <summary>
    /// 生成页面的公用片段. ScriptBuilder 写出的编辑页导入命名空间 DatasheetManage, 以 Share.strGetHeadbox 写标题栏
    /// (页面中 Share 先按导入的命名空间找到此类; 处理程序中的 Share.IO 仍是命名空间 Share 的 IO)
    /// </summary>
    public static class Share
    {
        /// <summary>
        /// 页面标题栏: 即 AppMaker 页面的标题栏 PublicFunction.GetHeadTitle (其单元格的 ID 仍名 strGetHeadbox)
        /// </summary>
        public static string strGetHeadbox(string title)
        {
            return AppMaker.PublicFunction.GetHeadTitle(title);
        }
    }
}
