using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// A character key of the on-screen keyboard, named by its x:Name: shows what the key types
    /// with and without Shift.
    /// </summary>
    public partial class KeyBoardKeys : UserControl
    {
        public KeyBoardKeys()
        {
            InitializeComponent();
            Background = GlobalConstant.EllipseColorBrush;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            tbValue.Text = FormalCons.GetValueForKey(Name);
            tbShiftValue.Text = FormalCons.GetValueForKey("LeftShift|" + Name) ?? FormalCons.GetValueForKey("RightShift|" + Name);
        }
    }
}
