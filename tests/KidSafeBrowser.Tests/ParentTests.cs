/*
 * Tests the parent features: the password gate, the daily time limit, blocking other browsers
 * through the Explorer policy key, saving and reloading settings, error reports and the plugin
 * window. Each test lists the forms it expects in order with the action to take on each, then runs
 * the program or opens a dialog directly. The messages shown during a run are collected in order,
 * and assertions pick them by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class ParentTests : BrowserTest
    {
        /// <summary>
        /// Policy path read from the local machine hive to check what blocking other browsers
        /// wrote.
        /// </summary>
        const string Policy = @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer";

        public ParentTests()
        {
            // Every test that meets a FormNeedPassword types this value, so it is set again before
            // each test.
            Settings1.Default.parentPass = "secret";
        }

        /// <summary>
        /// Step for a FormNeedPassword that types entry and presses OK, used where a test only
        /// needs to get past the password.
        /// </summary>
        static Ui.Step Password(string entry)
        {
            return Ui.On<FormNeedPassword>(f =>
            {
                Field<TextBox>(f, "textBoxPassword").Text = entry;
                Click(f, "buttonOK");
            });
        }

        [Fact]
        public void TimeOnInternetShowsTodaysMinutesAndEditsTheLimitBehindThePassword()
        {
            // 25 minutes used today, which the time window must report later in the run.
            Settings1.Default.timeSoFar = "25";
            List<string> told = StartProgram(
                Ui.On<FormMain>(f =>
                {
                    Field<ToolStripMenuItem>(f, "toolStripMenuItemTimeOnInternet").PerformClick();
                    f.Close();
                }),
                Ui.On<FormTimeOnInternet>(f => Click(f, "buttonTimeLimits")),
                Ui.On<FormNeedPassword>(f =>
                {
                    // A wrong entry must show the wrong-password label and keep the dialog open,
                    // so the right password can follow in the same dialog.
                    Field<TextBox>(f, "textBoxPassword").Text = "guess";
                    Click(f, "buttonOK");
                    Assert.True(Field<Label>(f, "labelWrongPassword").Visible);
                    Field<TextBox>(f, "textBoxPassword").Text = "secret";
                    Click(f, "buttonOK");
                }),
                Ui.On<FormTimeLimits>(f =>
                {
                    Field<CheckBox>(f, "checkBoxLimitEnabled").Checked = true;
                    // An enabled one-minute limit must be saved as the strings true and 1.
                    Field<NumericUpDown>(f, "numericUpDownMinutes").Value = 1;
                    Click(f, "buttonSave");
                }));
            // Earlier messages come from the program's start, so the time window's text is the
            // fourth.
            Assert.Contains("25 minutes", told[3]);
            Assert.Equal("true", Settings1.Default.timeLimitEnabled);
            Assert.Equal("1", Settings1.Default.timeLimit);
        }

        [Fact]
        public void CancellingThePasswordLeavesTheLimitsAlone()
        {
            using (Ui ui = new Ui(
                Ui.On<FormTimeOnInternet>(f => Click(f, "buttonTimeLimits")),
                Ui.On<FormNeedPassword>(f => Click(f, "buttonCancel"))))
            {
                // Opened without the main window, so cancelling the password is the last thing
                // that happens.
                new FormTimeOnInternet().ShowDialog();
                ui.Done();
            }
            // No FormTimeLimits may stay open, and the limit keeps the value 120.
            Assert.DoesNotContain(new ArrayList(Application.OpenForms).ToArray(), f => f is FormTimeLimits);
            Assert.Equal("120", Settings1.Default.timeLimit);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PastTheLimitTheMainWindowAsksForThePassword(bool parentAnswers)
        {
            // A limit of 1 minute with 5 already used, so the day is over time when the tick runs.
            Settings1.Default.timeLimitEnabled = "true";
            Settings1.Default.timeLimit = "1";
            Settings1.Default.timeSoFar = "5";
            // Cleared first, so the later assertion shows what the tick path set rather than a
            // leftover value.
            Utils.TIME_UP_ENABLE_CLOSE_FULLSCREEN = false;
            List<string> told = StartProgram(
                Ui.On<FormMain>(f =>
                {
                    // Calls the timer handler directly instead of waiting for the timer to fire.
                    Call(f, "timerCheckTime_Tick", null, EventArgs.Empty);
                    if (parentAnswers)
                        f.Close();
                }),
                parentAnswers ? Password("secret") : Ui.On<FormNeedPassword>(f => Click(f, "buttonCancel")));
            Assert.Contains("time on the Internet is up", told[3]);
            // Both the flag and amIOverTimeForDay are true only when the password was cancelled.
            Assert.Equal(!parentAnswers, Utils.TIME_UP_ENABLE_CLOSE_FULLSCREEN);
            Assert.Equal(!parentAnswers, Utils.amIOverTimeForDay());
            // In both cases the settings file is rewritten and holds the one-minute limit.
            Assert.Contains("<timeLimit>1</timeLimit>", File.ReadAllText(Path.Combine(InstallDir, "xEfdd.dll")));
        }

        [Fact]
        public void DisablingOtherBrowsersWritesThePolicyAndEnablingRemovesIt()
        {
            using (Ui ui = new Ui(Password("secret"), Ui.On<FormDisableBrowsers>(f =>
            {
                Field<CheckBox>(f, "checkBoxDisable").Checked = true;
                Click(f, "buttonOK");
            })))
            {
                // The password comes first, then the dialog whose check box chooses between
                // disabling and enabling.
                Utils.disable_enable_browsers();
                ui.Done();
            }
            // Disabling sets DisallowRun to 1 and lists the blocked programs under a subkey of the
            // same name, checked here through its value named 2.
            Assert.Equal(1, Registry.LocalMachine.OpenSubKey(Policy).GetValue("DisallowRun"));
            Assert.Equal("firefox.exe", Registry.LocalMachine.OpenSubKey(Policy + "\\DisallowRun").GetValue("2"));
            Assert.Equal("true", Settings1.Default.disableBrowsers);

            using (Ui ui = new Ui(Password("secret"), Ui.On<FormDisableBrowsers>(f =>
            {
                // The dialog opens already checked, because the saved setting is now true.
                Assert.True(Field<CheckBox>(f, "checkBoxDisable").Checked);
                Field<CheckBox>(f, "checkBoxDisable").Checked = false;
                Click(f, "buttonOK");
            })))
            {
                Utils.disable_enable_browsers();
                ui.Done();
            }
            // Enabling removes both the DisallowRun value and the whole subkey.
            Assert.Null(Registry.LocalMachine.OpenSubKey(Policy).GetValue("DisallowRun"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(Policy + "\\DisallowRun"));
            Assert.Equal("false", Settings1.Default.disableBrowsers);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SettingsAreKeptBetweenRunsAndTimeStartsAgainOnANewDay(bool sameDay)
        {
            Settings1.Default.timeSoFar = "42";
            // On the same day the date equals createMyDate; an old date string makes the load
            // treat it as a new day.
            Settings1.Default.dateUsedLast = sameDay ? Utils.createMyDate() : "2001115";
            Utils.webSites.Clear();
            Utils.webSites.Add("http://www.kidsgames.example");
            Utils.history.Add("http://www.kidsgames.example/puzzle");
            // Saved while the constructor's password is set; the password is then cleared so the
            // load must restore it.
            Utils.serializeSettings(Utils.INI_FILE);

            Settings1.Default.parentPass = "";
            Utils.webSites.Clear();
            Utils.history.Clear();
            // A successful load returns 1.
            Assert.Equal(1, Utils.getSettingsFromFile(Utils.INI_FILE));
            Assert.Equal("secret", Settings1.Default.parentPass);
            Assert.Equal(new[] { "http://www.kidsgames.example" }, Utils.webSites.ToArray());
            // A new day resets the minutes to 0 and empties the history; the same day keeps 42 and
            // the single history entry.
            Assert.Equal(sameDay ? "42" : "0", Settings1.Default.timeSoFar);
            Assert.Equal(sameDay ? 1 : 0, Utils.history.Count);
            // A missing file returns -1.
            Assert.Equal(-1, Utils.getSettingsFromFile(Utils.INI_FILE + ".missing"));
        }

        [Fact]
        public void AnErrorInTheProgramIsReportedToTheVendor()
        {
            Settings1.Default.registration = "1234-ABCD";
            // Acting as proxy, the local server records the request the error report makes.
            using (LocalServer server = new LocalServer("ok").AsProxy())
            {
                try
                {
                    throw new InvalidOperationException("page & frame broke");
                }
                catch (Exception e)
                {
                    // The handler is private and static on Program, so reflection reaches it, with
                    // a null sender.
                    typeof(Utils).Assembly.GetType("Web_Browser.Program").GetMethod("Application_ThreadException", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                        .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(e) });
                }
                Assert.Single(server.Requests);
                // The & in the message arrives as A, so it cannot split the query string, and the
                // registration code goes both in sentReg and in the message text.
                Assert.StartsWith("http://www.brivinia.com/send_error.php?sentReg=1234-ABCD&sentError=MESSAGE: page A frame broke", server.Requests[0]);
                Assert.Contains("(reg: 1234-ABCD -- hostname: ", server.Requests[0]);
            }
        }

        [Fact]
        public void ThePluginWindowShowsWhatIsInstalledAndWatchesAnInstall()
        {
            // Captured so the next step, running in the other dialog's handler, can close the
            // plugin window.
            FormFlash flash = null;
            using (Ui ui = new Ui(
                Ui.On<FormFlash>(f =>
                {
                    flash = f;
                    Assert.Contains("do not have Macromedia Flash", Field<Label>(f, "labelExplainFlash").Text);
                    Field<CheckBox>(f, "checkBoxDontShow").Checked = true;
                    Click(f, "buttonFlashInstall");
                    // Creating this compatibility key makes the plugin count as installed, which
                    // the window must notice and report.
                    Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\ActiveX Compatibility\{D27CDB6E-AE6D-11CF-96B8-444553540000}");
                }),
                Ui.On<FormPluginCloseIE>(f =>
                {
                    f.Close();
                    // BeginInvoke queues the close to run on the plugin window's thread after the
                    // current handler returns.
                    flash.BeginInvoke((MethodInvoker)flash.Close);
                })))
            {
                new FormFlash(true).ShowDialog();
                ui.Done();
                Assert.Contains("Macromedia Flash is now installed", ui.Told[1]);
            }
            Assert.Equal("true", Settings1.Default.dontShowFlashWin);

            // With this key present as well, the window opened from the menu must report both
            // plugins as already installed and offer Close.
            Registry.CurrentUser.CreateSubKey(@"Software\Macromedia\Shockwave 10");
            List<string> told = StartProgram(
                Ui.On<FormMain>(f =>
                {
                    Field<ToolStripMenuItem>(f, "toolStripMenuItemPlugins").PerformClick();
                    f.Close();
                }),
                Ui.On<FormFlash>(f => Click(f, "buttonNext")));
            Assert.Contains("already have Macromedia Flash", told[2]);
            Assert.Contains("already have Macromedia Shockwave", told[2]);
            Assert.Contains("Close", told[2]);
        }
    }
}
