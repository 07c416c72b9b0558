/*
 * Packs a single file, or every file under a folder, into an Open Packaging Conventions zip
 * through System.IO.Packaging, and unpacks such a package into a folder. Create uses IsPath to
 * decide between file and folder, and IsPath also treats a missing path with no extension as a
 * folder. For a folder, GetFilesPath lists the files recursively and each becomes a part named by
 * its path relative to the source folder. Extract walks the parts, and ExtractPart maps each part
 * URI back to a file under the target folder. All byte copying goes through CopyStream, and
 * relative paths are first passed through Share.IO.GetAbsolutePath.
 */
using System;
using System.IO;
using System.IO.Packaging;

namespace PlatformApplications.FlowDesigner
{
    /// <summary>
    /// 简单的压缩包打包与解包
    /// </summary>
    public class SimpleZipPackage
    {
        #region 私有变量
        /// <summary>
        /// Backing field for DocumentPath, which is read only by the parameterless Create.
        /// </summary>
        private string _DocumentPath;
        private string _PackagePath;
        #endregion
        #region 属性函数
        /// <summary>
        /// 待压缩物理路径
        /// </summary>
        public string DocumentPath
        {
            get { return _DocumentPath; }
            set { _DocumentPath = value; }
        }
        /// <summary>
        /// 目标压缩路径
        /// </summary>
        public string PackagePath
        {
            get { return _PackagePath; }
            set { _PackagePath = value; }
        }
        #endregion
        #region 构造函数
        public SimpleZipPackage()
        {
        }
        #endregion
        #region 公开函数

        /// <summary>
        /// Reads the DocumentPath and PackagePath properties, so both must be set first, and stores
        /// the parts uncompressed.
        /// </summary>
        public void Create()
        {
            Create(DocumentPath, PackagePath);
        }

        /// <summary>
        /// 压缩指定路径下的文件或文件夹
        /// </summary>
        public void Create(string DocumentPath, string PackagePath, System.IO.Packaging.CompressionOption option)
        {
            // Package.Open with FileMode.Create creates or overwrites the file but not its folder,
            // so the folder is made here first.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(PackagePath)))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(PackagePath));
            }
            // Opening the package creates the package file on disk before the source is
            // enumerated, which is why the folder branch below must skip it.
            Package package = Package.Open(PackagePath, FileMode.Create);
            if (this.IsFile(DocumentPath))
            {
                if (Share.IO.IsRelativePath(DocumentPath))
                {
                    DocumentPath = Share.IO.GetAbsolutePath(DocumentPath);
                }
                // In the single-file case the part is named by the file name alone, so
                // "C:\data\report.txt" becomes part "/report.txt", stored as text/plain.
                Uri partUriDocument = new Uri(Path.GetFileName(DocumentPath), UriKind.Relative);
                Uri uri = PackUriHelper.CreatePartUri(partUriDocument);
                PackagePart partDocument = package.CreatePart(uri, "text/plain", option);
                using (FileStream fileStream = new FileStream(DocumentPath, FileMode.Open, FileAccess.Read))
                {
                    CopyStream(fileStream, partDocument.GetStream());
                }
                package.Close();
            }
            else
            {
                string sRoot = GetRootName(DocumentPath);
                foreach (string sPath in GetFilesPath(DocumentPath))
                {
                    // Skips the package file itself when it lies inside the folder being packed,
                    // comparing full paths without regard to case.
                    if (sPath.ToLower() != Path.GetFullPath(PackagePath).ToLower())
                    {
                        // The part name is the file path with the source folder prefix removed and
                        // backslashes turned into slashes. For example, source "C:\data\docs\"
                        // trims to "C:\data\docs", so "C:\data\docs\a\b.txt" becomes "/a/b.txt".
                        string relPath = sPath.Replace((Share.IO.IsRelativePath(DocumentPath) ? Share.IO.GetAbsolutePath(DocumentPath) : DocumentPath).Trim('\\'), "").Replace("\\", "/");
                        Uri partUriDocumentNext = new Uri(relPath, UriKind.Relative);
                        Uri uriNext = PackUriHelper.CreatePartUri(partUriDocumentNext);
                        PackagePart partDocumentNext = package.CreatePart(uriNext, "application/octet-stream", option);
                        using (FileStream fileStream = new FileStream(sPath, FileMode.Open, FileAccess.Read))
                        {
                            CopyStream(fileStream, partDocumentNext.GetStream());
                        }
                    }
                }
                package.Close();
            }
        }
        /// <summary>
        /// 压缩指定路径下的文件或文件夹（不压缩）
        /// </summary>
        public void Create(string DocumentPath, string PackagePath)
        {
            Create(DocumentPath, PackagePath, CompressionOption.NotCompressed);
        }

        /// <summary>
        /// 解压缩文件或文件夹
        /// </summary>
        public void Extract(string PackagePath, string TargetPath)
        {
            // A relative target is resolved first because ExtractPart builds an absolute Uri from
            // this string.
            string targetDirectory = TargetPath;
            if (Share.IO.IsRelativePath(targetDirectory))
            {
                targetDirectory = Share.IO.GetAbsolutePath(TargetPath);
            }
            using (Package package = Package.Open(PackagePath, FileMode.Open))
            {
                foreach (PackagePart part in package.GetParts())
                {
                    this.ExtractPart(part, targetDirectory);
                }
            }
        }
        #endregion
        #region 私有函数
        /// <summary>
        /// 解压指定包
        /// </summary>
        /// <param name="packagePart"></param>
        /// <param name="targetDirectory"></param>
        private void ExtractPart(PackagePart packagePart, string targetDirectory)
        {
            // Turns a part URI such as "/a/b%20c.txt" into "a/b c.txt" so it can be appended to
            // the target folder.
            string partName = packagePart.Uri.ToString().TrimStart('/');
            partName = System.Uri.UnescapeDataString(partName).Replace("//", "");
            // The trailing slash makes the part name join as a child; without it the last folder
            // name and the part name would run together.
            if (!targetDirectory.EndsWith("/"))
            {
                targetDirectory = targetDirectory + "/";
            }
            Uri partTargetUri = new Uri(targetDirectory + partName);
            // For example, target "C:\out" and part "a/b.txt" resolve to "C:\out\a\b.txt", while
            // baseDirectory becomes "C:\out\".
            string partTargetPath = Path.GetFullPath(partTargetUri.LocalPath);
            string baseDirectory = Path.GetFullPath(targetDirectory);
            // A part whose resolved path leaves the target folder, for example through "..", fails
            // this prefix test and raises InvalidDataException; parts extracted before it stay on
            // disk.
            if (!partTargetPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Package part '" + packagePart.Uri + "' lies outside the target directory.");
            }
            // Creates any intermediate folders, and FileMode.Create then overwrites an existing
            // file of the same name.
            Directory.CreateDirectory(Path.GetDirectoryName(partTargetPath));
            using (FileStream fileStream = new FileStream(partTargetPath, FileMode.Create))
            {
                CopyStream(packagePart.GetStream(), fileStream);
            }
        }

        /// <summary>
        /// 拷贝文件流
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        private static void CopyStream(Stream source, Stream target)
        {
            // Copies in 4096-byte chunks until Read returns 0; neither stream is rewound, flushed
            // or closed here, so the callers own them.
            const int bufSize = 4096;
            byte[] buf = new byte[bufSize];
            int bytesRead = 0;
            while ((bytesRead = source.Read(buf, 0, bufSize)) > 0)
                target.Write(buf, 0, bytesRead);
        }
        /// <summary>
        /// 获取待压缩路径根目录名称
        /// </summary>
        private string GetRootName(string path)
        {
            string sRootPath = string.Empty;
            if (Share.IO.IsRelativePath(path))
            {
                // In the relative case trailing '/' is removed before the search, so "docs/sub/"
                // gives "sub"; the absolute case searches as given, so "C:\data\docs" gives
                // "docs".
                string trimPath = path.TrimEnd('/');
                sRootPath = trimPath.Substring(trimPath.LastIndexOfAny(new char[] { '/', '\\' }) + 1).Trim('/');
            }
            else
            {
                sRootPath = path.Substring(path.LastIndexOfAny(new char[] { '/', '\\' }) + 1).Trim('/');
            }
            return sRootPath;
        }

        /// <summary>
        /// 获取待压缩路径全部文件
        /// </summary>
        private string[] GetFilesPath(string path)
        {
            // Returns every file under an existing folder recursively, an empty array for a
            // folder-like path that does not exist, or the path itself when IsPath reports a file.
            string fullPath = path;
            if (Share.IO.IsRelativePath(fullPath))
            {
                fullPath = Share.IO.GetAbsolutePath(path);
            }
            if (this.IsPath(fullPath))
            {
                if (System.IO.Directory.Exists(fullPath))
                {
                    return System.IO.Directory.GetFiles(fullPath, "*", System.IO.SearchOption.AllDirectories);
                }
                else
                    return new string[0];
            }
            else
                return new string[] { fullPath };
        }
        /// <summary>
        /// 判断是否是路径(目录，或不存在且无扩展名)
        /// </summary>
        private bool IsPath(string path)
        {
            string fullPath = path;
            if (Share.IO.IsRelativePath(fullPath))
            {
                fullPath = Share.IO.GetAbsolutePath(path);
            }
            string extension = System.IO.Path.GetExtension(fullPath);
            // A path counts as a folder if a directory exists there, or if nothing exists there
            // and it has no extension; a missing "out" is a folder, a missing "out.zip" a file.
            return System.IO.Directory.Exists(fullPath) || (!System.IO.File.Exists(fullPath) && string.IsNullOrEmpty(extension));
        }

        /// <summary>
        /// 判断是否是文件
        /// </summary>
        private bool IsFile(string path)
        {
            // As the complement of IsPath, a missing path with an extension also counts as a file.
            return !this.IsPath(path);
        }
        #endregion



    }
}
