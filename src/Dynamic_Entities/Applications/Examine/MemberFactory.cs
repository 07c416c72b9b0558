/*
 * Turns an integer form type into a new instance of the matching Member subclass, so callers pick
 * a record form by number without naming the concrete class.
 */
using System.Web;

using JALSALIA;

namespace Applications.Examine
{
    /// <summary>
    /// This工厂类用于获取不同的原始记录单
    /// </summary>
    public class MemberFactory
    {
        /// <summary>
        /// 构造方法(私有的)
        /// </summary>
        private MemberFactory() { }

        /// <summary>
        /// 获取Member
        /// </summary>
        /// <param name="type">表格类型</param>
        /// <returns></returns>
        public static Member GetMember(int type)
        {
            Member tempMember = new Member0();
            // Each call returns a freshly created object; values 0 through 8 select Member0
            // through Member8, so type 3 yields a new Member3.
            switch (type)
            {
                case 0:
                    tempMember = new Member0();
                    break;
                case 1:
                    tempMember = new Member1();
                    break;
                case 2:
                    tempMember = new Member2();
                    break;
                case 3:
                    tempMember = new Member3();
                    break;
                case 4:
                    tempMember = new Member4();
                    break;
                case 5:
                    tempMember = new Member5();
                    break;
                case 6:
                    tempMember = new Member6();
                    break;
                case 7:
                    tempMember = new Member7();
                    break;
                case 8:
                    tempMember = new Member8();
                    break;
                // Any other value, including negatives or 9 and above, falls back to Member0
                // instead of failing, so the caller never receives null.
                default:
                    //默认情况当成0处理
                    tempMember = new Member0();
                    break;
            }
            return tempMember;
        }
    }
}
