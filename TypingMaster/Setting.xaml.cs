/*
 * Settings page that only hosts the settings control and subscribes to its ExitClicked event in
 * the constructor; on that event, MoveToRequiredPage decides which page comes next.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TypingMaster.utility;
using TypingMasterUserControl.Controls;

namespace TypingMaster
{
    /// <summary>
    /// Interaction logic for Setting.xaml
    /// </summary>
    public partial class Setting : Page
    {
        public Setting()
        {
            InitializeComponent();
            ucSettings.ExitClicked += OnExitClicked;
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            this.MoveToRequiredPage();
        }
    }
}
