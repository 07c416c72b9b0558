/*
 * Tests department and personnel ID strings against fixed identifiers to answer role questions;
 * every method is static and stateless, comparing its argument only with constants held in this
 * class.
 */
using System;
using System.Linq;

namespace JALSALIA.Extensions
{
    public class EnvParamHelper
    {
        private static string ManagerDeptID = "bcb38323-f7d4-4bf4-9ada-099e57b935dd";
        private static string SpecialPersonnelID = "af0343e8-adbd-4ca2-9aa8-39faadd02da3";
        public EnvParamHelper()
        { }
        /// <summary>
        /// 判断该部门是否是管理部门
        /// </summary>
        public static bool IsManagerDept(string strDeptID)
        {
            // Case is ignored, so an upper-case form of the same ID still matches; a null argument
            // throws rather than returning false.
            if (strDeptID.Equals(ManagerDeptID, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断该部门是否是管理部门
        /// </summary>
        public static bool IsManagerDept(string[] DeptIDList)
        {
            // True when any element matches; an empty array gives false, and a null element
            // throws.
            if (DeptIDList.Where(d => d.Equals(ManagerDeptID, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault() != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断当前人员是否是特殊人员
        /// </summary>
        public static bool IsSpecialPersonnel(string strPersonnelID)
        {
            if (strPersonnelID.Equals(SpecialPersonnelID, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// 判断当前人员是否是专项资金管理人
        /// </summary>
        public static bool IsProjectAssignedManager(string strPersonnelID)
        {
            string[] ProjectManagers = { "af0343e8-adbd-4ca2-9aa8-39faadd02da3" };
            // Lowering the argument lets it match the all-lowercase entry under the array's exact
            // Contains comparison.
            if (ProjectManagers.Contains(strPersonnelID.ToLower()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断当前人员是否是特殊管理人
        /// </summary>
        public static bool IsSpecialManagerPersonel(string strPersonnelID)
        {
            string[] SpecialManagers = { "af0343e8-adbd-4ca2-9aa8-39faadd02da3" };
            // Same list value and test as IsProjectAssignedManager, so both return the same answer
            // for any ID.
            if (SpecialManagers.Contains(strPersonnelID.ToLower()))
            {
                return true;
            }

            return false;
        }
    }
}
