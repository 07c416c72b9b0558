/*
 * Wraps a member Id and looks up the member's name lazily, once. An empty string is cached when
 * the member is not found.
 */
using System;

namespace JALSALIA.Common
{
    /// <summary>
    /// 成员的简要信息: 标识, 名称从组织机构读取
    /// </summary>
    public class SimpleMemberInfo
    {
        private string _OriginalName;

        public SimpleMemberInfo(Guid id)
        {
            Id = id;
        }

        public SimpleMemberInfo(string id)
            : this(new Guid(id))
        {
        }

        public Guid Id { get; private set; }

        /// <summary>
        /// 成员在组织机构中的名称
        /// </summary>
        public string OriginalName
        {
            get
            {
                // Checks for null rather than empty, so a cached empty name for a missing member
                // is not looked up again.
                if (_OriginalName == null)
                {
                    JALSALIA.Members.MemberCommon member = JALSALIA.Members.Instance.GetMember(Id);
                    _OriginalName = member == null ? string.Empty : member.Name;
                }
                return _OriginalName;
            }
        }
    }
}
