/*
 * Builds codes from a configured prefix and a zero-padded sequence number; bill codes also insert
 * the current local year and month as yyMM.
 */
using System;
using Comm;

namespace JALSALIA.MeterialManage.Base
{
    /// <summary>
    /// 编码生成: 字典中的前缀 + 序号 (单据另加年月 yyMM), 序号按配置长度补零
    /// </summary>
    public static class Code
    {
        private static string BillCode(string preCode, int sn, int size)
        {
            // For example prefix "X", sn 12 and size 5 give X + yyMM + "00012"; PadLeft never
            // truncates, so sn 123456 with size 5 keeps all six digits.
            return preCode + DateTime.Now.ToString("yyMM") + sn.ToString().PadLeft(size, '0');
        }

        public static string InputCode(int sn) { return BillCode(Config.Stock_InputPreCode, sn, Config.RkCodeSize); }
        public static string OutPutCode(int sn) { return BillCode(Config.Stock_OutputPreCode, sn, Config.CkCodeSize); }
        public static string ExitInputCode(int sn) { return BillCode(Config.Stock_ExitInputPreCode, sn, Config.ExitRkCodeSize); }
        public static string ExitOutputCode(int sn) { return BillCode(Config.Stock_ExitOutputPreCode, sn, Config.ExitCkCodeSize); }
        public static string CheckCode(int sn) { return BillCode(Config.Stock_CheckPreCode, sn, Config.CheckCodeSize); }
        public static string ExchangeCode(int sn) { return BillCode(Config.Stock_ExchangePreCode, sn, Config.ExchangeCodeSize); }

        /// <summary>
        /// Breed and factory codes have no year-month part.
        /// </summary>
        public static string BreedCode(int sn) { return Config.Stock_BreedPreCode + sn.ToString().PadLeft(Config.BreedCodeSize, '0'); }
        public static string FactoryCode(int sn) { return Config.Sotck_FactoryPreCode + sn.ToString().PadLeft(Config.FactoryCodeSize, '0'); }
    }
}
