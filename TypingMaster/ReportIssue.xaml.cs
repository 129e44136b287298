/*
 * Embeds a WebBrowser that shows GlobalCons.REPORT_URL and displays connectivity status beside it.
 * On load it first turns off the browser's script error dialogs, then navigates, then checks the
 * connection. The status ellipse colour and label text are refreshed by CheckInternet, which runs
 * once on load and again on every mouse move over the page.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Typing.Master.Core;
using TypingMaster.utility;

namespace TypingMaster
{
    public partial class ReportIssue : Page
    {
        // ------------------------------------------------------------------------
        // Method: constructor.
        // ------------------------------------------------------------------------
        public ReportIssue()
        {
            this.InitializeComponent();
        }
        // ------------------------------------------------------------------------
        // Method: CheckInternet.
        // ------------------------------------------------------------------------
        private void CheckInternet()
        {
            // False gives a red ellipse with "No Internet", and true gives dark green with
            // "Internet Connected".
            if (GlobalExtensionMethod.IsInternetAvailable() == false)
            {
                this.EliCheckInternet.Fill = Brushes.Red;
                this.LblInternet.Content = "No Internet";
            }
            else
            {
                this.EliCheckInternet.Fill = Brushes.DarkGreen;
                this.LblInternet.Content = "Internet Connected";
            }
        }
        // ------------------------------------------------------------------------
        // Method: Page_Loaded.
        // ------------------------------------------------------------------------
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Silent is set before Navigate so that script errors from the very first load are
            // already suppressed.
            HideScriptErrors(this.WbReportIssue, true);
            this.WbReportIssue.Navigate(GlobalCons.REPORT_URL);
            this.CheckInternet();
        }
        // ------------------------------------------------------------------------
        // Method: HideScriptErrors.
        // ------------------------------------------------------------------------
        public void HideScriptErrors(WebBrowser wb, bool Hide)
        {
            // WPF's WebBrowser keeps its ActiveX IWebBrowser2 object in this private field and
            // offers no public Silent setting, so reflection is used; if the field is not found,
            // the method returns without changing anything.
            FieldInfo fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fiComWebBrowser == null)
                return;
            object objComWebBrowser = fiComWebBrowser.GetValue(wb);
            // The field can still be null if the ActiveX instance has not been created yet, and
            // nothing is set in that case.
            if (objComWebBrowser == null)
                return;
            // Late-bound set of the COM Silent property; true hides script error dialogs.
            objComWebBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objComWebBrowser, new object[] { Hide });
        }
        // ------------------------------------------------------------------------
        // Method: Page_MouseMove.
        // ------------------------------------------------------------------------
        private void Page_MouseMove(object sender, MouseEventArgs e)
        {
            // The availability check runs on each mouse move event, so it repeats many times while
            // the pointer moves.
            this.CheckInternet();
        }
        // ------------------------------------------------------------------------
        // Method: Button_Click.
        // ------------------------------------------------------------------------
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.MoveToRequiredPage();
        }
    }
}
