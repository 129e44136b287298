/*
 * Supplies WPF navigation helpers and static setup routines for Punjabi content.
 * MoveToRequiredPage picks the next page from whether GlobalDatabase.UserDetail is set and passes
 * it to NavigateTo. NavigateTo finds the hosting Frame by walking up the visual tree, clears the
 * main window's frame, and empties that Frame's back history before returning it.
 * LoadNativeLanguageCharacter fills static string members with Gurmukhi characters, and
 * LoadFormalConstant copies settings from Constant into FormalCons along with fixed Punjabi
 * culture values.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Typing.Master.Core;

namespace TypingMaster.utility
{
    public static class ExtensionMethods
    {
        public static double Width { get; set; }

        public static double Height { get; set; }

        /// <summary>
        /// Sends the user to UsersInfo when GlobalDatabase.UserDetail is null and to Lessons
        /// otherwise. The cast throws if item is not a DependencyObject, and NavigateTo returns
        /// null when item has no Frame above it.
        /// </summary>
        public static void MoveToRequiredPage(this object item)
        {
            if (GlobalDatabase.UserDetail == null)
            {
                NavigateTo((DependencyObject)item).Navigate(new UsersInfo());
            }
            else
            {
                NavigateTo((DependencyObject)item).Navigate(new Lessons());
            }
        }
        
        /// <summary>
        /// Returns the nearest Frame ancestor with its back stack emptied, or null if there is
        /// none. The walk starts at the parent, so a Frame passed in as currentThis is never
        /// returned itself.
        /// </summary>
        public static Frame NavigateTo(this DependencyObject currentThis)
        {
            // This is null when the hosting window is not a MainWindow, and the null-conditional
            // call further down then skips ClearFrame.
            MainWindow mainFrameObject = Window.GetWindow(currentThis) as MainWindow;
            Frame mainFrame = null;
            for (DependencyObject obj = VisualTreeHelper.GetParent(currentThis); obj != null && mainFrame == null; obj = VisualTreeHelper.GetParent(obj))
            {
                mainFrame = obj as Frame;
            }
            // Cleared once the walk is done, so the page is still inside the Frame while it runs.
            mainFrameObject?.ClearFrame();
            if (mainFrame != null)
            {
                // RemoveBackEntry returns null once the journal is empty, so this empty loop
                // removes entries one at a time until none are left. For example, three history
                // entries take four calls.
                do
                {
                } while (mainFrame.NavigationService.RemoveBackEntry() != null);
                return mainFrame;
            }
            return null;
        }

        /// <summary>
        /// Each call overwrites the same static members, so running it again restores these values.
        /// For the letter types, _2 holds the Latin letter itself. Many _3 entries and some _1 and
        /// _4 entries are set to empty strings.
        /// </summary>
        public static void LoadNativeLanguageCharacter()
        {
            A._1 = "ਓ";
            A._2 = "A";
            // Dropping the leading u leaves only the combining vowel sign as a standalone string.
            // The same pattern recurs in the lines below.
            A._4 = "uੋ".Replace("u", "");
            A._3 = "";

            B._1 = "ੲ";
            B._2 = "B";
            B._4 = "ਵ";
            B._3 = "ੳ";

            C._1 = "ਣ";
            C._2 = "C";
            C._4 = "ਮ";
            C._3 = "";

            D._1 = "ਅ";
            D._2 = "D";
            D._4 = "u੍".Replace("u", "");
            D._3 = "";

            E._1 = "ਆ";
            E._2 = "E";
            E._4 = "uਾ".Replace("u", "");
            E._3 = "";

            F._1 = "ਇ";
            F._2 = "F";
            // Last() takes the final char, which gives the same result as the Replace form used
            // elsewhere.
            F._4 = "uਿ".Last().ToString();
            F._3 = "";

            G._1 = "ਉ";
            G._2 = "G";
            G._4 = "uੁ".Last().ToString();
            G._3 = "";

            H._1 = "ਫ";
            H._2 = "H";
            H._4 = "ਪ";
            H._3 = "ਫ਼";

            I._1 = "ਘ";
            I._2 = "I";
            I._4 = "ਗ";
            I._3 = "ਗ਼";

            J._1 = "ੜ";
            J._2 = "J";
            J._4 = "ਰ";
            J._3 = "";

            K._1 = "ਖ";
            K._2 = "K";
            K._4 = "ਕ";
            K._3 = "ਖ਼";

            L._1 = "ਥ";
            L._2 = "L";
            L._4 = "ਤ";
            L._3 = "";

            M._1 = "ਸ਼";
            M._2 = "M";
            M._4 = "ਸ";
            M._3 = "";

            N._1 = "ਲ਼";
            N._2 = "N";
            N._4 = "ਲ";
            N._3 = "";

            O._1 = "ਧ";
            O._2 = "O";
            O._4 = "ਦ";
            O._3 = "";

            P._1 = "ਝ";
            P._2 = "P";
            P._4 = "ਜ";
            P._3 = "ਜ਼";

            Q._1 = "ਔ";
            Q._2 = "Q";
            Q._4 = "uੌ".Replace("u", "");
            Q._3 = "";

            R._1 = "ਈ";
            R._2 = "R";
            R._4 = "uੀ".Replace("u", "");
            R._3 = "";

            S._1 = "ਏ";
            S._2 = "S";
            S._4 = "uੇ".Replace("u", "");
            S._3 = "";

            T._1 = "ਊ";
            T._2 = "T";
            T._4 = "uੂ".Replace("u", "");
            T._3 = "";

            U._1 = "ਙ";
            U._2 = "U";
            U._4 = "ਹ";
            U._3 = "";

            V._1 = "";
            V._2 = "V";
            V._4 = "ਨ";
            V._3 = "";

            W._1 = "ਐ";
            W._2 = "W";
            W._4 = "uੈ".Replace("u", "");
            W._3 = "";

            X._1 = "uਂ".Replace("u", "");
            X._2 = "X";
            X._4 = "uੰ".Replace("u", "");
            X._3 = "";

            Y._1 = "ਭ";
            Y._2 = "Y";
            Y._4 = "ਬ";
            Y._3 = "";

            Z._1 = "";
            Z._2 = "Z";
            Z._4 = "";
            Z._3 = "";

            Oem3._1 = "u੍ਹ".Replace("u", "");
            Oem3._3 = "";

            D1._1 = "u੍ਵ".Replace("u", "");
            // The digit types get Gurmukhi numerals in _3, from ੧ for D1 through ੦ for D0.
            D1._3 = "੧";

            D2._1 = "u੍ਯ".Replace("u", "");
            D2._3 = "੨";

            D3._1 = "u੍ਰ".Replace("u", "");
            D3._3 = "੩";

            D4._1 = "uੱ".Replace("u", "");
            D4._3 = "੪";

            D5._1 = string.Empty;
            D5._3 = "੫";

            D6._1 = string.Empty;
            D6._3 = "੬";

            D7._1 = string.Empty;
            D7._3 = "੭";

            D8._1 = string.Empty;
            D8._3 = "੮";

            D9._1 = string.Empty;
            D9._3 = "੯";

            D0._1 = string.Empty;
            D0._3 = "੦";

            OemMinus._1 = string.Empty;
            OemMinus._3 = "-";

            OemPlus._1 = string.Empty;
            OemPlus._3 = string.Empty;

            // Among the Oem types, only this one and OemPeriod set _4, and each sets it to ASCII
            // punctuation.
            OemOpenBrackets._1 = "ਢ";
            OemOpenBrackets._3 = "ਡ";
            OemOpenBrackets._4 = "{";

            Oem6._1 = "ਞ";
            Oem6._3 = "u਼".Replace("u", "");

            Oem1._1 = "ਛ";
            Oem1._3 = "ਚ";

            OemQuotes._1 = "ਠ";
            OemQuotes._3 = "ਟ";

            OemComma._1 = string.Empty;
            OemComma._3 = ",";

            OemPeriod._1 = "।";
            OemPeriod._3 = "॥";
            OemPeriod._4 = ".";

            OemQuestion._1 = string.Empty;
            OemQuestion._3 = "ਯ";

            Oem5._1 = string.Empty;
            Oem5._3 = string.Empty;
        }

        /// <summary>
        /// Copies replacer, NextCharValue and ConnectionString from Constant, stores the value that
        /// GetMaxLengthChar returns at the time of this call, and sets fixed Punjabi culture and
        /// language values.
        /// </summary>
        public static void LoadFormalConstant()
        {
            FormalCons.replacer = Constant.replacer;
            FormalCons.NextCharValue = Constant.NextCharValue;
            // The culture pa-IN agrees with TWO_LETTER_ISO_LANGUAGE_NAME pa, the ISO 639-1 code
            // for Punjabi.
            FormalCons.CULTURE = "pa-IN";
            FormalCons.API_LANGUAGE = "Punjabi";
            FormalCons.LESSON_ACCESS_UPTO = 13;
            FormalCons.ESSAY_LESSON_COUNT = 39;
            FormalCons.TWO_LETTER_ISO_LANGUAGE_NAME = "pa";
            FormalCons.ConnectionString = Constant.ConnectionString;
            FormalCons.MaxLengthChar = Constant.GetMaxLengthChar();
        }
    }
}
