/*
 * Code-behind for a page that loads its markup and handles one button click by calling the
 * MoveToRequiredPage extension, so the destination page is chosen outside this class.
 */
using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;
using TypingMaster.utility;

namespace TypingMaster
{
    public partial class About : Page
    {
        // ------------------------------------------------------------------------
        // Method: constructor.
        // ------------------------------------------------------------------------
        public About()
        {
            InitializeComponent();
        }
        // ------------------------------------------------------------------------
        // Method: Button_Click.
        // ------------------------------------------------------------------------
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Control returns through the extension, with this page passed as the origin.
            this.MoveToRequiredPage();
        }
    }
}
