/*
 * Registration page that takes a registration key or lets the user go on unregistered. The
 * constructor builds a GlobalDatabase from the shared connection string and keeps an encoded
 * machine serial for the purchase link. On load, a user who already has permission is sent to
 * UsersInfo. The user-info tab is shown only when no "UserInfo" setting is stored, and saving that
 * form hides the tab again. A submitted key is checked against the machine serial; if it is
 * accepted, it replaces the stored registration, sets HasPermission and moves on to UsersInfo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;
using TypingMaster.utility;
using GlobalVariable = Typing.Master.Core.GlobalVariable;

namespace TypingMaster
{
    /// <summary>
    /// Interaction logic for Registration.xaml
    /// </summary>
    public partial class Registration : Page
    {
        #region Member variables

        private readonly GlobalDatabase _globalDatabase;
        /// <summary>
        /// Set in the constructor from the element named ucUserInfoForm, after InitializeComponent
        /// has built the tree, so that FindName can find it.
        /// </summary>
        private TypingMasterUserControl.Controls.UserInfoForm _userInfoForm;
        /// <summary>
        /// The encoded serial is computed once and appended to the purchase address in
        /// BtnPurchase_Click.
        /// </summary>
        private readonly string uniqueKey;

        #endregion Member variables


        public Registration()
        {
            this._globalDatabase = new GlobalDatabase(Constant.ConnectionString);
            InitializeComponent();
            this.uniqueKey = GlobalExtensionMethod.CustomEncode(GlobalExtensionMethod.GetSerialNo(), Constant.replacer);

            this._userInfoForm = (TypingMasterUserControl.Controls.UserInfoForm)this.FindName("ucUserInfoForm");
            this._userInfoForm.OnInformationSave += UserControl_OnInformationSave;
        }

        private void UserControl_OnInformationSave(object sender, EventArgs e)
        {
            // Hides the form tab once the information is saved and returns focus to the key
            // request tab.
            this.tbItemUserInfoForm.Visibility = Visibility.Collapsed;
            this.tbItemGetInfo.Focus();
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            this.NavigateTo().Navigate(new Lessons());
        }

        private void BtnAlreadyHaveKey_Click(object sender, RoutedEventArgs e)
        {
            this.tbcRegistration.SelectedItem = this.tbItemSubmitKey;
            this.tbItemSubmitKey.IsSelected = true;
        }

        private void BtnsubmitInfoBack_Click(object sender, RoutedEventArgs e)
        {
            this.tbcRegistration.SelectedItem = this.tbItemGetInfo;
            this.tbItemGetInfo.IsSelected = true;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any result other than None is accepted as a valid key; which access
                // type it was is not kept.
                var validate = GlobalExtensionMethod.VerifyMd5Hash(this.txtKey.Text, GlobalExtensionMethod.GetSerialNo(), Constant.replacer);
                if (validate != AccessType.None)
                {
                    // Clears any stored registration before saving the new pair of encoded serial
                    // and key.
                    this._globalDatabase.DeleteRegistration();
                    this._globalDatabase.SaveDataRegistration(GlobalExtensionMethod.CustomEncode(GlobalExtensionMethod.GetSerialNo(), Constant.replacer), this.txtKey.Text);
                    GlobalVariable.HasPermission = true;
                    MessageBox.Show(GlobalCons.REG_SUCCESS, GlobalCons.REG_SUCCESS_TITLE, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    GlobalVariable.IsLoad = false;
                    this.NavigateTo().Navigate(new UsersInfo());
                }
                else
                {
                    MessageBox.Show(GlobalCons.REG_ERROR, GlobalCons.REG_ERROR_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                // Failures in checking or saving are only logged: no message box is shown, and the
                // page stays where it is.
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ Save registration with key --", ex.StackTrace + " \n " + ex.InnerException);
            }


        }

        private void BtnContinue_Click(object sender, RoutedEventArgs e)
        {
            this.NavigateTo().Navigate(new UsersInfo());
        }

        private void BtnPurchase_Click(object sender, RoutedEventArgs e)
        {
            // Opens the purchase address with the encoded serial appended as its tail.
            System.Diagnostics.Process.Start(GlobalCons.PURCHASE_URL + this.uniqueKey);
        }

        private void BtnUPI_Click(object sender, RoutedEventArgs e)
        {
            this.NavigateTo().Navigate(new UPIPayment());
        }
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Navigate does not end this method, so the UserInfo check below still runs after a
            // redirect.
            if (GlobalVariable.HasPermission)
            {
                this.NavigateTo().Navigate(new UsersInfo());
            }

            string userInfo = this._globalDatabase.GetSetting("UserInfo");
            if (string.IsNullOrEmpty(userInfo))
            {
                this.tbItemUserInfoForm.Visibility = Visibility.Visible;
            }
            else
            {
                this.tbItemGetInfo.Focus();
            }
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.GoBack();
        }
    }
}
