using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// A link to the product's website, opened in the browser.
    /// </summary>
    public partial class TMHyperlink : UserControl
    {
        public TMHyperlink()
        {
            InitializeComponent();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(GlobalCons.MAIN_WEBSITE);
        }
    }
}
