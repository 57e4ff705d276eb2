/*
 * Hooks crash reporting into the app: unhandled exceptions on any thread and on the WPF dispatcher
 * go to NBug's handlers. Reports are kept in the Windows temp folder, with release mode on.
 */
using System;
using System.Windows;
using NBug;

namespace BWcalculator
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {

        public App()
        {
            AppDomain.CurrentDomain.UnhandledException += Handler.UnhandledException;
            System.Windows.Application.Current.DispatcherUnhandledException += Handler.DispatcherUnhandledException;

            NBug.Settings.StoragePath = NBug.Enums.StoragePath.WindowsTemp;
            NBug.Settings.ReleaseMode = true;

        }//App()
    }
}
