/*
 * Shows the UPI payment view; its only code-behind behaviour is raising ExitClicked when its
 * button is clicked, leaving any response to subscribers.
 */
using System;
using System.Windows.Controls;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// Interaction logic for UPIPaymentControl.xaml
    /// </summary>
    public partial class UPIPaymentControl : UserControl
    {
        public event EventHandler ExitClicked;

        public UPIPaymentControl()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ExitClicked.Invoke(this, EventArgs.Empty);
        }
    }
}
