using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// Interaction logic for ButtonPractice.xaml
    /// </summary>
    public partial class ButtonPractice : UserControl
    {
        #region Constructor

        public ButtonPractice()
        {
            InitializeComponent();
        }

        #region Declaration

        private int _selectedIndex;
        /// <summary>
        /// Position within selectedKeyValue; HandleKeyDown only ever moves it from 0 to 1.
        /// </summary>
        private int subIndex = 0;
        /// <summary>
        /// Counts every key press, right or wrong, and is reset in RefreshData.
        /// </summary>
        private int counter = 0;

        // Stores buttons for the keyboard keys.
        private List<Button> buttons = new List<Button>();

        // Stores the currently selected key value from keyValuePairs.
        private List<string> selectedKeyValue = new List<string>();

        // Current circle/group being processed.
        private int circle = 1;

        public delegate void DelegateChangeButtonColor();

        public delegate void WrongButtonPress(string key);

        /// <summary>
        /// Set by HandleKeyDown and read by KeyboardHighLight, so call them in that order.
        /// </summary>
        private bool isMatched = true;
        #endregion Declaration

        #region Public properties

        // Flag to determine if the keyboard layout is installed.
        public bool isKeyBoardInstalled { get; set; }

        // Holds the next expected key value for the typing lesson.
        public string NextChar { get; set; }

        #endregion Public properties

        #region Public Variables

        // Dictionary mapping index to key value for the next set of keys.
        public Dictionary<int, string> keyValuePairs { get; set; }

        public Dictionary<int, string> CurrentKeyValuePair { get; set; }

        #endregion Public Variables

        // Property to manage the selected index, also checks if the lesson is over.
        private int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Index is relative to the current page of 12; the absolute entry is (circle - 1)
                // * 12 + index. With 30 entries, circle 3 and index 6 give 30, which ends the
                // lesson.
                _selectedIndex = value;
                // Check if the current lesson has ended based on the number of keyValuePairs and attempts.
                if (keyValuePairs != null && keyValuePairs.Count == (circle - 1) * 12 + value)
                {
                    LessonList.IsLessonOver = true;
                }
            }
        }

        #endregion Constructor

        #region Initialization

        // Method to initialize buttons for the typing lesson.
        public void InitButtons()
        {
            // Check if the keyboard layout is installed.
            isKeyBoardInstalled = CommonMethod.IsKeyBoardInstalled(FormalCons.TWO_LETTER_ISO_LANGUAGE_NAME);

            // Without entries nothing is built, but the installed-layout flag is still refreshed.
            if (keyValuePairs == null)
            {
                return;
            }

            // Buttons are built once for all entries and only the first 12 are shown. If
            // selectedKeyValue comes back empty, indexing it throws and the message box shows the
            // error.
            try
            {
                // Create buttons from the key-value pairs.
                buttons = keyValuePairs.Select((kvp, i) => CreateButtonFromKeyValuePair(i, kvp.Value)).ToList();

                // Add the first 12 buttons to the stack panel.
                AddButtonsToStackPanel(buttons.Take(12).ToList());

                // Initialize current key-value pairs and select the first one.
                CurrentKeyValuePair = keyValuePairs.Take(12).ToDictionary(obj => obj.Key, obj => obj.Value);

                SetSelectedKeyAndIndex(0);
                CurrentWord.Content = selectedKeyValue[subIndex];

                // Reset here so wrong keys from an earlier lesson are not carried into the report.
                TypingReport.WrongCharList = new List<MiniSummary>();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // Creates a button for the typing lesson from the provided index and key value.
        private Button CreateButtonFromKeyValuePair(int index, string keyValue)
        {
            Button button = new Button();
            TextBlock textBlock = CreateTextBlockForKeyValue(keyValue);

            button.Content = textBlock;
            // Tag and Name hold the absolute entry index, not the position on the page.
            button.Tag = index;
            button.Width = CalculateButtonWidth(keyValue);
            button.Margin = new Thickness(0, 0, 10, 10);
            button.Height = 40;
            button.Name = $"ITEM_{index}";
            button.FontSize = 22;

            return button;
        }

        // Creates a textblock with key runs for the provided key value.
        private TextBlock CreateTextBlockForKeyValue(string keyValue)
        {
            TextBlock textBlock = new TextBlock();
            int runIndex = 0;
            foreach (var ch in keyValue)
            {
                // A space is shown as the word "Space"; Run names must be valid identifiers, so
                // other runs are numbered.
                string text = ch.ToString() == " " ? "Space" : ch.ToString();
                string name = ch.ToString() == " " ? "Space" : $"Item_{runIndex}";
                Run run = new Run(text)
                {
                    Name = name,
                    Text = text
                };
                textBlock.Inlines.Add(run);
                runIndex++;
            }
            return textBlock;
        }

        // Calculates the button width based on the key value.
        private double CalculateButtonWidth(string keyValue)
        {
            // Only an entry that is exactly one space gets the wider button.
            return keyValue == " " ? 70 : 45;
        }

        // Adds a list of buttons to the main stack panel.
        private void AddButtonsToStackPanel(List<Button> buttonsToAdd)
        {
            // Clearing first keeps the panel to one page, so page-relative indices address its
            // Children directly.
            MainStackpanel.Children.Clear();
            foreach (Button button in buttonsToAdd)
            {
                MainStackpanel.Children.Add(button);
            }
        }

        // Sets the currently selected key and its index.
        private void SetSelectedKeyAndIndex(int index)
        {
            // Index 12 means the page is done: only selectedIndex is set, which runs the
            // end-of-lesson check, and HandleKeyDown then loads the next page.
            if (index < 12)
            {
                selectedIndex = index;

                // Once the lesson is over the previous selectedKeyValue is kept, since the
                // absolute index would be past the last entry.
                if (circle == 1 && !LessonList.IsLessonOver)
                {
                    selectedKeyValue = ucCompleteKeyboard.ButtonFindNextWord(keyValuePairs[index]);
                }
                else if (!LessonList.IsLessonOver)
                {
                    selectedKeyValue = ucCompleteKeyboard.ButtonFindNextWord(keyValuePairs[(circle - 1) * 12 + index]);
                }
                subIndex = 0;
            }
            else
            {
                selectedIndex = index;
            }
        }
        #endregion Initialization

        #region Methods

        // Handles key down events during typing practice.
        public void HandleKeyDown(KeyEventArgs e)
        {
            isMatched = true;
            counter++;
            TypingReport.TotalWordTyped = counter;
            var resultKeyName = CommonMethod.GetKeyNameAndValue(e, FormalCons.NextCharValue, isKeyBoardInstalled);

            // Check if any key values are selected and if the pressed key matches.
            bool keyValueAvailable = selectedKeyValue.Any();
            bool keyMatched = keyValueAvailable && resultKeyName.Value == selectedKeyValue[subIndex];

            if (keyValueAvailable)
            {
                // A Space key press also matches an expected " " entry, whatever value the key
                // mapping returned.
                if (keyMatched || (e.Key.ToString().ToLower() == "space" && selectedKeyValue[subIndex] == " "))
                {
                    // With two or more entries the first match only advances subIndex; the second
                    // disables the button and moves on, so only the first two entries are checked.
                    if (selectedKeyValue.Count > 1 && subIndex == 0)
                    {
                        subIndex++;
                    }
                    else
                    {
                        SetButtonState(selectedIndex, false);
                        SetSelectedKeyAndIndex(selectedIndex + 1);
                    }
                }
                else
                {
                    // A wrong key leaves the position unchanged and marks the event handled,
                    // skipping the word and focus updates below.
                    HighlightErrorInText(selectedIndex, resultKeyName.Value);
                    e.Handled = true;
                    return;
                }

                // Check if all 12 keys of the current circle are processed
                if (selectedIndex != 0 && selectedIndex % 12 == 0)
                {
                    // After the 12th key selectedIndex is 12, so the next 12 buttons replace the
                    // page. With 30 entries the pages hold 12, 12 and 6 buttons.
                    AddButtonsToStackPanel(buttons.Skip(circle * 12).Take(12).ToList());
                    circle++;
                    SetSelectedKeyAndIndex(0);
                }
            }

            // Update UI with the next word and focus the next button.
            CurrentWord.Content = selectedKeyValue.ElementAtOrDefault(subIndex);
            // Typed buttons are disabled, so the first enabled one is the next expected key.
            FocusNextEnabledButton();
        }


        // Set the state of a button based on its index in the main stack panel.
        private void SetButtonState(int index, bool isEnabled)
        {
            if (MainStackpanel.Children[index] is Button button)
            {
                button.IsEnabled = isEnabled;
            }
        }

        // Highlights an error in the typed text when a wrong character is pressed.
        private void HighlightErrorInText(int index, string pressedKey)
        {
            isMatched = false;  // The pressed key doesn't match with the expected key.

            if (!(MainStackpanel.Children[index] is Button button))
            {
                return;
            }

            button.Foreground = new SolidColorBrush(Colors.Red);

            // Each wrong press adds one entry, so one key missed three times adds three.
            TypingReport.WrongCharList.Add(new MiniSummary()
            {
                PressedChar = pressedKey,
                RequiredChar = selectedKeyValue[subIndex]
            });

            if (!(button.Content is TextBlock textBlock))
            {
                return;
            }

            // Compare the Run at the current subIndex with the expected value.
            if (textBlock.Inlines.ElementAtOrDefault(subIndex) is Run textRun)
            {
                string validValue = GetValidValue(selectedKeyValue[subIndex]);
                bool matched = textRun.Text == validValue;
            }
        }

        // Returns the valid value for a given input, useful for handling space keys.

        private string GetValidValue(string value)
        {
            return value == " " ? "Space" : value;
        }

        // Focuses on the next enabled button in the main stack panel.
        private void FocusNextEnabledButton()
        {
            var enabledButton = MainStackpanel
                .Children
                .OfType<Button>()
                .FirstOrDefault(btn => btn.IsEnabled);

            enabledButton?.Focus();
        }

        // Handles the keyboard visual highlighting during typing practice.
        public void KeyboardHighLight(bool isMusicOff, string key = "")
        {
            // Retrieve key value.
            GetKeyValue(selectedKeyValue.ElementAtOrDefault(subIndex));

            // Update the Keyboard Display
            ucCompleteKeyboard.ReloadHand();
            // NextChar comes from GetKeyValue above and is empty when no mapping exists.
            GlobalExtensionMethod.ResetButtonColor(NextChar, ucCompleteKeyboard.gridKeyboard, Brushes.GreenYellow);
            ucCompleteKeyboard.HandelFinger(NextChar);

            // Handle wrong key press animation or sound if not matched.
            if (!isMatched)
            {
                ucCompleteKeyboard.WrongButtonPressed(key, isMusicOff, "");
            }
        }

        // Refreshes and initializes data for the typing lesson.
        public void RefreshData(string content)
        {
            // Clear previously stored data and reset indices.
            selectedKeyValue.Clear();
            // circle first: the selectedIndex setter's end-of-lesson check reads it.
            circle = 1;
            selectedIndex = 0;
            subIndex = 0;
            counter = 0;
            isMatched = true;

            // Display the ButtonPractice UI element.
            Visibility = Visibility.Visible;
            IsEnabled = true;

            keyValuePairs = new Dictionary<int, string>();
            var words = content.Split(' ');

            // Prepare to handle keys in groups of 3.
            List<string> listKeyValueGroup = new List<string>();
            int keyCounter = 0;

            // Split on single spaces yields empty strings for repeated spaces; they are skipped
            // and not counted. Every third word is replaced by a space entry: "a b c d e f" gives
            // a, b, " ", d, e, " ".
            foreach (var key in words)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    if (keyCounter < 2)
                    {
                        listKeyValueGroup.Add(key);
                        keyCounter++;
                    }
                    else
                    {
                        listKeyValueGroup.Add(" ");
                        keyCounter = 0;
                    }
                }
            }

            // Populate the keyValuePairs dictionary using the grouped list.
            int c = 0;
            foreach (var chunk in listKeyValueGroup)
            {
                // Keys run from 0 without gaps, which the absolute index (circle - 1) * 12 + index
                // relies on.
                keyValuePairs.Add(c, chunk);
                c++;
            }

            // Initialize the buttons with the key value pairs.
            InitButtons();
        }
        #endregion Methods

        #region Extra

        private void GetKeyValue(string value)
        {
            // Reverse lookup: the first key whose value equals the expected entry. When none
            // matches, FirstOrDefault gives a pair with a null Key, hence the empty check.
            KeyValuePair<string, string> keyValueRequired = FormalCons.NextCharValue.FirstOrDefault(o => o.Value == value);

            if (!string.IsNullOrEmpty(keyValueRequired.Key))
            {
                NextChar = keyValueRequired.Key;
            }
            else
            {
                NextChar = string.Empty;
            }
        }
        #endregion Extra

        #region Unused by required
        /// <summary>
        /// Clears local Foreground and Background on every descendant, so a red set by
        /// HighlightErrorInText falls back to the style value.
        /// </summary>
        internal static void ClearChildColors(DependencyObject parent)
        {
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var ctrl = child as Control;
                ctrl?.ClearValue(Control.ForegroundProperty);
                ctrl?.ClearValue(Control.BackgroundProperty);
                ClearChildColors(child);
            }
        }
        #endregion Unused by required
    }
}
