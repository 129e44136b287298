/*
 * Runs a word-by-word typing drill over the selected lesson, showing the previous, current and
 * next word in three text blocks. Load splits the lesson into words and resets the display. Each
 * text change is checked against the current word: a full match advances to the next word, and
 * input that stops being a prefix is reported as an error and cut back. After each key release,
 * FindNextWord works out the next expected character and highlights its key and finger on the
 * on-screen keyboard. When no keyboard for the lesson language is installed, KeyDown maps keys to
 * characters itself and blocks normal input.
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
    /// <summary>
    /// Interaction logic for WordPractice.xaml
    /// </summary>
    public partial class WordPractice
    {
        /// <summary>
        /// Key name of the next expected character, written by FindNextWord and read by
        /// KeyboardHighLight.
        /// </summary>
        private string NextChar = string.Empty;

        private string[] words;

        /// <summary>
        /// Index into words of the word being typed; once it reaches words.Length the lesson is
        /// over.
        /// </summary>
        private int currentWordIndex;

        /// <summary>
        /// Set on load; when false, InputTextBox_KeyDown supplies the characters itself.
        /// </summary>
        private bool isKeyBoardInstalled;

        public WordPractice()
        {
            this.InitializeComponent();
        }

        private void InputTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var input = InputTextBox.Text;
            TypingReport.TotalWordTyped++;

            // An ordinal prefix test, so correct partial input waits for more keys: for the word
            // "house", "hou" passes but "hox" does not.
            if (currentWordIndex < words.Length && words[currentWordIndex].StartsWith(input, StringComparison.Ordinal))
            {
                // Check if input matches the entire word
                if (input == words[currentWordIndex])
                {
                    currentWordIndex++;
                    // Clear raises TextChanged with empty input, which the prefix branch ignores;
                    // the count that pass adds is taken back, as no key was typed.
                    InputTextBox.Clear();
                    TypingReport.TotalWordTyped--;

                    // Check if all words are typed
                    if (currentWordIndex >= words.Length)
                    {
                        LessonList.IsLessonOver = true;
                        LeftTextBlock.Text = "";
                        RightTextBlock.Text = "";
                        InputTextBox.IsEnabled = false;
                    }
                    else
                    {
                        UpdateDisplayText();
                    }
                }
            }
            else if (input.Length > 0 && currentWordIndex < words.Length)
            {
                ucCompleteKeyboard.WrongButtonPressed(input.LastOrDefault().ToString().ToUpper(), GlobalDatabase.Music.IsChecked.Value, "");
                // The expected character is taken at Min(input.Length, word length) - 1, which
                // stays in range when input overruns the word: for "cat", "cax" and "catx" both
                // compare against 't'.
                TypingReport.WrongChar(input.LastOrDefault().ToString(), words[currentWordIndex][Math.Min(input.Length, words[currentWordIndex].Length) - 1].ToString());
                // Setting Text raises TextChanged again, and its count is taken back. All the key
                // added is removed, so the shortened input is again a prefix of the word and that
                // pass records no second error.
                InputTextBox.Text = input.Substring(0, input.Length - Math.Max(1, e.Changes.Sum(o => o.AddedLength)));
                TypingReport.TotalWordTyped--;
                InputTextBox.CaretIndex = InputTextBox.Text.Length;
            }
        }

        private void UpdateDisplayText()
        {
            // Only an empty word list is guarded; callers must keep currentWordIndex below
            // words.Length, as the TextChanged path does by calling this only in its else branch.
            if (words.Any())
            {
                // Update left text block
                LeftTextBlock.Text = currentWordIndex > 0 ? words[currentWordIndex - 1] : "";
                // Update center text block
                CenterTextBlock.Text = words[currentWordIndex];

                // Update right text block
                if (currentWordIndex < words.Length - 1)
                {
                    RightTextBlock.Text = words[currentWordIndex + 1];
                }
                else
                {
                    RightTextBlock.Text = "";
                }
            }
        }

        private void FindNextWord()
        {
            // Longest candidates are tried first, so a multi-character sequence in NextCharValue
            // wins over its first character alone. With a maximum of 3, word "abcde" and input
            // "ab", it tries "cde", then "cd", then "c".
            for (int i = FormalCons.MaxLengthChar; i >= 1; i--)
            {
                if (!string.IsNullOrEmpty(CenterTextBlock.Text) && InputTextBox.Text.Length + i <= CenterTextBlock.Text.Length)
                {
                    var maxChar = CenterTextBlock.Text.Substring(InputTextBox.Text.Length, i);
                    if (FormalCons.NextCharValue.Any(o => o.Value == maxChar))
                    {
                        var kvp = FormalCons.NextCharValue.FirstOrDefault(o => o.Value == maxChar);
                        // An entry with an empty key clears NextChar and the loop goes on to
                        // shorter lengths; if nothing matches, NextChar keeps its earlier value.
                        if (!string.IsNullOrEmpty(kvp.Key))
                        {
                            NextChar = kvp.Key;
                            KeyboardHighLight();
                            return;
                        }

                        NextChar = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Works from the stored NextChar, so it shows the key from the last successful
        /// FindNextWord.
        /// </summary>
        public void KeyboardHighLight()
        {
            ucCompleteKeyboard.ReloadHand();
            NextChar.ResetButtonColor(ucCompleteKeyboard.gridKeyboard, Brushes.GreenYellow);
            ucCompleteKeyboard.HandelFinger(NextChar);
        }

        private void WordPracticePage_Loaded(object sender, RoutedEventArgs e)
        {
            GlobalExtensionMethod.SetCulture(InputTextBox, FormalCons.CULTURE);
            this.Load();
            isKeyBoardInstalled = CommonMethod.IsKeyBoardInstalled(FormalCons.TWO_LETTER_ISO_LANGUAGE_NAME);
        }

        public void Load()
        {
            currentWordIndex = 0;
            InputTextBox.Text = "";
            LeftTextBlock.Text = "";
            RightTextBlock.Text = "";
            CenterTextBlock.Text = "";
            // Splitting on single spaces leaves empty entries for repeated spaces; those and
            // one-character words are dropped by the length filter.
            this.words = LessonList.SelectedLesson.Content.Split(' ').Where(o => o.Length > 1).ToArray();
            this.UpdateDisplayText();
            InputTextBox.IsEnabled = true;
            // Highlights the first key of the first word before anything is typed.
            this.FindNextWord();
            InputTextBox.Focus();
        }

        public void ToggleWordsTextBox()
        {
            InputTextBox.IsEnabled = !InputTextBox.IsEnabled;
            if (InputTextBox.IsEnabled)
            {
                InputTextBox.Focus();
            }
        }

        private void InputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (!isKeyBoardInstalled)
            {
                // Appending raises TextChanged, so mapped keys go through the same checks as
                // normally typed input.
                var keyValue = CommonMethod.GetKeyNameAndValue(e, FormalCons.NextCharValue, false);
                if (!string.IsNullOrEmpty(keyValue.Key))
                {
                    InputTextBox.AppendText(keyValue.Value);
                    InputTextBox.CaretIndex = InputTextBox.Text.Length;
                }

                // Set for every key in this mode, so keys with no mapping produce no text.
                e.Handled = true;
            }
        }

        private void InputTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp comes after TextChanged has updated the input, so the next character is found
            // from the current input length.
            FindNextWord();
        }
    }
}
