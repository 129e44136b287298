using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using Typing.Master.Core;

using TypingMaster.utility;
using GlobalVariable = Typing.Master.Core.GlobalVariable;

using TypingMasterUserControl.Controls;
using TypingMasterUserControl.utility;

using UserControl = System.Windows.Controls.UserControl;

namespace TypingMaster
{
    /// <summary>
    /// Interaction logic for Lessons.xaml
    /// </summary>
    public partial class Lessons
    {
        private readonly GlobalDatabase _globalDatabase;

        public Lessons()
        {
            InitializeComponent();
            //  Create database object which has the ability to save/retrieve database values
            _globalDatabase = new GlobalDatabase(Constant.ConnectionString);
            // Must run after _globalDatabase is assigned, because InitializePage passes it to
            // LoadListbox.
            InitializePage();
        }

        /// <summary>
        /// Initialize tabs for all lesson
        /// </summary>
        private void InitializePage()
        {
            // Any failure while building the page is only logged, so the page still opens,
            // possibly half filled.
            try
            {
                GlobalExtensionMethod.WriteLog("Enter into lesson", "@@ InitializePage--", "");
                //  Check User has paid access or trail access
                IsTrail();

                //Get lesson info from database and load all lesson dynamically
                LessonPageMethods.GetLessonInfo(this);
             
                //  Set selected lesson tab to UI (using in case of userlogged in into free trail)
                tbLesson.SelectedIndex = Constant.SelectedLesson;

                //  Position and size of UI 
                SetupUI();
               
                //  Method to load a list box with stories in lesson page
                LessonPageMethods.LoadListbox(listStories, _globalDatabase);
                
            }
            catch (Exception ex)
            {
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ InitializePage--", ex.StackTrace + ex.InnerException);
            }
        }

        private void SetupUI()
        {
            tbLesson.SelectedIndex = Constant.SelectedLesson;

            //  Set UI height and with according to system screen resolution
            Height = GlobalExtensionMethod.Height;
            Width = GlobalExtensionMethod.Width;

            //  Set each TabItem width according to mainwindow width
            foreach (TabItem items in new[] { tiLesson1, tiLesson2, tiLesson3, tiLesson4, tiLesson5, tiLesson6, tiLesson7, tiLesson8,tiLesson9, tiLesson10 })
            {
                // The ten tabs share the window width minus one unit each. For example, a width of
                // 1000 gives tabs of 99, or 990 in total, so the headers fit within the window.
                items.Width = (GlobalExtensionMethod.Width / 10) - 1;
            }
        }

        #region CLICK EVENT
        /// <summary>
        /// This method is executed when user clicked on lesson label control
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Mouse Event</param>
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The control Name (e.g. "Lesson2_Row3_C1") is kept, while LoadWorkbook looks the
            // lesson up by the control's Uid instead.
            GlobalVariable.SelectedCapter = ((UserControl)sender).Name;
            // LTime's first space-separated token must be an integer, e.g. "5 min" gives 5.
            // Anything else throws here, and no handler in this method catches it.
            GlobalVariable.SelectedTime = Convert.ToInt32(((LessonLabel)sender).LTime.Split(' ').First().Trim());
            LoadWorkbook(sender, false);
        }

        /// <summary>
        /// This method is executed when user clicked on lesson label games control
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Mouse Event</param>
        private void Label_MouseDownGame(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Tabs are zero-based and lessons are one-based, so tab 0 is lesson 1. If no
                // lesson in that tab has a character, FirstOrDefault returns null, .Character
                // throws, and the catch below logs it without navigating.
                LessonList.SelectedGameChar =
                    LessonList.Lessons.Where(o => o.Character != string.Empty)
                              .Where(o => o.Lesson == tbLesson.SelectedIndex + 1)
                              .ToList()
                              .FirstOrDefault()
                              .Character;
                Frame mainPanelFrame = ExtensionMethods.NavigateTo(this);
                mainPanelFrame?.Navigate(new GameBook());
            }
            catch (Exception ex)
            {
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ Label_MouseDownGame--", ex.StackTrace + ex.InnerException);
            }
        }

        /// <summary>
        /// This method is executed when user clicked on lesson practice button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Route Event</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both messages are shown one after the other when neither an essay nor a time has
                // been chosen.
                if (cbTime.Text == "" || listStories.SelectedItem == null)
                {
                    if (listStories.SelectedItem == null)
                    {
                        MessageBox.Show(GlobalCons.LSN_SELECT_ESSAY, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    if (cbTime.Text == "")
                    {
                        MessageBox.Show(GlobalCons.LSN_SELECT_TIME, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }

                else
                {
                    LoadWorkbook(sender, true);
                }
            }
            catch (Exception ex)
            {
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ Label_MouseDownGame--", ex.StackTrace + ex.InnerException);
            }

        }

        /// <summary>
        /// This method is used to open new lesson workbook when user clicks on lesson/practice button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="isButton">Flag to check user click on lesson/practice button</param>
        private void LoadWorkbook(object sender, bool isButton)
        {
            // Get Essay title and duration on User have clicked on practice button(case 10) of lesson
            object listBoxValue = listStories.SelectedValue;
            string combobBoxValue = cbTime.Text;
            if (isButton)
            {
                // SelectedValue is converted to an integer story ID, and only the first matching
                // story is used.
                LessonList.SelectedLesson = _globalDatabase.GetStories(Convert.ToInt32(listBoxValue)).FirstOrDefault();
                // cbTime offers only 1, 2, 3, 5 or 10. This overrides any time set earlier by a
                // lesson label.
                GlobalVariable.SelectedTime = Convert.ToInt32(combobBoxValue);
            }
            else
            {
                // Matches the lesson's Chapter against the clicked label's Uid, not its Name.
                LessonList.SelectedLesson = LessonList.Lessons.FirstOrDefault(o => o.Chapter == ((UserControl)sender).Uid);
            }
            // SelectedLesson must be non-null here, so a story ID or label Uid with no match
            // throws at this line.
            LessonList.SetNewSelectedLessonID= LessonList.SelectedLesson.ID;
            Frame mainPanelFrame = ExtensionMethods.NavigateTo(this);
            mainPanelFrame?.Navigate(new Workbook());
        }
        #endregion

        #region KEY DOWN EVENT

        /// <summary>
        /// This method is executed when user presses key bound events
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Key Event</param>
        private void TbLesson_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Left)
            {
                GoLeft();
            }

            if (e.Key == Key.Right)
            {
                GoRight();
            }
        }
        #endregion

        #region LEFT and RIGHT ARROW EVENT

        /// <summary>
        /// This method is executed when user clicks left arrow button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Route event</param>
        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            GoLeft();
        }

        /// <summary>
        /// This method is executed when user clicks right arrow button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Route event</param>
        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            GoRight();
        }

        /// <summary>
        /// This method will go to next item of Tab
        /// </summary>
        private void GoRight()
        {
            //  Move to next tab
            tbLesson.SelectedIndex += 1;
        }

        /// <summary>
        /// This method will go to previous item of Tab
        /// </summary>
        private void GoLeft()
        {
            //  Move to previous tab
            tbLesson.SelectedIndex = Math.Max(0, tbLesson.SelectedIndex - 1);
        }

        #endregion

        /// <summary>
        /// This method is executed when selected tab changes
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Selection Event</param>
        private void TbLesson_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when no tab is selected. Skipping that case keeps the last real
            // tab in Constant.SelectedLesson, which InitializePage uses to reopen the same tab.
            if ((sender as TabControl).SelectedIndex != -1)
            {
                Constant.SelectedLesson = (sender as TabControl).SelectedIndex;
                //  Change 'renew' color to 'completed' color for lessons which were taken
                LessonPageMethods.UpdateCompletedLessons(tbLesson);
            }
        }

        /// <summary>
        /// Check if hasPermission (User has access to client application)
        /// </summary>
        private void IsTrail()
        {
            // Only users without permission get lessons 4 to 9 and the essay editor locked.
            if (!GlobalVariable.HasPermission)
            {
                DisableTab();
            }
        }

        /// <summary>
        /// Disable Tab with pay to access
        /// </summary>
        private void DisableTab()
        {
            //  Disable add new stories in essay section
            stNewStoryPanel.IsEnabled = false;

            //  Disable lesson
            GbLesson4.IsEnabled = false;
            // Lessons 1 to 3 and the practice list in tab 10 stay usable for trial users.
            GbLesson5.IsEnabled = false;
            GbLesson6.IsEnabled = false;
            GbLesson7.IsEnabled = false;
            GbLesson8.IsEnabled = false;
            GbLesson9.IsEnabled = false;

            //  Show sell button
            Canvas4.Visibility = Visibility.Visible;
            // These canvases start Collapsed in the XAML and appear only for trial users.
            Canvas5.Visibility = Visibility.Visible;
            Canvas6.Visibility = Visibility.Visible;
            Canvas7.Visibility = Visibility.Visible;
            Canvas8.Visibility = Visibility.Visible;
            Canvas9.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// This method is executed when user clicks 'Add'/'Update' button to access essay list or update an essay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAddMore_Click(object sender, RoutedEventArgs e)
        {
            LessonPageMethods.AddMore(_globalDatabase, txtStoryContent, txtStoryName, BtnDelete, BtnAddMore, listStories, lblContentLength);
        }

        /// <summary>
        /// This method is executed when user clicks 'Delete' button to delete an essay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(GlobalCons.LSN_ESSAY_DELETE_CONFIRMATION, GlobalCons.MSG_TYPE_QUESTION, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Relies on the Uid set by the double-click handler. Delete is only visible once a
                // story has been loaded that way.
                _globalDatabase.DeleteLessonStory(Convert.ToInt32(txtStoryContent.Uid));
                MessageBox.Show(GlobalCons.LSN_ESSAY_DELETE_MSG, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Information);
                LessonPageMethods.RefreshContent(txtStoryContent, txtStoryName, BtnDelete, BtnAddMore, listStories, lblContentLength, _globalDatabase);
            }
        }

        //  Whenever Essay content will change this method will execute
        private void TxtStoryContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The count is the number of space-separated pieces, e.g. "ab cd ef" gives 3 and "a
            // b" gives 3. Text with no space counts as one word, or none when blank.
            if (txtStoryContent.Text().Contains(' '))
            {
                lblContentLength.Content = txtStoryContent.Text().Split(' ').Length;
            }
            else
            {
                lblContentLength.Content = string.IsNullOrWhiteSpace(txtStoryContent.Text()) ? 0 : 1;
            }
        }


        //  Whenever an item will be double clicked in listbox this method will execute
        private void ListStories_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            //  Verify Add more feature is allowed for selected item or not
            if (ChkAddNewStories.IsChecked == true)
            {
                // Entries at positions 0 to 39 cannot be edited. Only entries from position 40
                // onward load into the editor.
                if (((System.Windows.Controls.ListBox)e.Source).SelectedIndex > FormalCons.ESSAY_LESSON_COUNT)
                {
                    FlowDocument myFlowDoc = new FlowDocument();
                    object selectedLesson = ((System.Windows.Controls.ListBox)e.Source).SelectedValue;
                    LessonsData storyDetail = _globalDatabase.GetStories(Convert.ToInt32(selectedLesson)).FirstOrDefault();
                    myFlowDoc.Blocks.Add(new Paragraph(new Run(storyDetail.Content)));

                    txtStoryContent.Document = myFlowDoc;
                    txtStoryName.Text = storyDetail.Name;
                    BtnAddMore.Content = GlobalCons.LSN_ESSAY_UPDATE_BTN;
                    // The story ID is kept in the editor's Uid so that BtnDelete_Click can read it
                    // back. An empty Uid means no existing story is loaded.
                    txtStoryContent.Uid = Convert.ToString(storyDetail.ID);
                    BtnDelete.Visibility = Visibility.Visible;
                }
                else
                {
                    MessageBox.Show(GlobalCons.LSN_ESSAY_EXIST_MSG, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                MessageBox.Show(GlobalCons.LSN_ESSAY_SELECT_CHECKBOX, GlobalCons.MSG_TYPE_INFO, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        //  Whenever check box is selected or unselected by user this method will execute
        private void ChkAddNewStories_Click(object sender, RoutedEventArgs e)
        {
            // These controls are toggled rather than set from IsChecked. They stay in step with
            // the checkbox only because they all start disabled in the XAML and change nowhere
            // else.
            txtStoryContent.IsEnabled = !txtStoryContent.IsEnabled;
            txtStoryName.IsEnabled = !txtStoryName.IsEnabled;
            BtnAddMore.IsEnabled = !BtnAddMore.IsEnabled;
            BtnDelete.IsEnabled = !BtnDelete.IsEnabled;

            //Clear control
            txtStoryContent.Document.Blocks.Clear();
            txtStoryName.Text = "";
            lblContentLength.Content = "";
            // Clearing the Uid unlinks the editor from any story loaded earlier, so the next save
            // is treated as a new entry.
            txtStoryContent.Uid = "";
            // Restores the Add caption after an edit session had switched it to Update.
            BtnAddMore.Content = GlobalCons.LSN_ADD_BTN;
            BtnDelete.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// This method is used to go to help screen
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Mouse Event</param>
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExtensionMethods.NavigateTo(this).Navigate(new Help());
        }
        
        /// <summary>
        /// Recolours completed lessons each time the page is shown, not only when the selected tab
        /// changes.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            //  for updating color for the completed lesson matra tutor
            LessonPageMethods.UpdateCompletedLessons(tbLesson);
        }


    }

}
