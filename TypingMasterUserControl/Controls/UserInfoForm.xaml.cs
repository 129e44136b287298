using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// Takes the user's name, mobile number and email, and saves them as the UserInfo setting
    /// that Splash sends when it asks for a key.
    /// </summary>
    public partial class UserInfoForm : UserControl
    {
        public event EventHandler OnInformationSave;

        public UserInfoForm()
        {
            InitializeComponent();
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            string errMsg = string.Empty;
            if (string.IsNullOrWhiteSpace(txtName.Text))
                errMsg += GlobalCons.REG_NAME_REQUIRED;
            if (string.IsNullOrWhiteSpace(txtMobileNo.Text))
                errMsg += GlobalCons.REG_MOBILE_NO_REQUIRED;
            else if (!Regex.IsMatch(txtMobileNo.Text, @"^\d{10}$"))
                errMsg += GlobalCons.REG_MOBILE_FORMAT;
            if (!string.IsNullOrWhiteSpace(txtEmail.Text) && !Regex.IsMatch(txtEmail.Text, @"^[^@\s|]+@[^@\s|]+\.[^@\s|]+$"))
                errMsg += GlobalCons.REG_EMAIL_FORMAT;
            tbMessage.Text = errMsg;
            if (errMsg != string.Empty)
                return;

            // Four '|' fields: name, mobile number, email and an empty last field.
            string userInfo = string.Join("|", txtName.Text.Replace("|", " ").Trim(), txtMobileNo.Text, txtEmail.Text.Trim(), string.Empty);
            new GlobalDatabase(FormalCons.ConnectionString).SaveSetting(AllSetting.UserInfo, userInfo);
            OnInformationSave?.Invoke(this, EventArgs.Empty);
        }
    }
}
