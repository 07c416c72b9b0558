// Stand-in for Microsoft.International.Converters.PinYinConverter.ChineseChar (ChnCharInfo.dll of the
// Visual Studio International Pack), which no package registry serves: the members that Comm.Config calls.
// The readings are the kMandarin field of the Unihan database (Debian's unicode-data package).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;

namespace Microsoft.International.Converters.PinYinConverter
{
    public class ChineseChar
    {
        public static string UnihanReadingsPath = "/usr/share/unicode/Unihan_Readings.txt.bz2";

        private static Dictionary<char, string[]> readings;
        private static readonly object sync = new object();

        private readonly string[] pinyins;

        public ChineseChar(char ch)
        {
            if (!Readings.TryGetValue(ch, out pinyins))
            {
                throw new NotSupportedException("Not a Chinese character: " + ch);
            }
            ChineseCharacter = ch;
        }

        public char ChineseCharacter { get; private set; }

        public short PinyinCount
        {
            get { return (short)pinyins.Length; }
        }

        /// <summary>读音: 大写拼音, 末位为声调 (如 "ZHANG1")</summary>
        public ReadOnlyCollection<string> Pinyins
        {
            get { return new ReadOnlyCollection<string>(pinyins); }
        }

        public static bool IsValidChar(char ch)
        {
            return Readings.ContainsKey(ch);
        }

        private static Dictionary<char, string[]> Readings
        {
            get
            {
                lock (sync)
                {
                    if (readings == null) readings = Load();
                    return readings;
                }
            }
        }

        /// <summary>
        /// Readings are loaded once, on first use, from the Unihan file at UnihanReadingsPath. If
        /// that file cannot be opened, every constructor and IsValidChar call throws the file
        /// error, whereas the library carries its own data.
        /// </summary>
        private static Dictionary<char, string[]> Load()
        {
            Dictionary<char, string[]> result = new Dictionary<char, string[]>();
            Stream file = File.OpenRead(UnihanReadingsPath);
            Stream input = UnihanReadingsPath.EndsWith(".bz2") ? (Stream)new BZip2InputStream(file) : file;
            using (StreamReader reader = new StreamReader(input, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // U+5F20	kMandarin	zhāng
                    string[] parts = line.Split('\t');
                    if (parts.Length < 3 || parts[1] != "kMandarin") continue;
                    int code = Convert.ToInt32(parts[0].Substring(2), 16);
                    if (code > 0xFFFF) continue;
                    string[] values = parts[2].Split(' ');
                    for (int i = 0; i < values.Length; i++) values[i] = ToNumbered(values[i]);
                    result[(char)code] = values;
                }
            }
            return result;
        }

        private const string Marked = "āáǎàēéěèīíǐìōóǒòūúǔùǖǘǚǜńňǹḿ";
        private const string Plain = "aaaaeeeeiiiioooouuuuüüüünnnm";
        private const string Tones = "1234123412341234123412342342";

        // 把带声调符号的拼音变为大写加声调数字, ü 写作 V, 轻声为 5
        private static string ToNumbered(string reading)
        {
            StringBuilder sb = new StringBuilder();
            char tone = '5';
            foreach (char c in reading)
            {
                int i = Marked.IndexOf(c);
                char p = c;
                if (i >= 0)
                {
                    p = Plain[i];
                    tone = Tones[i];
                }
                sb.Append(p == 'ü' ? 'V' : char.ToUpperInvariant(p));
            }
            return sb.Append(tone).ToString();
        }
    }
}
