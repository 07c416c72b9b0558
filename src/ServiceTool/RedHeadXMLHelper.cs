/*
 * Builds an XML document of Bookmark elements under a Root element; each one carries a name, three
 * 0/1 flags and text content, and ToString returns the serialized XML. GetNewXMLHelper fills one
 * from the first row of a query, making each column a bookmark. Columns named in the word or
 * accessory field lists are treated as file paths and resolved through Share.IO.GetAbsolutePath.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml.Linq;
using System.Linq;

namespace ServiceTool
{
    public class RedHeadXMLHelper
    {
        XElement _xmlContent;
        public RedHeadXMLHelper()
        {
            _xmlContent = new XElement("Root");
        }

        public override string ToString()
        {
            return _xmlContent.ToString();
        }

        /// <summary>
        /// Always appends, so the same name can appear twice. SetBookmark and DeleteBookmark act
        /// only on the first element with a given name.
        /// </summary>
        public void AddBookmark(string BookmarkName, string strContent, bool IsWord, bool IsAccessory, bool UseTemplateFileFormat)
        {
            _xmlContent.Add(new XElement("Bookmark"
                    ,new XAttribute("Name", BookmarkName)
                    , new XAttribute("IsWord", IsWord ? "1" : "0")
                    , new XAttribute("IsAccessory", IsAccessory ? "1" : "0")
                    , new XAttribute("UseTemplateFileFormat", UseTemplateFileFormat ? "1" : "0")
                    , strContent
                ));
        }

        public void SetBookmark(string BookmarkName, string strContent, bool IsWord, bool IsAccessory, bool UseTemplateFileFormat)
        {
            // The name match is exact and case-sensitive. GetNewXMLHelper adds uppercased names,
            // so lookups for its bookmarks must use uppercase.
            XElement x = _xmlContent.Elements("Bookmark").Where(p => p.Attribute("Name").Value.Equals(BookmarkName)).FirstOrDefault();
            if (x == null)
                AddBookmark(BookmarkName, strContent, IsWord, IsAccessory, UseTemplateFileFormat);
            else
            {
                // RemoveAll clears both attributes and content, and the element is rebuilt where
                // it stands, so document order is kept.
                x.RemoveAll();
                x.Add(new XAttribute("Name", BookmarkName)
                    , new XAttribute("IsWord", IsWord ? "1" : "0")
                    , new XAttribute("IsAccessory", IsAccessory ? "1" : "0")
                    , new XAttribute("UseTemplateFileFormat", UseTemplateFileFormat ? "1" : "0")
                    , strContent
                    );
            }
        }

        public void DeleteBookmark(string BookmarkName)
        {
            XElement x = _xmlContent.Elements("Bookmark").Where(p => p.Attribute("Name").Value.Equals(BookmarkName)).FirstOrDefault();
            if (x != null)
                x.Remove();
        }

        /// <summary>
        /// Reads only the first row; an empty result gives an empty Root. Each column name is
        /// uppercased and used as the bookmark name.
        /// </summary>
        public static RedHeadXMLHelper GetNewXMLHelper(string vConnString, string vSQLString, string strWordFields, string strAccessoryFields, bool UseTemplateFileFormat)
        {
            RedHeadXMLHelper _return = new RedHeadXMLHelper();

            // 打开数据库连接
            using (OleDbConnection oleDbConnection = new OleDbConnection(vConnString))
            {
                OleDbDataAdapter da = new OleDbDataAdapter(vSQLString, oleDbConnection);
                DataSet ds = new DataSet();
                da.Fill(ds, "Member");
                DataTable dt = ds.Tables["Member"];

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string ColumnName = dt.Columns[i].ColumnName.ToUpper();
                        // Wrapping the list and the name in ";" forces whole-name matches. The
                        // list "Photo;Sign" becomes ";PHOTO;SIGN;", which matches SIGN but not
                        // SIG. The word list is checked first, so it wins if a column appears in
                        // both lists.
                        if ((";" + strWordFields + ";").ToUpper().IndexOf(";" + ColumnName + ";") >= 0)
                        {
                            string strValue = "";
                            // A null or empty value stays empty and is not resolved as a path.
                            if (dt.Rows[0][i] != DBNull.Value && !dt.Rows[0][i].ToString().Equals(""))
                                strValue = Share.IO.GetAbsolutePath(dt.Rows[0][i].ToString());

                            _return.AddBookmark(ColumnName, strValue, true, false, UseTemplateFileFormat);
                        }
                        else if ((";" + strAccessoryFields + ";").ToUpper().IndexOf(";" + ColumnName + ";") >= 0)
                        {
                            string strValue = "";
                            if (dt.Rows[0][i] != DBNull.Value && !dt.Rows[0][i].ToString().Equals(""))
                                strValue = dt.Rows[0][i].ToString();
                            // Splits on '|', drops empty parts, resolves each path and rejoins
                            // with '|'. So "a.doc||b.doc" gives two resolved paths joined by a
                            // single '|'.
                            string[] strValues = strValue.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            string strResult = "";
                            foreach (string s in strValues)
                                strResult += Share.IO.GetAbsolutePath(s) + "|";
                            if (strResult.EndsWith("|"))
                                strResult = strResult.Substring(0, strResult.Length - 1);

                            _return.AddBookmark(ColumnName, strResult, false, true, false);
                        }
                        else
                            _return.AddBookmark(ColumnName, dt.Rows[0][i].ToString(), false, false, false);
                    }
                }
            }
            return _return;
        }
    }
}
