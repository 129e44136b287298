/*
 * Integration tests for GlobalDatabase and the network helpers in CommonMethod, run against a
 * fresh SQLite file per test and a local HTTP server started from a Python script. The fixture
 * starts the server once for the class, and the test class constructor builds the database with
 * CommonMethod.SetupDatabase, so every test begins from the rows the embedded script creates.
 * Tests then call the database and read results back, partly from static members such as
 * LessonList, GlobalDatabase.UsersDetail and GlobalCons.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Typing.Master.Core;
using Xunit;

namespace TypingMaster.Tests
{
    /// <summary>
    /// Starts the stand-in content server and key service (stubs/content_server.py) on 127.0.0.1.
    /// </summary>
    public sealed class ContentServer : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can stop the server.
        /// </summary>
        private readonly Process process;
        public string Address { get; }

        public ContentServer()
        {
            // Walks up from the test output folder until it reaches the folder holding the script,
            // so the tests run from any build output depth.
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "content_server.py")))
                root = Path.GetDirectoryName(root);
            // The argument 0 and the port read back from the first output line let the server pick
            // its own port; ReadLine blocks until that line is written, so no test runs before the
            // server has reported it.
            process = Process.Start(new ProcessStartInfo("python3", "stubs/content_server.py 0")
            {
                WorkingDirectory = root,
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            // The port is the second space-separated word of that first line.
            Address = "http://127.0.0.1:" + process.StandardOutput.ReadLine().Split(' ')[1] + "/";
        }

        public void Dispose()
        {
            // xUnit calls this once, after the last test of the class.
            process.Kill();
            process.Dispose();
        }
    }

    /// <summary>
    /// IClassFixture gives every test in this class the same ContentServer.
    /// </summary>
    public class DatabaseTests : IClassFixture<ContentServer>
    {
        private readonly ContentServer server;
        private readonly string connectionString;
        private readonly string path;

        /// <summary>
        /// xUnit creates a new instance for each test, so each gets its own database in a new
        /// GUID-named temp folder; the rooted path makes SetupDatabase use it as given and build it
        /// from the embedded script.
        /// </summary>
        public DatabaseTests(ContentServer server)
        {
            this.server = server;
            path = CommonMethod.SetupDatabase(Path.Combine(Path.GetTempPath(), "tm-" + Guid.NewGuid().ToString("N"), "4001_PU_ini"));
            connectionString = string.Format("Data Source = {0}; Version = 3; Pooling=true;", path);
        }

        [Fact]
        public void FirstRunCreatesTheLessonsAndALaterRunKeepsTheData()
        {
            Assert.True(File.Exists(path));
            var database = new GlobalDatabase(connectionString);
            // Cleared because LessonList.Lessons is static and may still hold rows from another
            // test.
            LessonList.Lessons.Clear();
            database.ReadData();

            // Lessons 1 to 9 exist, IDs 1 to 13 cover lessons 1 to 3 in order, chapters run as
            // lesson.part, and every lesson has at least one row with characters.
            Assert.Equal(Enumerable.Range(1, 9), LessonList.Lessons.Select(o => o.Lesson).Distinct());
            Assert.Equal(Enumerable.Range(1, 13), LessonList.Lessons.Where(o => o.Lesson <= 3).Select(o => o.ID));
            Assert.Equal(new[] { "1.1", "1.2", "1.3", "2.1" }, LessonList.Lessons.Take(4).Select(o => o.Chapter));
            Assert.All(Enumerable.Range(1, 9), lesson => Assert.Contains(LessonList.Lessons, o => o.Lesson == lesson && o.Character != ""));
            var stories = database.GetStories();
            // The script ships 40 stories, each longer than 50 characters.
            Assert.Equal(40, stories.Count);
            Assert.All(stories, o => Assert.True(o.Content.Length > 50));

            database.SaveUserDetail(new UserDetail { Name = "Simran" });
            // A second setup on an existing file returns the same path without rebuilding it, so
            // the user saved just before is still found.
            Assert.Equal(path, CommonMethod.SetupDatabase(path));
            Assert.NotNull(new GlobalDatabase(connectionString).GetUserInfo("Simran"));
        }

        [Fact]
        public void UsersAreSavedListedAndTheirCompletedChaptersKept()
        {
            var database = new GlobalDatabase(connectionString);
            database.SaveUserDetail(new UserDetail { Name = "Harpreet" });
            database.SaveUserDetail(new UserDetail { Name = "Gurleen" });
            database.GetUserInfoList();
            // Users are listed in the order they were saved.
            Assert.Equal(new[] { "Harpreet", "Gurleen" }, GlobalDatabase.UsersDetail.Select(o => o.Name));

            // UpdateUserDetail works on the current user in GlobalDatabase.UserDetail, so that is
            // set first; the change shows in the database and in the static object, and leaves
            // other users untouched.
            GlobalDatabase.UserDetail = database.GetUserInfo("Gurleen");
            database.UpdateUserDetail("1.1,1.2");
            Assert.Equal("1.1,1.2", database.GetUserInfo("Gurleen").Completed);
            Assert.Equal("1.1,1.2", GlobalDatabase.UserDetail.Completed);
            Assert.Equal("", database.GetUserInfo("Harpreet").Completed);
            // An unknown name gives null, not an empty user.
            Assert.Null(database.GetUserInfo("Nobody"));
        }

        [Fact]
        public void SettingsAreInsertedThenUpdatedAndTheFontSizeSteps()
        {
            var database = new GlobalDatabase(connectionString);
            // A setting with no row reads as an empty string.
            Assert.Equal("", database.GetSetting(AllSetting.Backspace.ToString()));
            database.SaveSetting(AllSetting.Backspace, "True");
            Assert.Equal("True", database.GetSetting(AllSetting.Backspace.ToString()));
            // The last value saved is the one read back, so a save on an existing setting replaces
            // it.
            database.SaveSetting(AllSetting.Backspace, "");
            database.SaveSetting(AllSetting.Backspace, "False");
            Assert.Equal("False", database.GetSetting(AllSetting.Backspace.ToString()));
            // CharPractice comes preset to 5 by the script.
            Assert.Equal("5", database.GetSetting(AllSetting.CharPractice.ToString()));
            database.SaveSetting(AllSetting.CharPractice, "10");
            Assert.Equal("10", database.GetSetting(AllSetting.CharPractice.ToString()));

            // A fresh database starts the font size at 20: up gives 21, down gives 20, and each
            // new size is saved.
            Assert.Equal(21, CommonMethod.IncreaseFontSize(connectionString));
            Assert.Equal(20, CommonMethod.DecreaseFontSize(connectionString));
            Assert.Equal("20", database.GetSetting("FontSize"));
            // From 1 a decrease would give 0, which ChangeFontSize raises back to 1.
            database.SaveSetting(AllSetting.FontSize, "1");
            Assert.Equal(1, CommonMethod.DecreaseFontSize(connectionString));
        }

        [Fact]
        public void ARegistrationReplacesTheEarlierOneAndCanBeDeleted()
        {
            var database = new GlobalDatabase(connectionString);
            // Only the latest registration is kept.
            database.SaveDataRegistration("SERIAL1", "KEY1");
            database.SaveDataRegistration("SERIAL2", "KEY2");
            var registration = database.GetRegistration();
            Assert.Equal("SERIAL2", registration.SystemKey);
            Assert.Equal("KEY2", registration.UserKey);

            database.DeleteRegistration();
            Assert.Null(database.GetRegistration());
        }

        [Fact]
        public void OwnEssaysAreSavedUpdatedAndDeleted()
        {
            var database = new GlobalDatabase(connectionString);
            // An empty return means the save worked; the new essay follows the 40 shipped stories,
            // hence a count of 41 and Last.
            Assert.Equal("", database.SaveLessonData("ਮੇਰਾ ਲੇਖ", "ਪਹਿਲਾ ਰੂਪ"));
            var essay = database.GetStories().Last();
            Assert.Equal(41, database.GetStories().Count);

            Assert.Equal("", database.UpdateLessonData("ਮੇਰਾ ਲੇਖ", "ਦੂਜਾ ਰੂਪ", essay.ID));
            // GetStories with an ID returns just that story.
            Assert.Equal("ਦੂਜਾ ਰੂਪ", database.GetStories(essay.ID).Single().Content);

            database.DeleteLessonStory(essay.ID);
            Assert.Empty(database.GetStories(essay.ID));
        }

        [Fact]
        public void TextsAreLoadedInEnglishOrInPunjabi()
        {
            var database = new GlobalDatabase(connectionString);
            // The same keys load in the language GlobalVariable.IsEnglishOn selects.
            GlobalVariable.IsEnglishOn = true;
            database.GetLanguageContent();
            Assert.Equal("Back", GlobalCons.EXIT_BTN);
            Assert.Equal("5 min", GlobalCons.MIN_5);

            GlobalVariable.IsEnglishOn = false;
            database.GetLanguageContent();
            Assert.Equal("ਵਾਪਸ", GlobalCons.EXIT_BTN);
        }

        [Fact]
        public void SyncUpdatesRowsFromTheFeedsAndWaitsThirtyDaysUnlessManual()
        {
            var database = new GlobalDatabase(connectionString);
            // Syncing the served lesson feed rewrites story 1's name and time and stores today's
            // date, in ddMMyyyy form, as SyncDate.
            database.SyncData(server.Address + "LessonContent.xml", false, true);
            Assert.Equal("ਪ ਰ ਕ ਤ : ਅੱਖਰ ਨਵੇਂ", database.GetStories(1).Single().Name);
            Assert.Equal(4, database.GetStories(1).Single().TotalTime);
            Assert.Equal(DateTime.Now.ToString("ddMMyyyy"), database.GetSetting(AllSetting.SyncDate.ToString()));

            GlobalVariable.IsEnglishOn = true;
            // With SyncDate just set to today and the third argument false, this sync leaves the
            // texts as they were.
            database.SyncData(server.Address + "LanguageContent.xml", true, false);
            database.GetLanguageContent();
            Assert.Equal("Back", GlobalCons.EXIT_BTN);

            // With the third argument true the same feed is applied at once, and EXIT_BTN changes.
            database.SyncData(server.Address + "LanguageContent.xml", true, true);
            database.GetLanguageContent();
            Assert.Equal("Go back", GlobalCons.EXIT_BTN);
        }

        [Fact]
        public void UpdateCheckReadsTheLatestVersionOrGivesEmptyStrings()
        {
            // GLOBAL_VERSION is a static, settable value, so it can point at the served file.
            GlobalCons.GLOBAL_VERSION = server.Address + "Version.xml";
            var update = CommonMethod.ReadXML_V2();
            Assert.Equal("2.1.0.0", update.Item2);
            Assert.Equal("2.1 with new essays", update.Item3);

            // A missing file ends in ReadXML_V2's catch and gives three empty strings.
            GlobalCons.GLOBAL_VERSION = server.Address + "Missing.xml";
            Assert.Equal(Tuple.Create("", "", ""), CommonMethod.ReadXML_V2());
        }

        [Fact]
        public async System.Threading.Tasks.Task KeyFetchAtStartIsRefusedByTheKeyService()
        {
            // The served GetKey issues no key, so PostKey returns the string "null".
            GlobalCons.KEY_SERVICE_URL = server.Address + "GetKey";
            Assert.Equal("null", await CommonMethod.PostKey("ENCODED", "98765|a@b.example", "Punjabi", "Simran"));

            // Nothing answers at this address; the failure is caught and also gives "null".
            GlobalCons.KEY_SERVICE_URL = "http://127.0.0.1:1/GetKey";
            Assert.Equal("null", await CommonMethod.PostKey("ENCODED", "98765|a@b.example", "Punjabi", "Simran"));
        }
    }
}
