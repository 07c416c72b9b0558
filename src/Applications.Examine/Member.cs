/*
 * Turns a participant choice into a list of personnel Guids, reading the organization directory
 * through Members.Instance. Member is the base class, and each subclass sets Name to a fixed label
 * and overrides one or both GetUsers overloads. The overrides walk departments, stations and
 * personnel in different ways. Results go into the protected users list made in the constructor,
 * and that same list object is returned. Repeated calls on one instance therefore add to whatever
 * earlier calls left there. Member4 reuses Member3 and Member1 by creating fresh instances of
 * each, so their lists start empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.Members;

namespace Applications.Examine
{
    public class Member
    {
        /// <summary>
        /// Shared result list for this instance. Subclasses add to it, mostly after a Contains
        /// check, and no shown code clears it, so it holds the union of all calls made on this
        /// instance.
        /// </summary>
        protected List<Guid> users;
        public Member()
        {
            users = new List<Guid>();
        }
        /// <summary>
        /// 成员名称
        /// </summary>
        public virtual string Name
        {
            // The base has no label; each subclass returns its own fixed text.
            get { return string.Empty; }
        }
        /// <summary>
        /// 获取所有成员
        /// </summary>
        /// <returns></returns>
        public virtual List<Guid> GetUsers()
        {
            // The base adds nothing, so a plain Member returns an empty list unless something else
            // filled it.
            return users;
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员集合</returns>
        public virtual List<Guid> GetUsers(Guid MemberId)
        {
            // MemberId is ignored here; only subclasses interpret it.
            return users;
        }
    }

    /// <summary>
    /// 组织机构成员
    /// </summary>
    public class Member0 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "组织机构成员"; }
        }
        /// <summary>
        /// Adds nothing itself; it returns whatever earlier GetUsers(Guid) calls on this instance
        /// collected.
        /// </summary>
        public override List<Guid> GetUsers()
        {
            return base.GetUsers();
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            // The branch depends on the entry's Type. Any type other than Dept, Station or
            // Personnel adds nothing and returns the list unchanged.
            MemberCommon member = Members.Instance.GetMember(MemberId);
            Personnel user;

            switch (member.Type)
            {
                case MemberType.Dept:
                    // A department contributes the people from GetAllChildPersonnels, whereas a
                    // station below uses GetPersonnels.
                    Personnel[] users = member.GetAllChildPersonnels();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!this.users.Contains(user.ID))
                        {
                            this.users.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Station:
                    users = member.GetPersonnels();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!this.users.Contains(user.ID))
                        {
                            this.users.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Personnel:
                    // A person's own ID is added directly, without the Contains check the other
                    // two branches use, so calling twice with the same person lists that ID twice.
                    this.users.Add(MemberId);
                    break;
            }
            return this.users;
        }
    }
    /// <summary>
    /// 所有人
    /// </summary>
    public class Member1 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "所有人"; }
        }
        public override List<Guid> GetUsers()
        {
            // Collects the people returned by GetAllChildPersonnels on the root department.
            // Calling again on the same instance adds no duplicates because of the Contains check.
            MemberCommon rootDept = Members.Instance.GetRootDept();
            Personnel user;
            Personnel[] users = rootDept.GetAllChildPersonnels();
            foreach (Personnel p in users)
            {
                user = p;

                if (!this.users.Contains(user.ID))
                {
                    this.users.Add(user.ID);
                }
            }
            return this.users;
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            // MemberId plays no part; the result is the same for any argument.
            return GetUsers();
        }
    }

    /// <summary>
    /// 除本人外所有人
    /// </summary>
    public class Member2 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "除本人外所有人"; }
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            // ids is a fresh local exclusion set for this call, built from the member the same way
            // Member0 builds its result. Unlike users, it does not carry over between calls.
            List<Guid> ids = new List<Guid>();
            MemberCommon member = Members.Instance.GetMember(MemberId);
            Personnel user;
            Personnel[] users;
            switch (member.Type)
            {
                case MemberType.Dept:
                    users = member.GetAllChildPersonnels();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!ids.Contains(user.ID))
                        {
                            ids.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Station:
                    users = member.GetPersonnels();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!ids.Contains(user.ID))
                        {
                            ids.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Personnel:
                    ids.Add(MemberId);
                    break;
            }
            // Every person under the root whose ID is not in ids is added. Example: MemberId is a
            // station holding A and B, and the root holds A, B and C, so only C is added.
            users = ((MemberCommon)Members.Instance.GetRootDept()).GetAllChildPersonnels();
            foreach (Personnel p in users)
            {
                user = p;
                bool isOk = true;
                // Linear scan over ids; isOk stays true only when no excluded ID matches this
                // person.
                foreach (Guid id in ids)
                {
                    if (id == user.ID)
                    {
                        isOk = false;
                        break;
                    }
                }
                if (isOk)
                {
                    if (!this.users.Contains(user.ID))
                    {
                        this.users.Add(user.ID);
                    }
                }
            }
            return this.users;
        }
    }
    /// <summary>
    /// 本部门所有人
    /// </summary>
    public class Member3 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "本部门所有人"; }
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            // Collects the people of the department that the member belongs to or is. A Dept uses
            // itself, a Station uses its first parent department, and a Personnel uses every
            // parent department.
            MemberCommon member = Members.Instance.GetMember(MemberId);
            Personnel user;
            Dept dept;
            switch (member.Type)
            {
                case MemberType.Dept:
                    Personnel[] users = ((MemberCommon)member).GetAllChildPersonnels();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!this.users.Contains(user.ID))
                        {
                            this.users.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Station:
                    // FirstOrDefault gives null when the station has no parent department, and the
                    // GetAllChildPersonnels call on the next line then throws
                    // NullReferenceException.
                    dept = ((MemberCommon)member).GetParentDepts().FirstOrDefault();
                    users = ((MemberCommon)dept).GetAllChildPersonnels();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!this.users.Contains(user.ID))
                        {
                            this.users.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Personnel:

                    // A person may belong to several departments; the people of each are merged,
                    // and the Contains checks keep the IDs unique.
                    Dept[] depts = ((MemberCommon)member).GetParentDepts();
                    foreach (Dept d in depts)
                    {
                        dept = d;
                        users = ((MemberCommon)dept).GetAllChildPersonnels();
                        foreach (Personnel p in users)
                        {
                            user = p;
                            if (!this.users.Contains(user.ID))
                            {
                                this.users.Add(user.ID);
                            }
                        }
                    }
                    break;
            }
            return this.users;
        }
    }
    /// <summary>
    /// 除本部门外所有人
    /// </summary>
    public class Member4 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "除本部门外所有人"; }
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            // Computes everyone except the member's department. Member3 gives the department's
            // people, Member1 gives everyone, and each ID from aids not found in ids is added.
            // Example: everyone is {A,B,C,D} and the department is {A,B}, so C and D are added.
            Member member = new Applications.Examine.Member3();
            List<Guid> ids = member.GetUsers(MemberId);
            member = new Applications.Examine.Member1();
            // Member1 ignores the argument, so aids is the whole organization regardless of
            // MemberId.
            List<Guid> aids = member.GetUsers(MemberId);
            foreach (Guid id in aids)
            {
                if (!ids.Contains(id))
                {
                    if (!this.users.Contains(id))
                    {
                        this.users.Add(id);
                    }
                }
            }
            return this.users;
        }
    }
    /// <summary>
    /// 本部门负责人
    /// </summary>
    public class Member5 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "本部门负责人"; }
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            MemberCommon member = Members.Instance.GetMember(MemberId);
            Personnel user;
            Dept dept;
            switch (member.Type)
            {
                case MemberType.Dept:
                    // Filters the department's stations to those whose GetOrder() is
                    // StationOrder.First, keeps only the first match via Take(1), and flattens
                    // that station's personnel. If no station matches, the array is empty and
                    // nothing is added.
                    Personnel[] users = member.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.First).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!this.users.Contains(user.ID))
                        {
                            this.users.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Station:
                    // For a station, the same head lookup runs on its first parent department. A
                    // null from FirstOrDefault makes dept.GetStations() throw.
                    dept = ((MemberCommon)member).GetParentDepts().FirstOrDefault();
                    users = dept.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.First).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!this.users.Contains(user.ID))
                        {
                            this.users.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Personnel:

                    // Each parent department of the person contributes the personnel of its own
                    // first StationOrder.First station.
                    Dept[] depts = ((MemberCommon)member).GetParentDepts();
                    foreach (Dept d in depts)
                    {
                        dept = d;
                        users = dept.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.First).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                        foreach (Personnel p in users)
                        {
                            user = p;
                            if (!this.users.Contains(user.ID))
                            {
                                this.users.Add(user.ID);
                            }
                        }
                    }
                    break;
            }
            return this.users;
        }
    }
    /// <summary>
    /// 其他部门负责人
    /// </summary>
    public class Member6 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "其他部门负责人"; }
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            List<Dept> depts;
            Dept dept;
            Dept department;
            MemberCommon member = Members.Instance.GetMember(MemberId);
            Personnel user;
            Dept[] depts2;
            switch (member.Type)
            {
                case MemberType.Dept:
                    // The candidate set is every department from GetAllChildDepts plus the root,
                    // which GetAllChildDepts' result does not carry here. Each department whose ID
                    // differs from MemberId contributes the people of its first StationOrder.First
                    // station.
                    Dept rootDept = Members.Instance.GetRootDept();
                    depts = new List<Dept>(((MemberCommon)rootDept).GetAllChildDepts());
                    depts.Add(rootDept);
                    Personnel[] personnelArray;
                    foreach (Dept d in depts)
                    {
                        dept = d;
                        if (((MemberCommon)dept).ID != MemberId)
                        {
                            personnelArray = dept.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.First).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                            foreach (Personnel p in personnelArray)
                            {
                                user = p;
                                if (!this.users.Contains(user.ID))
                                {
                                    this.users.Add(user.ID);
                                }
                            }
                        }
                    }
                    break;
                case MemberType.Station:
                    // For a station, only its first parent department is excluded. If there is
                    // none, department is null and the cast-and-ID comparison below throws
                    // NullReferenceException.
                    department = ((MemberCommon)member).GetParentDepts().FirstOrDefault();
                    rootDept = Members.Instance.GetRootDept();
                    depts = new List<Dept>(((MemberCommon)rootDept).GetAllChildDepts());
                    depts.Add(rootDept);
                    foreach (Dept d in depts)
                    {
                        dept = d;
                        if (((MemberCommon)dept).ID != ((MemberCommon)department).ID)
                        {
                            personnelArray = dept.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.First).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                            foreach (Personnel p in personnelArray)
                            {
                                user = p;
                                if (!this.users.Contains(user.ID))
                                {
                                    this.users.Add(user.ID);
                                }
                            }
                        }
                    }
                    break;
                case MemberType.Personnel:

                    rootDept = Members.Instance.GetRootDept();
                    depts = new List<Dept>(((MemberCommon)rootDept).GetAllChildDepts());
                    depts.Add(rootDept);
                    foreach (Dept d in depts)
                    {
                        dept = d;
                        bool isOk = true;
                        // For a person, every parent department is excluded. The parent list is
                        // fetched again for each department visited, and isOk becomes false on the
                        // first ID match.
                        depts2 = ((MemberCommon)member).GetParentDepts();
                        foreach (Dept d2 in depts2)
                        {
                            if (((MemberCommon)dept).ID == ((MemberCommon)d2).ID)
                            {
                                isOk = false;
                                break;
                            }
                        }
                        if (isOk)
                        {
                            personnelArray = dept.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.First).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                            foreach (Personnel p in personnelArray)
                            {
                                user = p;
                                if (!this.users.Contains(user.ID))
                                {
                                    this.users.Add(user.ID);
                                }
                            }
                        }
                    }
                    break;
            }
            // users here is the inherited field, so this returns the same list as this.users in
            // the sibling classes.
            return users;
        }
    }
    /// <summary>
    /// 本部门分管领导
    /// </summary>
    public class Member7 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "本部门分管领导"; }
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            // Same walk as Member5, but it selects the first station whose GetOrder() is
            // StationOrder.Second instead of StationOrder.First.
            MemberCommon member = Members.Instance.GetMember(MemberId);
            Personnel user;
            Dept dept;
            switch (member.Type)
            {
                case MemberType.Dept:
                    Personnel[] users = member.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.Second).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!this.users.Contains(user.ID))
                        {
                            this.users.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Station:
                    dept = ((MemberCommon)member).GetParentDepts().FirstOrDefault();
                    // A null first parent department makes dept.GetStations() throw, as in
                    // Member5.
                    users = dept.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.Second).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                    foreach (Personnel p in users)
                    {
                        user = p;
                        if (!this.users.Contains(user.ID))
                        {
                            this.users.Add(user.ID);
                        }
                    }
                    break;
                case MemberType.Personnel:

                    Dept[] depts = ((MemberCommon)member).GetParentDepts();
                    foreach (Dept d in depts)
                    {
                        dept = d;
                        // Each parent department contributes the people of its first
                        // StationOrder.Second station, deduplicated through Contains.
                        users = dept.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.Second).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                        foreach (Personnel p in users)
                        {
                            user = p;
                            if (!this.users.Contains(user.ID))
                            {
                                this.users.Add(user.ID);
                            }
                        }
                    }
                    break;
            }
            return this.users;
        }
    }
    /// <summary>
    /// 单位分管领导
    /// </summary>
    public class Member8 : Member
    {
        /// <summary>
        /// 成员名称
        /// </summary>
        public override string Name
        {
            get { return "单位分管领导"; }
        }
        public override List<Guid> GetUsers()
        {
            // Visits the departments returned by GetChildDepts on the root, not GetAllChildDepts,
            // and the root itself is not included. Each visited department contributes its first
            // StationOrder.Second station's people.
            Dept rootDept = Members.Instance.GetRootDept();
            Dept[] depts = ((MemberCommon)rootDept).GetChildDepts();
            Personnel user;
            foreach (Dept d in depts)
            {
                Dept dept = d;
                Personnel[] users = dept.GetStations().Where(p => p.GetOrder() == JALSALIA.Members.StationOrder.Second).Take(1).SelectMany(s => ((MemberCommon)s).GetPersonnels()).ToArray();
                foreach (Personnel p in users)
                {
                    user = p;
                    if (!this.users.Contains(user.ID))
                    {
                        this.users.Add(user.ID);
                    }
                }
            }
            return this.users;
        }

        /// <summary>
        /// 根据成员ID获取成员
        /// </summary>
        /// <param name="MemberId">成员ID</param>
        /// <returns>人员ID集合</returns>
        public override List<Guid> GetUsers(Guid MemberId)
        {
            // MemberId is ignored; the result depends only on the root's child departments.
            return GetUsers();
        }
    }
}
