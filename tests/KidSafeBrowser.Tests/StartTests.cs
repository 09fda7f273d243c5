/*
 * Tests the program's start: the trial counter kept in the registry, the settings file saved on
 * the first start and read on the next, a refused registration that ends the program, and the
 * check that offers to make this program the handler for http links. Messages from each run are
 * compared by their position in the order they appeared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class StartTests : BrowserTest
    {
        string SettingsFile
        {
            get { return Path.Combine(InstallDir, "xEfdd.dll"); }
        }

        [Fact]
        public void FirstStartRunsTheTrialAndSavesTheSettingsTheNextStartReads()
        {
            // Emptied so the first start must fill in the default sites, and the second must read
            // them back from the saved file.
            Utils.webSites.Clear();
            List<string> told = StartProgram(Ui.On<FormMain>(f => f.Close()));
            // The trial counts down: 14 left after the first start, 13 after the second.
            Assert.Contains("14 more times", told[0]);
            Assert.Contains("disney", told[2]);
            string saved = File.ReadAllText(SettingsFile);
            Assert.Contains("<string>http://www.sesamestreet.com</string>", saved);
            // The saved date must be today's, in the form createMyDate builds.
            Assert.Contains("<dateUsedLast>" + Utils.createMyDate() + "</dateUsedLast>", saved);

            Utils.webSites.Clear();
            Assert.Contains("13 more times", StartProgram(Ui.On<FormMain>(f => f.Close()))[0]);
            // The list read back from the file keeps the default order.
            Assert.Equal("http://www.disney.com", Utils.webSites[0]);
        }

        [Fact]
        public void ARefusedRegistrationFromTheTrialEndsTheProgram()
        {
            using (LocalServer server = new LocalServer("n1n3").AsProxy())
            using (Ui ui = new Ui(
                Ui.On<FormTrial>(f => Click(f, "buttonEnterRegCode")),
                Ui.On<FormRegister>(f =>
                {
                    Field<TextBox>(f, "textBoxRegistrationCode").Text = "1234-ABCD-5678-EFGH";
                    // OK sends the code, which the server refuses; Cancel then ends the program
                    // before any settings are saved.
                    Click(f, "buttonOK");
                    Click(f, "buttonCancel");
                })))
            {
                RunProgram();
                ui.Done();
                Assert.Contains(server.Requests, r => r.Contains("sentReg=1234-ABCD-5678-EFGH"));
            }
            Assert.Equal(-1, Utils.key);
            Assert.False(File.Exists(SettingsFile));
        }

        [Theory]
        [InlineData(14, "0 more times", true)]
        [InlineData(15, "trial is over", false)]
        [InlineData(-1, "problem with your installation", false)]
        public void TheTrialCountsEachStartAndEndsAfterFifteen(int usedBefore, string told, bool mayContinue)
        {
            // The trial count lives in the value rval. With it deleted, the trial reports a
            // problem with the installation.
            RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
            if (usedBefore < 0)
                key.DeleteValue("rval");
            else
                key.SetValue("rval", usedBefore);
            using (Ui ui = new Ui(Ui.On<FormTrial>(f =>
            {
                // At 14 uses one more start is allowed and shows 0 left. At 15, or with no count,
                // only Exit is offered and endNow is set.
                Assert.Equal(mayContinue, Field<Button>(f, "buttonTryIt").Visible);
                Click(f, mayContinue ? "buttonTryIt" : "buttonExit");
            })))
            {
                new FormTrial(new Token()).ShowDialog();
                ui.Done();
                Assert.Contains(told, ui.Told[0]);
            }
            Assert.Equal(!mayContinue, Utils.endNow);
            // Closes any form the trial left open, so later tests start with none.
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                f.Close();
        }

        [Fact]
        public void GetARegistrationCodeOpensThePaymentPage()
        {
            using (Ui ui = new Ui(Ui.On<FormTrial>(f =>
            {
                // Calls the link handler directly; it opens the payment page in a
                // basicBrowserForm, which the next step closes.
                Call(f, "linkLabelGetCode_LinkClicked", null, null);
                Click(f, "buttonTryIt");
            }), Ui.On<basicBrowserForm>(f => f.Close())))
            {
                new FormTrial(new Token()).ShowDialog();
                // Waits until both forms have been handled before the steps are checked.
                WaitFor(() => ui.Told.Count == 2, 10);
                ui.Done();
                Assert.Contains("Get a registration code here: http://www.vendor.example/payment.php", ui.Told[1]);
            }
        }

        [Fact]
        public void TheDefaultBrowserCheckOffersToOpenHttpLinksHere()
        {
            // Points the http open command at another program, so the check finds that this one is
            // not the default.
            RegistryKey command = Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command");
            command.SetValue("", "\"otherbrowser.exe\" \"%1\"");
            Registry.ClassesRoot.CreateSubKey(@"http\DefaultIcon");

            // A splash must be showing first; asking the question closes it.
            Utils.doSplash();
            using (Ui ui = new Ui(Ui.On<FormMakeDefaultBrowser>(f =>
            {
                Field<CheckBox>(f, "checkBoxDontAsk").Checked = true;
                Click(f, "buttonNo");
            })))
            {
                // Ticking Don't ask and answering No saves false to checkIfDefault and leaves the
                // command unchanged.
                Utils.checkIfDefaultBrowser();
                ui.Done();
            }
            Assert.True(Utils.sp.IsDisposed);
            Assert.Equal("false", Settings1.Default.checkIfDefault);
            Assert.Equal("\"otherbrowser.exe\" \"%1\"", command.GetValue(""));

            Utils.doSplash();
            using (Ui ui = new Ui(Ui.On<FormMakeDefaultBrowser>(f => Click(f, "buttonYes"))))
            {
                Utils.checkIfDefaultBrowser();
                ui.Done();
            }
            // Yes rewrites the command to the quoted EXE_PATH followed by the quoted %1 argument.
            Assert.Equal("\"" + Utils.EXE_PATH + "\" \"%1\"", command.GetValue(""));

            Utils.doSplash();
            using (Ui ui = new Ui())
            {
                // This program is now the default, so no dialog appears and the splash stays open
                // until the test closes it.
                Utils.checkIfDefaultBrowser();
                ui.Done();
            }
            Assert.False(Utils.sp.IsDisposed);
            Utils.sp.Close();
        }
    }
}
