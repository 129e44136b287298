/*
 * Page for choosing the active user or creating a new one. The constructor loads all users into
 * the static GlobalDatabase.UsersDetail and binds them to the combo box; when the list is empty,
 * it shows the name entry box instead. Saving prefers a typed name: it stores a new user and
 * reloads it by name into GlobalDatabase.UserDetail. Otherwise the combo text is looked up. Either
 * way the page then moves to Lessons, and Enter in either input acts as Save.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Typing.Master.Core;
using TypingMaster.utility;

namespace TypingMaster
{
    /// <summary>
    /// Interaction logic for UsersInfo.xaml
    /// </summary>
    public partial class UsersInfo : Page
    {
        #region Member variables

        private readonly GlobalDatabase _globalDatabase;

        #endregion Member variables
        public UsersInfo()
        {
            this._globalDatabase = new GlobalDatabase(Constant.ConnectionString);
            this.InitializeComponent();
            // Fills GlobalDatabase.UsersDetail, which the binding and both visibility checks below
            // read.
            this._globalDatabase.GetUserInfoList();
            this.cbUserName.DisplayMemberPath = "Name";
            // Name is shown in the list and ID is the selected value, yet the save path still
            // looks users up by the displayed text.
            this.cbUserName.SelectedValuePath = "ID";
            this.cbUserName.ItemsSource = GlobalDatabase.UsersDetail;
            if (GlobalDatabase.UsersDetail.Count == 0)
            {
                this.visibleTextBox();
            }
            else
            {
                this.visibleComboBox();
            }
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Text left in the collapsed name box still takes this path, since switching back to
            // the combo box does not clear it.
            if (!string.IsNullOrEmpty(this.txtName.Text))
            {
                this.SaveUser();

                this.NavigateTo().Navigate(new Lessons());
            }
            else
            {
                if (!string.IsNullOrEmpty(this.cbUserName.Text))
                {
                    GlobalDatabase.UserDetail = this._globalDatabase.GetUserInfo(this.cbUserName.Text);
                    this.NavigateTo().Navigate(new Lessons());
                    // Only this path updates the main window's active-user label; the
                    // null-conditional leaves just the prefix if the lookup returned nothing.
                    MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
                    mainWindow.LblActiveUser.Content = GlobalCons.SIN_STB_ACTIVEUSER + GlobalDatabase.UserDetail?.Name;
                }
                else
                {
                    MessageBox.Show(GlobalCons.SIN_REG_MSG, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    this.cbUserName.Focus();
                }
            }

        }

        private void LblNewUser_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.visibleTextBox();
        }

        private void SaveUser()
        {
            UserDetail userDetail = new UserDetail()
            {
                Name = this.txtName.Text
            };
            this._globalDatabase.SaveUserDetail(userDetail);
            // Reads the user back by name, so UserDetail holds the record returned by the database
            // rather than this local object.
            GlobalDatabase.UserDetail = this._globalDatabase.GetUserInfo(userDetail.Name);
        }

        private void LblCancel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.visibleComboBox();
        }

        private void KnowMore_Click(object sender, RoutedEventArgs e)
        {
            this.NavigateTo().Navigate(new Help());
        }

        private void TxtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.BtnSave_Click(sender, e);
            }
        }

        private void CbUserName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.BtnSave_Click(sender, e);
            }
        }

        #region Private Methods
        private void visibleComboBox()
        {
            this.txtName.Visibility = Visibility.Collapsed;
            this.cbUserName.Visibility = Visibility.Visible;
            this.cbUserName.Focus();
            this.lblNewUser.Visibility = Visibility.Visible;
            this.LblCancel.Visibility = Visibility.Collapsed;
        }

        private void visibleTextBox()
        {
            this.txtName.Visibility = Visibility.Visible;
            this.txtName.Focus();
            this.cbUserName.Visibility = Visibility.Collapsed;
            this.lblNewUser.Visibility = Visibility.Collapsed;
            // With no users there is no list to go back to, so Cancel stays hidden.
            if (GlobalDatabase.UsersDetail.Count == 0)
            {
                this.LblCancel.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.LblCancel.Visibility = Visibility.Visible;
            }
        }

        #endregion Private Methods
    }
}
