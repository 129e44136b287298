using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Typing.Master.Core
{
    /// <summary>
    /// The language values that the program fixes at start (LoadFormalConstant) for the user
    /// controls to read.
    /// </summary>
    public static class FormalCons
    {
        public static Dictionary<char, char> replacer { get; set; }
        public static Dictionary<string, string> NextCharValue { get; set; }
        public static string CULTURE { get; set; }
        public static string API_LANGUAGE { get; set; }
        public static int LESSON_ACCESS_UPTO { get; set; }
        public static int ESSAY_LESSON_COUNT { get; set; }
        public static string TWO_LETTER_ISO_LANGUAGE_NAME { get; set; }
        public static string ConnectionString { get; set; }
        public static int MaxLengthChar { get; set; }

        /// <summary>
        /// Null for an unknown combination, as Constant.GetValueForKey.
        /// </summary>
        public static string GetValueForKey(string key)
        {
            NextCharValue.TryGetValue(key, out string value);
            return value;
        }
    }

    public static class GlobalConstant
    {
        /// <summary>
        /// The background a keyboard key goes back to.
        /// </summary>
        public static SolidColorBrush EllipseColorBrush => GlobalExtensionMethod.BackgroundColor;
    }

    public static class EnumHelpers<T> where T : struct
    {
        public static T Convert(string value)
        {
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
