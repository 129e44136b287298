/*
 * Hosts the app's shell: the constructor opens the shared database and sets the lesson tab names,
 * and the Loaded handler reads the data, shows version and user details, and opens the UsersInfo
 * page in the frame. The version check and update-link setup run once per process, guarded by
 * GlobalVariable.IsLoad. Each menu button empties the frame and navigates it to a fresh page, and
 * unloading the window shuts down the whole application.
 */
using System;
using System.Windows;
using System.Diagnostics;
using Typing.Master.Core;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Security.Principal;
using TypingMaster.utility;
using GlobalVariable = Typing.Master.Core.GlobalVariable;

namespace TypingMaster
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        GlobalDatabase _globalDatabase;
        public MainWindow()
        {
            _globalDatabase = new GlobalDatabase(Constant.ConnectionString);
            // These names are static, so every new MainWindow rewrites them, always before
            // InitializeComponent; for example TAB_LESSON3 becomes GlobalCons.TAB_LESSON followed
            // by "3".
            GlobalCons.TAB_LESSON1 = GlobalCons.TAB_LESSON + 1.ToString();
            GlobalCons.TAB_LESSON2 = GlobalCons.TAB_LESSON + 2.ToString();
            GlobalCons.TAB_LESSON3 = GlobalCons.TAB_LESSON + 3.ToString();
            GlobalCons.TAB_LESSON4 = GlobalCons.TAB_LESSON + 4.ToString();
            GlobalCons.TAB_LESSON5 = GlobalCons.TAB_LESSON + 5.ToString();
            GlobalCons.TAB_LESSON6 = GlobalCons.TAB_LESSON + 6.ToString();
            GlobalCons.TAB_LESSON7 = GlobalCons.TAB_LESSON + 7.ToString();
            GlobalCons.TAB_LESSON8 = GlobalCons.TAB_LESSON + 8.ToString();
            GlobalCons.TAB_LESSON9 = GlobalCons.TAB_LESSON + 9.ToString();
            GlobalCons.TAB_LESSON10 = GlobalCons.TAB_LESSON + 10.ToString();
            InitializeComponent();
            BtnSetting.Visibility = Visibility.Visible;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            BtnSetting.IsEnabled = true;
            // Runs on every Loaded event, before GlobalDatabase.UserDetail is read for the
            // active-user label below.
            _globalDatabase.ReadData();
            RunLinkText.Text = GlobalCons.MW_CLICK_HERE;
            GlobalExtensionMethod.Height = ActualHeight;
            GlobalExtensionMethod.Width = ActualWidth;
            // Once the flag is set, a later load of the window skips the version comparison and
            // the update-link setup.
            if (!GlobalVariable.IsLoad)
            {
                string assVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); //version number
                var response = CommonMethod.ReadXML_V2();
                RunLinkDescription.Text = GlobalCons.MW_LATEST_VERSON + response.Item3;
                if (GlobalCons.DOWNLOAD_LATEST != null)
                {
                    GetUpdateLink.NavigateUri = new Uri(GlobalCons.DOWNLOAD_LATEST);
                }
                if (!string.IsNullOrEmpty(response.Item2) && assVersion != response.Item2)
                    TbVersionInfo.Visibility = Visibility.Visible;
                else
                    TbVersionInfo.Visibility = Visibility.Hidden;
                GlobalVariable.IsLoad = true;
            }

            // The buy button is hidden only when HasPermission is true; otherwise it keeps the
            // visibility set in XAML.
            if (GlobalVariable.HasPermission == true) { BtnBuy.Visibility = Visibility.Hidden; }

            // When UserDetail is null, ?. gives null and the concatenation treats it as empty, so
            // only the prefix is shown.
            LblActiveUser.Content = GlobalCons.SIN_STB_ACTIVEUSER + GlobalDatabase.UserDetail?.Name;

            _mainFrame.Navigate(new UsersInfo());

            try
            {
                Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version; //version number
                var response = CommonMethod.ReadXML_V2();
                if (string.IsNullOrEmpty(response.Item2))
                {
                    LblActiveVersion.Content = "Version: " + ver.Major + "." + ver.Minor;
                }
                else
                {

                    LblActiveVersion.Content = "Your: " + ver.Major + "." + ver.Minor + " || "+ "Latest: " + response.Item2.Split('.')[0] + "." + response.Item2.Split('.')[1];
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Setting Content to null drops the current page before the next Navigate. BtnBuy_Click
        /// navigates without calling this.
        /// </summary>
        public void ClearFrame()
        {
            _mainFrame.Content = null;
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            ClearFrame();
            _mainFrame.Navigate(new About());
        }
        private void Help_Click(object sender, RoutedEventArgs e)
        {
            ClearFrame();
            _mainFrame.Navigate(new Help());
        }

        private void BtnReport_Click(object sender, RoutedEventArgs e)
        {
            ClearFrame();
            _mainFrame.Navigate(new ReportIssue());
        }
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Passes the link's full address to the operating system through Process.Start.
            Process.Start(e.Uri.ToString());
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Ends the whole application as soon as this window unloads, including any other
            // windows that are open.
            Application.Current.Shutdown();
        }

        private void BtnSetting_Click(object sender, RoutedEventArgs e)
        {
            ClearFrame();
            _mainFrame.Navigate(new Setting());
        }

        private void BtnBuy_Click(object sender, RoutedEventArgs e)
        {
            _mainFrame.Navigate(new Registration());
        }

    }
}
