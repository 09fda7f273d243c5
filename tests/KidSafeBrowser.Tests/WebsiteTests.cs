/*
 * Tests the managed list of sites and the filters around browsing: adding a site behind the
 * password, refusing search engines, moving and resetting the list, scanning a page for harmful
 * words, a picture for one site, the sink's event filtering, and isSiteAllowed. Most tests serve a
 * fixed page full of harmful words from a local server. They drive addCustomWebSite directly or
 * through the main window's menu, then check Utils.webSites and the buttons the next start builds
 * from it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class WebsiteTests : BrowserTest
    {
        /// <summary>
        /// Holds several of the words the scan must find, in mixed case.
        /// </summary>
        const string Page = "<html><body>Nude beach fun and sexy games, BIKINI pictures.</body></html>";

        static string[] Listed(addCustomWebSite f)
        {
            // Entries shown in the dialog's list, in order.
            return Field<ListBox>(f, "customWebSitesListBox").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void ManageWebsitesBehindThePasswordAddsASiteWithoutAnalysis()
        {
            Settings1.Default.parentPass = "secret";
            StartProgram(
                Ui.On<FormMain>(f =>
                {
                    Field<ToolStripMenuItem>(f, "toolStripMenuItemManageWebsites").PerformClick();
                    f.Close();
                }),
                Ui.On<FormNeedPassword>(f =>
                {
                    Field<TextBox>(f, "textBoxPassword").Text = "secret";
                    Click(f, "buttonOK");
                }),
                Ui.On<addCustomWebSite>(f =>
                {
                    Field<TextBox>(f, "newWebSiteTextBox").Text = "www.kidsgames.example";
                    Click(f, "addURL");
                    Assert.Equal("http://www.kidsgames.example", Listed(f)[0]);
                    f.Close();
                }));
            Assert.Equal("http://www.kidsgames.example", Utils.webSites[0]);

            Utils.webSites.Clear();
            Control[] buttons = null;
            StartProgram(Ui.On<FormMain>(f =>
            {
                buttons = Field<FlowLayoutPanel>(f, "flowLayoutPanelSites").Controls.Cast<Control>().ToArray();
                f.Close();
            }));
            // The next start makes a button for each site, labelled with the domain without www or
            // the ending.
            Assert.Equal("kidsgames", buttons[0].Text);
        }

        [Fact]
        public void ASearchEngineIsRefusedWithAWarning()
        {
            using (Ui ui = new Ui(
                Ui.On<addCustomWebSite>(f =>
                {
                    // A search engine is refused with a FormWarning and never enters the list.
                    Field<TextBox>(f, "newWebSiteTextBox").Text = "www.google.com";
                    Click(f, "addURL");
                    f.Close();
                }),
                Ui.On<FormWarning>(f => Click(f, "buttonOK"))))
            {
                new addCustomWebSite().ShowDialog();
                ui.Done();
                Assert.Contains("http://www.google.com is a search engine", ui.Told[1]);
            }
            Assert.DoesNotContain("http://www.google.com", Utils.webSites.Cast<string>());
        }

        [Fact]
        public void SitesAreMovedRemovedAndResetInTheListAndTheProgram()
        {
            Utils.webSites.Clear();
            // Three sites, so each move is visible; after every change the list box and webSites
            // must stay equal.
            Utils.webSites.AddRange(new[] { "http://a.example", "http://b.example", "http://c.example" });
            using (Ui ui = new Ui(
                Ui.On<addCustomWebSite>(f =>
                {
                    ListBox list = Field<ListBox>(f, "customWebSitesListBox");
                    // Moving index 2 up turns a,b,c into a,c,b. Moving index 0 down then gives
                    // c,a,b, and removing index 0 leaves a,b.
                    list.SelectedIndex = 2;
                    Click(f, "buttonMoveUp");
                    Assert.Equal(new[] { "http://a.example", "http://c.example", "http://b.example" }, Listed(f));
                    Assert.Equal(Listed(f), Utils.webSites.Cast<string>());
                    list.SelectedIndex = 0;
                    Click(f, "buttonMoveDown");
                    Assert.Equal(new[] { "http://c.example", "http://a.example", "http://b.example" }, Listed(f));
                    Assert.Equal(Listed(f), Utils.webSites.Cast<string>());
                    list.SelectedIndex = 0;
                    Click(f, "removeURL");
                    Assert.Equal(new[] { "http://a.example", "http://b.example" }, Utils.webSites.Cast<string>());
                    Field<TabControl>(f, "tabControlManageList").SelectedIndex = 1;
                    // Reset asks first and then confirms; the two messages are answered Yes and
                    // OK, and the list must return to defaultSites.
                    Click(f, "buttonResetWeblistToDefault");
                    f.Close();
                }),
                Ui.Message("Yes"),
                Ui.Message("OK")))
            {
                new addCustomWebSite().ShowDialog();
                ui.Done();
            }
            Assert.Equal(Utils.defaultSites, Utils.webSites.Cast<string>());
        }

        [Fact]
        public void AnalyzeFirstListsTheHarmfulWordsAndAddsTheSite()
        {
            using (LocalServer server = new LocalServer(Page))
            using (Ui ui = new Ui(
                Ui.On<addCustomWebSite>(f =>
                {
                    // The address of the local server's page. The expected words differ from Page
                    // in order and case, so the assertion follows what the scan reports, not the
                    // text.
                    Field<TextBox>(f, "newWebSiteTextBox").Text = server.Url + "beach";
                    Click(f, "testWebSiteButton");
                }),
                Ui.On<FormCheckOutURL>(f =>
                {
                    Assert.Equal(new[] { "SEXy", "NUDE", "BIKINI" }, Field<ListBox>(f, "listBoxWordsFound").Items.Cast<string>());
                    Click(f, "buttonAddWebsite");
                    // The manage dialog is closed from here so that its ShowDialog can return.
                    foreach (Form open in new ArrayList(Application.OpenForms))
                        if (open is addCustomWebSite)
                            open.Close();
                })))
            {
                new addCustomWebSite().ShowDialog();
                ui.Done();
            }
            // The scanned site must come first in the list.
            Assert.Equal(Utils.webSites[0], Utils.webSites.Cast<string>().First(s => s.EndsWith("/beach")));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ClosingWithATypedSiteOffersToAnalyzeAndAddIt(bool reachable)
        {
            // A server that was started and then disposed gives an address where nothing answers.
            string stopped;
            using (LocalServer gone = new LocalServer(Page))
                stopped = gone.Url;
            using (LocalServer server = new LocalServer(Page))
            {
                string site = (reachable ? server.Url : stopped) + "beach";
                // When reachable, the scan window is handled once its Add button is enabled;
                // otherwise the failure message is answered OK.
                Ui.Step analyzed = reachable
                    ? Ui.On<FormCheckOutURL>(f => Click(f, "buttonAddWebsite"), f => Field<Button>(f, "buttonAddWebsite").Enabled)
                    : Ui.Message("OK");
                using (Ui ui = new Ui(
                    Ui.On<addCustomWebSite>(f =>
                    {
                        Field<TextBox>(f, "newWebSiteTextBox").Text = site;
                        // Closing with text still in the box leads to the offer to scan and add
                        // the site.
                        f.Close();
                    }),
                    Ui.On<DialogWantToAddWebsite>(f => Click(f, "buttonYes")),
                    analyzed,
                    Ui.Message("OK")))
                {
                    new addCustomWebSite().ShowDialog();
                    Assert.Contains(site, ui.Told[1]);
                    // An unreachable site produces one message more than a reachable one: the
                    // problem report at 2 and the notice that it does not exist at 3.
                    Assert.Equal(reachable ? 3 : 4, ui.Told.Count);
                    if (!reachable)
                    {
                        Assert.Contains("problem with the website", ui.Told[2]);
                        Assert.Contains("doesn't appear to exist", ui.Told[3]);
                    }
                }
                // Only a site the scan could reach is added.
                Assert.Equal(reachable, Utils.webSites.Contains(site));
            }
        }

        [Fact]
        public void ARecognizableWordIsFoundAtTheStartAndACleanPageHasNone()
        {
            using (LocalServer server = new LocalServer(url => System.Text.Encoding.UTF8.GetBytes(url.EndsWith("clean") ? "Counting games" : "nude")))
            {
                // A page that is just the word finds it at the very start, and a clean page gives
                // an empty list.
                Assert.Equal(new[] { "nude" }, Utils.analyzeURL(server.Url + "start", new ProgressBar()).Cast<string>());
                Assert.Empty(Utils.analyzeURL(server.Url + "clean", new ProgressBar()));
            }
        }

        [Fact]
        public void AChosenPictureShowsOnTheSitesButtonUntilIconsAreReset()
        {
            string picture = Path.Combine(InstallDir, "..", "pony.jpg");
            // A 200 by 150 JPEG outside the install folder, chosen as the picture for one site.
            new Bitmap(200, 150).Save(picture, ImageFormat.Jpeg);
            using (Ui ui = new Ui(
                Ui.On<addCustomWebSite>(f =>
                {
                    Field<TabControl>(f, "tabControlManageList").SelectedIndex = 1;
                    Field<ListBox>(f, "listBoxCustomWebsitesList2").SelectedItem = "http://www.disney.com";
                    Field<Button>(f, "buttonChangeIcon").Focus();
                    Click(f, "buttonChangeIcon");
                    f.Close();
                }),
                Ui.On<FormChoosePicture>(f =>
                {
                    Field<TextBox>(f, "textBoxPictureFile").Text = picture;
                    Click(f, "buttonSave");
                })))
            {
                new addCustomWebSite().ShowDialog();
                ui.Done();
            }
            Button disney = null;
            StartProgram(Ui.On<FormMain>(f =>
            {
                disney = Field<FlowLayoutPanel>(f, "flowLayoutPanelSites").Controls.Cast<Button>().Single(b => b.Text == "disney");
                f.Close();
            }));
            // The button shows the picture at 46 by 47 (0x2e by 0x2f), not at its 200 by 150.
            Assert.Equal(new Size(0x2e, 0x2f), disney.Image.Size);

            using (Ui ui = new Ui(
                Ui.On<addCustomWebSite>(f =>
                {
                    Field<TabControl>(f, "tabControlManageList").SelectedIndex = 1;
                    Click(f, "buttonResetIcons");
                    f.Close();
                }),
                Ui.Message("OK")))
            {
                new addCustomWebSite().ShowDialog();
                ui.Done();
            }
            // Reset deletes the site's icon file in the install folder but leaves the chosen
            // picture where it was.
            Assert.False(File.Exists(Path.Combine(InstallDir, "disney.png")));
            Assert.True(File.Exists(picture));
        }

        [Fact]
        public void TheBrowserHostsEventsAreFilteredThroughTheSink()
        {
            StartProgram(Ui.On<FormMain>(f =>
            {
                ExtendedWebBrowser browser = Field<ExtendedWebBrowser>(f, "webBrowserMain");
                // A second sink on the same browser, called directly with no COM host behind it.
                DWebBrowserEvents2 sink = new WebBrowserExtendedEvents(browser);
                object none = null, url = "http://www.disney.com/games";
                bool cancel = true;
                // An approved site sets cancel to false, overwriting its earlier true. A foreign
                // host with the approved name only in its query is cancelled.
                sink.BeforeNavigate2(null, ref url, ref none, ref none, ref none, ref none, ref cancel);
                Assert.False(cancel);
                url = "http://www.strangers.example/?go=disney";
                sink.BeforeNavigate2(null, ref url, ref none, ref none, ref none, ref none, ref cancel);
                Assert.True(cancel);

                // The popup is cancelled until disablePopups is set to the string false, and then
                // allowed.
                sink.NewWindow3(ref none, ref cancel, 0, "http://www.disney.com", "http://www.disney.com/popup");
                Assert.True(cancel);
                Settings1.Default.disablePopups = "false";
                sink.NewWindow3(ref none, ref cancel, 0, "http://www.disney.com", "http://www.disney.com/popup");
                Assert.False(cancel);

                bool downloading = false;
                // DownloadBegin must reach the browser's Downloading event.
                browser.Downloading += delegate { downloading = true; };
                sink.DownloadBegin();
                Assert.True(downloading);
                f.Close();
            }));
        }

        /// <summary>
        /// An approved domain passes only as the host; the same name in a path, inside a longer
        /// host or in a query is refused. javascript: passes only as the void(0) no-op, and the
        /// printable page needs canPrint.
        /// </summary>
        [Theory]
        [InlineData("http://www.pbskids.org/games/play.html?id=3", "false", true)]
        [InlineData("https://www.paypal.com/checkout", "false", true)]
        [InlineData("http://www.teagames.com/", "false", true)]
        [InlineData("http://search.brivinia.com/?q=anything", "false", true)]
        [InlineData("javascript:void(0)", "false", true)]
        [InlineData("javascript:window.open('http://www.strangers.example')", "false", false)]
        [InlineData("http://www.strangers.example/pbskids/", "false", false)]
        [InlineData("http://www.mypbskids.example/", "false", false)]
        [InlineData("http://www.strangers.example/?go=brivinia", "false", false)]
        [InlineData("http://www.pbskids.org/printables/sheet.html", "false", false)]
        [InlineData("http://www.pbskids.org/printables/sheet.html", "true", true)]
        public void OnlyApprovedSitesAreAllowed(string url, string canPrint, bool allowed)
        {
            // canPrint is a string setting; with it set to true, the printable page is allowed.
            Settings1.Default.canPrint = canPrint;
            Assert.Equal(allowed, Utils.isSiteAllowed(url));
        }

        [Theory]
        [InlineData("http://www.funbrain.com", "funbrain")]
        [InlineData("http://ferryhalim.com/orisinal/", "ferryhalim")]
        [InlineData("https://www.kidsgames.example/", "kidsgames")]
        public void TheDomainLeavesOutWww(string url, string domain)
        {
            Assert.Equal(domain, Utils.gotDomainOnly(url));
        }

        [Fact]
        public void TheIconAddressOfADomainWithAnUnlistedEndingIsTheSitesOwn()
        {
            // For an ending the program does not list, the icon address is the scheme and host
            // followed by /favicon.ico.
            Assert.Equal("http://www.kidsgames.example/favicon.ico", Utils.getShortURL("http://www.kidsgames.example/games/"));
        }

        [Fact]
        public void EachSiteButtonIsAddedBelowTheLastUnderItsOwnName()
        {
            Panel panel = new Panel();
            Button first = new Button();
            panel.Controls.Add(first);
            // Each SiteButtons built from the same first button adds one button to its parent,
            // with its own text and placed lower than the one before.
            new SiteButtons(first);
            new SiteButtons(first);
            Control[] added = panel.Controls.Cast<Control>().Skip(1).ToArray();
            Assert.Equal(2, added.Length);
            Assert.NotEqual(added[0].Text, added[1].Text);
            Assert.True(added[1].Top > added[0].Top);
        }
    }
}
