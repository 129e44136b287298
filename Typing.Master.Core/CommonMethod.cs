using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace Typing.Master.Core
{
    /// <summary>
    /// Helpers that the pages and the user controls share.
    /// </summary>
    public static class CommonMethod
    {
        /// <summary>
        /// Makes sure the database exists and returns its full path. It lives in the program's
        /// folder under the user's application data, unless fileName is rooted; on first run it is
        /// created from the script that ships inside this assembly.
        /// </summary>
        public static string SetupDatabase(string fileName)
        {
            string path = Path.IsPathRooted(fileName) ? fileName
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TypingMaster", fileName);
            if (File.Exists(path))
                return path;
            GlobalDatabase.CreateDirectory(Path.GetDirectoryName(path));
            string script;
            using (var stream = typeof(CommonMethod).Assembly.GetManifestResourceStream("Typing.Master.Core.Database.sql"))
            using (var reader = new StreamReader(stream))
                script = reader.ReadToEnd();
            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (var command = new System.Data.SQLite.SQLiteCommand(script, connection))
                    command.ExecuteNonQuery();
            }
            return path;
        }

        /// <summary>
        /// Reads the update file at GlobalCons.GLOBAL_VERSION: the product name, the latest version
        /// number and its description; empty strings when the file cannot be read.
        /// </summary>
        public static Tuple<string, string, string> ReadXML_V2()
        {
            try
            {
                var update = XDocument.Load(GlobalCons.GLOBAL_VERSION).Root;
                return Tuple.Create((string)update.Element("Name") ?? "", (string)update.Element("Version") ?? "", (string)update.Element("Description") ?? "");
            }
            catch (Exception ex)
            {
                ex.Message.WriteLog("@@ ReadXML_V2--", ex.StackTrace);
                return Tuple.Create("", "", "");
            }
        }

        /// <summary>
        /// Asks the registration key service for this computer's key; "null" when no key is
        /// issued or the service cannot be reached. Nothing here resumes on the caller's thread.
        /// </summary>
        public static async Task<string> PostKey(string encodedSerial, string userInformation, string language, string name)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                {
                    var form = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        { "SystemKey", encodedSerial }, { "UserInformation", userInformation }, { "Language", language }, { "Name", name }
                    });
                    var response = await client.PostAsync(GlobalCons.KEY_SERVICE_URL, form).ConfigureAwait(false);
                    string key = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(key) ? key.Trim() : "null";
                }
            }
            catch (Exception ex)
            {
                ex.Message.WriteLog("@@ PostKey--", ex.StackTrace);
                return "null";
            }
        }

        /// <summary>
        /// Sets each GlobalCons text named by Key, in English or in the native language. A key
        /// that names no settable property is skipped.
        /// </summary>
        public static void SetPropertiesFromKeyValuePairs(List<LanguageContent> languageContents)
        {
            foreach (var content in languageContents)
            {
                var property = typeof(GlobalCons).GetProperty(content.Key);
                if (property == null || !property.CanWrite)
                    continue;
                property.SetValue(null, GlobalVariable.IsEnglishOn ? content.English : content.NativeLanguage);
            }
        }

        /// <summary>
        /// Words a minute, five typed characters a word; "0" before any time has passed.
        /// </summary>
        public static string Speed(TimeSpan elapsed, int typedCount, bool isResult)
        {
            if (elapsed.TotalMinutes <= 0)
                return "0";
            return Math.Round(typedCount / 5d / elapsed.TotalMinutes).ToString(CultureInfo.InvariantCulture);
        }

        public static string Speed(TimeSpan elapsed, int typedCount, int untillCount)
        {
            return Speed(elapsed, typedCount, false);
        }

        public static void StopTimers(Stopwatch sw, Stopwatch notTyping, DispatcherTimer dt, ref bool isTypingStart)
        {
            sw.Stop();
            notTyping.Stop();
            dt.Stop();
            isTypingStart = false;
        }

        public static void PageLoadMusicSetting(ToggleButton musicOnOff, string connectionString)
        {
            var music = new GlobalDatabase(connectionString).GetSetting(AllSetting.Music.ToString());
            musicOnOff.IsChecked = music != "" && Convert.ToBoolean(music);
        }

        public static void MusicOnOff(ToggleButton musicOnOff, string connectionString)
        {
            new GlobalDatabase(connectionString).SaveSetting(AllSetting.Music, (musicOnOff.IsChecked == true).ToString());
        }

        public static int DecreaseFontSize(string connectionString)
        {
            return ChangeFontSize(connectionString, -1);
        }

        public static int IncreaseFontSize(string connectionString)
        {
            return ChangeFontSize(connectionString, 1);
        }

        private static int ChangeFontSize(string connectionString, int step)
        {
            var globalDatabase = new GlobalDatabase(connectionString);
            // At least 1: a size of 0 cannot be applied, and every workbook applies the saved size.
            int size = Math.Max(1, Convert.ToInt32(globalDatabase.GetSetting(AllSetting.FontSize.ToString())) + step);
            globalDatabase.SaveSetting(AllSetting.FontSize, size.ToString());
            return size;
        }

        public static Button FindButtonRecursive(DependencyObject parent)
        {
            return FindButton(parent, false);
        }

        public static Button FindEnabledButtonRecursive(DependencyObject parent)
        {
            return FindButton(parent, true);
        }

        private static Button FindButton(DependencyObject parent, bool enabledOnly)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is Button button && (!enabledOnly || button.IsEnabled))
                    return button;
                var found = FindButton(child, enabledOnly);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static bool IsKeyBoardInstalled(string twoLetterIsoName)
        {
            var languages = InputLanguageManager.Current.AvailableInputLanguages;
            return languages != null && languages.Cast<CultureInfo>().Any(o => o.TwoLetterISOLanguageName == twoLetterIsoName);
        }

        /// <summary>
        /// The pressed key in the map's form ("RightShift|A"), with the text the map gives it; an
        /// empty Key when the map has no such key. With Alt held WPF reports Key.System and the
        /// real key in SystemKey.
        /// </summary>
        public static KeyValuePair<string, string> GetKeyNameAndValue(KeyEventArgs e, Dictionary<string, string> keyValues, bool isKeyBoardInstalled)
        {
            var keyName = e.GetKey();
            if (e.Key == Key.System)
                keyName = keyName.Replace(Key.System.ToString(), e.SystemKey.ToString());
            return keyValues.TryGetValue(keyName, out string value)
                ? new KeyValuePair<string, string>(keyName, value)
                : new KeyValuePair<string, string>(string.Empty, null);
        }
    }
}
