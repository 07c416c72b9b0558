using System.Text;

namespace DatasheetManage
{
    /// <summary>
    /// 创建文件的内容: 生成文件存放的目录与生成记录 (生成方法见 NParser/NBuilder/ScriptBuilder.cs)
    /// </summary>
    public static partial class ScriptBuilder
    {
        /// <summary>
        /// 生成文件存放的目录 (物理路径)
        /// </summary>
        public static string ProjectPath;

        /// <summary>
        /// 生成记录: 每生成一个文件记一行
        /// </summary>
        public static StringBuilder OutBuilder = new StringBuilder();
    }
}
