/*
 * Holds commodity-service settings: the application connection string, read from configuration on
 * each access, and two static tables that map integer codes for stock-in and stock-out movements
 * to Chinese display names.
 */
using System.Collections.Generic;
using System.Web;
using System.Configuration;

namespace JALSALIA.Commodity
{
    public class Common
    {
        public static string ConnectionString { get { return ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString; } }
        public Common()
        {
        }
    }
    public static class SystemDictionary
    {
        /// <summary>
        /// Fills both tables once, before first use; keys run 1 to 5 in each.
        /// </summary>
        static SystemDictionary()
        {
            StoringNature = new Dictionary<int, string>();
            StoringNature.Add(1, "采购");
            StoringNature.Add(2, "调拨入库");
            StoringNature.Add(3, "客户退货");
            StoringNature.Add(4, "商品退还");
            StoringNature.Add(5, "商品溢出");
            OutboundNature = new Dictionary<int, string>();
            OutboundNature.Add(1, "正常销售");
            OutboundNature.Add(2, "调货出库");
            OutboundNature.Add(3, "借货出库");
            OutboundNature.Add(4, "退货");
            OutboundNature.Add(5, "商品报损");
        }
        /// <summary>
        /// Looks up iKey in the given table, e.g. StoringNature with key 2 returns 调拨入库.
        /// </summary>
        public static string GetDisplayText(Dictionary<int, string> dict, int iKey)
        {
            if (dict.ContainsKey(iKey))
            {
                return dict[iKey];
            }

            // An unknown code, such as 6, yields an empty string instead of throwing.
            return "";
        }
        public static Dictionary<int, string> StoringNature { get; set; }
        public static Dictionary<int, string> OutboundNature { get; set; }
    }
}
