using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// A system key of the on-screen keyboard (Shift, Space, Enter ...), showing its x:Name.
    /// </summary>
    public partial class KeyboardSystemKeys : UserControl
    {
        public KeyboardSystemKeys()
        {
            InitializeComponent();
            Background = GlobalConstant.EllipseColorBrush;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            tbName.Text = Name;
        }
    }
}
