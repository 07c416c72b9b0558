/*
 * Models members of the organisation tree and navigates it. Each member holds the shared row list
 * from Instance.Read plus its own ParentID and OrderID. Parents, children, ancestors and
 * descendants are lazy LINQ queries over that list that match rows by ID, so a member with several
 * rows has several parents. The public methods filter these by subclass and collapse duplicate
 * IDs, keeping the first occurrence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALSALIA.Members
{
    /// <summary>
    /// 成员类型 (也是成员树 XML 的元素名)
    /// </summary>
    public enum MemberType
    {
        Instance,
        Department,
        Project,
        Dept,
        Station,
        Group,
        Personnel
    }

    /// <summary>
    /// 岗位在部门中的次序: 正职, 分管
    /// </summary>
    public enum StationOrder
    {
        First,
        Second
    }

    /// <summary>
    /// 组织机构成员 (表 Basic_Members 的一行: 成员在树中的一个位置; 兼岗的人员有多行)
    /// </summary>
    public class MemberCommon
    {
        internal List<MemberCommon> Tree;
        internal Guid? ParentID;
        internal int OrderID;

        public Guid ID { get; internal set; }
        public string Name { get; internal set; }
        public MemberType Type { get; internal set; }

        // 本成员的上级 (人员按岗位顺序, 主岗在前)
        internal IEnumerable<MemberCommon> Parents
        {
            get
            {
                // For a person with rows (parent S1, OrderID 1) and (parent S2, OrderID 2), this
                // yields S1 then S2. A parent ID with no row of its own is dropped by the null
                // filter.
                return Tree.Where(m => m.ID == ID && m.ParentID.HasValue).OrderBy(m => m.OrderID)
                    .Select(m => Tree.FirstOrDefault(p => p.ID == m.ParentID.Value)).Where(p => p != null);
            }
        }

        internal IEnumerable<MemberCommon> Children
        {
            // A member with two rows under the same parent appears twice here, which is why the
            // public methods apply Distinct.
            get { return Tree.Where(m => m.ParentID == ID).OrderBy(m => m.OrderID); }
        }

        private IEnumerable<MemberCommon> Descendants
        {
            // Depth-first, with each child listed before its own subtree.
            get { return Children.SelectMany(c => new[] { c }.Concat(c.Descendants)); }
        }

        private IEnumerable<MemberCommon> Ancestors
        {
            get { return Parents.SelectMany(p => new[] { p }.Concat(p.Ancestors)); }
        }

        // 沿各条上级路径找到的最近部门
        private IEnumerable<Dept> NearestDepts
        {
            // Each path stops at its first Dept. A station under Dept A, which is under Dept B,
            // yields only A; a person in stations of two departments yields both.
            get { return Parents.SelectMany(p => p is Dept ? new[] { (Dept)p } : p.NearestDepts); }
        }

        private static T[] Distinct<T>(IEnumerable<T> members) where T : MemberCommon
        {
            // Keeps the first member for each ID in sequence order and materialises the lazy
            // query.
            return members.GroupBy(m => m.ID).Select(g => g.First()).ToArray();
        }

        public Dept[] GetParentDepts()
        {
            return Distinct(NearestDepts);
        }

        public IEnumerable<Dept> GetAllParentDepts()
        {
            return Distinct(Ancestors.OfType<Dept>());
        }

        public Dept[] GetChildDepts()
        {
            return Children.OfType<Dept>().ToArray();
        }

        public IEnumerable<Dept> GetAllChildDepts()
        {
            return Distinct(Descendants.OfType<Dept>());
        }

        public Personnel[] GetPersonnels()
        {
            // Direct children only; GetAllChildPersonnels covers the whole subtree.
            return Distinct(Children.OfType<Personnel>());
        }

        public Personnel[] GetAllChildPersonnels()
        {
            return Distinct(Descendants.OfType<Personnel>());
        }

        /// <summary>
        /// 岗位: 岗位本身; 人员所在的岗位 (主岗在前); 部门或群组下的岗位
        /// </summary>
        public Station[] GetStations()
        {
            if (this is Station)
                return new[] { (Station)this };
            // A person's stations are their parents in post order, with the main post first; other
            // members return their direct child stations.
            return (Type == MemberType.Personnel ? Parents : Children).OfType<Station>().ToArray();
        }
    }

    public class Dept : MemberCommon
    {
    }

    public class Personnel : MemberCommon
    {
    }

    public class Station : MemberCommon
    {
        /// <summary>
        /// 岗位在部门中的次序 (OrderID 1 为正职, 2 为分管)
        /// </summary>
        public StationOrder GetOrder()
        {
            // OrderID 1 gives First (0) and OrderID 2 gives Second (1).
            return (StationOrder)(OrderID - 1);
        }
    }
}
