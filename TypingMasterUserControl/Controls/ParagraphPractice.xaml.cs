/*
 * Runs a paragraph typing lesson: the lesson text sits in CenterTextBlock, the user types into
 * ParagraphInputTextBox, and the on-screen keyboard lights the key for the next expected sequence.
 * FindNextWord looks that sequence up in FormalCons.NextCharValue and stores it in NextChar and
 * RequiredValue. PreviewKeyDown rejects any key whose mapped value differs from RequiredValue.
 * When no system keyboard for the language is installed, KeyDown inserts the accepted text itself.
 * Every text change updates TypingReport and finds the next sequence, and an exact match with the
 * lesson text ends the lesson.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    public partial class ParagraphPractice : UserControl
    {
        /// <summary>
        /// NextChar holds the key name that FindNextWord chose, and RequiredValue holds the text
        /// that key must produce; both key handlers compare the pressed key's value against
        /// RequiredValue.
        /// </summary>
        private string NextChar = string.Empty;
        private string RequiredValue = string.Empty;
        /// <summary>
        /// Set in UserControl_Loaded; when false, KeyDown inserts accepted text itself and swallows
        /// every key.
        /// </summary>
        private bool isKeyBoardInstalled;
        private int fontSize;

        public ParagraphPractice()
        {
            InitializeComponent();
            GlobalDatabase globalDatabase = new GlobalDatabase(FormalCons.ConnectionString);
            // The stored font size is read once here, but it is applied only later by
            // UserControl_Loaded.
            fontSize = Convert.ToInt32(globalDatabase.GetSetting("FontSize"));
        }

        private void ParagraphInputTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string input = ParagraphInputTextBox.Text;
            // This counter grows once per text change event, not once per word.
            TypingReport.TotalWordTyped++;

            // The lesson ends only when the typed text equals the lesson text exactly.
            if (input == CenterTextBlock.Text)
            {
                LessonList.IsLessonOver = true;
            }

            FindNextWord();
        }

        private void FindNextWord()
        {
            // Tries the longest sequence first, from MaxLengthChar down to 1, so a multi-character
            // entry in NextCharValue wins over its first character alone. RequiredValue is cleared
            // first, so no key is taken once the whole text is typed.
            RequiredValue = string.Empty;
            for (int i = FormalCons.MaxLengthChar; i >= 1; i--)
            {
                // The length check keeps Substring inside the lesson text. Once the whole text is
                // typed no length fits, and NextChar keeps its last value.
                if (!string.IsNullOrEmpty(CenterTextBlock.Text) && (ParagraphInputTextBox.Text.Length + i) <= CenterTextBlock.Text.Length)
                {
                    var maxChar = CenterTextBlock.Text.Substring(ParagraphInputTextBox.Text.Length, i);
                    if (FormalCons.NextCharValue.Any(o => o.Value == maxChar))
                    {
                        var item = FormalCons.NextCharValue.FirstOrDefault(o => o.Value == maxChar);
                        if (!string.IsNullOrEmpty(item.Key))
                        {
                            NextChar = item.Key;
                            RequiredValue = item.Value;
                            KeyboardHighLight();
                            break;
                        }
                        // When the matching entry has an empty key, the loop does not stop; it
                        // goes on to try the next shorter length.
                        NextChar = string.Empty;
                        RequiredValue = string.Empty;
                    }
                }
            }
        }

        public void KeyboardHighLight()
        {
            // The hand is reloaded before the new key is coloured, so the finger shown fits only
            // the current key.
            ucCompleteKeyboard.ReloadHand();
            GlobalExtensionMethod.ResetButtonColor(NextChar, ucCompleteKeyboard.gridKeyboard, Brushes.GreenYellow);
            ucCompleteKeyboard.HandelFinger(NextChar);
        }

        public void Load()
        {
            ParagraphInputTextBox.Text = "";
            CenterTextBlock.Text = "";
            CenterTextBlock.Text = LessonList.SelectedLesson.Content;
            ParagraphInputTextBox.IsEnabled = true;
            // Called after the content is set so that the first key is highlighted before any
            // typing.
            FindNextWord();
            ParagraphInputTextBox.Focus();
        }

        public void ToggleParagraphTextBox()
        {
            ParagraphInputTextBox.IsEnabled = !ParagraphInputTextBox.IsEnabled;
            if (ParagraphInputTextBox.IsEnabled)
            {
                // Focus is returned only when the box becomes enabled again, so typing can resume
                // at once.
                ParagraphInputTextBox.Focus();
            }
        }

        private void ParagraphInputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (!isKeyBoardInstalled)
            {
                var nextCharValue = CommonMethod.GetKeyNameAndValue(e, FormalCons.NextCharValue, false);
                if (!string.IsNullOrEmpty(nextCharValue.Key))
                {
                    if (nextCharValue.Value == RequiredValue)
                    {
                        // AppendText raises TextChanged, which counts the keystroke and moves the
                        // highlight to the next sequence.
                        ParagraphInputTextBox.AppendText(nextCharValue.Value);
                        // Moving the caret to the end keeps further text appended after what has
                        // been typed.
                        ParagraphInputTextBox.CaretIndex = ParagraphInputTextBox.Text.Length;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                // Setting Handled here stops the default text input, so only the mapped value
                // appended above reaches the box.
                e.Handled = true;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Nothing is sized or loaded while the control has no width yet.
            if (this.RenderSize.Width != 0)
            {
                ParagraphInputTextBox.Width = this.RenderSize.Width - 20;
                CenterTextBlock.Width = this.RenderSize.Width - 20;

                // The culture and installed keyboard are set before Load, so both key handlers see
                // the right isKeyBoardInstalled from the first key.
                ParagraphInputTextBox.SetCulture(FormalCons.CULTURE);
                isKeyBoardInstalled = CommonMethod.IsKeyBoardInstalled(FormalCons.TWO_LETTER_ISO_LANGUAGE_NAME);
                UpdateFont(fontSize);
                Load();
            }
        }

        public void UpdateFont(int size)
        {
            ParagraphInputTextBox.FontSize = size;
            CenterTextBlock.FontSize = size;
        }

        /// <summary>
        /// This preview handler runs before KeyDown. Marking a wrong or unmapped key as handled
        /// stops it from reaching KeyDown, and it is reported to the keyboard and TypingReport
        /// against the expected RequiredValue.
        /// </summary>
        private void ParagraphInputTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var nextCharValue = CommonMethod.GetKeyNameAndValue(e, FormalCons.NextCharValue, false);
            if (string.IsNullOrEmpty(nextCharValue.Key) || nextCharValue.Value != RequiredValue)
            {
                e.Handled = true;
                string key = e.GetKey();
                ucCompleteKeyboard.WrongButtonPressed(key, GlobalDatabase.Music.IsChecked.Value, "");
                TypingReport.WrongChar(key, RequiredValue);
            }
        }
    }
}
