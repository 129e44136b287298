/*
 * Lights the left hand's fingers for the keys it types; HandControl looks the key up in the map
 * below and fills the shape it names.
 */
using System.Collections.Generic;
using TypingMasterUserControl.utility;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// The left hand: its keys are those left of T, G and B, and Space for the thumb.
    /// </summary>
    public partial class UCLeftHand : HandControl
    {
        /// <summary>
        /// Values must match shape x:Names in this hand's XAML, since HandControl finds them by
        /// FindName. The lookup is ordinal and case-sensitive, so "tab" matches only that exact
        /// string. A key not listed, such as "Y", lights nothing on this hand.
        /// </summary>
        private static readonly Dictionary<string, string> fingerOfKey = new Dictionary<string, string>
        {
            { "Oem3", "Pinky" }, { "D1", "Pinky" }, { "tab", "Pinky" }, { "Q", "Pinky" }, { "Caps", "Pinky" }, { "A", "Pinky" }, { "LeftShift", "Pinky" }, { "Z", "Pinky" },
            { "D2", "Ring" }, { "W", "Ring" }, { "S", "Ring" }, { "X", "Ring" },
            { "D3", "Middle" }, { "E", "Middle" }, { "D", "Middle" }, { "C", "Middle" },
            { "D4", "Index" }, { "D5", "Index" }, { "R", "Index" }, { "T", "Index" }, { "F", "Index" }, { "G", "Index" }, { "V", "Index" }, { "B", "Index" },
            { "Space", "Thumb" },
        };

        public UCLeftHand()
        {
            InitializeComponent();
        }

        protected override Dictionary<string, string> FingerOfKey => fingerOfKey;
    }
}
