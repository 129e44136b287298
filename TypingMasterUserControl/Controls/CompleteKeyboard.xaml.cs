/*
 * Drives an on-screen keyboard with two hand images during typing practice. KeyboardHighLight
 * clears earlier colours, paints the expected key green-yellow and lights its fingers. HandleKey
 * checks each real key press against the expected one, where an expected value of the form
 * "secondary|target" is a chord. A wrong press is marked handled, painted tomato, counted in
 * WorkbookViewModel.WrongCount and reported through TypingReport. ButtonFindNextWord splits
 * practice text into the longest units found among FormalCons.NextCharValue values, so
 * multi-character glyphs stay whole.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using Typing.Master.Core;
using System.Windows.Media;

namespace TypingMasterUserControl.Controls

{
    public partial class CompleteKeyboard : UserControl
    {
        public CompleteKeyboard()
        {
            this.InitializeComponent();


        }

        public StackPanel GridKeyboard
        {
            get
            {
                return gridKeyboard;
            }


        }

        public Grid KeyboardAndHandGrid
        {
            get
            {
                return keyboardAndHandGrid;
            }
        }


        /// <summary>
        /// Clears the button colours in the keyboard panel and both hands' finger colours, so
        /// earlier highlights do not linger when the next key is lit.
        /// </summary>
        public void ReloadHand()
        {
            this.gridKeyboard.Children.ChangeBackColor();
            this.leftHandControl.ResetColor();
            rightHandControl.ResetColor();
        }

        /// <summary>
        /// Does nothing unless the checkbox is ticked; IsChecked.Value throws if the box is in its
        /// indeterminate (null) state.
        /// </summary>
        public void KeyboardHighLight(CheckBox ChkOffKeyboard, string NextChar)
        {
            if (ChkOffKeyboard.IsChecked.Value)
            {

                ReloadHand();
                {
                    GlobalExtensionMethod.ResetButtonColor(NextChar, gridKeyboard, Brushes.GreenYellow);
                    this.HandelFinger(NextChar);
                }
            }

        }

        public void HandelFinger(string NextChar)
        {
            if (!string.IsNullOrEmpty(NextChar))
            {

                // For a piped pair, both parts are lit on both hands. NextChar must hold at least
                // two parts, and any parts beyond the second are ignored.
                if (NextChar.Contains("|"))
                {
                    var NextChars = NextChar.Split('|');
                    leftHandControl.FingerHighlighter(NextChars[0]);
                    leftHandControl.FingerHighlighter(NextChars[1]);

                    rightHandControl.FingerHighlighter(NextChars[0]);
                    rightHandControl.FingerHighlighter(NextChars[1]);

                }
                else
                {
                    leftHandControl.FingerHighlighter(NextChar);
                    rightHandControl.FingerHighlighter(NextChar);
                }
            }
        }

        /// <summary>
        /// Counts the miss in the shared WrongCount, beeps with the system Hand sound when isMusic
        /// is set, and paints the pressed key's button tomato.
        /// </summary>
        public void WrongButtonPressed(string key, bool isMusic, string nextChar = "")
        {
            WorkbookViewModel.WrongCount += 1;

            if (isMusic)
                SystemSounds.Hand.Play();

            GlobalExtensionMethod.ResetButtonColor_v2(key, gridKeyboard, Brushes.Tomato);

        }

        /// <summary>
        /// Translates both keys through FormalCons.GetValueForKey before reporting; a typed key
        /// with no translation is reported under its own key name.
        /// </summary>
        static void GetWrongTypedChar(string typedKey, string requiredKey)
        {
            var typedKeyResult = FormalCons.GetValueForKey(typedKey);
            var requiredKeyResult = FormalCons.GetValueForKey(requiredKey);

            if (typedKeyResult == null)
                typedKeyResult = typedKey;

            TypingReport.WrongChar(typedKeyResult, requiredKeyResult);

        }

        /// <summary>
        /// In the piped form the part before the pipe must be held while the part after it is
        /// pressed.
        /// </summary>
        public void HandleKey(KeyEventArgs e, string NextChar, WorkbookDTO workbookDTO, bool isPipedKey = false)
        {
            Key targetKey;
            Key? secondaryKey = null;

            if (isPipedKey)
            {
                var parts = NextChar.Split('|');
                targetKey = EnumHelpers<Key>.Convert(parts[1]);
                secondaryKey = EnumHelpers<Key>.Convert(parts[0]);
            }
            else
            {
                targetKey = EnumHelpers<Key>.Convert(NextChar);
            }

            bool isModifierKey = IsModifierKeyDown(e);

            if (isPipedKey)
            {
                // With no modifier held, a piped press is swallowed without counting a miss.
                if (!isModifierKey)
                {
                    e.Handled = true;
                    return;
                }
                // Only a press where the secondary key is down and the pressed key is the target
                // skips this check, leaving the event unhandled so it goes on to later handlers.
                if (secondaryKey.HasValue && (!e.KeyboardDevice.IsKeyDown(secondaryKey.Value) || e.Key != targetKey))
                {
                    CheckAndHandleKey(e, targetKey, NextChar, new List<Key> { Key.LeftShift, Key.RightShift, Key.RightAlt });
                }
            }
            else
            {
                // In the plain case a held Shift, right Alt or left Ctrl counts as a miss, even if
                // the pressed key matches.
                if (isModifierKey)
                {
                    e.Handled = true;
                    HandleWrongKey(e, NextChar);
                }
                else
                {
                    CheckAndHandleKey(e, targetKey, NextChar);
                }
            }
        }

        /// <summary>
        /// Left Alt and right Ctrl are not checked.
        /// </summary>
        public static bool IsModifierKeyDown(KeyEventArgs e)
        {
            return e.KeyboardDevice.IsKeyDown(Key.RightShift) ||
                   e.KeyboardDevice.IsKeyDown(Key.LeftShift) ||
                   e.KeyboardDevice.IsKeyDown(Key.RightAlt) ||
                   e.KeyboardDevice.IsKeyDown(Key.LeftCtrl);
            
        }
       
        public void CheckAndHandleKey(KeyEventArgs e, Key targetKey, string NextChar, List<Key> excludedKeys = null)
        {
            excludedKeys = excludedKeys ?? new List<Key>();

            // A match fails when the pressed key is excluded or is not the target. Example: with
            // NextChar "LeftShift|D1", pressing LeftShift is excluded but matches the first part,
            // so it is swallowed without a miss. Pressing D2 is swallowed and counted.
            if (excludedKeys.Contains(e.Key) || e.Key != targetKey)
            {
                // A key named by one of NextChar's '|' parts, ignoring case, is not counted.
                // This keeps the modifier of a piped pair from scoring an error.
                if (!NextChar.ToLower().Split('|').Contains(e.Key.ToString().ToLower()))
                {
                    HandleWrongKey(e, NextChar);
                }
                e.Handled = true;
            }
        }

        private void HandleWrongKey(KeyEventArgs e, string expectedKey)
        {
            // The sound setting comes from the shared GlobalDatabase.Music checkbox; the expected
            // key is passed both as nextChar and as the required key for the report.
            WrongButtonPressed(e.Key.ToString(), GlobalDatabase.Music.IsChecked.Value, expectedKey);
            GetWrongTypedChar(e.Key.ToString(), expectedKey);
        }



        /// <summary>
        /// for  handling nuanix  multi ('ा')  character
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public List<string> ButtonFindNextWord(string text)
        {

            var result = new List<string>();

            int index = 0;

            // Greedy left-to-right scan: each step takes the longest known unit at index and
            // advances by its length. That length is at least one, so the loop ends, and empty
            // text yields an empty list.
            while (index < text.Length)
            {
                string remainingText = text.Substring(index);
                string longestMatchingValue = FindLongestMatchingCharacter(remainingText);

                // Move the index forward by the length of the matched value
                index += longestMatchingValue.Length;

                result.Add(longestMatchingValue);
            }


            return result;

        }

        private string FindLongestMatchingCharacter(string text)
        {
            // A single character comes back unchanged whether or not it is known.
            if (text.Length == 1)
                return TryGetCharacterValue(text) ?? text;

            // Example: with MaxLengthChar 3 and "ab" but not "abc" among the values, text "abcd"
            // tries "abc", then "ab", and returns "ab".
            for (int length = Math.Min(FormalCons.MaxLengthChar, text.Length); length >= 1; length--)
            {
                string substring = text.Substring(0, length);
                string value = TryGetCharacterValueFromSubstring(substring);
                if (value != null)
                {
                    return value;
                }
            }

            // If no match found, return the first character
            return text[0].ToString();
        }

        private string TryGetCharacterValueFromSubstring(string substring)
        {
            // Searches the map by value. A default pair from no match has a null key, so a hit
            // counts only when its key is non-empty, and the returned value then equals substring.
            var data = FormalCons.NextCharValue.FirstOrDefault(o => o.Value == substring);
            return string.IsNullOrEmpty(data.Key) ? null : data.Value;
        }
        private string TryGetCharacterValue(string text)
        {
            // Same value lookup, but returns the text itself on a hit.
            var data = FormalCons.NextCharValue.FirstOrDefault(o => o.Value == text);
            return string.IsNullOrEmpty(data.Key) ? null : text;
        }
    }
}
