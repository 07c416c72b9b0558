/*
 * Computes due dates on a Monday-to-Friday calendar. A singleton factory hands out one shared
 * default calendar whatever member is passed.
 */
using System;
using JALSALIA.Common;

namespace JALSALIA.CalendarUtility
{
    /// <summary>
    /// 工作日历: 周一至周五工作. 引擎按承办人的日历算任务的办理期限
    /// </summary>
    public class Calendar
    {
        internal Calendar()
        {
        }

        /// <summary>
        /// Counts forward from the day after start, so start itself never counts. Friday plus 1
        /// gives Monday, and days of 0 or less return start unchanged.
        /// </summary>
        internal DateTime AddWorkdays(DateTime start, int days)
        {
            DateTime day = start;
            while (days > 0)
            {
                day = day.AddDays(1);
                if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
                    days--;
            }
            return day;
        }
    }

    public class CalendarFactory
    {
        private static readonly CalendarFactory _Factory = new CalendarFactory();
        private readonly Calendar _Default = new Calendar();

        private CalendarFactory()
        {
        }

        public static CalendarFactory Instance()
        {
            return _Factory;
        }

        /// <summary>
        /// 成员所用的日历 (都用单位的日历)
        /// </summary>
        public Calendar GetUserMapCalendar(SimpleMemberInfo User)
        {
            return _Default;
        }
    }
}
