/*
 * Starts the program: it sets up file logging, asks for database settings when the settings file
 * is missing, requires a successful sign-in, loads settings and then runs the main window. Each
 * step that fails or is cancelled ends Main before the next one.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace GARROLIO
{
    static class Program
    {
        /// <summary>
        /// Asks for the database when db_data.NS is missing, signs the user in, loads the
        /// settings and shows the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Logging starts first so that every later step can write to the log.
            startLog();
            Application.EnableVisualStyles();
            // This must come before any window is created, which is why it precedes the settings
            // dialog.
            Application.SetCompatibleTextRenderingDefault(false);
            // This is the same file that common.connectionString reads on every query.
            string dbData = Application.StartupPath + @"\db_data.NS";
            if (!File.Exists(dbData))
            {
                using (DataAccess.frmSettings settings = new DataAccess.frmSettings())
                {
                    settings.ShowDialog();
                }
                // If the dialog closed without saving, there is nothing to connect with, so the
                // program quits.
                if (!File.Exists(dbData))
                    return;
            }
            using (frmDangNhap dangNhap = new frmDangNhap())
            {
                // Any result other than OK, including closing the window, ends the program.
                if (dangNhap.ShowDialog() != DialogResult.OK)
                    return;
            }
            // These run only after sign-in and before the main window opens.
            globalSetting.loadglobalSetting();
            globalPrint.loadSettingPrint();
            Application.Run(new frmMain());
        }

        /// <summary>log4net writes to GARROLIO.log beside the program.</summary>
        private static void startLog()
        {
            log4net.Layout.PatternLayout layout = new log4net.Layout.PatternLayout("%date %-5level %logger - %message%newline%exception");
            layout.ActivateOptions();
            log4net.Appender.FileAppender file = new log4net.Appender.FileAppender();
            file.File = Path.Combine(Application.StartupPath, "GARROLIO.log");
            // Entries from all runs collect in one file.
            file.AppendToFile = true;
            file.Layout = layout;
            // log4net opens the file only in ActivateOptions, so it must come after File and
            // Layout are set.
            file.ActivateOptions();
            // Attaches the appender to the root of the entry assembly's repository, so every
            // logger writes to the file.
            log4net.Config.BasicConfigurator.Configure(log4net.LogManager.GetRepository(Assembly.GetEntryAssembly()), file);
        }
    }
}
