/*
 * Holds the program's shared display texts, button and message labels, report captions and web
 * addresses as static settable strings that any code can read or overwrite at run time. Apart from
 * the few with initializers, every property starts null, so a text read before it has been
 * assigned comes back null. The three lesson-time properties are the only computed members. Each
 * one builds its text on every read from a time value in GlobalVariable and the MIN or MIN_5 texts
 * held here, so changing either side changes what the next read returns.
 */
namespace Typing.Master.Core
{
    /// <summary>
    /// Being static, one set of values serves the whole process, and no member synchronizes access,
    /// so a write from one place is seen by every later reader.
    /// </summary>
    public static class GlobalCons
    {
        /// <summary>
        /// Starts as an empty string, whereas MAIN_WEBSITE_NAME and every other property without an
        /// initializer starts null.
        /// </summary>
        public static string MAIN_WEBSITE { get; set; } = "";
        public static string MAIN_WEBSITE_NAME { get; set; }

        /// <summary>
        /// One of the three properties here with a built-in address; it keeps that value until some
        /// code assigns a new one.
        /// </summary>
        public static string ONLINE_TM { get; set; } = "https://www.google.com";
        public static string ONLINE_TM_NAME { get; set; }

        /// <summary>
        /// The registration key service. Splash asks it before the texts are loaded, so it keeps
        /// this default.
        /// </summary>
        public static string KEY_SERVICE_URL { get; set; } = "https://content.example/Punjabi_Typing_Master/GetKey";

        /// <summary>
        /// From here on, properties without an initializer hold null until code assigns them, so an
        /// early read returns null rather than text.
        /// </summary>
        public static string EXIT_BTN { get; set; }
        public static string PRINT_BTN { get; set; }
        public static string WEBSITE { get; set; }
        public static string TELRALIN_NO { get; set; }
        public static string QUARARO_NO { get; set; }
        public static string SITE_CONTANT_PHONE { get; set; }
        public static string EMAIL { get; set; }
        public static string MSG_TYPE_INFO { get; set; }
        public static string MSG_TYPE_QUESTION { get; set; }
        public static string MSG_TYPE_ERROR { get; set; }
        public static string BTN_NEXT_LESSON { get; set; }
        public static string BTN_PREVIOUS_LESSON { get; set; }
        public static string TAB_LESSON { get; set; }
        /// <summary>
        /// Static initializers run in textual order while TAB_LESSON is still null, and
        /// concatenating null with a number yields just the number. So TAB_LESSON1 starts as "1"
        /// and TAB_LESSON10 as "10". Setting TAB_LESSON later leaves all ten of these values
        /// unchanged; they change only when assigned directly.
        /// </summary>
        public static string TAB_LESSON1 { get; set; } = TAB_LESSON + 1;
        public static string TAB_LESSON2 { get; set; } = TAB_LESSON + 2;
        public static string TAB_LESSON3 { get; set; } = TAB_LESSON + 3;
        public static string TAB_LESSON4 { get; set; } = TAB_LESSON + 4;
        public static string TAB_LESSON5 { get; set; } = TAB_LESSON + 5;
        public static string TAB_LESSON6 { get; set; } = TAB_LESSON + 6;
        public static string TAB_LESSON7 { get; set; } = TAB_LESSON + 7;
        public static string TAB_LESSON8 { get; set; } = TAB_LESSON + 8;
        public static string TAB_LESSON9 { get; set; } = TAB_LESSON + 9;
        public static string TAB_LESSON10 { get; set; } = TAB_LESSON + 10;
        public static string SIN_STB_ACTIVEUSER { get; set; }
        public static string SIN_REG_MSG { get; set; }
        public static string SIN_WELCOME_MSG { get; set; }
        public static string SIN_MORE_INFO_BTN { get; set; }
        public static string SIN_NEW_NAME { get; set; }
        public static string SIN_NEW_NAME_CANCEL { get; set; }
        public static string SIN_START_BTN { get; set; }

        public static string HELP_TITLE_MSG { get; set; }
        public static string HELP_WAY_SIT { get; set; }
        public static string HELP_WAY_FINGER { get; set; }

        public static string ABOUT_TITLE { get; set; }
        public static string ABOUT_P1 { get; set; }
        public static string ABOUT_P2 { get; set; }
        public static string ABOUT_P3 { get; set; }
        public static string ABOUT_H1 { get; set; }

        public static string WB_TIME_OVER { get; set; }
        public static string WB_COMPLETE_LSN_TIME { get; set; }
        public static string WB_COMPLETE_LSN { get; set; }
        public static string WB_LAST_LSN { get; set; }
        public static string WB_STOP { get; set; }
        public static string WB_CAPS_ON { get; set; }
        public static string WB_SPACE_PRESS { get; set; }

        public static string MW_LATEST_VERSON { get; set; }
        public static string MW_CLICK_HERE { get; set; }

        public static string RPT_REPORT { get; set; }
        public static string RPT_USER_NAME { get; set; }
        public static string RPT_DATE { get; set; }
        public static string RPT_COMPLETED { get; set; }
        public static string RPT_PURITY { get; set; }
        public static string RPT_TOTAL_WORDS { get; set; }
        public static string RPT_TOTAL_BACKSPACE { get; set; }
        public static string RPT_TIME { get; set; }
        public static string RPT_TOTAL_TYPED_WORD { get; set; }
        public static string RPT_SPEED { get; set; }
        public static string RPT_PRINT_DIALOG { get; set; }

        public static string REG_SUCCESS { get; set; }
        public static string REG_ERROR { get; set; }
        public static string REG_ERROR_TITLE { get; set; }
        public static string REG_SUCCESS_TITLE { get; set; }
        public static string REG_NAME { get; set; }
        public static string REG_I_HAVE_KEY { get; set; }
        public static string REG_GET_KEY { get; set; }
        public static string REG_NOT_NOW { get; set; }
        public static string REG_SHARE_INFO { get; set; }
        public static string REG_ONLINE { get; set; }
        public static string REG_UPI { get; set; }
        public static string REG_BACK { get; set; }
        public static string REG_ADD { get; set; }
        public static string REG_FILL_KEY { get; set; }
        public static string REG_FILL_UNIQE_KEY { get; set; }

        public static string SETTING_DB_TITLE { get; set; }
        public static string LESSON_TIME_TITLE { get; set; }
        public static string REG_FIRST_PAGE_TOOLTIP { get; set; }
        public static string REGISTER_TITLE { get; set; }
        public static string PURCHASE_OPTION { get; set; }

        public static string REG_MOBILE_NO_REQUIRED { get; set; }
        public static string REG_NAME_REQUIRED { get; set; }
        public static string REG_EMAIL_FORMAT { get; set; }
        public static string REG_MOBILE_FORMAT { get; set; }
        public static string REG_MOBILE_NO_LABLE { get; set; }
        public static string REG_EMAIL_LABEL { get; set; }

        public static string REG_GO_BTN { get; set; }
        public static string REG_FIRSTTIME_TITLE { get; set; }

        public static string WB_RESTART_BTN { get; set; }
        public static string WB_START_BTN { get; set; }
        public static string WB_STOP_BTN { get; set; }
        public static string WB_PRESS_SPACE { get; set; }

        public static string LSN_ESSAY_NAME_VALIDATION { get; set; }
        public static string LSN_ESSAY_CONTENT_VALIDATION { get; set; }
        public static string LSN_ESSAY_LENGTH_VALIDATION { get; set; }
        public static string LSN_ESSAY_SAVE_MSG { get; set; }
        public static string LSN_ESSAY_UPDATE_MSG { get; set; }
        public static string LSN_ESSAY_DELETE_CONFIRMATION { get; set; }
        public static string LSN_ESSAY_DELETE_MSG { get; set; }
        public static string LSN_ESSAY_UPDATE_BTN { get; set; }
        public static string LSN_SELECT_ESSAY { get; set; }
        public static string LSN_SELECT_TIME { get; set; }
        public static string LSN_DELETE_BTN { get; set; }
        public static string LSN_ADD_BTN { get; set; }
        public static string LSN_ESSAY_CONTENT { get; set; }
        public static string LSN_ESSAY_NAME { get; set; }
        public static string LSN_NEW_ESSAY_LABEL { get; set; }
        public static string LSN_NEW_ESSAY_CHECKBOX { get; set; }
        public static string LSN_ESSAY_HEADER { get; set; }
        public static string LSN_ESSAY_PURCHASE_ToolTip { get; set; }
        public static string LSN_ESSAY_EXIST_MSG { get; set; }
        public static string LSN_ESSAY_SELECT_CHECKBOX { get; set; }

        public static string LSN_ALT_KEY { get; set; }
        /// <summary>
        /// Rebuilt on every read and has no setter. An empty or null GlobalVariable.CharTime yields
        /// MIN_5 as it stands. Otherwise, with CharTime "10" and MIN "Min", the result is "10 Min".
        /// The Replace turns each pair of spaces into one, so a CharTime of "10 " still gives "10
        /// Min". A null MIN leaves a trailing space, as in "10 ".
        /// </summary>
        public static string LSN_CHAR_TIME
        {
            get { return string.IsNullOrEmpty(GlobalVariable.CharTime) ? MIN_5 : (GlobalVariable.CharTime + " " + MIN).Replace("  ", " "); }
        }
        /// <summary>
        /// Same rule as LSN_CHAR_TIME, driven by GlobalVariable.WordTime instead.
        /// </summary>
        public static string LSN_WORD_TIME
        {
            get { return string.IsNullOrEmpty(GlobalVariable.WordTime) ? MIN_5 : (GlobalVariable.WordTime + " " + MIN).Replace("  ", " "); }
        }
        /// <summary>
        /// Same rule again, driven by GlobalVariable.EssayTime.
        /// </summary>
        public static string LSN_ESSAY_TIME
        {
            get { return string.IsNullOrEmpty(GlobalVariable.EssayTime) ? MIN_5 : (GlobalVariable.EssayTime + " " + MIN).Replace("  ", " "); }
        }

        /// <summary>
        /// MIN_5 is the whole text shown for an unset time, and MIN is the unit appended to a set
        /// one. While MIN_5 is null, the three getters above return null whenever their time value
        /// is empty.
        /// </summary>
        public static string MIN_5 { get; set; }
        public static string MIN { get; set; }

        public static string UPI_INFO_1 { get; set; }
        public static string UPI_CONFIRMATION { get; set; }
        public static string UPI_AFTER_PAYMENT_STEP { get; set; }

        public static string SETTING_WORDS_PRACTICE_TIME { get; set; }
        public static string SETTING_CHAR_PRACTICE_TIME { get; set; }
        public static string SETTING_ESSAY_PRACTICE_TIME { get; set; }
        public static string SETTING_ESSAY_ESSAYCHUNK { get; set; }
        public static string UserInfo { get; set; }
        public static string SETTING_SAVED_MSG { get; set; }
        public static string SETTING_ON_ENGLISH { get; set; }

        public static string REG_INTERNET_REQUIRED { get; set; }
        public static string REG_SAVE { get; set; }
        public static string REG_SAVE_MESSAGE { get; set; }
        public static string MAIN_PAGE_VER_INFO_TOOLTIP { get; set; }
        public static string CURRENT_CHARACTER { get; set; }

        public static string GRID_TITLE_WRONG { get; set; }
        public static string RPT_TOTAL_TYPED { get; set; }
        public static string RPT_WRONG_COUNT { get; set; }
        public static string RPT_LIST_OF_MISTAKES { get; set; }
        public static string RPT_LABLE_SPEED { get; set; }
        public static string RPT_ACCURACY { get; set; }
        public static string MINUTES { get; set; }
        public static string BTN_REPORT_YES { get; set; }
        public static string REG_ALREADY_KEY { get; set; }
        public static string BTN_REPORT_NO { get; set; }
        public static string SIN_WELCOME { get; set; }
        public static string TM_NAME { get; set; }
        public static string REG_FIRST_PAGE_MSG { get; set; }
        public static string UPI_AMOUNT { get; set; }
        public static string PURCHASE_URL { get; set; }
        public static string OFFLINE_TYPING_MASTER { get; set; }

        public static string LESSONS_DATA_URL { get; set; }
        public static string CONTENT_URL { get; set; }
        public static string LESSON_UPDATE_SMS { get; set; }
        public static string CONTENT_UPDATE_SMS { get; set; }

        public static string TAB_GROUPBOX_TITLE10 { get; set; }

        public static string CHARACTERS_GAME { get; set; }
        public static string MISSED { get; set; }
        public static string TYPED_CHARACTERS { get; set; }
        public static string BALLON_COUNT { get; set; }
        public static string BALLON_SPEED { get; set; }
        public static string TOOLTIP_BALLON_SPEED { get; set; }
        public static string TOOLTIP_BALLON_COUNT { get; set; }
        public static string GAME_OVER_MSG { get; set; }
        public static string ESSAY_LESSON_INSTRUCTION { get; set; }

        public static string EXTRA { get; set; }
        public static string RED { get; set; }
        public static string DARK_ORANGE { get; set; }
        public static string LIGHT_SEA_GREEN { get; set; }

        public static string GLOBAL_VERSION { get; set; }
        public static string REPORT_URL { get; set; }

        public static string DOWNLOAD_LATEST { get; set; }
        public static string ADS_URL { get; set; }
    }
}
