/*
 * Static helpers for the datasheet module: write text files, build tab indentation, read
 * foreign-key field lists from a table's XML configuration node, copy directory trees, issue a
 * per-session running number and read attributes without null checks at the call site. The two
 * foreign-key readers scan the same comma-separated TblMasterTbl list and differ only in which
 * parallel field list they return, so their results line up position by position.
 */
using System;
#region Web using libirary
using System.Xml;
using System.Xml.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data.SqlClient;
using System.Web;
#endregion

namespace DatasheetManage
{
    public static class BaseFuncLib
    {
        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="strContent">文件内容</param>
        public static void CreateFile(string strFileName, string strContent)
        {
            // Append is false, so an existing file is overwritten, and UTF8Encoding(true) writes a
            // byte order mark first; the text reaches disk when Close flushes the writer.
            StreamWriter objSWriter = new StreamWriter(strFileName, false, new System.Text.UTF8Encoding(true));
            objSWriter.Write(strContent);
            objSWriter.Close();
        }


        /// <summary>
        /// 生成Table
        /// </summary>
        /// <param name="tabs">加几个制表符</param>
        public static string CreateTabs(int tabs)
        {
            string ret = "";
            // Zero or a negative count returns an empty string; 3 gives three tab characters.
            for (int i = 0; i < tabs; i++)
                ret += "\t";
            return ret;
        }


        /// <summary>
        /// 获得master表为母表外键
        /// </summary>
        /// <param name="strMasterTable">母表名称</param>
        /// <param name="xml_table">表配置节点</param>
        public static string Get_Master_ForeignKeys( string strMasterTable, XmlNode xml_table)
        {
            string strForeignKeys = string.Empty;
            //获得作为关系表中存在母表
            string[] arrMasterTbl;
            string[] arrMasterFld;
            // Both attributes must exist on the node. Entry j of the field list pairs with entry j
            // of the table list, after empty entries are dropped from each list separately.
            arrMasterTbl = xml_table.Attributes["TblMasterTbl"].Value.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            arrMasterFld = xml_table.Attributes["TblMasterFld"].Value.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            for (int j = 0; j < arrMasterTbl.Length; j++)
            {
                // The match ignores case, and every matching field is joined with commas. For
                // example, tables "A,B,A" with fields "x,y,z" and master "a" give "x,z"; no match
                // gives an empty string.
                if (arrMasterTbl[j].ToLower().Equals(strMasterTable.ToLower()))
                {
                    if (string.IsNullOrEmpty(strForeignKeys)) strForeignKeys = arrMasterFld[j];
                    else strForeignKeys += "," + arrMasterFld[j];
                }
            }


            return strForeignKeys;
        }


        /// <summary>
        /// 获得master表为母表的明细表外键
        /// </summary>
        /// <param name="strMasterTable">母表名称</param>
        /// <param name="xml_table">表配置节点</param>
        public static string Get_Detail_ForeignKeys(string strMasterTable, XmlNode xml_table)
        {
            string strForeignKeys = string.Empty;
            //获得作为关系表中存在母表
            string[] arrMasterTbl;
            string[] arrDetailFld;
            arrMasterTbl = xml_table.Attributes["TblMasterTbl"].Value.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Pairs entries by position as Get_Master_ForeignKeys does, but the fields come from
            // TblDetailFld instead of TblMasterFld.
            arrDetailFld = xml_table.Attributes["TblDetailFld"].Value.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            for (int j = 0; j < arrMasterTbl.Length; j++)
            {
                if (arrMasterTbl[j].ToLower().Equals(strMasterTable.ToLower()))
                {
                    if (string.IsNullOrEmpty(strForeignKeys)) strForeignKeys = arrDetailFld[j];
                    else strForeignKeys += "," + arrDetailFld[j];
                }
            }
            return strForeignKeys;
        }

        /// <summary>
        /// 复制目录
        /// </summary>
        public static void CopyDirectory(DirectoryInfo srcDirectory, DirectoryInfo descDirectory)
        {
            //descDirectory中新建与srcDirectory相同名字的目录
            string newDirecoty = descDirectory.FullName + "/" + srcDirectory.Name;
            // The target is descDirectory plus the source's own name, so copying src into dest
            // yields dest/src; an existing target is kept and merged into.
            if (!System.IO.Directory.Exists(newDirecoty))
                System.IO.Directory.CreateDirectory(newDirecoty);

            //复制文件
            FileInfo file;
            foreach (FileInfo _file in srcDirectory.GetFiles())//复制文件
            {
                file = _file;
                // Overwrite is true, so same-named files already in the target are replaced.
                System.IO.File.Copy(file.FullName, newDirecoty + "/" + file.Name, true);
            }

            //递归复制目录
            DirectoryInfo newDirectory = new DirectoryInfo(newDirecoty);
            DirectoryInfo subDirectory;
            foreach (DirectoryInfo _subDirectory in srcDirectory.GetDirectories())//复制文件夹
            {
                subDirectory = _subDirectory;
                // Recursing with the new directory as the target rebuilds the whole subtree
                // beneath it.
                CopyDirectory(subDirectory, newDirectory);
            }
        }

        /// <summary>
        /// 获得临时流水号
        /// </summary>
        public static string GetTempNumber()
        {
            // The counter lives in the user's session. It resets to 0 when absent or above 10000
            // and is then incremented, so values run from 1 to 10001; after 10001 is returned, the
            // next call returns 1.
            if (HttpContext.Current.Session["DataSheetNumber"] == null || (int)HttpContext.Current.Session["DataSheetNumber"] > 10000) HttpContext.Current.Session["DataSheetNumber"] = 0;
            HttpContext.Current.Session["DataSheetNumber"] = (int)HttpContext.Current.Session["DataSheetNumber"] + 1;
            return HttpContext.Current.Session["DataSheetNumber"].ToString();
        }

        /// <summary>
        /// 获得属性值
        /// </summary>
        public static string GetAttributeValue(XmlNode node,string strName)
        {
            // Yields an empty string instead of null when either the node or the named attribute
            // is missing.
            if (node == null)
                return "";
            else
            {
                XmlAttribute att = node.Attributes[strName];
                if (att == null)
                    return "";
                else
                    return att.Value;
            }
        }
    }
}
