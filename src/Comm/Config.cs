/*
 * Static access point for application settings. Most properties read
 * ConfigurationManager.AppSettings on every access and return a built-in default when the key is
 * missing. A malformed value makes the int, decimal or bool parse throw. The class also builds
 * pinyin abbreviation codes through the PinYinConverter library and pads codes to configured
 * widths. It fetches uppercased code prefixes from the dictionary list, resolves or creates a
 * default factory record, and turns empty or raw field values into display strings. Some helpers
 * chain: ToLengthBySpace(Code, PyCode) depends on MeterialTypeUseMode, and all default-width
 * padding depends on DefaultPyCodeSize.
 */
#region

using System;
using System.Configuration;
using Microsoft.International.Converters.PinYinConverter;

#endregion

namespace Comm
{
    /// <summary>
    ///     Config 的摘要说明
    /// </summary>
    public class Config
    {
        #region Enums

        #region 数据类型

        /// <summary>
        ///     数据类型
        /// </summary>
        public enum DataType
        {
            /// <summary>
            /// NullProcess(DataType, object) switches on these four members to choose a default for
            /// empty input and a parser for all other input.
            /// </summary>
            数值,
            日期,
            字符串,
            布尔
        }

        #endregion

        /// <summary>
        /// Returned by MeterialTypeUseMode. ToLengthBySpace(Code, PyCode) pads the pinyin code
        /// under PY and the plain code under Code.
        /// </summary>
        public enum MeterialTypeChoiceMode
        {
            PY,
            Code
        }

        #endregion

        /// <summary>
        ///     系统数据库连接
        /// </summary>
        public static string ConnectString
        {
            get
            {
                // The built-in string is used only when the key is absent. A key that is present
                // with an empty value is returned as the empty string.
                if (ConfigurationManager.AppSettings["ConnectString"] == null)
                {
                    return "Initial Catalog=JALSALIAApplicationNew;Data Source=127.0.0.1;User Id=sa;Password=;";
                }
                return ConfigurationManager.AppSettings["ConnectString"];
            }
        }

        /// <summary>
        ///     程序根目录路径
        /// </summary>
        public static string RootPath
        {
            // Server.MapPath("/") resolves the site root. This works only during an ASP.NET
            // request, where HttpContext.Current is set. Outside a request, HttpContext.Current is
            // null and the access throws.
            get { return System.Web.HttpContext.Current.Server.MapPath("/"); }
        }

        /// <summary>
        ///     SSO数据库连接
        /// </summary>
        public static string JALSALIAConnectString
        {
            get
            {
                // Same fallback rule as ConnectString: the built-in value applies only when the
                // key is missing.
                if (ConfigurationManager.AppSettings["JALSALIAConnectString"] == null)
                {
                    return "Initial Catalog=JALSALIA;Data Source=127.0.0.1;User Id=sa;Password=;";
                }
                return ConfigurationManager.AppSettings["JALSALIAConnectString"];
            }
        }

        /// <summary>
        ///     SSO对应程序数据库连接
        /// </summary>
        public static string JALSALIAApplicationConnectString
        {
            get
            {
                if (ConfigurationManager.AppSettings["JALSALIAApplicationConnectString"] == null)
                {
                    return "Initial Catalog=JALSALIAApplication;Data Source=127.0.0.1;User Id=sa;Password=;";
                }
                return ConfigurationManager.AppSettings["JALSALIAApplicationConnectString"];
            }
        }

        #region 拼音简码

        /// <summary>
        /// Shorthand for the padded initial-letter form. Results shorter than DefaultPyCodeSize get
        /// trailing spaces.
        /// </summary>
        public static string GetPY(string str)
        {
            return GetPY(true, str);
        }

        public static string GetPY(bool IsLimitSize, string str)
        {
            string strReturn = "";
            //汉字转成拼音
            char[] arrChar = str.ToCharArray();
            // Builds an initial-letter code. Each character the converter recognizes as Chinese
            // adds the first letter of its first reading. Every other character, such as a digit
            // or a Latin letter, is copied unchanged. For example, one Chinese character followed
            // by "A1" gives that character's initial followed by "A1".
            foreach (char Char in arrChar)
            {
                if (ChineseChar.IsValidChar(Char))
                {
                    var Cchar = new ChineseChar(Char);

                    // A recognized character that has no reading adds nothing, so the result can
                    // be shorter than the input.
                    if (Cchar.PinyinCount > 0)
                    {
                        strReturn = strReturn + Cchar.Pinyins[0][0];
                    }
                }
                else
                {
                    strReturn += Char.ToString();
                }
            }
            if (IsLimitSize)
            {
                // PadRight only lengthens. With the default width of 6, a 2-character result gets
                // 4 trailing spaces. A 9-character result stays at 9 characters and is not cut.
                strReturn = strReturn.PadRight(DefaultPyCodeSize, ' ');
            }
            return strReturn;
        }

        public static string GetPY(string str, bool IsAll)
        {
            // Forwards with IsLimitSize set to false and passes IsAll through unchanged.
            return GetPY(false, str, IsAll);
        }

        public static string GetPY(bool IsLimitSize, string str, bool IsAll)
        {
            string strReturn = "";
            //汉字转成拼音
            char[] arrChar = str.ToCharArray();
            // Same walk as the initial-letter version, but each recognized character contributes
            // its whole first reading minus the final character. For example, a six-character
            // reading contributes five characters. Non-Chinese characters are again copied as they
            // are.
            foreach (char Char in arrChar)
            {
                if (ChineseChar.IsValidChar(Char))
                {
                    var Cchar = new ChineseChar(Char);

                    if (Cchar.PinyinCount > 0)
                    {
                        strReturn +=
                            Cchar.Pinyins[0].Substring(0, Cchar.Pinyins[0].Length - 1); // 最后一位为声调，这里不记录
                    }
                }
                else
                {
                    strReturn += Char.ToString();
                }
            }
            if (IsLimitSize)
            {
                str = str.PadRight(DefaultPyCodeSize, ' ');
            }
            return strReturn;
        }

        public static string ToLengthBySpace(string str)
        {
            // Pads to DefaultPyCodeSize, which is read from configuration on every call. A null
            // str throws, because PadRight is called on it.
            return str.PadRight(DefaultPyCodeSize, ' ');
        }

        public static string ToLengthBySpace(string str, int maxsize)
        {
            // A maxsize below the string length leaves the string unchanged. A negative maxsize
            // makes PadRight throw ArgumentOutOfRangeException.
            return str.PadRight(maxsize, ' ');
        }

        #endregion

        #region 编码长度配置

        public static int DefaultPyCodeSize
        {
            get
            {
                // This width is used by every default-width padding helper and defaults to 6. A
                // non-numeric setting makes int.Parse throw FormatException on each access.
                if (ConfigurationManager.AppSettings["PyCodeSize"] == null)
                {
                    return 6;
                }
                return int.Parse(ConfigurationManager.AppSettings["PyCodeSize"]);
            }
        }

        public static int ProjectCodeSize
        {
            get
            {
                // The code-size properties from here on share one pattern. A missing key gives the
                // default shown (4 or 6). Otherwise the value is parsed as an int with no range
                // check, so 0 or negative values are returned as configured.
                if (ConfigurationManager.AppSettings["ProjectCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["ProjectCodeSize"]);
            }
        }

        public static int ProviderCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["ProviderCodeSize"] == null)
                {
                    return 6;
                }
                return int.Parse(ConfigurationManager.AppSettings["ProviderCodeSize"]);
            }
        }

        public static int BreedCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["BreedCodeSize"] == null)
                {
                    return 6;
                }
                return int.Parse(ConfigurationManager.AppSettings["BreedCodeSize"]);
            }
        }

        public static int FactoryCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["FactoryCodeSize"] == null)
                {
                    return 6;
                }
                return int.Parse(ConfigurationManager.AppSettings["FactoryCodeSize"]);
            }
        }

        /// <summary>
        ///     入库单据的编码长度
        /// </summary>
        public static int RkCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["RkCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["RkCodeSize"]);
            }
        }

        public static int CkCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["CkCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["CkCodeSize"]);
            }
        }

        public static int ExitRkCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["ExitRkCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["ExitRkCodeSize"]);
            }
        }

        public static int ExitCkCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["ExitCkCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["ExitCkCodeSize"]);
            }
        }

        public static int WearCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["WearCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["WearCodeSize"]);
            }
        }

        public static int ExchangeCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["ExchangeCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["ExchangeCodeSize"]);
            }
        }

        public static int CheckCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["CheckCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["CheckCodeSize"]);
            }
        }

        public static int PayCodeSize
        {
            get
            {
                if (ConfigurationManager.AppSettings["PayCodeSize"] == null)
                {
                    return 4;
                }
                return int.Parse(ConfigurationManager.AppSettings["PayCodeSize"]);
            }
        }

        #endregion

        #region 编码前缀获取

        public static string ProjectPreCode
        {
            // Each prefix is looked up with a dictionary key that matches the property name
            // character for character, including Sotck_FactoryPreCode. The result is uppercased,
            // so a stored "rk" comes back as "RK". The lookup runs again on every access.
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("ProjectPreCode").ToUpper(); }
        }

        public static string ProviderPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("ProviderPreCode").ToUpper(); }
        }

        public static string Sotck_FactoryPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Sotck_FactoryPreCode").ToUpper(); }
        }

        public static string Stock_BreedPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_BreedPreCode").ToUpper(); }
        }

        public static string Stock_InputPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_InputPreCode").ToUpper(); }
        }

        public static string Stock_OutputPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_OutputPreCode").ToUpper(); }
        }

        public static string Stock_ExitInputPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_ExitInputPreCode").ToUpper(); }
        }

        public static string Stock_ExitOutputPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_ExitOutputPreCode").ToUpper(); }
        }

        public static string Stock_CheckPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_CheckPreCode").ToUpper(); }
        }

        public static string Stock_ExchangePreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_ExchangePreCode").ToUpper(); }
        }

        public static string Stock_WearPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_WearPreCode").ToUpper(); }
        }

        public static string Stock_PayPreCode
        {
            get { return JALSALIA.MeterialManage.DictList.GetDictValue("Stock_PayPreCode").ToUpper(); }
        }

        #endregion

        #region 临时供应商处理

        private static void SetDefaultProviderID(string value)
        {
            ConfigurationManager.AppSettings.Set("DefaultProviderID", value);
        }

        private static void SetDefaultFactoryID(string value)
        {
            // Any SystemException from Set is swallowed, so DefaultFactoryID still returns the ID
            // it resolved even when that ID cannot be stored.
            try { ConfigurationManager.AppSettings.Set("DefaultFactoryID", value); } catch (SystemException) { } // 配置只读时不缓存, 下次按名称查出默认厂商
        }

        public static decimal DefaultProviderID
        {
            get
            {
                // Unlike DefaultFactoryID, there is no lookup or creation here: a missing key
                // simply gives 0.
                decimal ProviderID = ConfigurationManager.AppSettings["DefaultProviderID"] == null
                    ? 0
                    : decimal.Parse(ConfigurationManager.AppSettings["DefaultProviderID"]);
                return ProviderID;
            }
        }

        public static decimal DefaultFactoryID
        {
            get
            {
                decimal FactoryID = ConfigurationManager.AppSettings["DefaultFactoryID"] == null
                    ? 0
                    : decimal.Parse(ConfigurationManager.AppSettings["DefaultFactoryID"]);
                // A missing key and an explicit 0 both lead to resolution by name. A non-numeric
                // value has already thrown from decimal.Parse before this check.
                if (FactoryID == 0)
                {
                    // Single quotes in the name are doubled before it is placed inside the quoted
                    // filter literal. For example, a name such as A'B is written as A''B.
                    var list = new JALSALIA.MeterialManage.Stock_MeterialFactoryOP().GetData(" Name='" + DefaultFactoryName.Replace("'", "''") + "' ");
                    if (list.Count > 0)
                    {
                        // When several factories share the name, the first row returned is used.
                        FactoryID = list[0].FactoryID;
                    }
                    else
                    {
                        // No factory with the default name exists, so one is created with empty
                        // address and contact fields.
                        JALSALIA.MeterialManage.Stock_MeterialFactory factory = new JALSALIA.MeterialManage.Stock_MeterialFactory();

                        factory.Address = "";
                        factory.LinkInfo = "";
                        factory.Name = DefaultFactoryName;
                        factory.Note = "自动创建";
                        // Add runs first because FactoryCode is built from the FactoryID read off
                        // the object after insertion. Edit then saves that generated code on the
                        // same record.
                        JALSALIA.MeterialManage.Stock_MeterialFactoryOP.Add(factory);
                        factory.Code = JALSALIA.MeterialManage.Base.Code.FactoryCode((int)factory.FactoryID);
                        JALSALIA.MeterialManage.Stock_MeterialFactoryOP.Edit(factory);

                        FactoryID = factory.FactoryID;
                    }
                    // Stores the resolved ID so later reads skip the lookup. If storing fails,
                    // each later access repeats the lookup by name, which then finds the factory
                    // created above instead of creating another.
                    SetDefaultFactoryID(FactoryID.ToString());
                }
                return FactoryID;
            }
        }

        public static string DefaultProviderName
        {
            get
            {
                if (ConfigurationManager.AppSettings["DefaultProviderName"] == null)
                {
                    return "临时供应商";
                }
                return ConfigurationManager.AppSettings["DefaultProviderName"];
            }
        }

        public static string DefaultFactoryName
        {
            get
            {
                // DefaultFactoryID matches and creates factories by this name. Once a non-zero ID
                // is stored in settings, this name is no longer consulted.
                if (ConfigurationManager.AppSettings["DefaultFactoryName"] == null)
                {
                    return "默认厂商";
                }
                return ConfigurationManager.AppSettings["DefaultFactoryName"];
            }
        }

        #endregion

        #region 物资类别选择

        public static MeterialTypeChoiceMode MeterialTypeUseMode
        {
            get
            {
                // A missing key gives PY. Otherwise the value is trimmed and compared
                // case-insensitively with "py", so " Py " selects PY. Any other value, including a
                // misspelling, selects Code.
                if (ConfigurationManager.AppSettings["MeterialTypeSelectMode"] == null)
                {
                    return MeterialTypeChoiceMode.PY;
                }
                else if (ConfigurationManager.AppSettings["MeterialTypeSelectMode"].ToLower().Trim() ==
                         MeterialTypeChoiceMode.PY.ToString().ToLower())
                {
                    return MeterialTypeChoiceMode.PY;
                }
                else
                {
                    return MeterialTypeChoiceMode.Code;
                }
            }
        }

        public static int MeterialTypeQueryLayer
        {
            get
            {
                // A missing, zero or negative value maps to 99. A non-numeric value throws
                // FormatException from int.Parse. A positive value is parsed a second time before
                // it is returned.
                if (ConfigurationManager.AppSettings["MeterialTypeQueryLayer"] == null)
                {
                    return 99;
                }
                else
                {
                    if (int.Parse(ConfigurationManager.AppSettings["MeterialTypeQueryLayer"]) <= 0)
                    {
                        return 99;
                    }
                    else
                    {
                        return int.Parse(ConfigurationManager.AppSettings["MeterialTypeQueryLayer"]);
                    }
                }
            }
        }

        #endregion

        #region 编码处理

        public static string ToLengthBySpace(string Code, string PyCode)
        {
            // Reads the mode setting on each call and pads only the selected code to
            // DefaultPyCodeSize; the other argument is ignored.
            if (MeterialTypeUseMode == MeterialTypeChoiceMode.PY)
            {
                return ToLengthBySpace(PyCode);
            }
            else
            {
                return ToLengthBySpace(Code);
            }
        }

        #endregion

        #region 系统配置参数

        /// <summary>
        ///     分页条大小
        /// </summary>
        public static int DefaultPageSize
        {
            get
            {
                // Defaults to 10 rows when unset. No lower bound is applied to a configured value.
                if (ConfigurationManager.AppSettings["DefaultPageSize"] == null)
                {
                    return 10;
                }
                return int.Parse(ConfigurationManager.AppSettings["DefaultPageSize"]);
            }
        }

        /// <summary>
        ///     是否强制对出库进行库存判断
        /// </summary>
        public static bool IsCheckStockStore
        {
            // There is no default here. A missing key passes null to bool.Parse, which throws
            // ArgumentNullException. Any value other than true or false (in any letter case)
            // throws FormatException.
            get { return bool.Parse(ConfigurationManager.AppSettings["IsCheckStockStore"]); }
        }

        /// <summary>
        ///     是否在界面上显示异常信息
        /// </summary>
        public static bool IsDisplayException
        {
            // Uses the same parsing as IsCheckStockStore, so the key must be present.
            get { return bool.Parse(ConfigurationManager.AppSettings["IsDisplayException"]); }
        }

        /// <summary>
        ///     是否出入库操作都以Master为限制
        /// </summary>
        public static bool IsStockTransPorcessByMaster
        {
            get
            {
                // Unlike the two properties above, a missing key falls back to true. A present but
                // malformed value still throws.
                return bool.Parse(ConfigurationManager.AppSettings["IsStockTransPorcessByMaster"] != null
                    ? ConfigurationManager.AppSettings["IsStockTransPorcessByMaster"]
                    : "true");
            }
        }

        public static bool IsCheckMeterialTypeDelete
        {
            get
            {
                // This and the next two settings default to "True" when absent. bool.Parse ignores
                // letter case, so "True" and "true" give the same result.
                return bool.Parse(ConfigurationManager.AppSettings["IsCheckMeterialTypeDelete"] == null
                    ? "True"
                    : ConfigurationManager.AppSettings["IsCheckMeterialTypeDelete"]);
            }
        }

        public static bool IsCheckMeterialDelete
        {
            get
            {
                return bool.Parse(ConfigurationManager.AppSettings["IsCheckMeterialDelete"] == null
                    ? "True"
                    : ConfigurationManager.AppSettings["IsCheckMeterialDelete"]);
            }
        }

        public static bool IsAutoAddBreedToSubMeterialType
        {
            get
            {
                return bool.Parse(ConfigurationManager.AppSettings["IsAutoAddBreedToSubMeterialType"] == null
                    ? "True"
                    : ConfigurationManager.AppSettings["IsAutoAddBreedToSubMeterialType"]);
            }
        }

        #endregion

        #region NullProcess

        /// <summary>
        ///     日期理论最小值
        /// </summary>
        public static DateTime MinDateTimeValue = DateTimeNewParse("1900-1-1");

        /// <summary>
        ///     构造时转换类型
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static DateTime DateTimeNewParse(string t)
        {
            try
            {
                // Parses with the current culture, and any failure returns MinDateTimeValue. While
                // MinDateTimeValue's own initializer is still running, that field holds
                // default(DateTime), so a failure at that moment would return DateTime.MinValue.
                return DateTime.Parse(t);
            }
            catch
            {
                return MinDateTimeValue;
            }
        }

        /// <summary>
        ///     用于WebDataGrid等客户端的空字段预处理
        /// </summary>
        /// <param name="typecode"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string NullProcess(DataType typecode, Object data)
        {
            // DBNull.Value also takes this branch, because its ToString() is empty. The empty-date
            // default uses the full ToString(), while non-empty dates below use the short "d"
            // format.
            if (data == null || data.ToString() == "")
            {
                switch (typecode)
                {
                    case DataType.日期:
                        return MinDateTimeValue.ToString();
                    case DataType.数值:
                        return "0";
                    case DataType.字符串:
                        return "";
                    case DataType.布尔:
                        return "false";
                    default:
                        return "";
                }
            }

            switch (typecode)
            {
                case DataType.布尔:
                    try
                    {
                        // Non-empty values are normalized by a round trip through the type's
                        // parser. Bool text other than true or false gives "false".
                        return bool.Parse(data.ToString()).ToString();
                    }
                    catch
                    {
                        return "false";
                    }
                case DataType.日期:
                    // An unparseable date falls back to MinDateTimeValue and is shown in the
                    // current culture's short date pattern.
                    return DateTimeNewParse(data.ToString()).ToString("d");
                case DataType.数值:
                    try
                    {
                        // The round trip through decimal drops leading zeros and keeps trailing
                        // decimals. For example, "007" becomes "7" and "1.50" stays "1.50" in a
                        // culture that uses '.' as the decimal separator. Non-numeric text gives
                        // "0".
                        return decimal.Parse(data.ToString()).ToString();
                    }
                    catch
                    {
                        return "0";
                    }
                case DataType.字符串:
                    return data.ToString();

                default:
                    return data.ToString();
            }
        }

        /// <summary>
        ///     空类型处理
        /// </summary>
        /// <param name="typeCode">字段类型</param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string NullProcess(string typeCode, Object data)
        {
            // Matching uses the lower-cased typeCode, so a null typeCode throws on ToLower in
            // either branch. A type name not listed in the switch falls to default and gives an
            // empty string.
            if (data == DBNull.Value || data == null || data.ToString() == "")
            {
                switch (typeCode.ToLower())
                {
                    case "bool":
                        return "false";
                    case "byte":
                        return "";
                    case "char":
                        return "";
                    case "datetime":
                        return MinDateTimeValue.ToString("d");
                    case "dbnull":
                        return "";
                    case "decimal":
                        return "0";
                    case "double":
                        return "0";
                    case "empty":
                        return "";
                    case "int16":
                        return "0";
                    case "int":
                    case "int32":
                        return "0";
                    case "int64":
                        return "0";
                    case "object":
                        return "";
                    case "sbyte":
                        return "";
                    case "single":
                        return "0";
                    case "guid":
                        return Guid.Empty.ToString();
                    case "string":
                        return "";
                    case "uint16":
                        return "0";
                    case "uint32":
                        return "0";
                    case "uint64":
                        return "0";
                    default:
                        return "";
                }
            }
            else
            {
                if (typeCode.ToLower() == "datetime")
                {
                    // A non-empty date is reformatted as year-month-day with a 24-hour time,
                    // seconds included. Unparseable text prints MinDateTimeValue in that same
                    // format.
                    return DateTimeNewParse(data.ToString().Trim()).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    // Every other non-empty value is only trimmed, with no type check. For
                    // example, "abc" supplied for an int field comes back as "abc".
                    return data.ToString().Trim();
                }
            }
        }

        #endregion
    }
}
