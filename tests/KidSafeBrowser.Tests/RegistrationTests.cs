/*
 * Tests the registration check and the update download against a local server that records each
 * request and answers per URL. checkRegistationCode turns the server's answer into a result code,
 * and the register window keeps refusing a code the server rejects. An update is saved and started
 * only when its MD5 matches the announced one; a mismatch or a missing file is reported and leaves
 * nothing in the install folder.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.CSharp;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class RegistrationTests : BrowserTest
    {
        /// <summary>
        /// Each recognized answer gives its own negative code; any other page, or no answer at all,
        /// gives 0.
        /// </summary>
        [Theory]
        [InlineData("<html>n1n3</html>", -1)]
        [InlineData("n03nc0ntrar", -2)]
        [InlineData("PIRATE", -3)]
        [InlineData("<html>down for maintenance</html>", 0)]
        [InlineData(null, 0)]
        public void TheServersAnswerGivesTheResultCode(string answer, int result)
        {
            using (LocalServer server = new LocalServer(url => answer == null ? null : Encoding.UTF8.GetBytes(answer)).AsProxy())
            {
                Assert.Equal(result, new Registration().checkRegistationCode("1234-ABCD-5678-EFGH", true));
                // The code is sent as sentReg, followed by the program version in sentVer.
                Assert.StartsWith("http://www.registration-server.example/functions/checkRegistration.php?sentReg=1234-ABCD-5678-EFGH&sentVer=", server.Requests[0]);
            }
        }

        [Fact]
        public void RegisterFromTheMainWindowIsRefusedAndHelpExplainsTheCode()
        {
            FormRegister register = null;
            List<string> told = StartProgram(
                Ui.On<FormMain>(f =>
                {
                    Field<ToolStripMenuItem>(f, "toolStripMenuItemRegister").PerformClick();
                    f.Close();
                }),
                Ui.On<FormRegister>(f =>
                {
                    register = f;
                    // OK is pressed with an empty code, then with a code the server refuses, then
                    // again. Each time the refused label shows and OK stays enabled for another
                    // try.
                    Click(f, "buttonOK");
                    Assert.True(Field<Label>(f, "labelOutOfMoney").Visible);
                    Field<TextBox>(f, "textBoxRegistrationCode").Text = "1234-ABCD-5678-EFGH";
                    Click(f, "buttonOK");
                    Assert.True(Field<Label>(f, "labelOutOfMoney").Visible);
                    Click(f, "buttonOK");
                    Assert.True(Field<Label>(f, "labelOutOfMoney").Visible);
                    Assert.True(Field<Button>(f, "buttonOK").Enabled);
                    // The help window's message must quote the code that was entered.
                    Call(f, "linkLabelHelp_LinkClicked", null, null);
                }),
                Ui.On<FormHelp>(f =>
                {
                    f.Close();
                    register.Close();
                }));
            Assert.Contains("1234-ABCD-5678-EFGH", told[4]);
            Assert.Contains("checked online", told[4]);
            // After a refused code, key stays -1 and no registration is stored.
            Assert.Equal(-1, Utils.key);
            Assert.Equal("", Settings1.Default.registration);
        }

        static string Md5(byte[] data)
        {
            // Lower-case hex digest. The update test upper-cases it, so a successful run shows
            // that the comparison ignores case.
            return BitConverter.ToString(MD5.Create().ComputeHash(data)).Replace("-", "").ToLower();
        }

        [Fact]
        public void AnUpdateIsDownloadedAndStartedWhenItsMd5IsRight()
        {
            string marker = Path.Combine(InstallDir, "update-ran");
            string exe = Path.Combine(RunDir, Guid.NewGuid().ToString("N") + ".exe");
            // Compiles a tiny program that writes the marker file, so the test can see from
            // outside that the update was run.
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
                "static class P { static void Main() { System.IO.File.WriteAllText(@\"" + marker + "\", \"ran\"); } }");
            Assert.Empty(compiled.Errors);
            byte[] update = File.ReadAllBytes(exe);

            // Only the announced file name is served; every other URL gets no answer.
            using (LocalServer server = new LocalServer(url => url == "http://www.registration-server.example/update_1.2.3.4.exe" ? update : null).AsProxy())
            using (Ui ui = new Ui(
                Ui.On<FormUpdate>(f => Click(f, "buttonYes")),
                Ui.On<FormUpdatingSoftware>(f => f.Close(), f => !Field<Label>(f, "labelStatus").Text.StartsWith("Downloading"))))
            {
                // The offer is accepted, then the progress window is closed once its status no
                // longer starts with Downloading.
                new Registration().getLatestUpdate("update_1.2.3.4.exe", Md5(update).ToUpper(), "1.2.3.4");
                ui.Done();
                Assert.Contains("Version 1.2.3.4", ui.Told[0]);
                Assert.Contains("is starting", ui.Told[1]);
            }
            // The update runs as its own process, so the test polls for the marker instead of
            // checking once.
            WaitFor(() => File.Exists(marker), 30);
            // The saved file must equal the served bytes exactly.
            Assert.Equal(update, File.ReadAllBytes(Path.Combine(InstallDir, "update_1.2.3.4.exe")));
        }

        [Theory]
        [InlineData("update_1.2.3.4.exe", "damaged")]
        [InlineData("missing_1.2.3.exe", "could not be downloaded")]
        public void ABadDownloadIsToldAndNotKept(string file, string told)
        {
            // These bytes never match the announced digest, so the first case counts as damaged;
            // the second file name is not served at all.
            byte[] update = Encoding.ASCII.GetBytes("not the announced update");
            using (new LocalServer(url => url.EndsWith("/update_1.2.3.4.exe") ? update : null).AsProxy())
            using (Ui ui = new Ui(Ui.On<FormUpdatingSoftware>(f => f.Close(), f => !Field<Label>(f, "labelStatus").Text.StartsWith("Downloading"))))
            {
                new FormUpdatingSoftware(file, "00112233445566778899aabbccddeeff").ShowDialog();
                ui.Done();
                Assert.Contains(told, ui.Told[0]);
            }
            // Neither case leaves the file in the install folder.
            Assert.False(File.Exists(Path.Combine(InstallDir, file)));
        }

        [Fact]
        public void NoToTheUpdateDownloadsNothing()
        {
            using (LocalServer server = new LocalServer("x").AsProxy())
            using (Ui ui = new Ui(Ui.On<FormUpdate>(f => Click(f, "buttonNo"))))
            {
                new Registration().getLatestUpdate("update_1.2.3.4.exe", "00112233445566778899aabbccddeeff", "1.2.3.4");
                ui.Done();
                // Answering No must send no request at all.
                Assert.Empty(server.Requests);
            }
        }
    }
}
