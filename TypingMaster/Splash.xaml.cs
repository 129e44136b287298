/*
 * Startup window whose constructor prepares the database, loads language data and settings, and
 * decides whether the copy is registered. The connection string is filled with the database path
 * first, because every GlobalDatabase here and on later pages is built from
 * Constant.ConnectionString. Permission comes from the stored registration if there is one.
 * Otherwise a stored four-field "UserInfo" setting is sent with the encoded serial to obtain a
 * key, which is saved only when it passes CheckPermission.
 */
using System;
using System.Windows;
using Typing.Master.Core;
using TypingMaster.utility;
using GlobalVariable = Typing.Master.Core.GlobalVariable;

namespace TypingMaster
{
    /// <summary>
    /// Interaction logic for Splash.xaml
    /// </summary>
    public partial class Splash : Window
    {
        #region Variables

        private readonly GlobalDatabase _globalDatabase;
        #endregion Variables

        #region Constructor

        public Splash()
        {
            string path = CommonMethod.SetupDatabase("4001_PU_ini");
            // Overwrites the shared format string with the filled-in value that all later
            // GlobalDatabase instances use.
            Constant.ConnectionString = string.Format(Constant.ConnectionString, path);
            this._globalDatabase = new GlobalDatabase(Constant.ConnectionString);
            this.InitializeComponent();
            utility.ExtensionMethods.LoadNativeLanguageCharacter();
            utility.ExtensionMethods.LoadFormalConstant();
            //Check registration
            string mySerialNo = GlobalExtensionMethod.GetSerialNo();
            SystemInfo sysItem = this._globalDatabase.GetRegistration();
            var userInfo = this._globalDatabase.GetSetting("UserInfo");
            
            if (sysItem != null)
            {
                this.CheckPermission(sysItem.UserKey, mySerialNo);
            }
            else
            {
                GlobalVariable.HasPermission = false;
                if (!string.IsNullOrEmpty(userInfo))
                {
                    // Example: "a|b|c|d" sends "b|c" as the user information and "a" as the last
                    // argument; the fourth field is not sent, and any other field count skips the
                    // request.
                    var registrationUserInfo = userInfo.Split('|');
                    if (registrationUserInfo.Length == 4)
                    {
                        string userInformation = registrationUserInfo[1]+ "|" + registrationUserInfo[2];
                        var response = CommonMethod.PostKey(GlobalExtensionMethod.CustomEncode(mySerialNo, Constant.replacer), userInformation, "Punjabi", registrationUserInfo[0]);
                        // A reply of the literal text "null" means no key was issued; anything
                        // else is checked as a key.
                        if (response.Result != "null")
                        {
                            this.CheckPermission(response.Result, mySerialNo);
                            if (GlobalVariable.HasPermission)
                            {
                                this._globalDatabase.SaveDataRegistration(mySerialNo, response.Result);
                            }
                        }
                    }
                }
               
            }
            //Setting global variable
            GlobalVariable.IsEnglishOn = this._globalDatabase.GetSetting(nameof(AllSetting.OnEnglishUI)) != ""
                                         && Convert.ToBoolean(this._globalDatabase.GetSetting(nameof(AllSetting.OnEnglishUI)));
            // Practice times are copied as raw setting strings; IsEnglishOn above is false when
            // its setting is empty, so Convert.ToBoolean never receives an empty string.
            GlobalVariable.CharTime = this._globalDatabase.GetSetting(nameof(AllSetting.CharPractice));
            GlobalVariable.EssayTime = this._globalDatabase.GetSetting(nameof(AllSetting.EssayPractice));
            GlobalVariable.WordTime = this._globalDatabase.GetSetting(nameof(AllSetting.WordPractice));
            this._globalDatabase.GetLanguageContent();

        }

        /// <summary>
        /// Sets HasPermission from the key check; any result other than None grants
        /// permission.
        /// </summary>
        private void CheckPermission(string userKey, string mySerialNo)
        {
            var validate = GlobalExtensionMethod.VerifyMd5Hash(userKey, mySerialNo, Constant.replacer);
            if (validate == AccessType.None)
            {
                GlobalVariable.HasPermission = false;
                return;
            }
            GlobalVariable.HasPermission = true;
        }

        #endregion Constructor

    }
}
