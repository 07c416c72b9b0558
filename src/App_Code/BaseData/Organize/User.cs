/*
 * Gets the logged-in person from the session and lists the personnel under the root department.
 */
using System.Web;

namespace BaseData.Organize
{
    public class User
    {
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static JALSALIA.Members.Personnel CurUser
        {
            get 
            {
                // Returns null when the session has no OnLineUser entry or holds another type
                // there.
                JALSALIA.OnLineUser user = HttpContext.Current.Session["OnLineUser"] as JALSALIA.OnLineUser;
                if (user != null)
                    return user.Personnel;
                return null;
            }
        }

        /// <summary>
        /// 获取（包括本级和下级）机构及部门下的人员
        /// </summary>
        public static JALSALIA.Members.Personnel[] GetUser()
        {
            return JALSALIA.Members.Instance.GetRootDept().GetAllChildPersonnels();
        }

    }
}
