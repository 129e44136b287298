/*
 * Collects the results of one typing session in static properties and turns them into report
 * figures. WrongChar records each mistake as it happens. CalculateTypingReport derives speed, word
 * counts, completion and accuracy from TotalTypedContent and the lesson text. ResetTypingReport
 * zeroes the figures before the next session.
 */
using System;
using System.Collections.Generic;

namespace Typing.Master.Core
{
    public static class TypingReport
    {
        public static List<MiniSummary> WrongCharList { get; set; } = new List<MiniSummary>();


        public static double Accuracy { get; set; }

        public static int Backspace { get; set; }

        public static int TotalWordTyped { get; set; }

        public static string Time { get; set; }

        public static string Speed { get; set; }

        public static string Completed { get; set; }

        public static int TotalWords { get; set; }

        public static string TotalTypedContent { get; set; }


        public static void WrongChar(string pressedKey, string requiredKey)
        {
            // Any empty or whitespace key, including a typed space, is recorded as "space".
            WrongCharList.Add(new MiniSummary()
            {
                PressedChar = string.IsNullOrWhiteSpace(pressedKey) ? "space" : pressedKey,
                RequiredChar = string.IsNullOrWhiteSpace(requiredKey) ? "space" : requiredKey,
            });
        }

        /// <summary>
        /// WrongCharList, TotalWords and TotalTypedContent are left as they are here.
        /// </summary>
        public static void ResetTypingReport()
        {
            Accuracy = 0;
            Backspace = 0;
            Completed = string.Empty;
            Speed = string.Empty;
            Time = string.Empty;
            TotalWordTyped = 0;
        }

        public static void CalculateTypingReport(string selectedLesson)
        {
            // Words divided by GlobalVariable.TimeForCalculation: 50 words over 2.0 gives "25". A
            // speed of 7.5 prints as "07.5" because of the 00 format.
            Speed =
               ((GlobalExtensionMethod.WordsLength(TotalTypedContent) * 100) / ((GlobalVariable.TimeForCalculation * 100d))).ToString("00.##");

            TotalWordTyped = GlobalExtensionMethod.WordsLength(TotalTypedContent);
            Time = GlobalVariable.ConsumedTime + " Minute";
            TotalWords = GlobalExtensionMethod.WordsLength(selectedLesson);
            // Typed words over lesson words, rounded to two places, then scaled: 45 of 60 gives
            // 0.75 and then "75.00". A lesson with no words makes the decimal division throw.
            Completed =
                (decimal.Round(Convert.ToDecimal(GlobalExtensionMethod.WordsLength(TotalTypedContent)) /
                              GlobalExtensionMethod.WordsLength(selectedLesson), 2) * 100).ToString();
            // When less was typed than the lesson holds, accuracy is measured only against the
            // lesson prefix of the same length, so untyped text does not count as errors.
            if (TotalTypedContent.Length >= selectedLesson.Length)
            {
                var typingResult = GlobalExtensionMethod.CheckAccuracy(selectedLesson, TotalTypedContent);
                Accuracy = typingResult.Accuracy;
            }
            else
            {
                var result = GlobalExtensionMethod.CheckAccuracy(
                    selectedLesson.Substring(0, (TotalTypedContent.Length)), TotalTypedContent);

                Accuracy = result.Accuracy;
            }
        }
    }
}
