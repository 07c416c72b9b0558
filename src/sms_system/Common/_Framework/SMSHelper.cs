/*
 * Looks up a member user by ID and returns their MoveTel, falling back to Tel, or an empty string
 * when no member matches.
 */
using System;
using System.Linq;
using JALSALIA.Workflow;
using Newtonsoft.Json;
using Applications.MemberSystem.OrganizeManage;

namespace Applications.SMS
{
    public static class Helper
    {
        public static string GetTelByMemID(Guid id)
        {
            using (var context = new MemberOrganizeDataClassesDataContext())
            {
                var mem = context.App_Member_User.Where(u => u.ID == id).FirstOrDefault();
                var tel = string.Empty;
                if (mem != null)
                {
                    tel = mem.MoveTel.Trim();
                    // The fallback also applies when MoveTel holds only spaces, since trimming
                    // turns "  " into "" and Tel is used instead.
                    if (string.IsNullOrEmpty(tel))
                    {
                        tel = mem.Tel.Trim();
                    }
                }
                return tel;
            }
        }
    }
}
