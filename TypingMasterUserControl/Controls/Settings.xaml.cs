/*
 * Lets the user view and change stored practice settings and start content or lesson syncs, all
 * through one GlobalDatabase created in the constructor. On load, saved values are read back into
 * the combo boxes and the English UI check box. Save writes non-empty selections back and can
 * restart the application. Exit only raises ExitClicked, leaving the response to subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;
using MessageBox = System.Windows.MessageBox;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings : UserControl
    {
        private readonly GlobalDatabase _globalDatabase;

        public event EventHandler ExitClicked;

        public Settings()
        {
            _globalDatabase = new GlobalDatabase(FormalCons.ConnectionString);
            InitializeComponent();
        }
        
        private void SyncContent_Click(object sender, RoutedEventArgs e)
        {
            // The two sync handlers differ only in the URL and the first boolean passed to
            // SyncData.
            _globalDatabase.SyncData(GlobalCons.CONTENT_URL, true, true);
            MessageBox.Show(GlobalCons.CONTENT_UPDATE_SMS, "Information", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void SyncData_Click(object sender, RoutedEventArgs e)
        {
            _globalDatabase.SyncData(GlobalCons.LESSONS_DATA_URL, false, true);
            MessageBox.Show(GlobalCons.LESSON_UPDATE_SMS, "Information", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {

            // Empty combo text is skipped, so this handler leaves the stored value for that
            // setting unchanged.
            if (!string.IsNullOrEmpty(CbChar.Text))
            {
                _globalDatabase.SaveSetting(AllSetting.CharPractice, CbChar.Text);
            }
            if (!string.IsNullOrEmpty(CbEssay.Text))
            {
                _globalDatabase.SaveSetting(AllSetting.EssayPractice, CbEssay.Text);
            }
            if (!string.IsNullOrEmpty(CbWords.Text))
            {
                _globalDatabase.SaveSetting(AllSetting.WordPractice, CbWords.Text);
            }
            if (!string.IsNullOrEmpty(cbChunkSize.Text))
            {
                _globalDatabase.SaveSetting(AllSetting.ESSAYChunk, cbChunkSize.Text);
            }

            // A null IsChecked is stored as "False"; otherwise the bool's ToString gives "True" or
            // "False", which Convert.ToBoolean reads back on load.
            _globalDatabase.SaveSetting(AllSetting.OnEnglishUI, chkEngUI.IsChecked.HasValue ? chkEngUI.IsChecked.ToString(): false.ToString());

            var result= MessageBox.Show(GlobalCons.SETTING_SAVED_MSG, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.YesNo, MessageBoxImage.Information);
            if (result == MessageBoxResult.Yes)
            {
                // Yes starts a fresh instance through the WinForms Restart call and then shuts
                // down this WPF application.
                System.Windows.Forms.Application.Restart();
                System.Windows.Application.Current.Shutdown();
            }

        }

        

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            var character = _globalDatabase.GetSetting(AllSetting.CharPractice.ToString());
            var essay = _globalDatabase.GetSetting(AllSetting.EssayPractice.ToString());
            var words = _globalDatabase.GetSetting(AllSetting.WordPractice.ToString());
            var chunkSize = _globalDatabase.GetSetting(AllSetting.ESSAYChunk.ToString());

            CbChar.ComboSelectedIndex(character);
            CbEssay.ComboSelectedIndex(essay);
            CbWords.ComboSelectedIndex(words);
            cbChunkSize.ComboSelectedIndex(chunkSize);


            var englishLanguage =  _globalDatabase.GetSetting(AllSetting.OnEnglishUI.ToString());
            // An empty stored value means unchecked; anything else is parsed with
            // Convert.ToBoolean.
            chkEngUI.IsChecked = englishLanguage != "" && Convert.ToBoolean(englishLanguage);

            // Both sides are lower-cased, so any casing of English hides the English UI option.
            if (FormalCons.API_LANGUAGE.ToLower() == "English".ToLower())
            {
                spEnglishLanguage.Visibility = Visibility.Collapsed;
            }
        }

        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            // Closing is left to whoever handles ExitClicked.
            ExitClicked.Invoke(this, EventArgs.Empty);
        }
    }
}
