using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// The essay lesson: shows the essay in chunks of the ESSAYChunk setting's word count and
    /// takes the typing below it.
    /// </summary>
    public partial class EssayPractice : UserControl
    {
        public event EventHandler ReportClicked;

        /// <summary>
        /// "Report" when the workbook comes back from the report, so the typing is kept.
        /// </summary>
        public string NavigationSource { get; set; }

        private readonly GlobalDatabase _globalDatabase;
        private List<string> chunks = new List<string>();
        private readonly List<string> typedChunks = new List<string>();
        private int chunkIndex;
        private bool isKeyBoardInstalled;

        public EssayPractice()
        {
            InitializeComponent();
            _globalDatabase = new GlobalDatabase(FormalCons.ConnectionString);
            UpdateFont(Convert.ToInt32(_globalDatabase.GetSetting(AllSetting.FontSize.ToString())));
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            EssayInputTextBox.SetCulture(FormalCons.CULTURE);
            isKeyBoardInstalled = CommonMethod.IsKeyBoardInstalled(FormalCons.TWO_LETTER_ISO_LANGUAGE_NAME);
            Load();
        }

        public void Load()
        {
            if (NavigationSource == "Report")
            {
                // Kept once, for the return from the report; a later Load (Restart) starts anew.
                NavigationSource = string.Empty;
                return;
            }
            var words = LessonList.SelectedLesson.Content.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int.TryParse(_globalDatabase.GetSetting(AllSetting.ESSAYChunk.ToString()), out int chunkSize);
            if (chunkSize <= 0)
                chunkSize = words.Length;
            chunks = words.Select((word, i) => new { word, i })
                .GroupBy(o => o.i / chunkSize, o => o.word)
                .Select(o => string.Join(" ", o)).ToList();
            typedChunks.Clear();
            chunkIndex = 0;
            EssayTextBlock.Text = chunks.FirstOrDefault() ?? string.Empty;
            EssayInputTextBox.Text = string.Empty;
            EssayInputTextBox.IsEnabled = true;
            tbMessage.Text = string.Empty;
            BtnReport.Visibility = Visibility.Collapsed;
            EssayInputTextBox.Focus();
        }

        private string TypedText
        {
            get { return string.Join(" ", typedChunks.Concat(new[] { EssayInputTextBox.Text.TrimStart() })).Trim(); }
        }

        private void EssayInputTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typed characters, as Workbook's live speed (CommonMethod.Speed) expects.
            TypingReport.TotalWordTyped = TypedText.Length;
            // A chunk typed to its end makes way for the next; the last one ends the lesson. The
            // space typed after a chunk's last word starts the next box, so it is not counted.
            if (chunkIndex >= chunks.Count || EssayInputTextBox.Text.TrimStart().Length < chunks[chunkIndex].Length)
                return;
            chunkIndex++;
            if (chunkIndex < chunks.Count)
            {
                typedChunks.Add(EssayInputTextBox.Text.Trim());
                EssayTextBlock.Text = chunks[chunkIndex];
                EssayInputTextBox.Clear();
            }
            else
            {
                LessonList.IsLessonOver = true;
                EssayInputTextBox.IsEnabled = false;
            }
        }

        private void EssayInputTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Back)
                return;
            if (GlobalDatabase.IsBackSpace.IsChecked == true)
                e.Handled = true;
            else
                TypingReport.Backspace++;
        }

        private void EssayInputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (isKeyBoardInstalled || e.Key == Key.Back)
                return;
            // Without the layout, the key is mapped through NextCharValue, as in WordPractice.
            var keyValue = CommonMethod.GetKeyNameAndValue(e, FormalCons.NextCharValue, false);
            if (!string.IsNullOrEmpty(keyValue.Key))
            {
                EssayInputTextBox.AppendText(keyValue.Value);
                EssayInputTextBox.CaretIndex = EssayInputTextBox.Text.Length;
            }
            e.Handled = true;
        }

        public void DisplayTimeOver(bool isTimeOver)
        {
            tbMessage.Text = isTimeOver ? GlobalCons.WB_TIME_OVER : string.Empty;
            EssayInputTextBox.IsEnabled = !isTimeOver;
        }

        public void BuildReport()
        {
            TypingReport.TotalTypedContent = TypedText;
            TypingReport.CalculateTypingReport(string.Join(" ", chunks));
            BtnReport.Visibility = Visibility.Visible;
        }

        public void ToggleEssayTextBox()
        {
            EssayInputTextBox.IsEnabled = !EssayInputTextBox.IsEnabled;
            if (EssayInputTextBox.IsEnabled)
            {
                EssayInputTextBox.Focus();
            }
        }

        public void UpdateFont(int size)
        {
            EssayTextBlock.FontSize = size;
            EssayInputTextBox.FontSize = size;
        }

        private void BtnReport_Click(object sender, RoutedEventArgs e)
        {
            ReportClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
