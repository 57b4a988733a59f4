/*
 * Starts the WPF App on an STA thread and sends exceptions from the startup try, the app-domain
 * event and the Windows Forms thread-exception event to one shared message box.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows;

namespace fw_update_ui
{
    class ClassBecauseMethodsCannotExistOutsideAClassVisualStudioTellsMe
    {
        [STAThread]
        public static void Main()
        {
            try
            {
                // Hooked before the App exists, so unhandled exceptions on other threads also
                // reach the message box.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                System.Windows.Forms.Application.ThreadException += Application_ThreadException;
                App app = new App();
                app.InitializeComponent();
                // Run blocks until the application exits, so the catch covers the whole session on
                // this thread.
                app.Run();
            }
            catch (Exception e)
            {
                ShowExceptionMessage(e);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Console.WriteLine(e.Exception.Message);
            ShowExceptionMessage(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs _e)
        {
            var e = (Exception)_e.ExceptionObject;
            Console.WriteLine(e.Message);
            ShowExceptionMessage(e);
        }

        /// <summary>
        /// Shows the message and stack trace.
        /// </summary>
        private static void ShowExceptionMessage(Exception e)
        {
            System.Windows.MessageBox.Show($"An application error occurred:\n\n{e.Message}\n\nStack Trace:\n{e.StackTrace}", "Application Error");
        }
    }
}
