/*
 * Static properties that return the signed-in member's ID, name and first department, plus the
 * current date and time as formatted strings. Member data starts from the MemID session value and
 * is looked up through the members directory on every read.
 */
using System;
using System.Linq;
using JALSALIA.Members;
using System.Net.Mail;
using System.Web;

namespace DatasheetManage
{
    public class Helper
    {
        /// <summary>
        /// 当前用户ID
        /// </summary>
        public static string CurrentMemID
        {
            get
            {
                // Throws when the session holds no MemID, so it needs a logged-in session.
                return HttpContext.Current.Session["MemID"].ToString();
            }
        }

        public static string CurrentMemName
        {
            get { return JALSALIA.Members.Instance.GetMember(new Guid(HttpContext.Current.Session["MemID"].ToString())).Name; }
        }

        /// <summary>
        /// 当前部门编号
        /// </summary>
        public static string CurrentDeptID
        {
            get
            {
                // Parses MemID as a Guid and takes the first parent department; a member with no
                // department makes FirstOrDefault return null and the ID access throws.
                return JALSALIA.Members.Instance.GetMember(new Guid(HttpContext.Current.Session["MemID"].ToString())).GetParentDepts().FirstOrDefault().ID.ToString();
            }
        }

        public static string CurrentDeptName
        {
            get { return JALSALIA.Members.Instance.GetMember(new Guid(HttpContext.Current.Session["MemID"].ToString())).GetParentDepts().FirstOrDefault().Name; }
        }

        /// <summary>
        /// 当前时间24小时格式
        /// </summary>
        public static string Time24Hour
        {
            get
            {
                // Each property reads DateTime.Now separately in server local time; HH gives a
                // 24-hour clock such as 14:05.
                return DateTime.Now.ToString("HH:mm");
            }
        }

        /// <summary>
        /// 当前日期
        /// </summary>
        public static string Date
        {
            get
            {
                return DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 当前日期与时间
        /// </summary>
        public static string DateAndTime
        {
            get
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            }
        }

        /// <summary>
        /// 当前年份
        /// </summary>
        public static string CurrentYear
        {
            get
            {
                return DateTime.Now.Year.ToString();
            }
        }

        /// <summary>
        /// 当前月份
        /// </summary>
        public static string CurrentMonth
        {
            get
            {
                // Month and year come from ToString without padding, so March gives "3", not "03".
                return DateTime.Now.Month.ToString();
            }
        }
    }
}
