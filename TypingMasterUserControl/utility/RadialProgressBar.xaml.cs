using System.Windows.Controls;

namespace TypingMasterUserControl.utility
{
    /// <summary>
    /// A round progress bar: a hand turned by the value's angle (ProgressToAngleConverter).
    /// </summary>
    public partial class RadialProgressBar : ProgressBar
    {
        public RadialProgressBar()
        {
            InitializeComponent();
        }
    }
}
