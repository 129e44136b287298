/*
 * Hosts the UPI payment control and, when that control raises ExitClicked, sends the user to
 * Registration if GlobalDatabase.UserDetail is null, otherwise to Lessons.
 */
using System.Windows.Controls;
using Typing.Master.Core;
using TypingMaster.utility;

namespace TypingMaster
{
    public partial class UPIPayment : Page
    {
        // ------------------------------------------------------------------------
        // Method: constructor.
        // ------------------------------------------------------------------------
        public UPIPayment()
        {
            this.InitializeComponent();
            // The subscription comes after InitializeComponent, which creates ucUpiPaymentControl
            // from the markup.
            this.ucUpiPaymentControl.ExitClicked += OnExitClicked;
        }
        // ------------------------------------------------------------------------
        // Method: OnExitClicked.
        // ------------------------------------------------------------------------
        private void OnExitClicked(object sender, System.EventArgs e)
        {
            // Only null routes to Registration; any non-null UserDetail, whatever it contains,
            // routes to a new Lessons page.
            if(GlobalDatabase.UserDetail == null)
                this.NavigateTo().Navigate(new Registration());
            else
                this.NavigateTo().Navigate(new Lessons());
        }
    }
}
