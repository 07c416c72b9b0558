/*
 * Holds the details of one mail attachment: display name, absolute and relative paths, display and
 * download URLs, size and a content ID. The path-taking constructors accept either a relative or
 * an absolute path and use Share.IO to derive the other form. They then build the URLs and size
 * from the relative path and the name from the absolute one. The two-argument constructor does the
 * same but replaces the random content ID with one the caller supplies.
 */
using System;

using System.IO;
using System.Web;

using JALSALIA;

namespace Applications.EMail
{
    /// <summary>
    /// 简单附件对象类
    /// </summary>
    public class SimpleAttachment
    {
        #region  定义属性.

        private string _Name = string.Empty;
        /// <summary>
        /// 附件显示名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _AbsolutePath = string.Empty;
        /// <summary>
        /// 附件绝对路径
        /// </summary>
        public string AbsolutePath
        {
            get { return _AbsolutePath; }
            set { _AbsolutePath = value; }
        }

        private string _RelativePath = string.Empty;
        /// <summary>
        /// 附件相对路径
        /// </summary>
        public string RelativePath
        {
            get { return _RelativePath; }
            set { _RelativePath = value; }
        }

        private string _DisplayUrl = string.Empty;
        /// <summary>
        /// 附件显示Url
        /// </summary>
        public string DisplayUrl
        {
            get { return _DisplayUrl; }
            set { _DisplayUrl = value; }
        }

        private string _DownloadUrl = string.Empty;
        /// <summary>
        /// 附件下载Url
        /// </summary>
        public string DownloadUrl
        {
            get { return _DownloadUrl; }
            set { _DownloadUrl = value; }
        }

        /// <summary>
        /// Each instance gets its own random GUID; with no setter, only the two-argument
        /// constructor can replace it.
        /// </summary>
        private Guid _ContentID = Guid.NewGuid();
        /// <summary>
        /// 内容编号
        /// </summary>
        public Guid ContentID
        {
            get { return _ContentID; }
        }

        private long _Size = 0;
        /// <summary>
        /// 附件大小
        /// </summary>
        public long Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
        #endregion


        #region 定义构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public SimpleAttachment()
        {
            //参数初始化在类头部定义
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="FilePath">附件路径</param>
        public SimpleAttachment(string FilePath)
        {
            //根据指定参数初始化私有变量
            if (Share.IO.IsRelativePath(FilePath))
            {
                // A relative input is kept as given and resolved to its absolute form.
                _RelativePath = FilePath;
                _AbsolutePath = Share.IO.GetAbsolutePath(FilePath);
            }
            else
            {
                // An absolute input is kept and mapped back to a relative path, so both paths are
                // set before the derived values below.
                _RelativePath = Share.IO.GetRelativePath(FilePath);
                _AbsolutePath = FilePath;
            }

            _DisplayUrl = Share.IO.GetDisplayUrl(_RelativePath);
            _DownloadUrl = Share.IO.GetDownloadUrl(_RelativePath);
            // Size and both URLs are looked up from the relative path chosen above.
            _Size = Share.IO.GetSize(_RelativePath);
            // The display name is the file name with its extension from the absolute path, so a
            // path ending in report.pdf gives report.pdf.
            _Name = Path.GetFileName(_AbsolutePath);
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="FilePath">附件路径</param>
        /// <param name="cid">依附的假名</param>
        public SimpleAttachment(string FilePath, Guid cid)
        {
            //根据指定参数初始化私有变量
            if (Share.IO.IsRelativePath(FilePath))
            {
                _RelativePath = FilePath;
                _AbsolutePath = Share.IO.GetAbsolutePath(FilePath);
            }
            else
            {
                _RelativePath = Share.IO.GetRelativePath(FilePath);
                _AbsolutePath = FilePath;
            }

            _DisplayUrl = Share.IO.GetDisplayUrl(_RelativePath);
            _DownloadUrl = Share.IO.GetDownloadUrl(_RelativePath);
            _Size = Share.IO.GetSize(_RelativePath);
            _Name = Path.GetFileName(_AbsolutePath);
            // Assigned last, this overrides the GUID generated at field initialisation and ties
            // the attachment to the given content ID.
            _ContentID = cid;
        }
        #endregion
    }
}
