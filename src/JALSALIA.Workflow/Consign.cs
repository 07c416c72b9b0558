/*
 * Reads member delegations from Basic_WfConsign. A Consign can only be built by Query, which fills
 * its properties once from a row. The singleton ConsignFactory offers two views for a member, the
 * delegations valid now and all of them. Both go through Query, so both are ordered by BeginTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.Common;

namespace JALSALIA.Workflow
{
    /// <summary>
    /// 委托: 成员在一段时间内把任务委托给另一成员 (表 Basic_WfConsign)
    /// </summary>
    public class Consign
    {
        internal Consign()
        {
        }

        public Guid Id { get; private set; }
        public SimpleMemberInfo Consignee { get; private set; }
        public DateTime BeginTime { get; private set; }
        public DateTime EndTime { get; private set; }

        internal static IEnumerable<Consign> Query(string where, params object[] args)
        {
            return Store.Query("select * from Basic_WfConsign where " + where + " order by BeginTime", args).Select(r => new Consign
            {
                Id = (Guid)r["Id"], Consignee = new SimpleMemberInfo((Guid)r["ConsigneeId"]), BeginTime = (DateTime)r["BeginTime"], EndTime = (DateTime)r["EndTime"]
            }).ToList();
        }
    }

    public class ConsignFactory
    {
        private static readonly ConsignFactory _Factory = new ConsignFactory();

        private ConsignFactory()
        {
        }

        public static ConsignFactory Instance()
        {
            return _Factory;
        }

        /// <summary>
        /// 成员现在有效的委托
        /// </summary>
        public IEnumerable<Consign> GetConsignsByUser(SimpleMemberInfo User)
        {
            // @p1 is used twice and both uses bind the same DateTime.Now. A delegation is current
            // when now lies between BeginTime and EndTime, inclusive at both ends.
            return Consign.Query("UserId=@p0 and BeginTime<=@p1 and EndTime>=@p1", User.Id, DateTime.Now);
        }

        /// <summary>
        /// 成员的全部委托
        /// </summary>
        public IEnumerable<Consign> GetAllConsignsByUser(SimpleMemberInfo User)
        {
            return Consign.Query("UserId=@p0", User.Id);
        }
    }
}
