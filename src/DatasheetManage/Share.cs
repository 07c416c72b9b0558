using System.Text;

namespace DatasheetManage
{
    /// <summary>
    /// 生成页面的公用片段. ScriptBuilder 写出的编辑页导入命名空间 DatasheetManage, 以 Share.strGetHeadbox 写标题栏
    /// (页面中 Share 先按导入的命名空间找到此类; 处理程序中的 Share.IO 仍是命名空间 Share 的 IO)
    /// </summary>
    public static class Share
    {
        /// <summary>
        /// 页面标题栏 (与 AppMaker 页面的标题栏 PublicFunction.GetHeadTitle 相同)
        /// </summary>
        public static string strGetHeadbox(string title)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table width='100%' height='30' cellspacing='0' cellpadding='0'>");
            sb.Append("<tr valign=center>");
            sb.Append("<td style=\"background-image: url(/AppMaker/Images/bg1.jpg);color: #3369C1;font-size: 12px\" align=left valign=center ID=\"strGetHeadbox\">&nbsp;");
            if (!string.IsNullOrEmpty(title.Trim()))
                sb.Append("【&nbsp;" + title + "】");
            sb.Append("</td>");
            sb.Append("</tr></table>");
            return sb.ToString();
        }
    }
}
