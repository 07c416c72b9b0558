/*
 * Loads the organisation tree from Basic_Members and answers lookups against it. Every lookup
 * reads the whole table again and filters in memory. Each row becomes a Dept, Station, Personnel
 * or plain MemberCommon according to its Type text. All members from one read share the list they
 * were read into, so navigation works within that snapshot. The nested Members.Instance subclass
 * lets the same static methods be called as Members.Instance.GetMember.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace JALSALIA.Members
{
    /// <summary>
    /// 组织机构 (表 Basic_Members): 部门, 岗位, 群组, 人员
    /// </summary>
    public class Instance
    {
        protected Instance()
        {
        }

        public static MemberCommon GetMember(Guid id)
        {
            // One ID can appear in several rows, such as a person holding several posts; ordering
            // by OrderID picks the lowest-ordered row. Returns null when the ID is absent.
            return Read().Where(m => m.ID == id).OrderBy(m => m.OrderID).FirstOrDefault();
        }

        /// <summary>
        /// 根部门 (单位)
        /// </summary>
        public static Dept GetRootDept()
        {
            return Read().OfType<Dept>().Where(m => !m.ParentID.HasValue).OrderBy(m => m.OrderID).FirstOrDefault();
        }

        /// <summary>
        /// 读出整棵成员树
        /// </summary>
        internal static List<MemberCommon> Read()
        {
            List<MemberCommon> tree = new List<MemberCommon>();
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            {
                SqlCommand cmd = new SqlCommand("select ID,ParentID,Type,Name,OrderID from Basic_Members", con);
                con.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Type text that names no MemberType makes Enum.Parse throw, which ends
                        // the whole read.
                        MemberType type = (MemberType)Enum.Parse(typeof(MemberType), r.GetString(2));
                        // Other types, such as Group or Department, become plain MemberCommon, so
                        // OfType<Dept>, OfType<Station> and OfType<Personnel> skip them.
                        MemberCommon m = type == MemberType.Dept ? new Dept() : type == MemberType.Station ? new Station()
                            : type == MemberType.Personnel ? (MemberCommon)new Personnel() : new MemberCommon();
                        // Shares the list being filled, so once Read returns, every member can see
                        // all rows.
                        m.Tree = tree;
                        m.ID = r.GetGuid(0);
                        m.ParentID = r.IsDBNull(1) ? (Guid?)null : r.GetGuid(1);
                        m.Type = type;
                        m.Name = r.GetString(3);
                        m.OrderID = r.GetInt32(4);
                        tree.Add(m);
                    }
                }
            }
            return tree;
        }
    }

    /// <summary>
    /// 考核成员规则的写法: Members.Instance.GetMember(...)
    /// </summary>
    public static class Members
    {
        public class Instance : JALSALIA.Members.Instance
        {
        }
    }
}
