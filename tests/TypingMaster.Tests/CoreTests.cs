/*
 * Unit tests for the core's typing report, word accuracy, lesson selection, licence check,
 * language texts, speed and date helpers. They set static state such as LessonList,
 * GlobalVariable, TypingReport and GlobalCons directly and read the results back from it, which is
 * why the assembly runs its tests one at a time.
 */
using System;
using System.Collections.Generic;
using Typing.Master.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TypingMaster.Tests
{
    public class CoreTests
    {
        [Fact]
        public void TypingReportCountsWhatWasTypedAgainstTheLesson()
        {
            LessonList.SelectedLesson = new LessonsData { Content = "abcd efgh ijkl mnop qrst" };
            GlobalVariable.TimeForCalculation = 1;
            TypingReport.TotalTypedContent = "abcd efgx ijkl";

            TypingReport.CalculateTypingReport(LessonList.SelectedLesson.Content);

            Assert.Equal("50.0", TypingReport.Completed);
            Assert.Equal(66.67, TypingReport.Accuracy);
            Assert.Equal("02", TypingReport.Speed);
            Assert.Equal(4, TypingReport.TotalWords);

            // An essay saved with a line break and a double space is reported as practised.
            LessonList.SelectedLesson = new LessonsData { Content = "abcd efgh\nijkl  mnop qrst" };
            TypingReport.TotalTypedContent = "abcd efgh ijkl mnop qrst";
            TypingReport.CalculateTypingReport("abcd efgh ijkl mnop qrst");
            Assert.Equal("100", TypingReport.Completed);
            Assert.Equal(100, TypingReport.Accuracy);
        }

        [Fact]
        public void CheckAccuracyTellsWrongMissingAndExtraWords()
        {
            // Lesson text first, typed text second: "two" typed as "too" is one wrong word and the
            // untyped "four" one missing word, leaving 2 of the 4 lesson words right, hence 50.
            var wrongAndMissing = GlobalExtensionMethod.CheckAccuracy("one two three four", "one too three");
            Assert.Equal(1, wrongAndMissing.IncorrectWords);
            Assert.Equal(1, wrongAndMissing.MissingWords);
            Assert.Equal(50, wrongAndMissing.Accuracy);
            // Mistakes are keyed as "expected -> typed" and counted.
            Assert.Equal(1, wrongAndMissing.CommonMistakes["two -> too"]);

            // A word typed beyond the lesson is reported as an Extra error but does not lower
            // accuracy.
            var extra = GlobalExtensionMethod.CheckAccuracy("one two", "one two three");
            Assert.Equal(1, extra.ExtraWords);
            Assert.Equal(100, extra.Accuracy);
            Assert.Equal("Extra", extra.Errors[0].ErrorType);
        }

        [Fact]
        public void LessonSelectionUsesEssaysFromTheFirstEssayIdAndLimitsAccessWithoutPermission()
        {
            // Lesson 5 is below FirstEssayId, so it is found in Lessons; 60 lies above 50, so it
            // comes from EssayLessons.
            LessonList.Lessons = new List<LessonsData> { new LessonsData { ID = 5, Chapter = "2.1", ContentType = "W" } };
            LessonList.EssayLessons = new List<LessonsData> { new LessonsData { ID = 60, ContentType = "" } };
            LessonList.FirstEssayId = 50;
            GlobalVariable.HasPermission = false;
            // Set beforehand to show that choosing a lesson clears it.
            LessonList.IsLessonOver = true;

            LessonList.SetNewSelectedLessonID = 5;
            Assert.Equal(5, LessonList.SelectedLesson.ID);
            Assert.False(LessonList.IsLessonOver);
            Assert.True(LessonList.HasLessonAccess);
            Assert.True(LessonList.IsWordsContentType);
            Assert.False(LessonList.IsCharContentType);
            Assert.False(LessonList.IsEssayLesson);

            LessonList.SetNewSelectedLessonID = 60;
            Assert.Equal(60, LessonList.SelectedLesson.ID);
            Assert.False(LessonList.HasLessonAccess);
            Assert.True(LessonList.IsEssayLesson);
            Assert.False(LessonList.IsParagraphContentType);

            // The essay is refused only for lack of permission; the flag is put back afterwards
            // because it is static and other tests read it.
            GlobalVariable.HasPermission = true;
            Assert.True(LessonList.HasLessonAccess);
            GlobalVariable.HasPermission = false;
        }

        [Fact]
        public void LicenceCheckRefusesAKeyThatIsNotMadeForTheSerialNumber()
        {
            // The key is not made for this serial, so no access type is granted.
            var replacer = new Dictionary<char, char> { { 'a', 'q' }, { '1', 'z' } };
            Assert.Equal(AccessType.None, GlobalExtensionMethod.VerifyMd5Hash("not-a-key", "MADEUPSERIAL123", replacer));
        }

        [Fact]
        public void TextsAreSetInTheChosenLanguage()
        {
            // NO_SUCH_TEXT names no GlobalCons property, so it is skipped rather than making the
            // call fail.
            var contents = new List<LanguageContent>
            {
                new LanguageContent { Key = "EXIT_BTN", English = "Exit", NativeLanguage = "ਬਾਹਰ" },
                new LanguageContent { Key = "NO_SUCH_TEXT", English = "x", NativeLanguage = "y" },
                new LanguageContent { Key = "LSN_CHAR_TIME", English = "x", NativeLanguage = "y" },
            };
            GlobalVariable.IsEnglishOn = true;
            CommonMethod.SetPropertiesFromKeyValuePairs(contents);
            Assert.Equal("Exit", GlobalCons.EXIT_BTN);

            GlobalVariable.IsEnglishOn = false;
            CommonMethod.SetPropertiesFromKeyValuePairs(contents);
            Assert.Equal("ਬਾਹਰ", GlobalCons.EXIT_BTN);
        }

        [Fact]
        public void SpeedIsWordsOfFiveCharactersAMinute()
        {
            // 50 characters are 10 words of five; over half a minute that is 20 a minute. The int
            // overload gives the same figure.
            Assert.Equal("20", CommonMethod.Speed(TimeSpan.FromSeconds(30), 50, true));
            Assert.Equal("20", CommonMethod.Speed(TimeSpan.FromSeconds(30), 50, 0));
            // Zero elapsed time meets the guard and returns "0" instead of dividing by zero.
            Assert.Equal("0", CommonMethod.Speed(TimeSpan.Zero, 50, false));
        }

        [Fact]
        public void DifferenceInDaysNeedsTheDayMonthYearForm()
        {
            // Read as day, month, year, the two strings lie 35 days apart; a string in another
            // form is expected to throw ArgumentException.
            Assert.Equal(35, "01012024".GetDifferenceInDays("05022024"));
            Assert.Throws<ArgumentException>(() => "2024-01-01".GetDifferenceInDays("05022024"));
        }
    }
}
