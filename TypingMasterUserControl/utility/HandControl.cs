using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TypingMasterUserControl.utility
{
    /// <summary>
    /// A hand beside the on-screen keyboard: lights the finger that types a key, by touch-typing
    /// position. Each hand names its fingers' shapes and the keys they type.
    /// </summary>
    public abstract class HandControl : UserControl
    {
        protected abstract Dictionary<string, string> FingerOfKey { get; }

        public void FingerHighlighter(string keyName)
        {
            if (FingerOfKey.TryGetValue(keyName, out string finger))
                ((Shape)FindName(finger)).Fill = Brushes.GreenYellow;
        }

        public void ResetColor()
        {
            foreach (var finger in FingerOfKey.Values.Distinct())
                ((Shape)FindName(finger)).Fill = Brushes.BurlyWood;
        }
    }
}
