/*
 * Builds lists of year choices, each pairing a year number with its text plus the 年 suffix. The
 * shorter overloads call down to the full one and centre the range on the current year.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Comm
{
    /// <summary>
    /// 时间年份
    /// </summary>
    public struct YearInfo
    {
        private int _value;
        public int value { get { return _value; } set { _value = value; } }
        private string _text;
        public string text { get { return _text; } set { _text = value; } }
    }
    /// <summary>
    /// 其它公用方法
    /// </summary>
    public class Other
    {
        /// <summary>
        /// 获取年份列表
        /// </summary>
        /// <returns></returns>
        public static List<YearInfo> YearList(int curyear, int prenum, int nextnum)
        {
            List<YearInfo> _list = new List<YearInfo>();
            _list.Clear();
            // The offsets run inclusively from prenum to nextnum, so curyear 100 with -1 and 1
            // gives 99, 100 and 101; if prenum exceeds nextnum the list stays empty.
            for (int i = prenum; i <= nextnum; i++)
            {
                YearInfo _item = new YearInfo();
                _item.text = (i + curyear).ToString() + "年";
                _item.value = (i + curyear);
                _list.Add(_item);
            }
            return _list;
        }
        public static List<YearInfo> YearList(int yearspan)
        {
            // A span of 5 gives eleven years.
            return YearList(System.DateTime.Now.Year, -yearspan, yearspan);
        }
        public static List<YearInfo> YearList()
        {
            return YearList(5);
        }
    }
}
