// Stand-in for the NBug crash reporter, which no package registry serves: only the members that
// App.xaml.cs calls. It writes a plain text report of an unhandled exception (time and exception
// text) into the folder that Settings.StoragePath names, and sends nothing anywhere.
using System;
using System.IO;
using System.Windows.Threading;

namespace NBug.Enums
{
    public enum StoragePath
    {
        WindowsTemp
    }
}

namespace NBug
{
    public static class Settings
    {
        public static Enums.StoragePath StoragePath { get; set; }

        /// <summary>
        /// In release mode a report that cannot be written is dropped instead of thrown.
        /// </summary>
        public static bool ReleaseMode { get; set; }
    }

    public static class Handler
    {
        public static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            WriteReport(e.ExceptionObject);
        }

        /// <summary>
        /// e.Handled is left as it is, so the exception goes on as WPF would handle it.
        /// </summary>
        public static void DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            WriteReport(e.Exception);
        }

        private static void WriteReport(object exception)
        {
            try
            {
                // WindowsTemp, the only storage, is the user's temp folder.
                string folder = Path.GetTempPath();
                DateTime now = DateTime.Now;
                string fileName = Path.Combine(folder, "Exception_" + now.ToString("yyyyMMdd_HHmmss_fff") + ".txt");
                File.WriteAllText(fileName, now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine + exception);
            }
            catch (Exception)
            {
                if (!Settings.ReleaseMode)
                    throw;
            }
        }
    }
}
