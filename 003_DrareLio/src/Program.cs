/*
 * Starts the application in one of three ways. A "/process" call renders one file and exits
 * without any UI. A second launch passes its arguments to a running instance and brings that
 * window to the front. A "/launch" call creates the per-user data folders, copies older shared
 * data, applies the saved culture and runs the main form. The form loop runs again whenever
 * restart is set while the form is open. Main returns 0 after the form loop and 1 when the launch
 * is handed off or refused.
 */
using System;
using System.Deployment.Internal;
using System.Diagnostics;
using System.Globalization;
using System.IniFiles;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using TalvaTia;
using DraneNia.Core;
using DraneNia.vReveal.Desktop;

using DrareLio.Tools;

namespace DrareLio
{
    static class Program
    {
        /// <summary>
        /// Checked after each Application.Run. If it is set before the main form closes, Main
        /// rebuilds the form using the current myCultureInfo.
        /// </summary>
        public static bool restart = false;
        public static String myCultureInfo = CultureInfo.CurrentCulture.Name;
        public static CultureInfo systemCulture = CultureInfo.CurrentUICulture;

        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static int Main()
        {
            int res = 0;
            if (ProcessVideoFromCommandLine(ref res))
            {
                return res;
            }
            
            // Any process with the same name that has a main window counts as a running instance.
            // The current process is in this list too.
            Process[] processlist = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

            foreach (Process theprocess in processlist)
            {
                if (theprocess.MainWindowHandle != new IntPtr(0))
                {
                    // The arguments are saved before the message is posted, so they are already in
                    // place when the other instance receives WM_OPENARGUMENTS.
                    Arguments arguments = new Arguments();
                    arguments.files = Environment.GetCommandLineArgs();
                    arguments.Save();

                    DraneNia.vReveal.Desktop.Win32API.SetForegroundWindow(theprocess.MainWindowHandle);

                    if (DraneNia.vReveal.Desktop.Win32API.IsIconic(theprocess.MainWindowHandle))
                    {
                        DraneNia.vReveal.Desktop.Win32API.ShowWindowAsync(theprocess.MainWindowHandle, 9);
                    }
                    
                    string[] cmdLine = Environment.GetCommandLineArgs();

                    // "/reopen" only brings the window to the front. Any other first argument also
                    // posts the message, and the arguments are saved in both cases.
                    if (cmdLine.Length > 1 && cmdLine[1] != "/reopen")
                    {
                        DraneNia.vReveal.Desktop.Win32API.PostMessage(theprocess.MainWindowHandle, MainForm.WM_OPENARGUMENTS, 0, 0);
                    }
                    return 1;
                }
            }
            
            string[] cmdLine2 = Environment.GetCommandLineArgs();
            // When no instance is running, the UI starts only if the first argument is exactly
            // "/launch". No arguments, or any other first argument, exits with 1.
            if (cmdLine2.Length <= 1)
                return 1;
            if (cmdLine2[1] != "/launch")
                return 1;

            if (!Directory.Exists(CustomConstants.LocalApplicationData))
            {
                Directory.CreateDirectory(CustomConstants.LocalApplicationData);
            }
            
            if (!Directory.Exists(CustomConstants.ApplicationData))
            {
                Directory.CreateDirectory(CustomConstants.ApplicationData);
            }

            // Runs after ApplicationData exists, because it copies files into that folder.
            Restore10Database();

            bool isActivated = false;
            if (Protection.State == Protection.Type.MDSP_REGISTERED)
            {
                isActivated = true;
            }
            CarmelSplashForm.ShowSplashScreen(isActivated);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(true);

            AppDomain.CurrentDomain.UnhandledException +=
            new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Here we want to set the action to take when an exception occurs 
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

            Application.ThreadException +=
                  new ThreadExceptionEventHandler(Application_ThreadException);

            DesktopConfig config = DesktopConfigFromIni();

            myCultureInfo = config.culture;

            // Each pass sets the thread's UI and formatting culture and the application culture
            // from myCultureInfo before the form is built. A restart therefore uses a culture
            // changed during the previous run.
            do
            {
                Common.CheckResult();
                restart = false;
                CultureInfo culture = new CultureInfo(myCultureInfo);
                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;
                Application.CurrentCulture = culture;

                MainForm main = new MainForm();

                FontPatcher.SetSystemFont(main);

                Application.Run(main);
                DraneNia.Core.Protection.RefreshArmadillo();
            } while (restart);

            return 0;
        }

        /// <summary>
        /// Requires exactly three arguments: the executable path, "/process" and a file. Returns
        /// true for any such call, even when the file is missing, in which case exitCode keeps the
        /// caller's value. Any exception sets it to 1.
        /// </summary>
        private static bool ProcessVideoFromCommandLine(ref int exitCode)
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length == 3 && args[1] == "/process")
            {
                try
                {
                    if (!Directory.Exists(CustomConstants.LocalApplicationData))
                    {
                        Directory.CreateDirectory(CustomConstants.LocalApplicationData);
                    }

                    if (!Directory.Exists(CustomConstants.ApplicationData))
                    {
                        Directory.CreateDirectory(CustomConstants.ApplicationData);
                    }

                    DesktopConfig config = DesktopConfigFromIni();
                    myCultureInfo = config.culture;
                    CultureInfo culture = new CultureInfo(myCultureInfo);
                    Thread.CurrentThread.CurrentUICulture = culture;
                    Thread.CurrentThread.CurrentCulture = culture;
                    Application.CurrentCulture = culture;

                    if (File.Exists(args[2]))
                    {
                        exitCode = ProcessVideoEx.RenderFromProcess(args[2]);
                    }
                }
                catch (Exception)
                {
                    exitCode = 1;
                }
                return true;
            }
            return false;
        }

        private static void Restore10Database()
        {
            string OldApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                @"\DraneNia\vReveal";

            try
            {
                // Copies never overwrite. File.Copy with false throws if the target exists, and
                // the empty catch then skips the remaining steps without notice. For example, an
                // existing per-user database.xml stops monitor.xml and the thumbnails from being
                // copied.
                if (File.Exists(OldApplicationData + @"\database.xml"))
                {
                    File.Copy(OldApplicationData + @"\database.xml",
                        CustomConstants.ApplicationData + @"\database.xml", false);
                }
                if (File.Exists(OldApplicationData + @"\monitor.xml"))
                {
                    File.Copy(OldApplicationData + @"\monitor.xml",
                        CustomConstants.ApplicationData + @"\monitor.xml", false);
                }
                if (!Directory.Exists(CustomConstants.ApplicationData + @"\thumbs"))
                {
                    Directory.CreateDirectory(CustomConstants.ApplicationData + @"\thumbs");
                }
                if (Directory.Exists(OldApplicationData + @"\thumbs"))
                {
                    string[] thumbPaths = Directory.GetFiles(OldApplicationData + @"\thumbs");
                    foreach (string path in thumbPaths)
                    {
                        File.Copy(path,
                            CustomConstants.ApplicationData + @"\thumbs\" + Path.GetFileName(path), false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses a default config when loading throws. If culture is empty, the values come from the
        /// ini file: culture from installer_culture (default "en-US"), and useQuickTime is true
        /// only when quicktime_registered reads "1". The result is then saved.
        /// </summary>
        private static DesktopConfig DesktopConfigFromIni()
        {
            DesktopConfig config;
            try
            {
                config = DesktopConfig.Load();
            }
            catch (Exception)
            {
                config = new DesktopConfig();
            }

            IniFile ini = new IniFile(CustomConstants.ApplicationData + @"\vReveal.ini");
            if (config.culture == "")
            {
                config.culture = ini.GetString("General", "installer_culture", "en-US");
                config.useQuickTime = ini.GetString("General", "quicktime_registered", "0") == "1";
                config.Save();
            }

            return config;
        }

        /// <summary>
        /// Shows the exception text, or the text of the event arguments when no exception object is
        /// attached.
        /// </summary>
        public static void CurrentDomain_UnhandledException(
            object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject != null)
            {
                MessageBox.Show(e.ExceptionObject.ToString());
            }
            else
            {
                MessageBox.Show(e.ToString());
            }
        }

        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (e.Exception != null)
            {
                MessageBox.Show(e.Exception.ToString());
            }
            else
            {
                MessageBox.Show(e.ToString());
            }
        }
    }
}
