/*
 * Static helpers for a WPF lesson page. GetLessonInfo fills the lesson labels with names, Uids and
 * times from LessonList.Lessons, and UpdateCompletedLessons then marks the labels whose Uid
 * appears in the user's Completed string. LoadListbox rebuilds the essay list from the database
 * and stores LessonList.EssayLessons and FirstEssayId. AddMore checks and saves or updates an
 * essay, then calls RefreshContent, which resets the editor and calls LoadListbox again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using TypingMasterUserControl.Controls;
using Typing.Master.Core;

namespace TypingMasterUserControl.utility
{
    public class LessonPageMethods
    {
        /// <summary>
        /// Splits the user's Completed string on commas and gives each matching LessonLabel a
        /// filled-circle icon and a dark green foreground. For example, "1.1,1.2," yields "1.1",
        /// "1.2" and "", and the empty piece is skipped.
        /// </summary>
        public static void UpdateCompletedLessons(TabControl tbLesson)
        {
            try
            {
                // A null or empty Completed value leaves every label as it is.
                if (!string.IsNullOrEmpty(GlobalDatabase.UserDetail.Completed))
                {
                        // A value without a comma is one lesson, looked up by Uid like the others.
                        if (GlobalDatabase.UserDetail.Completed.Contains(','))
                        {
                            foreach (var coNo in GlobalDatabase.UserDetail.Completed.Split(','))
                            {
                                if (!string.IsNullOrEmpty(coNo))
                                {
                                    // A Uid with no matching label returns null here, and that
                                    // lesson is skipped.
                                    var labelObject = GlobalExtensionMethod.FindByUid<LessonLabel>(tbLesson, coNo);
                                    if (labelObject != null)
                                    {
                                        labelObject.LIcon = "◉";
                                        labelObject.CustomForeground = Brushes.DarkGreen;
                                    }
                                }
                            }
                        }
                        else
                        {
                            var labelObject = GlobalExtensionMethod.FindByUid<LessonLabel>(tbLesson, GlobalDatabase.UserDetail.Completed);
                            labelObject.LIcon = "◉";
                            labelObject.CustomForeground = Brushes.DarkGreen;
                        }
                }
            }
            catch (Exception ex) { 
                // Exceptions are logged with their stack trace and inner exception and are not
                // rethrown, so any labels already marked stay marked.
                ex.Message.WriteLog("@@ Page_Loaded--", ex.StackTrace + ex.InnerException?.ToString());
            }
        }

        /// <summary>
        /// Reloads the stories and keeps those with Lesson 10. Each list item shows the first 50
        /// characters, a separator and a word count. The separator carries the purchase tooltip
        /// text when the user lacks permission.
        /// </summary>
        public static void LoadListbox(ListBox listStories, GlobalDatabase _globalDatabase) {
            List<ListBoxItem> storyList = new List<ListBoxItem>();
            // ItemsSource must be cleared first, because WPF throws when Items is changed while
            // ItemsSource is set.
            listStories.ItemsSource = null; 
            listStories.Items.Clear();  // Clear the listStories each time
            var isFreeTemporaryUser = GlobalVariable.HasPermission;
            string isBuy = isFreeTemporaryUser ? "……" : "…" + GlobalCons.LSN_ESSAY_PURCHASE_ToolTip + "…";
            LessonList.EssayLessons = _globalDatabase.GetStories(null);
            storyList = LessonList.EssayLessons.Where(o => o.Lesson == 10)
                .Select(o => {
                    return new ListBoxItem()
                    {
                        Content = o.Content.Substring(0, 50) + isBuy + o.Content.Split(' ').Length.ToString(),
                        Uid = o.ID.ToString(),
                        IsEnabled = isFreeTemporaryUser,
                        HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left,
                        VerticalContentAlignment = System.Windows.VerticalAlignment.Center
                    };
                }).ToList();
            // Uids are parsed back to numbers to find the smallest essay ID. An empty list makes
            // Min throw.
            LessonList.FirstEssayId = (int)storyList.Select(o => Convert.ToInt16(o.Uid)).Min();
            // The Uid holds the essay ID, so SelectedValue returns that ID as a string.
            listStories.SelectedValuePath = "Uid";
            if (isFreeTemporaryUser)
            {
                listStories.ItemsSource = storyList;
            }
            else {
                // Without permission, only the first item in list order is enabled and has its
                // purchase text removed.
                storyList[0].IsEnabled = true;
                storyList[0].Content = storyList[0].Content.ToString().Replace(GlobalCons.LSN_ESSAY_PURCHASE_ToolTip, "");
                listStories.ItemsSource = storyList;
            }
        }
        /// <summary>
        /// Visits labels named Lesson{i}_Row{j}_C1 for i 1–9 and j 1–5, so Lesson3_Row2_C1 maps to
        /// chapter "3.2". Absent labels and chapters are skipped, and the Uid set here is what
        /// UpdateCompletedLessons matches.
        /// </summary>
        public static void GetLessonInfo(System.Windows.FrameworkElement currentObj)
        {
            for (int i = 1; i <= 9; i++)
            {
                for (int j = 1; j <= 5; j++)
                {
                    string controlName = $"Lesson{i}_Row{j}_C1";
                    LessonLabel control = (LessonLabel)currentObj.FindName(controlName);
                    if (control != null)
                    {
                        string lessonName = GetLessonName(i, $"{i}.{j}");
                        if (lessonName != null)
                        {
                            control.LName = lessonName;
                            control.Uid = $"{i}.{j}";
                            control.LTime = GetLessonTime(i, $"{i}.{j}");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The time setting for the chapter's content type, as Workbook.LoadSelectedLesson uses it.
        /// </summary>
        private static string GetLessonTime(int lesson, string value)
        {
            // First cannot miss here, because GetLessonInfo calls this only after GetLessonName
            // has found the same lesson and chapter.
            switch (LessonList.Lessons.First(o => o.Lesson == lesson && o.Chapter == value).ContentType)
            {
                case "C":
                    return GlobalCons.LSN_CHAR_TIME;
                case "W":
                    return GlobalCons.LSN_WORD_TIME;
                default:
                    return GlobalCons.LSN_ESSAY_TIME;
            }
        }
        /// <summary>
        /// Returns null when no lesson matches both the lesson number and the chapter string.
        /// </summary>
        private static string GetLessonName(int lesson, string value)
        {
            var data = LessonList.Lessons.FirstOrDefault(o => o.Lesson == lesson && o.Chapter == value);
            if (data != null)
                return data.Name;
            return null;
        }
        /// <summary>
        /// Runs every check and joins all the failure messages into one warning. Content and name
        /// are required, and the content needs at least 150 space-separated pieces. A new essay is
        /// saved; one already loaded is updated. An empty response means success, and anything else
        /// is shown as the error text.
        /// </summary>
        public static void AddMore(GlobalDatabase _globalDatabase, RichTextBox txtStoryContent, TextBox txtStoryName, Button BtnDelete, Button BtnAddMore, ListBox listStories, Label lblContentLength)
        {
            string errMsg = string.Empty;
            if (string.IsNullOrEmpty(txtStoryContent.Text()))
            {
                errMsg = GlobalCons.LSN_ESSAY_CONTENT_VALIDATION;
            }
            if (string.IsNullOrEmpty(txtStoryName.Text))
            {
                errMsg += GlobalCons.LSN_ESSAY_NAME_VALIDATION;
            }
            // For example, content of 149 words adds the length message.
            if (txtStoryContent.Text().Split(' ').Length < 150)
            {
                errMsg += GlobalCons.LSN_ESSAY_LENGTH_VALIDATION;
            }
            if (string.IsNullOrEmpty(errMsg))
            {
                // The editor text is replaced before saving, so the stored text has a leading
                // space and has curly quotes and apostrophes changed to straight double quotes.
                FlowDocument document = new FlowDocument();
                document.Blocks.Add(
                    new Paragraph(new Run(" " + txtStoryContent.Text().Replace("“", "\"").Replace("”", "\"").Replace("'", "\"")))
                    );
                txtStoryContent.Document = document;

                //execute database saving
                string response;
                // An empty Uid means a new essay. Otherwise the Uid holds the ID of the essay
                // being edited and is parsed to an int.
                if (string.IsNullOrEmpty(txtStoryContent.Uid))
                {
                    response = _globalDatabase.SaveLessonData(txtStoryName.Text, txtStoryContent.Text());
                    if (string.IsNullOrEmpty(response))
                    {
                        System.Windows.MessageBox.Show(GlobalCons.LSN_ESSAY_SAVE_MSG, GlobalCons.MSG_TYPE_INFO, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                        RefreshContent(txtStoryContent, txtStoryName, BtnDelete, BtnAddMore, listStories, lblContentLength, _globalDatabase);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(response, GlobalCons.MSG_TYPE_ERROR, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                }
                else
                {
                    response = _globalDatabase.UpdateLessonData(txtStoryName.Text, txtStoryContent.Text(), Convert.ToInt32(txtStoryContent.Uid));
                    if (string.IsNullOrEmpty(response))
                    {
                        System.Windows.MessageBox.Show(GlobalCons.LSN_ESSAY_UPDATE_MSG, GlobalCons.MSG_TYPE_INFO, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                        RefreshContent(txtStoryContent, txtStoryName, BtnDelete, BtnAddMore, listStories, lblContentLength, _globalDatabase);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(response, GlobalCons.MSG_TYPE_ERROR, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show(errMsg, "Validation Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Puts the editor back into add mode by clearing the text, name, length label and Uid. It
        /// hides the delete button, resets the button caption and reloads the list so saved changes
        /// show.
        /// </summary>
        public static void RefreshContent(RichTextBox txtStoryContent, TextBox txtStoryName, Button BtnDelete, Button BtnAddMore, ListBox listStories, Label lblContentLength, GlobalDatabase _globalDatabase)
        {
            txtStoryContent.Document.Blocks.Clear();
            txtStoryName.Text = "";
            lblContentLength.Content = "";
            txtStoryContent.Uid = "";
            BtnDelete.Visibility = System.Windows.Visibility.Hidden;
            BtnAddMore.Content = GlobalCons.LSN_ADD_BTN;
            LoadListbox(listStories, _globalDatabase);
        }
    }
}
