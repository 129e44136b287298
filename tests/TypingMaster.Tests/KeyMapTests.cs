/*
 * Checks the Punjabi key map that ExtensionMethods loads into FormalCons and Constant, then checks
 * that each lesson and story read from a freshly set up database can be spelled out as a chain of
 * mapped key outputs. The constructor loads both tables before each test.
 */
using System;
using System.IO;
using System.Linq;
using Typing.Master.Core;
using TypingMaster.utility;
using Xunit;

namespace TypingMaster.Tests
{
    public class KeyMapTests
    {
        public KeyMapTests()
        {
            // xUnit builds a new instance for every test, so both tables are loaded before each
            // one.
            ExtensionMethods.LoadNativeLanguageCharacter();
            ExtensionMethods.LoadFormalConstant();
        }

        [Fact]
        public void TheKeyMapBuiltAtStartGivesPunjabiForPlainShiftAndAltGrKeys()
        {
            Assert.Equal("ਕ", FormalCons.NextCharValue["K"]);
            Assert.Equal("ਖ", FormalCons.NextCharValue["LeftShift|K"]);
            Assert.Equal("ਖ\u0a3c", FormalCons.NextCharValue["RightAlt|K"]);
            Assert.Equal("ਾ", FormalCons.GetValueForKey("E"));
            Assert.Equal(2, FormalCons.MaxLengthChar);
            Assert.Equal("pa", FormalCons.TWO_LETTER_ISO_LANGUAGE_NAME);
            Assert.Null(Constant.GetValueForKey("Z"));
            Assert.Null(Constant.GetValueForKey("RightShift|K"));
        }

        [Fact]
        public void EveryShippedLessonCanBeTypedThroughTheKeyMap()
        {
            var path = CommonMethod.SetupDatabase(Path.Combine(Path.GetTempPath(), "tm-" + Guid.NewGuid().ToString("N"), "4001_PU_ini"));
            var database = new GlobalDatabase(string.Format(Constant.ConnectionString, path));
            // Emptied first so only lessons read by this test are checked.
            LessonList.Lessons.Clear();
            database.ReadData();
            // Empty outputs are dropped because a zero-length match would never advance i.
            var values = FormalCons.NextCharValue.Values.Where(o => o.Length > 0).ToList();
            foreach (var lesson in LessonList.Lessons.Concat(database.GetStories()))
            {
                var text = lesson.Content;
                for (int i = 0; i < text.Length;)
                {
                    var match = values.Where(o => string.CompareOrdinal(text, i, o, 0, o.Length) == 0).Max(o => o?.Length);
                    Assert.True(match.HasValue, $"lesson {lesson.ID}: '{text[i]}' (U+{(int)text[i]:X4}) has no key");
                    i += match.Value;
                }
            }
        }
    }
}
