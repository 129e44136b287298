/*
 * Code-behind for a page that loads its markup and, on its button click, calls the
 * MoveToRequiredPage extension to leave, so this class never picks the next page itself.
 */
using System.Windows;
using System.Windows.Controls;
using TypingMaster.utility;

namespace TypingMaster
{
    public partial class Help : Page
    {
        // ------------------------------------------------------------------------
        // Method: constructor.
        // ------------------------------------------------------------------------
        public Help()
        {
            InitializeComponent();
        }
        // ------------------------------------------------------------------------
        // Method: Button_Click.
        // ------------------------------------------------------------------------
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // This page is passed as the origin for the extension's navigation.
            this.MoveToRequiredPage();
        }
    }
}
