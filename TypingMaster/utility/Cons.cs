/*
 * Holds the Punjabi language settings and lesson tab captions as constants, building each caption
 * from the shared lesson tab prefix, a lesson number and the characters that lesson covers.
 */
using System.Windows;
using Typing.Master.Core;

namespace TypingMaster.utility
{
    public static class Cons
    {
        public const string CULTURE = "pa-IN";
        public const string API_LANGUAGE = "Punjabi";
        public const int LESSON_ACCESS_UPTO = 13;
        public const int ESSAY_LESSON_COUNT = 39;
        public const string TWO_LETTER_ISO_LANGUAGE_NAME = "pa";
        public const string DB_FILE_NAME = "4001_PU_ini";
        public static readonly string CONTENT_URL = @"https://content.example/Punjabi_Typing_Master/LanguageContent.xml";
        public static readonly string LESSONS_DATA_URL = @"https://content.example/Punjabi_Typing_Master/LessonContent.xml";
        /// <summary>
        /// Each tab name is the shared prefix followed by the lesson number as text, so lesson 10
        /// appends "10" with no padding.
        /// </summary>
        public static readonly string TAB_LESSON1 = GlobalCons.TAB_LESSON + "1";
        public static readonly string TAB_LESSON2 = GlobalCons.TAB_LESSON + "2";
        public static readonly string TAB_LESSON3 = GlobalCons.TAB_LESSON + "3";
        public static readonly string TAB_LESSON4 = GlobalCons.TAB_LESSON + "4";
        public static readonly string TAB_LESSON5 = GlobalCons.TAB_LESSON + "5";
        public static readonly string TAB_LESSON6 = GlobalCons.TAB_LESSON + "6";
        public static readonly string TAB_LESSON7 = GlobalCons.TAB_LESSON + "7";
        public static readonly string TAB_LESSON8 = GlobalCons.TAB_LESSON + "8";
        public static readonly string TAB_LESSON9 = GlobalCons.TAB_LESSON + "9";
        public static readonly string TAB_LESSON10 = GlobalCons.TAB_LESSON + "10";
        /// <summary>
        /// Static initializers run in textual order, so this separator must stay above the titles
        /// that use it; moved below them, it would still be null while they are built and would
        /// drop out of the captions.
        /// </summary>
        private static readonly string TAB_GROUPBOX_TITLE = " : Character ";
        /// <summary>
        /// Each title joins the tab name, the separator and that lesson's character set, giving the
        /// prefix, then "1", then " : Character ", then the letters.
        /// </summary>
        public static readonly string TAB_GROUPBOX_TITLE1 = TAB_LESSON1 + TAB_GROUPBOX_TITLE + "ਪ,ਰ ਅਤੇ ਕ,ਤ ";
        public static readonly string TAB_GROUPBOX_TITLE2 = TAB_LESSON2 + TAB_GROUPBOX_TITLE + "ਚ,ਟ,ਬ ਅਤੇ ਹ ";
        public static readonly string TAB_GROUPBOX_TITLE3 = TAB_LESSON3 + TAB_GROUPBOX_TITLE + "ਗ,ਦ,ਜ ਅਤੇ ਡ ";
        public static readonly string TAB_GROUPBOX_TITLE4 = TAB_LESSON4 + TAB_GROUPBOX_TITLE + "ਨ,ਵ,ਲ,ਸ ਅਤੇ ਯ";
        public static readonly string TAB_GROUPBOX_TITLE5 = TAB_LESSON5 + TAB_GROUPBOX_TITLE + "ਫ,ੜ,ਖ,ਥ,ਉ,ਅ ਅਤੇ ੲ";
        public static readonly string TAB_GROUPBOX_TITLE6 = TAB_LESSON6 + TAB_GROUPBOX_TITLE + "ਛ,ਠ,ਭ,ਣ,ਘ,ਧ,ਝ ਅਤੇ ਊ";
        public static readonly string TAB_GROUPBOX_TITLE7 = TAB_LESSON7 + TAB_GROUPBOX_TITLE + "ਢ,ਈ,ਐ,ਆ,ਲ਼,ਉ,ਇ ਅਤੇ ਏ";
        public static readonly string TAB_GROUPBOX_TITLE8 = TAB_LESSON8 + TAB_GROUPBOX_TITLE + "ਙ,ਓ,ਔ,ਸ਼,ਞ ਅਤੇ ।";
        public static readonly string TAB_GROUPBOX_TITLE9 = TAB_LESSON9 + TAB_GROUPBOX_TITLE + "ਹ,ਵ,ਯ,ਰ,ਜ਼,ਖ਼,ਫ਼ ਅਤੇ ਗ਼";
        /// <summary>
        /// Lesson 10 skips the shared separator and takes its text from GlobalCons, joined by a
        /// bare colon.
        /// </summary>
        public static readonly string TAB_GROUPBOX_TITLE10 = TAB_LESSON10 + ":" + GlobalCons.TAB_GROUPBOX_TITLE10;
    }
}
