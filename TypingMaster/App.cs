using System;
using System.Threading;
using System.Windows;
using System.Diagnostics;
using TypingMaster.utility;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace TypingMaster
{
    public class App : System.Windows.Application
    {
        private const int MINIMUM_SPLASH_TIME = 2000; // Miliseconds   

        protected override void OnStartup(StartupEventArgs e)
        {
            // Load the splash screen
            Splash splash = new Splash();
            splash.Show();

            // Start a stopwatch to check for the time
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // Load your windows but don't show it yet
            base.OnStartup(e);
            MainWindow main = new MainWindow();
            timer.Stop();

            // Make sure that the splash screen lasts at least two seconds
            int remainingTimeToShowSplash = MINIMUM_SPLASH_TIME - (int)timer.ElapsedMilliseconds;
            if (remainingTimeToShowSplash > 0)
                Thread.Sleep(remainingTimeToShowSplash);

            // Close the splash screen
            splash.Close();
        }



        /// <summary>
        /// InitializeComponent
        /// </summary>   
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }

        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [STAThread]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
