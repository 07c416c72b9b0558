using System;
using System.Text;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Data;
using System.Data.OleDb;

using JALSALIA;
using JALSALIA.Members;
using Share;

namespace AppMaker {
    public class RuntimeFunction {
        #region 数据显示模式返回数据
       
        /// <summary>
        /// 根据数据类型获得展示值
        /// </summary>
        /// <param name="str">原始数据</param>
        /// <param name="displayModel">数据显示模式</param>
        /// <returns></returns>
        public static string GetDisplayString(string str,string displayModel) {
            string displayStr = str;
            // A mode that is not an integer returns the value untouched, and so does an integer
            // outside 1 to 13, since no case then changes displayStr.
            if (!PublicFunction.IsInt(displayModel)) {
                return str;
            }
            // Date modes parse with DateTime.Parse in the current culture and leave unparsable
            // text as is; for example "2010-10-18 9:05" becomes 2010年10月18日 in mode 2 and
            // 2010-10-18 09:05 in mode 5. Mode 6 uses the culture's "N" format, so 1234.5 becomes
            // 1,234.50 in an en-US culture, and mode 7 gives fixed two decimals, 1234.50.
            switch (int.Parse(displayModel)) {
                case 1: //人员显示姓名
                    displayStr=GetMemberNames(str);
                    break;
                case 2: //中文日期；2010年10月18日
                    displayStr = PublicFunction.IsDateTime(str) ? DateTime.Parse(str).ToString("yyyy年MM月dd日") : str;
                    break;
                case 3: //日期
                    displayStr = PublicFunction.IsDateTime(str) ? DateTime.Parse(str).ToString("yyyy-MM-dd") : str;
                    break;
                case 4: //中文日期+时间
                    displayStr = PublicFunction.IsDateTime(str) ? DateTime.Parse(str).ToString("yyyy年MM月dd日 HH时mm分") : str;
                    break;
                case 5: //日期+时间
                    displayStr = PublicFunction.IsDateTime(str) ? DateTime.Parse(str).ToString("yyyy-MM-dd HH:mm") : str;
                    break;
                case 6: //数字千分位显示
                    displayStr = PublicFunction.IsNumeric(str) ? decimal.Parse(str).ToString("N") : str;
                    break;
                case 7:
                    displayStr = PublicFunction.IsNumeric(str) ? decimal.Parse(str).ToString("0.00") : str;
                    break;
                //字典管理
                case 8:
                    // Modes 8 to 11 take comma-separated keys: 8 and 9 look dictionary items up by
                    // GUID, 10 and 11 by code, returning titles or values respectively.
                    displayStr = GetDictTitlesFromID(str);
                    break;
                case 9:
                    displayStr = GetDictValuesFromID(str);
                    break;
                case 10:
                    displayStr = GetDictTitlesFromCode(str);
                    break;
                case 11:
                    displayStr = GetDictValuesFromCode(str);
                    break;
                case 12:
                    // Modes 12 and 13 expect a '|'-separated attachment list and return HTML.
                    displayStr = GetFjLinkString(str);
                    break;
                case 13:
                    displayStr = GetFjImgString(str);
                    break;
            }
            return displayStr;
        }
        /// <summary>
        /// 返回人员姓名
        /// </summary>
        /// <param name="ids">人员Id：以逗号分隔</param>
        /// <returns></returns>
        public static string GetMemberNames(string ids) {
            // Ids that are not GUIDs or match no member are skipped; whether "; " follows a name
            // depends on its position in the split array, so "id1,id2" yields Name1; Name2.
            StringBuilder names=new StringBuilder();
            string[] idArr=ids.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < idArr.Length; i++) {
                if (!PublicFunction.IsGuid(idArr[i])) {
                    continue;
                }
                MemberCommon userInfo = JALSALIA.Members.Instance.GetMember(new Guid(idArr[i]));
                if (userInfo==null) {
                    continue;
                }
                if (i<idArr.Length-1) {
                    names.Append(userInfo.Name+"; ");
                }else{
                    names.Append(userInfo.Name);
                } 
            }
            return names.ToString();
        }
        /// <summary>
        /// 获取字典的标题内容
        /// </summary>
        /// <param name="ids">字典Id：以逗号分隔</param>
        /// <returns></returns>
        public static string GetDictTitlesFromID(string ids) {
            StringBuilder names=new StringBuilder();
            // Same pattern as GetMemberNames, with items fetched by GUID from the dictionary and
            // their Title joined.
            string[] idArr=ids.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < idArr.Length; i++) {
                if (!PublicFunction.IsGuid(idArr[i])) {
                    continue;
                }
                JALSALIA.Dictionary.Item Item = JALSALIA.Dictionary.Instance.GetItem(new Guid(idArr[i]));
                if (Item==null) {
                    continue;
                }
                if (i<idArr.Length-1) {
                    names.Append(Item.Title+"; ");
                }else{
                    names.Append(Item.Title);
                } 
            }
            return names.ToString();
        }
        /// <summary>
        /// 获取字典的值
        /// </summary>
        /// <param name="ids">字典Id：以逗号分隔</param>
        /// <returns></returns>
        public static string GetDictValuesFromID(string ids) {
            StringBuilder names=new StringBuilder();
            // Identical to GetDictTitlesFromID except that each item's Value is joined instead of
            // its Title.
            string[] idArr=ids.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < idArr.Length; i++) {
                if (!PublicFunction.IsGuid(idArr[i])) {
                    continue;
                }
                JALSALIA.Dictionary.Item Item = JALSALIA.Dictionary.Instance.GetItem(new Guid(idArr[i]));
                if (Item==null) {
                    continue;
                }
                if (i<idArr.Length-1) {
                    names.Append(Item.Value+"; ");
                }else{
                    names.Append(Item.Value);
                } 
            }
            return names.ToString();
        }
        /// <summary>
        /// 获取字典的内容
        /// </summary>
        /// <param name="ids">字典Code：以逗号分隔</param>
        /// <returns></returns>
        public static string GetDictTitlesFromCode(string codes) {
            StringBuilder names = new StringBuilder();
            // Keys here are dictionary codes, passed to GetItem as strings without a GUID check;
            // RemoveEmptyEntries already drops empty parts such as the middle of "a,,b".
            string[] codeArr = codes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < codeArr.Length; i++) {
                if (string.IsNullOrEmpty(codeArr[i])) {
                    continue;
                }
                JALSALIA.Dictionary.Item Item = JALSALIA.Dictionary.Instance.GetItem(codeArr[i]);
                if (Item == null) {
                    continue;
                }
                if (i < codeArr.Length - 1) {
                    names.Append(Item.Title + "; ");
                } else {
                    names.Append(Item.Title);
                }
            }
            return names.ToString();
        }
        /// <summary>
        /// 获取字典的值
        /// </summary>
        /// <param name="ids">字典Code：以逗号分隔</param>
        /// <returns></returns>
        public static string GetDictValuesFromCode(string codes) {
            StringBuilder names = new StringBuilder();
            // Code-based counterpart of GetDictValuesFromID, joining each found item's Value.
            string[] codeArr = codes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < codeArr.Length; i++) {
                if (string.IsNullOrEmpty(codeArr[i])) {
                    continue;
                }
                JALSALIA.Dictionary.Item Item = JALSALIA.Dictionary.Instance.GetItem(codeArr[i]);
                if (Item == null) {
                    continue;
                }
                if (i < codeArr.Length - 1) {
                    names.Append(Item.Value + "; ");
                } else {
                    names.Append(Item.Value);
                }
            }
            return names.ToString();
        }
        /// <summary>
        /// 获取附件的链接链接
        /// </summary>
        /// <param name="fjStr">附件路径：以|分隔</param>
        /// <returns></returns>
        public static string GetFjLinkString(string fjStr) {
            // Whitespace-only input gives an empty string.
            if (fjStr.Trim().Length == 0) {
                return string.Empty;
            }
            StringBuilder strTemp = new StringBuilder();
            // A trailing ':' is the end marker SaveAccessories writes after the last path, so it
            // is removed before splitting.
            if (fjStr.Substring(fjStr.Length - 1).Equals(":")) {
                fjStr = fjStr.Substring(0, fjStr.Length - 1);
            }
            string[] fjPath = fjStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            string fileSavePath = GetFilePath();
            for (int i = 0; i < fjPath.Length; i++) {
                // Each relative path is checked on disk by plain concatenation with the
                // FileSavePath setting; entries whose file is missing are left out.
                if (!File.Exists((fileSavePath + fjPath[i]))) {
                    continue;
                }
                // <br/> is added after every entry except the one in the last array position.
                string TagNotOutput = i < fjPath.Length - 1 ? "<br/>" : string.Empty;
                // The link text is only the part after the last '/', e.g. a.jpg for
                // /Accessories/x/a.jpg.
                string fileName = fjPath[i].Substring(fjPath[i].LastIndexOf('/') + 1);
                strTemp.Append("<a target='_blank' href=\"" + IO.GetDisplayUrl(fjPath[i]) + "\">" + fileName + "</a>" + TagNotOutput);
            }
            return strTemp.ToString();
        }
        /// <summary>
        /// 获取附件的图片路径
        /// </summary>
        /// <param name="fjStr">附件路径：以|分隔</param>
        /// <returns></returns>
        public static string GetFjImgString(string fjStr) {
            if (fjStr.Trim().Length == 0) {
                return string.Empty;
            }
            StringBuilder strTemp = new StringBuilder();
            if (fjStr.Substring(fjStr.Length - 1).Equals(":")) {
                fjStr = fjStr.Substring(0, fjStr.Length - 1);
            }
            string[] fjPath = fjStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            string fileSavePath = GetFilePath();
            for (int i = 0; i < fjPath.Length; i++) {
                // Same existence check and <br/> separation as GetFjLinkString, but each file is
                // rendered as an img tag instead of a link.
                if (!File.Exists((fileSavePath + fjPath[i]))) {
                    continue;
                }
                string TagNotOutput = i < fjPath.Length - 1 ? "<br/>" : string.Empty;
                strTemp.Append("<img src=\"" + IO.GetDisplayUrl(fjPath[i]) + "\" align=\"absmiddle\" />" + TagNotOutput);
            }
            return strTemp.ToString();
        }
        #endregion

        #region 获取附件保存路径
        /// <summary>
        /// 获取附件保存路径
        /// </summary>
        /// <returns></returns>
        public static string GetFilePath() {
            // Returns null when the FileSavePath key is absent; callers then concatenate it as an
            // empty string and check the bare relative path.
            return ConfigurationManager.AppSettings["FileSavePath"];
        }
        #endregion

        #region 获取中英文字符串
        /// <summary>
        /// 获取中英文字符串
        /// </summary>
        /// <param name="input">源字符串</param>
        /// <param name="length">截取长度</param>
        /// <param name="suffix">后缀</param>
        /// <returns></returns>
        public static string GetSubString(string input,int length,string suffix) {
            // Length is measured in GB2312 bytes, where each Chinese character takes two bytes,
            // both above 127, and ASCII takes one; input that already fits is returned without the
            // suffix.
            Encoding encoding=Encoding.GetEncoding("gb2312");
            byte[] arr=encoding.GetBytes(input);
            if (arr.Length<=length) {
                return input;
            }
            int tag = 0;
            int index = 0;
            foreach (byte item in arr) {
                if (index>=length) {
                    break;
                }
                // tag counts high bytes among the first length bytes; an odd count means the cut
                // falls inside a two-byte character.
                if (item>127) {
                    tag++;
                }
                index++;
            }
            if (tag % 2 != 0) {
                // The cut is then moved one byte forward to keep that character whole. Example:
                // "中文ab" is 6 bytes; with length 3 the first three bytes are all high, so index
                // becomes 4 and the result is 中文 plus the suffix.
                index = length + 1;
            }
            return encoding.GetString(arr,0,index)+suffix;
        }
        #endregion

        #region 保存附件路径 由"/temp/2012/9/2012918200951155000d9551a-f2a5-43f1-abef-5b7aaad5e6d9.jpg"转为"/Accessories/2012/9/5e29b2b6-59a8-454b-9129-40a991fcb122/2012918200951155000d9551a-f2a5-43f1-abef-5b7aaad5e6d9.jpg"
        /// <summary>
        /// 辅助保存附件
        /// </summary>
        /// <param name="accessories"></param>
        /// <returns></returns>
        public static string SaveAccessories(string accessories) {
            // Takes a '|'-separated list of relative paths, optionally ending in ':', and returns
            // the same form. Every existing /temp/ file is copied to a new location and its new
            // path substituted, while other existing paths are kept as given.
            if (string.IsNullOrEmpty(accessories)) {
                return string.Empty;
            }
            StringBuilder accessoriesStr = new StringBuilder(500);
            // Strips the same trailing ':' marker before splitting.
            if (accessories.Substring(accessories.Length - 1).Equals(":")) {
                accessories = accessories.Substring(0, accessories.Length - 1);
            }
            string[] accessoriesArr = accessories.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            string sysPath = PublicFunction.GetSysPath();
            for (int i = 0; i < accessoriesArr.Length; i++) {
                // The separator is picked by array position: '|' between entries and ':' after the
                // last one, the end marker the Fj display methods strip.
                string tagNotOutput= i < accessoriesArr.Length - 1 ? "|" : ":";
                // Backslashes are turned into '/' for the disk check; paths whose file does not
                // exist are dropped from the result.
                if (!File.Exists(sysPath + accessoriesArr[i].Replace('\\', '/'))) {
                    continue;
                }
                // The prefix test ignores case, so /TEMP/ also counts.
                if (accessoriesArr[i].Substring(0, 6).Equals("/temp/", StringComparison.CurrentCultureIgnoreCase)) {
                    // Resolving both paths with GetFullPath folds segments such as "..", so an
                    // entry like /temp/../x.jpg that lands outside the temp folder is dropped
                    // instead of copied.
                    if (!Path.GetFullPath(sysPath + accessoriesArr[i].Replace('\\', '/')).StartsWith(Path.GetFullPath(sysPath + "/temp/"), StringComparison.OrdinalIgnoreCase)) {
                        continue;
                    }
                    // newFilePath is joined directly with the file name for both the copy target
                    // and the returned entry, and a new GUID is passed for every file.
                    string newFilePath = IO.GetAccessoryRelativePath(DateTime.Now, "Accessories", Guid.NewGuid().ToString());
                    string newFileName = accessoriesArr[i].Substring(accessoriesArr[i].LastIndexOf('/') + 1);
                    MakerFunction.CheckPathExists(sysPath + newFilePath.Replace('\\', '/'));
                    // The temp file is copied, not moved, and an existing target is overwritten.
                    File.Copy(sysPath + accessoriesArr[i].Replace('\\', '/'), sysPath + newFilePath.Replace('\\', '/') + newFileName, true);
                    accessoriesStr.Append(newFilePath + newFileName + tagNotOutput);
                } else {
                    // Paths outside /temp/ are written back unchanged, including any backslashes.
                    accessoriesStr.Append(accessoriesArr[i] + tagNotOutput);
                }
            }
            return accessoriesStr.ToString();
        }
        #endregion

        #region 查询一个数据所有的下级数据id【以逗号分隔】 调用 影响效率
        /// <summary>
        /// 根据传入的id查找其下级所有的id【整型id】
        /// </summary>
        /// <param name="id">查找下级的id</param>
        /// <param name="tableName">数据库表名</param>
        /// <param name="primaryKey">主键id</param>
        /// <param name="parentID">父id</param>
        /// <param name="ids">查找到的id集合</param>
        /// <param name="conn">Oledb连接</param>
        /// <returns>以逗号分隔的数据id</returns>
        public static string GetAllChildIDInt(string id, string tableName, string primaryKey, string parentID, StringBuilder ids,OledbHelper conn) {
            // Walks the tree depth-first: this id is appended to the shared ids builder, then one
            // query per node fetches its direct children and recurses into each. Example: if 1 has
            // children 2 and 3 and 2 has child 4, ids becomes 1,2,4,3 when rows come back in that
            // order.
            id = id.Replace("'", "''");
            //1.添加本id
            if (ids.Length == 0) {
                // The first id is written without a comma only while the builder is empty, so the
                // outermost caller should pass a new, empty StringBuilder.
                ids.Append(id);
            } else {
                ids.Append("," + id);
            }
            //2.获取直接下级的id查找其下级的
            OleDbParameter[] para = { new OleDbParameter(parentID, id) };
            // OLE DB binds '?' placeholders by position, so the parameter name taken from parentID
            // does not affect binding; the table and column names are inserted into the text as
            // given.
            DataTable dt = conn.GetDataTable("select [" + primaryKey + "] as id from " + tableName + " where " + parentID + "=?", para);
            // A node without children ends this branch.
            if (dt.Rows.Count == 0) {
                return ids.ToString();
            }
            foreach (DataRow dr in dt.Rows) {
                // The recursive return value is ignored because every level writes into the same
                // builder; the outermost call returns the full list.
                GetAllChildIDInt(dr["id"].ToString(), tableName, primaryKey, parentID, ids, conn);
            }
            return ids.ToString();
        }
        /// <summary>
        /// 将以逗号分割的id分割为以逗号分割的字符串色彩添加单引号
        /// </summary>
        /// <param name="ids">以逗号分割的id</param>
        /// <returns>以逗号分割的字符串色彩添加单引号</returns>
        public static string GetAllChildIDString(string ids) {
            // Example: 1,2,3 becomes '1','2','3', ready for an IN list; an empty input gives ''.
            ids = "'" + ids.Replace(",", "','") + "'";
            return ids;
        }
        #endregion

        #region 分页
        /// <summary>
        /// 根据传来pagesize，检查cookie是否有效，得到pagesize
        /// </summary>
        /// <param name="pagesize"></param>
        public static int GetPageSize(string pageSize) {
            // 15 is the default page size, used when neither the argument nor the cookie holds an
            // integer.
            string pagesize = "15";
            // A valid argument wins and is saved into the pagesize cookie, updating the existing
            // cookie or adding a new one. No expiry is set, so the browser keeps it only as a
            // session cookie. A current HTTP request and response are required.
            if (PublicFunction.IsInt(pageSize)) {
                pagesize = pageSize;
                if (System.Web.HttpContext.Current.Request.Cookies["pagesize"] != null) {
                    System.Web.HttpCookie MyCookie = System.Web.HttpContext.Current.Request.Cookies["pagesize"];
                    MyCookie.Value = pageSize;
                    System.Web.HttpContext.Current.Response.SetCookie(MyCookie);
                } else {
                    System.Web.HttpContext.Current.Response.AppendCookie(new System.Web.HttpCookie("pagesize", pagesize.ToString()));
                }
            } else {
                // Otherwise the cookie value is used if it is an integer; a non-integer cookie is
                // reset to 15 and a missing one is created with 15. Example: GetPageSize("abc")
                // with cookie 30 returns 30.
                if (System.Web.HttpContext.Current.Request.Cookies["pagesize"] != null) {
                    if (PublicFunction.IsInt(System.Web.HttpContext.Current.Request.Cookies["pagesize"].Value)) {
                        pagesize = System.Web.HttpContext.Current.Request.Cookies["pagesize"].Value;
                    } else {
                        System.Web.HttpCookie MyCookie = System.Web.HttpContext.Current.Request.Cookies["pagesize"];
                        MyCookie.Value = pagesize;
                        System.Web.HttpContext.Current.Response.SetCookie(MyCookie);
                    }
                } else {
                    System.Web.HttpContext.Current.Response.AppendCookie(new System.Web.HttpCookie("pagesize", pagesize.ToString()));
                }
            }
            return int.Parse(pagesize);
        }
        #endregion
    }
}
