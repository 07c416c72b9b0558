/*
 * Fills drop-down lists with the child entries of a named item from the shared Dictionary
 * singleton, and turns those entries into lists or values for other code. The instance BindDict
 * overloads keep each item's children in the page's ViewState under "Dict" plus the code, so later
 * postbacks of the same page reuse them. The static FillDict overloads fetch the children on every
 * call. Most binders use Title as both text and value; the four-argument FillDict copies the
 * children into DictInfo and binds Name as text and Code as value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Collections.Generic;
using JALSALIA.MeterialManage;
using System.Data.OleDb;
using System.Data.SqlClient;
namespace JALSALIA.MeterialManage
{
    public class DictList : System.Web.UI.Page
    {
        /// <summary>
        /// Carries one entry's title and code for data binding; being serializable lets instances
        /// go where serialization is needed.
        /// </summary>
        [Serializable]
        public class DictInfo
        {
            private string _Name;
            private int _ID;
            private string _Code;
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }

            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }

            public string Code
            {
                get { return _Code; }
                set { _Code = value; }
            }
        }


        #region 自定义方法
        public void BindDict(DropDownList DropDownListObject, string DictCode, string CurDictValue)
        {
            // A null DictCode throws here; an empty one leaves the list untouched, neither cleared
            // nor rebound.
            if (DictCode.Length > 0)
            {
                // The key depends only on the code, so two lists on one page bound to the same
                // code share one cached array. Once cached, changes to the dictionary are not seen
                // until the page's view state is gone.
                if (ViewState["Dict" + DictCode] == null)
                {
                    ViewState["Dict" + DictCode] = Dictionary.Instance.GetItem(DictCode).GetChilds();
                }

                DropDownListObject.DataSource = ViewState["Dict" + DictCode];
                DropDownListObject.DataTextField = "Title";
                // Text and value are both the title, so a list bound here posts back the title,
                // not the code, and CurDictValue must be a title.
                DropDownListObject.DataValueField = "Title";
                DropDownListObject.DataBind();
                // A value that matches no item is ignored, so the list keeps its default first
                // selection rather than throwing.
                if (CurDictValue.Length > 0)
                {
                    if (DropDownListObject.Items.FindByValue(CurDictValue) != null)
                    {
                        DropDownListObject.SelectedValue = CurDictValue;
                    }
                }
            }
        }

        private List<DictInfo> Dict = new List<DictInfo>();
        /// <summary>
        /// Returns the Value of the item named by Code, or an empty string for an empty code.
        /// </summary>
        public static string GetDictValue(string Code)
        {
            if (Code.Length > 0)
            {
                return Dictionary.Instance.GetItem(Code).Value;
            }
            else
                return "";
        }
        /// <summary>
        /// Gives one DictInfo per child in the dictionary's order; an empty code yields an empty
        /// list, not null.
        /// </summary>
        public static List<DictInfo> GetDictList(string Code)
        {
            List<DictInfo> dl = new List<DictInfo>();
            if (Code.Length > 0)
            {
                Dictionary.Item[] dis = Dictionary.Instance.GetItem(Code).GetChilds();
                foreach (Dictionary.Item di in dis)
                {
                    DictInfo d = new DictInfo();
                    // ID is not known from the dictionary entry, so every entry built here carries
                    // zero.
                    d.ID = 0;
                    d.Name = di.Title;
                    d.Code = di.Code;
                    dl.Add(d);
                }
            }
            return dl;
        }

        /// <summary>
        /// Binds and caches the same way as the three-argument BindDict, matching CurDictValue
        /// against titles.
        /// </summary>
        public void BindDict(DropDownList DropDownListObject, string DictCode, string CurDictValue, string curDictCode)
        {
            if (DictCode.Length > 0)
            {
                if (ViewState["Dict" + DictCode] == null)
                {
                    ViewState["Dict" + DictCode] = Dictionary.Instance.GetItem(DictCode).GetChilds();
                }

                DropDownListObject.DataSource = ViewState["Dict" + DictCode];
                DropDownListObject.DataTextField = "Title";
                DropDownListObject.DataValueField = "Title";
                DropDownListObject.DataBind();
                if (CurDictValue.Length > 0)
                {
                    if (DropDownListObject.Items.FindByValue(CurDictValue) != null)
                    {
                        DropDownListObject.SelectedValue = CurDictValue;
                    }
                }
            }
        }


        /// <summary>
        /// 绑定字典下拉列表框
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="dictName"></param>
        /// <param name="curDictValue"></param>
        public static void FillDict(DropDownList ddl, string dictName, string curDictValue)
        {
            // Unlike BindDict, nothing is cached, so each call reads the dictionary again.
            if (dictName.Length > 0)
            {
                Dictionary.Item[] dis = Dictionary.Instance.GetItem(dictName).GetChilds();
                ddl.DataSource = dis;

                ddl.DataTextField = "Title";
                ddl.DataValueField = "Title";
                ddl.DataBind();
                if (curDictValue.Length > 0)
                {
                    if (ddl.Items.FindByValue(curDictValue) != null)
                    {
                        ddl.SelectedValue = curDictValue;
                    }
                }
            }
        }

        /// <summary>
        /// Projects the children into DictInfo so the list can show titles while posting back
        /// codes.
        /// </summary>
        public static void FillDict(DropDownList ddl, string dictName, string curDictValue,string curDictCode)
        {
            if (dictName.Length > 0)
            {
                List<DictInfo> dl = new List<DictInfo>();
                Dictionary.Item[] dis = Dictionary.Instance.GetItem(dictName).GetChilds();
                foreach (Dictionary.Item di in dis)
                {
                    DictInfo d = new DictInfo();
                    d.ID = 0;
                    d.Name = di.Title;
                    d.Code = di.Code;
                    dl.Add(d);
                }
                ddl.DataSource = dl;

                ddl.DataTextField = "Name";
                ddl.DataValueField = "Code";
                ddl.DataBind();
                // The code wins when both are given: with items (Steel, S1) and (Iron, I1), a code
                // of I1 and a value of Steel select Iron. If the code is missing or unmatched, the
                // title is looked up by text and its code becomes the selected value.
                if (!string.IsNullOrEmpty(curDictCode) && ddl.Items.FindByValue(curDictCode) != null)
                {
                    ddl.SelectedValue = curDictCode;
                }
                else if (!string.IsNullOrEmpty(curDictValue) && ddl.Items.FindByText(curDictValue) != null)
                {
                    ddl.SelectedValue = ddl.Items.FindByText(curDictValue).Value;
                }
            }
        }
        #endregion
    }
}
