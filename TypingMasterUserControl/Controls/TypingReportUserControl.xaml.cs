/*
 * Fills a printable typing report for a finished essay and lets the user print or close it. Load
 * copies the static TypingReport figures, today's date and the user's name into labels and
 * progress bars. Printing hides both buttons, prints the control itself, then shows them again.
 * Closing only raises OnEssayClicked, so the host decides what happens next.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// Interaction logic for TypingReportUserControl.xaml
    /// </summary>
    public partial class TypingReportUserControl : UserControl
    {
        #region Public Event

        /// <summary>
        /// For generic use for essay
        /// </summary>
        public event EventHandler OnEssayClicked;

        #endregion Public Event

        #region Constructor

        public TypingReportUserControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Click Event

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Both buttons are hidden before PrintVisual so they do not appear on the printed
            // page.
            BtnPrint.Visibility = Visibility.Hidden;
            BtnClose.Visibility = Visibility.Hidden;

            // Print the report
            PrintDialog printDialog = new PrintDialog();
            printDialog.PrintVisual(this, GlobalCons.RPT_PRINT_DIALOG);
            BtnPrint.Visibility = Visibility.Visible;
            BtnClose.Visibility = Visibility.Visible;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber attached, clicking Close does nothing.
            OnEssayClicked?.Invoke(this, EventArgs.Empty);
        }

        #endregion Click Event

        public void Load()
        {
            // Only essays make a report; without one the control is left as it is.
            if (string.IsNullOrEmpty(TypingReport.Completed)) return;
            lblDate.Content = DateTime.Now.ToString("dd/MM/yyyy");
            lblUserName.Content = GlobalDatabase.UserDetail.Name;
            RCompleted.Value = Math.Round(Convert.ToDouble(TypingReport.Completed), 2);
            RCompletedText.Text = Math.Round(Convert.ToDouble(TypingReport.Completed), 2).ToString();
            RpbAccuracy.Value = Math.Round(TypingReport.Accuracy, 2);
            RAccuracyText.Text = Math.Round(TypingReport.Accuracy, 2).ToString();
            // Unlike Completed and Accuracy, Speed is shown unrounded.
            RpbSpeed.Value = Convert.ToDouble(TypingReport.Speed);
            RSpeedText.Text = Convert.ToDouble(TypingReport.Speed).ToString();
            lblTime.Content = TypingReport.Time;
            lblWordType.Content = TypingReport.TotalWordTyped;
            lblBackSpace.Content = TypingReport.Backspace;
            lblTotalWords.Content = TypingReport.TotalWords;
        }
    }
}
