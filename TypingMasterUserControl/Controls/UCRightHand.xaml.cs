/*
 * Lights the right hand's fingers for the keys it types; HandControl looks the key up in the map
 * below and fills the shape it names.
 */
using System.Collections.Generic;
using TypingMasterUserControl.utility;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// The right hand: its keys are those from Y, H and N rightwards, and Space and Right Alt for
    /// the thumb.
    /// </summary>
    public partial class UCRightHand : HandControl
    {
        /// <summary>
        /// Values must match shape x:Names in this hand's XAML, since HandControl finds them by
        /// FindName. Space is listed in both hands' maps, so a caller that asks both hands lights
        /// both thumbs. A key missing here, such as "A", leaves this hand unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> fingerOfKey = new Dictionary<string, string>
        {
            { "D6", "Index" }, { "D7", "Index" }, { "Y", "Index" }, { "U", "Index" }, { "H", "Index" }, { "J", "Index" }, { "N", "Index" }, { "M", "Index" },
            { "D8", "Middle" }, { "I", "Middle" }, { "K", "Middle" }, { "OemComma", "Middle" },
            { "D9", "Ring" }, { "O", "Ring" }, { "L", "Ring" }, { "OemPeriod", "Ring" },
            { "D0", "Pinky" }, { "OemMinus", "Pinky" }, { "OemPlus", "Pinky" }, { "Back", "Pinky" }, { "P", "Pinky" }, { "OemOpenBrackets", "Pinky" }, { "Oem6", "Pinky" }, { "Oem5", "Pinky" },
            { "Oem1", "Pinky" }, { "OemQuotes", "Pinky" }, { "Enter", "Pinky" }, { "OemQuestion", "Pinky" }, { "RightShift", "Pinky" },
            { "Space", "Thumb" }, { "RightAlt", "Thumb" },
        };

        public UCRightHand()
        {
            InitializeComponent();
        }

        protected override Dictionary<string, string> FingerOfKey => fingerOfKey;
    }
}
