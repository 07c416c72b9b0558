/*
 * Converts between site-relative paths and disk paths under the application's base directory, and
 * builds the folder paths used for temp uploads, accessories and data. Each method first turns
 * backslashes into forward slashes through Slash before it compares or joins paths. Root is read
 * again from AppDomain.CurrentDomain.BaseDirectory on every access. The folder builders return
 * strings that end in "/", so passing one to GetAbsolutePath also creates that folder on disk.
 * Uploads sit under /Temp/date/id/. GetCleanAccessories copies such files into a record's own
 * folder, and GetDisplayHTML repoints links to match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Share
{
    /// <summary>
    /// 站点下的文件路径. 相对路径以 "/" 开头, 相对于站点根目录; 一律用正斜杠. 以 "/" 结尾的是文件夹, 取其绝对路径时按需建立
    /// </summary>
    public static class IO
    {
        /// <summary>
        /// 站点根目录 (站点的应用程序域以它为基目录), 以 "/" 结尾
        /// </summary>
        private static string Root
        {
            // Trimming and then appending "/" leaves exactly one trailing slash whether or not
            // BaseDirectory ends with a separator, so "C:\site\" becomes "C:/site/".
            get { return Slash(AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/') + "/"; }
        }

        private static string Slash(string path)
        {
            return path.Replace('\\', '/');
        }

        public static bool IsRelativePath(string path)
        {
            // This is a case-insensitive prefix test, so any path outside Root counts as relative,
            // including absolute paths elsewhere on the disk.
            return !Slash(path).StartsWith(Root, StringComparison.OrdinalIgnoreCase);
        }

        public static string GetAbsolutePath(string relativePath)
        {
            // Every leading "~" and "/" is stripped, so "~/Temp/a.png", "/Temp/a.png" and
            // "Temp/a.png" all give Root + "Temp/a.png".
            string path = Root + Slash(relativePath).TrimStart('~', '/');
            if (path.EndsWith("/"))
                Directory.CreateDirectory(path);
            return path;
        }

        public static string GetRelativePath(string absolutePath)
        {
            // The method only drops the first Root.Length characters, so the input must start with
            // Root: with Root "C:/site/", "C:\site\Temp\a.png" gives "/Temp/a.png". A path shorter
            // than Root throws ArgumentOutOfRangeException.
            return "/" + Slash(absolutePath).Substring(Root.Length);
        }

        public static string GetDisplayUrl(string relativePath)
        {
            return "/" + Slash(relativePath).TrimStart('~', '/');
        }

        /// <summary>
        /// 下载地址: 文件由站点直接送出
        /// </summary>
        public static string GetDownloadUrl(string relativePath)
        {
            return GetDisplayUrl(relativePath);
        }

        public static long GetSize(string relativePath)
        {
            FileInfo file = new FileInfo(GetAbsolutePath(relativePath));
            // A missing file reports 0, the same as an empty file.
            return file.Exists ? file.Length : 0;
        }

        /// <summary>
        /// 日期文件夹名 (临时文件夹按它每日清理)
        /// </summary>
        public static string GetDateFolder(DateTime date)
        {
            return date.ToString("yyyyMMdd");
        }

        /// <summary>
        /// 临时文件夹: /Temp/日期/id/
        /// </summary>
        public static string GetTempRelativePath(string id)
        {
            return "/Temp/" + GetDateFolder(DateTime.Now) + "/" + id + "/";
        }

        /// <summary>
        /// 新的临时文件夹: /Temp/日期/id/新标识/
        /// </summary>
        public static string GetNewTempRelativePath(string id)
        {
            // The "N" format gives 32 hex digits without hyphens, so each call names a fresh
            // subfolder under the day's id folder.
            return GetTempRelativePath(id + "/" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// 富文本的显示: 链到临时文件夹的图片和文件, 改链到文件夹 basePath 下的同名文件 (保存时复制到那里)
        /// </summary>
        public static string GetDisplayHTML(string basePath, string html)
        {
            // The lookbehind keeps src= or href= and any opening quote, and replaces only the
            // /Temp/... URL up to a quote, whitespace or ">". For example,
            // src="/Temp/20120901/5/x.png" with basePath "/Accessories/2012/9/5/" becomes
            // src="/Accessories/2012/9/5/x.png". No file is copied here.
            return Regex.Replace(html, "(?<=(src|href)\\s*=\\s*[\"']?)/Temp/[^\"'\\s>]*",
                m => GetDisplayUrl(basePath.TrimEnd('/') + "/" + Path.GetFileName(m.Value)), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 附件文件夹: /类别/年/月/id/ (如 /Accessories/2012/9/id/, /MailReceive/2012/9/id/)
        /// </summary>
        public static string GetAccessoryRelativePath(DateTime date, string kind, string id)
        {
            return "/" + kind + "/" + date.Year + "/" + date.Month + "/" + id + "/";
        }

        /// <summary>
        /// 整理附件 (多个以 "|" 分隔): 不在目标文件夹中的 (如上传到临时文件夹的) 复制到目标文件夹, 文件已不存在的去掉; 返回整理后的相对路径
        /// </summary>
        public static string GetCleanAccessories(string relativeTargetPath, string accessories)
        {
            // The target gets a leading "/" and exactly one trailing "/", so the StartsWith test
            // matches paths normalised by GetDisplayUrl.
            string target = GetDisplayUrl(relativeTargetPath).TrimEnd('/') + "/";
            List<string> clean = new List<string>();
            foreach (string accessory in (accessories ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string path = GetDisplayUrl(accessory);
                if (!File.Exists(GetAbsolutePath(path)))
                    continue;
                if (!path.StartsWith(target, StringComparison.OrdinalIgnoreCase))
                {
                    // GetAbsolutePath(target) ends in "/", so the target folder is created before
                    // the copy. Overwrite is on, so accessories from different folders with the
                    // same file name end up as one file, and every such entry points to the last
                    // copy.
                    File.Copy(GetAbsolutePath(path), GetAbsolutePath(target) + Path.GetFileName(path), true);
                    path = target + Path.GetFileName(path);
                }
                clean.Add(path);
            }
            return string.Join("|", clean.ToArray());
        }

        /// <summary>
        /// 数据文件夹: /database/name/
        /// </summary>
        public static string GetDatabaseRelativePath(string name)
        {
            return "/database/" + name + "/";
        }
    }
}
