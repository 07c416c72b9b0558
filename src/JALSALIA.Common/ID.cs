using System;

namespace JALSALIA.Common
{
    /// <summary>
    /// 平台标识 (Guid)
    /// </summary>
    public static class ID
    {
        /// <summary>
        /// 保留键 (空标识)
        /// </summary>
        public static readonly Guid Empty = Guid.Empty;

        public static Guid NewID()
        {
            return Guid.NewGuid();
        }

        public static Guid GetIdByString(string id)
        {
            return new Guid(id);
        }

        /// <summary>
        /// 由祖先路径 (各级父标识首尾相连) 取直接父标识: 路径的最后一段
        /// </summary>
        public static Guid GetParentIdByParent(string parentPath)
        {
            return new Guid(parentPath.Substring(parentPath.Length - 36));
        }

        /// <summary>
        /// 整数主键的标识 (如流程实例): 前四个字节为整数, 其余为 0 (FrameworkUtility.ConvertMasterDataSetPrimaryKeyValue 由此取回主键)
        /// </summary>
        public static Guid ToGuid(this int value)
        {
            byte[] bytes = new byte[16];
            BitConverter.GetBytes(value).CopyTo(bytes, 0);
            return new Guid(bytes);
        }
    }
}
