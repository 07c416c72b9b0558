/*
 * Represents a logged-in user by member ID. It looks up the matching Personnel on first access and
 * caches it for the object's lifetime.
 */
using System;

namespace JALSALIA
{
    /// <summary>
    /// 已登录的用户 (Session["OnLineUser"])
    /// </summary>
    public class OnLineUser
    {
        private JALSALIA.Members.Personnel _Personnel;

        public OnLineUser(Guid id)
        {
            ID = id;
        }

        public Guid ID { get; private set; }

        /// <summary>
        /// 用户在组织机构中的人员
        /// </summary>
        public JALSALIA.Members.Personnel Personnel
        {
            get
            {
                // If the ID's first row is not a Personnel, the cast gives null, which is not
                // cached, so every access queries again.
                if (_Personnel == null)
                    _Personnel = JALSALIA.Members.Instance.GetMember(ID) as JALSALIA.Members.Personnel;
                return _Personnel;
            }
        }
    }
}
