/*
 * Holds shared static lookup data for typing. NextCharValue maps a key name, optionally prefixed
 * with a modifier and "|" (for example "RightShift|A" or "RightAlt|P"), to the text that key
 * combination produces. GetValueForKey and GetMaxLengthChar both read that table. The class also
 * keeps a fixed character substitution table, the selected lesson number and the database
 * connection string template.
 */
using System.Collections.Generic;
using System.Linq;
using Typing.Master.Core;

namespace TypingMaster.utility
{
    public static class Constant
    {
       
        /// <summary>
        /// Because this is an expression-bodied property, each access builds a new dictionary, and
        /// each call below pays that cost. The collection initializer calls Add, so a duplicate key
        /// added here would throw ArgumentException on every access. "Tab" and "Capital" map to an
        /// empty string, so they can be told apart from a key that is not listed, which yields
        /// null.
        /// </summary>
        public static Dictionary<string, string> NextCharValue => new Dictionary<string, string>
        {
            {"A", A._4},
            {"B", B._4},
            {"C", C._4},
            {"D", D._4},
            {"E", E._4},
            {"F", F._4},
            {"G", G._4},
            {"H", H._4},
            {"I", I._4},
            {"J", J._4},
            {"K", K._4},
            {"L", L._4},
            {"M", M._4},
            {"N", N._4},
            {"O", O._4},
            {"P", P._4},
            {"Q", Q._4},
            {"R", R._4},
            {"S", S._4},
            {"T", T._4},
            {"U", U._4},
            {"V", V._4},
            {"W", W._4},
            {"X", X._4},
            {"Y", Y._4},
            {"RightShift|A", A._1 },
            {"RightShift|B", B._1 },
            {"RightShift|C", C._1 },
            {"RightShift|D", D._1 },
            {"RightShift|E", E._1 },
            {"RightShift|F", F._1 },
            {"RightShift|G", G._1 },
            {"LeftShift|H", H._1 },
            {"LeftShift|I", I._1 },
            {"LeftShift|J", J._1 },
            {"LeftShift|K", K._1 },
            {"LeftShift|L", L._1 },
            {"LeftShift|M", M._1 },
            {"LeftShift|N", N._1 },
            {"LeftShift|O", O._1 },
            {"LeftShift|P", P._1 },
            {"RightShift|Q", Q._1 },
            {"RightShift|R", R._1 },
            {"RightShift|S", S._1 },
            {"RightShift|T", T._1 },
            {"LeftShift|U", U._1 },
            {"RightShift|W", W._1 },
            {"RightShift|X", X._1 },
            {"LeftShift|Y", Y._1 },

            {"OemOpenBrackets", OemOpenBrackets._3},
            {"LeftShift|OemOpenBrackets", OemOpenBrackets._1},
            {"LeftShift|Oem6", Oem6._1 },
            {"Oem6", Oem6._3 },
            {"OemQuestion", OemQuestion._3 },
            {"LeftShift|Oem1", Oem1._1 },
            {"Oem1", Oem1._3 },


            {"OemQuotes", OemQuotes._3 },
            {"LeftShift|OemQuotes", OemQuotes._1 },
            {"RightShift|D4", D4._1 },
            {"LeftShift|OemPeriod", OemPeriod._1 },
            {"OemPeriod", OemPeriod._4 },
            {"RightAlt|OemPeriod", OemPeriod._3 },
            {"LeftShift|OemComma", OemComma._1 },
            {"OemComma", OemComma._3 },
            {"Space", " " },
            {"Enter", "\n" },
            {"RightAlt|P", P._3 },
            {"RightAlt|H", H._3 },
            {"RightAlt|I", I._3 },
            {"RightAlt|K", K._3 },
            {"RightAlt|B", B._3 },
            {"RightShift|Oem3", Oem3._1 },
            {"RightShift|D1", D1._1 },
            {"RightShift|D2", D2._1 },
            {"RightShift|D3", D3._1 },
            {"OemMinus", OemMinus._3 },
            {"OemPlus", OemPlus._3 },


            {"D1", "1" },
            {"D2", "2" },
            {"D3", "3" },
            {"D4", "4" },
            {"D5", "5" },
            {"D6", "6" },
            {"D7", "7" },
            {"D8", "8" },
            {"D9", "9" },
            {"D0", "0" },
            {"Tab", "" },
            {"Capital", "" }

        };


        #region Replacer

        /// <summary>
        /// The keys cover only 'A'–'Z', 'a'–'z' and '0'–'9'. Any other character has no entry, so
        /// reading it through the indexer throws KeyNotFoundException, while TryGetValue returns
        /// false.
        /// </summary>
        public static readonly Dictionary<char, char> replacer = new Dictionary<char, char>
        {
            { 'A', 'V' },
            { 'B', 'd' },
            { 'C', 'K' },
            { 'D', 'E' },
            { 'E', 'i' },
            { 'F', 'v' },
            { 'G', '6' },
            { 'H', 'z' },
            { 'I', 'r' },
            { 'J', 'W' },
            { 'K', 'j' },
            { 'L', 'O' },
            { 'M', 'J' },
            { 'N', '7' },
            { 'O', 'D' },
            { 'P', 'h' },
            { 'Q', '8' },
            { 'R', 'F' },
            { 'S', 'o' },
            { 'T', 's' },
            { 'U', 'C' },
            { 'V', 'P' },
            { 'W', 'L' },
            { 'X', '5' },
            { 'Y', 'b' },
            { 'Z', 'x' },
            { 'a', '2' },
            { 'b', 'q' },
            { 'c', 'c' },
            { 'd', 'I' },
            { 'e', 'w' },
            { 'f', 'e' },
            { 'g', '9' },
            { 'h', '1' },
            { 'i', 'f' },
            { 'j', '4' },
            { 'k', 'g' },
            { 'l', 'A' },
            { 'm', 'Q' },
            { 'n', 'M' },
            { 'o', 'p' },
            { 'p', 'N' },
            { 'q', 't' },
            { 'r', 'k' },
            { 's', 'T' },
            { 't', 'u' },
            { 'u', 'l' },
            { 'v', 'B' },
            { 'w', 'X' },
            { 'x', 'n' },
            { 'y', 'U' },
            { 'z', 'Y' },
            { '1', '0' },
            { '2', 'Z' },
            { '3', 'R' },
            { '4', 'y' },
            { '5', '3' },
            { '6', 'm' },
            { '7', 'S' },
            { '8', 'a' },
            { '9', 'H' },
            { '0', 'G' }
        };
        #endregion

        /// <summary>
        /// Shared across the whole process and defaults to 0 until something sets it.
        /// </summary>
        public static int SelectedLesson { get; set; }

        /// <summary>
        /// "{0}" is a composite-format slot, so the text must be formatted before it is a usable
        /// data source. MainWindow passes it unformatted to the GlobalDatabase constructor.
        /// </summary>
        public static string ConnectionString { get; set;  } = "Data Source = {0}; Version = 3; Pooling=true;";

        /// <summary>
        /// TryGetValue leaves value as null when the key is missing, so callers get null for an
        /// unknown combination and "" for Tab or Capital. For example, "Space" returns " ".
        /// </summary>
        public static string GetValueForKey(string key)
        {
            NextCharValue.TryGetValue(key, out string value);
            return value;
        }

        public static int GetMaxLengthChar()
        {
            // Takes the length of every mapped value and returns the largest. The table is never
            // empty, so Max does not throw, and the empty entries for Tab and Capital count as 0.
            return NextCharValue.Select(o => o.Value.Length).Max();
        }
    }
}
