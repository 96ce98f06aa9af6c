/*
 * The WPF application that SingleInstanceManager runs: loads the strings of the UI culture, then
 * shows the main window. Activate brings that window back when a second instance is started.
 */
using System;
using System.Globalization;
using System.Windows;
using Welberex.ElroLio.Models;
using Localization = Welberex.ElroLio.Library.Localization;

namespace Welberex.ElroLio
{
    public partial class App : Application
    {
        //----------------------------------------------------------
        // SingleInstanceManager creates the application with new App(), so the resources of
        // App.xaml are loaded here.
        //----------------------------------------------------------
        public App()
        {
            InitializeComponent();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            Localization.LoadStringResourcesForUICulture("Resources/Languages/StringResources.", LocalizationUtility.GetUICulture(CultureInfo.CurrentUICulture.LCID));

            MainWindow = new MainWindow();
            MainWindow.Show();
        }

        //----------------------------------------------------------
        // Restores and brings the main window to the front. The second instance calls this from
        // another thread, so it runs on the window's dispatcher.
        //----------------------------------------------------------
        public void Activate()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (MainWindow.WindowState == WindowState.Minimized)
                {
                    MainWindow.WindowState = WindowState.Normal;
                }
                MainWindow.Activate();
            }));
        }
    }
}
