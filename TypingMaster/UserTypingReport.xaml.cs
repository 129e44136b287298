/*
 * Report page that shows the last typing session's figures from the static TypingReport, together
 * with today's date and the current user's name, and can print itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;
using TypingMaster.utility;

namespace TypingMaster
{
    /// <summary>
    /// Interaction logic for UserTypingReport.xaml
    /// </summary>
    public partial class UserTypingReport : Page
    {
        public UserTypingReport()
        {
            InitializeComponent();
            // The date uses a fixed day, month, year order whatever the system culture's usual
            // order is.
            this.lblDate.Content = DateTime.Now.ToString("dd/MM/yyyy");
            this.lblUserName.Content = GlobalDatabase.UserDetail.Name;
            // Completed and accuracy are rounded to two decimals for both the bar and the text,
            // e.g. 87.456 shows as 87.46; speed is shown unrounded.
            this.RCompleted.Value = Math.Round(Convert.ToDouble(TypingReport.Completed), 2);  
            this.RCompletedText.Text = Math.Round(Convert.ToDouble(TypingReport.Completed), 2).ToString();
            this.RpbAccuracy.Value = Math.Round(TypingReport.Accuracy, 2);
            this.RAccuracyText.Text = Math.Round(TypingReport.Accuracy, 2).ToString();
            this.RpbSpeed.Value = Convert.ToDouble(TypingReport.Speed);
            this.RSpeedText.Text =Convert.ToDouble(TypingReport.Speed).ToString();
            this.lblTime.Content = TypingReport.Time;
            this.lblWordType.Content = TypingReport.TotalWordTyped;
            this.lblBackSpace.Content = TypingReport.Backspace;
            this.lblTotalWords.Content = TypingReport.TotalWords;

        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            
            // The buttons are collapsed while PrintVisual renders this page so that they stay off
            // the printout, then shown again.
            this.BtnPrint.Visibility = Visibility.Collapsed;
            this.BtnClose.Visibility = Visibility.Collapsed;
            PrintDialog printDlg = new PrintDialog();
            printDlg.PrintVisual(this, GlobalCons.RPT_PRINT_DIALOG);
            this.BtnPrint.Visibility = Visibility.Visible;
            this.BtnClose.Visibility = Visibility.Visible;

        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.NavigateTo().Navigate(new Lessons());
        }
    }
}
