/*
 * Calendar helpers for working-day decisions. They test whether a weekday code is in a
 * comma-separated list, check a date against "day" elements typed workday or holiday in an
 * adjustment XML, and map weekdays to a Monday-first index. The workday check compares the full
 * DateTime. The holiday check compares only month and day, so holiday entries repeat every year. A
 * null XML element makes both checks return false.
 */
using System.Xml.Linq;
using Newtonsoft.Json;
using System.Web;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlatformManage
{
    public static class CalendarUtility
    {

        //判断是否节假日
        public static bool IsHoliDay(string HoliDay, string week)
        {
            // Wrapping both strings in commas matches whole items only. "1,3,5" with week "3"
            // searches ",1,3,5," for ",3," and is true, while week "13" is false.
            return ("," + HoliDay + ",").IndexOf("," + week + ",") != -1;
        }
        /// <summary>
        ///     判断日期是否是国务院规定的工作日，通过查询本地假日调整配置文件得出结果，
        ///     如果在文件中没有搜索到相关记录，说明这一天不是工作日
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsTempWorkDay(this DateTime date, XElement xmldoc)
        {
            if (xmldoc != null)
            {
                // Every day element needs a type attribute; it is lowered before comparing, so
                // "WorkDay" also matches.
                IEnumerable<XElement> workdaylist = from p in xmldoc.Descendants("day")
                                                    where p.Attribute("type").Value.ToLower() == "workday"
                                                    select p;
                foreach (XElement v in workdaylist)
                {
                    // Parse follows the current culture and throws FormatException on text it
                    // cannot read.
                    var day = DateTime.Parse(v.Value);
                    // Full DateTime equality includes the time of day, so a date carrying a time
                    // never equals an entry parsed without one.
                    if (date == day)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// 判断当前日期是否是国务院规定的节假日
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsTempHoliDay(this DateTime date, XElement xmldoc)
        {
            if (xmldoc != null)
            {
                IEnumerable<XElement> workdaylist = from p in xmldoc.Descendants("day")
                                                    where p.Attribute("type").Value.ToLower() == "holiday"
                                                    select p;
                foreach (XElement v in workdaylist)
                {
                    var day = DateTime.Parse(v.Value);
                    // Only month and day are compared, so a holiday entry matches that date in
                    // every year.
                    if (date.Month == day.Month && date.Day == day.Day)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 获得此日期是该周的第几天，此处特别设置为周一为第0天
        /// </summary>
        /// <param name="date">需要获得的日期</param>
        /// <returns>计算结果</returns>
        public static int GetDayOfWeekByMonday(this DateTime date)
        {
            // -1 is returned only for a DayOfWeek value outside the seven named days; Sunday maps
            // to 6 and Monday to 0.
            var weekday = -1;
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    weekday = 6;
                    break;
                case DayOfWeek.Monday:
                    weekday = 0;
                    break;
                case DayOfWeek.Tuesday:
                    weekday = 1;
                    break;
                case DayOfWeek.Wednesday:
                    weekday = 2;
                    break;
                case DayOfWeek.Thursday:
                    weekday = 3;
                    break;
                case DayOfWeek.Friday:
                    weekday = 4;
                    break;
                case DayOfWeek.Saturday:
                    weekday = 5;
                    break;
                default:
                    break;
            }
            return weekday;
        }
    }
}
