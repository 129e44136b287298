using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Typing.Master.Core
{
    /// <summary>
    /// Helpers that the pages and the user controls share.
    /// </summary>
    public static class CommonMethod
    {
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
            int size = Convert.ToInt32(globalDatabase.GetSetting(AllSetting.FontSize.ToString())) + step;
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
