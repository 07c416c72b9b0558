/*
 * Builds the member tree, starting at the root department, as nested XElements; every get rebuilds
 * it from JALSALIA.Members.Instance.
 */
using System.Linq;
using System.Xml.Linq;
using JALSALIA.Members;

namespace JALSALIA.Extensions
{
    /// <summary>
    /// 成员树 XML: 元素名为成员类型, 属性 ID, Name; 人员另有 StationInPersonnelOrder (岗位顺序, 1 为主岗)
    /// </summary>
    public static class Member
    {
        public static XElement Members
        {
            get { return ToXElement(JALSALIA.Members.Instance.GetRootDept()); }
        }

        private static XElement ToXElement(MemberCommon member)
        {
            XElement e = new XElement(member.Type.ToString(), new XAttribute("ID", member.ID), new XAttribute("Name", member.Name));
            if (member.Type == MemberType.Personnel)
                e.Add(new XAttribute("StationInPersonnelOrder", member.OrderID));
            // Recursing through Children nests each subtree under its parent element; a member
            // without children gets no child elements.
            e.Add(member.Children.Select(ToXElement));
            return e;
        }
    }
}
