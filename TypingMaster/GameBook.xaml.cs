/*
 * Hosts the ucCharacterGame control and leaves for a new Lessons page when that control raises
 * ExitClicked; the page itself keeps no game state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Typing.Master.Core;
using TypingMaster.utility;

namespace TypingMaster
{
    public partial class GameBook : Page
    {
        // ------------------------------------------------------------------------
        // Method: constructor.
        // ------------------------------------------------------------------------
        public GameBook()
        {
            InitializeComponent();
            // This subscription must follow InitializeComponent, because ucCharacterGame is
            // created by the markup load.
            this.ucCharacterGame.ExitClicked += OnExitClicked;
        }
        // ------------------------------------------------------------------------
        // Method: OnExitClicked.
        // ------------------------------------------------------------------------
        private void OnExitClicked(object sender, EventArgs e)
        {
            // A new Lessons instance is built on each exit, so no earlier Lessons page state
            // carries over.
            this.NavigateTo().Navigate(new Lessons());
        }
    }
}
