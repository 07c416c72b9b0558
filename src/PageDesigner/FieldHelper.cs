/*
 * Supplies values that page-designer fields can show. Member values start from the session's memid
 * and are looked up in the shared member XML tree on every read, so they need a live session
 * holding that key. The main department comes from the member's main-post node: the first element
 * with that ID whose StationInPersonnelOrder is "1", falling back to the first element with that
 * ID when reading that attribute throws. The remaining properties format the current date and
 * time.
 */
using System.Xml.Linq;
using Newtonsoft.Json;
using System.Data;
using System.Web;
using PlatformManage;
using System;
using System.Linq;
using System.Web.SessionState;

namespace PlatfromApplications.PageDesigner
{
    public class FieldHelper
    {
        public static string CurrentMemberID
        {
            get
            {
                // Throws NullReferenceException when the session holds no memid.
                return HttpContext.Current.Session["memid"].ToString();
            }
        }
        /// <summary>
        /// 根据当前登陆用户的ID来获取其用户名
        /// </summary>
        public static string CurrentMemberName
        {
            get
            {
                var CurrectMember = JALSALIA.Extensions.Member.Members.DescendantsAndSelf().FirstOrDefault(it => it.Attribute("ID").Value == CurrentMemberID);
                if (CurrectMember != null)
                {
                    return CurrectMember.Attribute("Name").Value;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// 获取当前登录用户的部门树节点，优先取主岗位节点；节点缺少岗位顺序属性时取第一个匹配的节点
        /// </summary>
        /// <returns></returns>
        static XElement GetDeptNode()
        {
            XElement DeptNode;
            try
            {
                // The ID test runs first, so StationInPersonnelOrder is read only on this member's
                // nodes. If one of them reached before a match lacks it, the exception triggers
                // the fallback below. When all carry the attribute but none is "1", null is
                // returned and both department properties give empty strings.
                DeptNode = JALSALIA.Extensions.Member.Members.DescendantsAndSelf().FirstOrDefault(it => it.Attribute("ID").Value == CurrentMemberID&& it.Attribute("StationInPersonnelOrder").Value== "1");
            }
            catch
            {
                DeptNode = JALSALIA.Extensions.Member.Members.DescendantsAndSelf().FirstOrDefault(it => it.Attribute("ID").Value == CurrentMemberID);
            }
            return DeptNode;
        }
        /// <summary>
        ///  根据当前登陆用户的ID来获取其主部门ID
        /// </summary>
        public static string MemberMainDeptID
        {
            get
            {
                var currtDept = GetDeptNode();
                if (currtDept != null)
                {
                    // Ancestors runs nearest-first, so index 0 is the Dept directly enclosing the
                    // node. A node with no Dept ancestor throws IndexOutOfRangeException.
                    var deptID = currtDept.Ancestors("Dept").Select(it => it.Attribute("ID").Value).ToArray()[0];
                    if (!string.IsNullOrEmpty(deptID))
                    {
                        return deptID;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///  根据当前登陆用户的ID来获取其主部门名称
        /// </summary>
        public static string MemberMainDeptName
        {
            get
            {
                var currtDept = GetDeptNode();
                if (currtDept != null)
                {
                    var deptName = currtDept.Ancestors("Dept").Select(it => it.Attribute("Name").Value).ToArray()[0];
                    if (!string.IsNullOrEmpty(deptName))
                    {
                        return deptName;
                    }
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// This property's name hides the System.DateTime type inside the class, hence the fully
        /// qualified name in every getter.
        /// </summary>
        public static string DateTime
        {
            get
            {
                return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            }
        }

        public static string Date
        {
            get
            {
                return System.DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// LongDate, ShortDate and Time follow the current culture; the other properties use fixed
        /// patterns.
        /// </summary>
        public static string LongDate
        {
            get
            {
                return System.DateTime.Today.ToLongDateString();
            }
        }

        public static string ShortDate
        {
            get
            {
                return System.DateTime.Today.ToShortDateString();
            }
        }

        public static string Time
        {
            get
            {
                return System.DateTime.Now.ToShortTimeString();
            }
        }

        public static string Time24Hour
        {
            get
            {
                return System.DateTime.Now.ToString("HH:mm");
            }
        }
    }
}
