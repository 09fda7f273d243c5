/*
 * Runs the browser's startup sequence, the main window, and then the save at shutdown. The Windows
 * version and file paths are set before the settings file is read. The splash closes once the
 * settings load and the default-browser check are done. Registration or the trial dialog must let
 * the program continue before any browser window opens. When FormMain closes, Application.Run
 * returns, and the day's running time and date are written to the settings file before the
 * thank-you window shows.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Web_Browser
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Utils.setWinVer();
            Utils.setFilePaths();
            Utils.doSplash();
            // Any result other than 1 is treated as having no usable settings file.
            if (Utils.getSettingsFromFile(Utils.INI_FILE) != 1)
            {
                // first run: the accepted websites start as the default list
                Utils.webSites.Clear();
                Utils.webSites.InsertRange(0, Utils.defaultSites);
            }
            // This time is taken before any dialog opens, so the session start includes time spent
            // in the trial and plug-in dialogs.
            Settings1.Default.timeUserBegan = DateTime.Now;

            if (Settings1.Default.checkIfDefault == "true")
            {
                Utils.checkIfDefaultBrowser();
            }
            // The splash may already have been disposed, so it is closed only if it has not.
            if (!Utils.sp.IsDisposed)
            {
                Utils.sp.Close();
            }

            Registration registration = new Registration();
            if (registration.checkRegistationCode(Settings1.Default.registration, true) == 1)
            {
                Utils.key = 3352178;
            }
            else
            {
                Token theToken = new Token();
                FormTrial trial = new FormTrial(theToken);
                trial.ShowDialog();
                // The trial dialog can end the program by setting Utils.endNow.
                if (Utils.endNow)
                {
                    return;
                }
                if (theToken.decideToRegister)
                {
                    FormRegister register = new FormRegister(true);
                    register.ShowDialog();
                    // Registration counts only if the register dialog left Utils.key at the
                    // registered value; otherwise the program exits without opening a browser
                    // window.
                    if (Utils.key != 3352178)
                    {
                        return;
                    }
                }
            }

            if (Settings1.Default.dontShowFlashWin != "true")
            {
                FormFlash flash = new FormFlash(true);
                flash.ShowDialog();
            }

            // This is attached before Application.Run, so exceptions on the UI thread while the
            // main window runs go to reportException.
            Application.ThreadException += new ThreadExceptionEventHandler(Program.Application_ThreadException);
            Application.Run(new FormMain());

            // These lines run only after the main window has closed.
            Settings1.Default.timeSoFar = Utils.getRunningTimeForDay().ToString();
            Settings1.Default.dateUsedLast = Utils.createMyDate();
            Utils.serializeSettings(Utils.INI_FILE);
            Utils.showThankYouNowClosing();
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Utils.reportException(e.Exception);
        }
    }
}
