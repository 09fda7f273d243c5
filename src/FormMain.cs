/*
 * Builds one button per entry in Utils.webSites when constructed, each holding its address in Tag
 * and showing its domain. A click navigates the embedded browser to that address. Every navigation
 * is cancelled if Utils.isSiteAllowed refuses it, and new windows are cancelled while
 * disablePopups is "true". The Parents menu opens the other settings forms, with Manage Websites
 * guarded by FormNeedPassword unless Utils.PARENTAL_MODE is on. A timer runs the time-limit check
 * every 60000 ms.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// The main window: the child's browser, a button for each approved website and the parents'
    /// menu.
    /// </summary>
    public class FormMain : Form
    {
        private IContainer components;
        private MenuStrip menuStripParents;
        private ToolStripMenuItem toolStripMenuItemParents;
        private ToolStripMenuItem toolStripMenuItemManageWebsites;
        private ToolStripMenuItem toolStripMenuItemTimeOnInternet;
        private ToolStripMenuItem toolStripMenuItemDisableBrowsers;
        private ToolStripMenuItem toolStripMenuItemPlugins;
        private ToolStripMenuItem toolStripMenuItemRegister;
        private FlowLayoutPanel flowLayoutPanelSites;
        private ExtendedWebBrowser webBrowserMain;
        private Timer timerCheckTime;

        public FormMain()
        {
            this.InitializeComponent();
            // Buttons are built only here, so websites added later appear only in a FormMain
            // created afterwards.
            this.addSiteButtons();
        }

        private void addSiteButtons()
        {
            foreach (string site in Utils.webSites)
            {
                Button siteButton = new Button();
                siteButton.Size = new Size(0x60, 0x40);
                siteButton.Tag = site;
                siteButton.Text = Utils.gotDomainOnly(site);
                // the picture FormChoosePicture saved for this site, if there is one
                string picture = FormChoosePicture.pictureFile(site);
                if (File.Exists(picture))
                {
                    // Read into memory so the picture file stays unlocked and FormChoosePicture
                    // can overwrite it while this window is open.
                    siteButton.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(picture)));
                    siteButton.TextImageRelation = TextImageRelation.ImageAboveText;
                }
                siteButton.Click += new EventHandler(this.siteButton_Click);
                this.flowLayoutPanelSites.Controls.Add(siteButton);
            }
        }

        private void siteButton_Click(object sender, EventArgs e)
        {
            // Tag holds the full address, while Text shows only the domain.
            this.webBrowserMain.Navigate(((Button)sender).Tag.ToString());
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            this.webBrowserMain.Navigate(Settings1.Default.homePage);
        }

        private void webBrowserMain_BeforeNavigate(object sender, WebBrowserExtendedNavigatingEventArgs e)
        {
            // Any address Utils.isSiteAllowed refuses is cancelled before the page loads.
            if (!Utils.isSiteAllowed(e.Url))
            {
                e.Cancel = true;
            }
        }

        private void webBrowserMain_BeforeNewWindow(object sender, WebBrowserExtendedNavigatingEventArgs e)
        {
            // Compared as text, so only the exact lowercase "true" blocks new windows.
            if (Settings1.Default.disablePopups == "true")
            {
                e.Cancel = true;
            }
        }

        private void toolStripMenuItemManageWebsites_Click(object sender, EventArgs e)
        {
            // The password form reports through this Token, and Manage Websites opens only if
            // passGood is true afterwards.
            Token tk = new Token();
            if (!Utils.PARENTAL_MODE)
            {
                FormNeedPassword fnp = new FormNeedPassword(tk);
                fnp.ShowDialog();
            }
            else
                tk.passGood = true;

            if (tk.passGood)
            {
                addCustomWebSite form = new addCustomWebSite();
                form.ShowDialog();
            }
        }

        private void toolStripMenuItemTimeOnInternet_Click(object sender, EventArgs e)
        {
            FormTimeOnInternet form = new FormTimeOnInternet();
            form.ShowDialog();
        }

        private void toolStripMenuItemDisableBrowsers_Click(object sender, EventArgs e)
        {
            Utils.disable_enable_browsers();
        }

        private void toolStripMenuItemPlugins_Click(object sender, EventArgs e)
        {
            FormFlash form = new FormFlash(false);
            form.ShowDialog();
        }

        private void toolStripMenuItemRegister_Click(object sender, EventArgs e)
        {
            FormRegister form = new FormRegister(true);
            form.ShowDialog();
        }

        private void timerCheckTime_Tick(object sender, EventArgs e)
        {
            // stopped while the check may wait for the parent password
            this.timerCheckTime.Stop();
            // Runs while the timer is stopped and may take as long as it needs.
            Utils.check_if_i_am_over_time_limit();
            // Restarted only after the check returns, so ticks never overlap and the next tick
            // comes a full interval later.
            this.timerCheckTime.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.menuStripParents = new MenuStrip();
            this.toolStripMenuItemParents = new ToolStripMenuItem();
            this.toolStripMenuItemManageWebsites = new ToolStripMenuItem();
            this.toolStripMenuItemTimeOnInternet = new ToolStripMenuItem();
            this.toolStripMenuItemDisableBrowsers = new ToolStripMenuItem();
            this.toolStripMenuItemPlugins = new ToolStripMenuItem();
            this.toolStripMenuItemRegister = new ToolStripMenuItem();
            this.flowLayoutPanelSites = new FlowLayoutPanel();
            this.webBrowserMain = new ExtendedWebBrowser();
            this.timerCheckTime = new Timer(this.components);
            this.menuStripParents.SuspendLayout();
            base.SuspendLayout();
            this.menuStripParents.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItemParents });
            this.menuStripParents.Location = new Point(0, 0);
            this.menuStripParents.Name = "menuStripParents";
            this.menuStripParents.Size = new Size(0x400, 0x18);
            this.menuStripParents.TabIndex = 0;
            this.toolStripMenuItemParents.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItemManageWebsites, this.toolStripMenuItemTimeOnInternet, this.toolStripMenuItemDisableBrowsers, this.toolStripMenuItemPlugins, this.toolStripMenuItemRegister });
            this.toolStripMenuItemParents.Name = "toolStripMenuItemParents";
            this.toolStripMenuItemParents.Text = "Parents";
            this.toolStripMenuItemManageWebsites.Name = "toolStripMenuItemManageWebsites";
            this.toolStripMenuItemManageWebsites.Text = "Manage Websites";
            this.toolStripMenuItemManageWebsites.Click += new EventHandler(this.toolStripMenuItemManageWebsites_Click);
            this.toolStripMenuItemTimeOnInternet.Name = "toolStripMenuItemTimeOnInternet";
            this.toolStripMenuItemTimeOnInternet.Text = "Time On Internet";
            this.toolStripMenuItemTimeOnInternet.Click += new EventHandler(this.toolStripMenuItemTimeOnInternet_Click);
            this.toolStripMenuItemDisableBrowsers.Name = "toolStripMenuItemDisableBrowsers";
            this.toolStripMenuItemDisableBrowsers.Text = "Disable Other Browsers";
            this.toolStripMenuItemDisableBrowsers.Click += new EventHandler(this.toolStripMenuItemDisableBrowsers_Click);
            this.toolStripMenuItemPlugins.Name = "toolStripMenuItemPlugins";
            this.toolStripMenuItemPlugins.Text = "Plug-ins";
            this.toolStripMenuItemPlugins.Click += new EventHandler(this.toolStripMenuItemPlugins_Click);
            this.toolStripMenuItemRegister.Name = "toolStripMenuItemRegister";
            this.toolStripMenuItemRegister.Text = "Register";
            this.toolStripMenuItemRegister.Click += new EventHandler(this.toolStripMenuItemRegister_Click);
            this.flowLayoutPanelSites.AutoSize = true;
            this.flowLayoutPanelSites.Dock = DockStyle.Top;
            this.flowLayoutPanelSites.Location = new Point(0, 0x18);
            this.flowLayoutPanelSites.Name = "flowLayoutPanelSites";
            this.flowLayoutPanelSites.Size = new Size(0x400, 0x46);
            this.flowLayoutPanelSites.TabIndex = 1;
            this.webBrowserMain.Dock = DockStyle.Fill;
            this.webBrowserMain.Location = new Point(0, 0x5e);
            this.webBrowserMain.Name = "webBrowserMain";
            this.webBrowserMain.Size = new Size(0x400, 0x2a2);
            this.webBrowserMain.TabIndex = 2;
            this.webBrowserMain.BeforeNavigate += new EventHandler<WebBrowserExtendedNavigatingEventArgs>(this.webBrowserMain_BeforeNavigate);
            this.webBrowserMain.BeforeNewWindow += new EventHandler<WebBrowserExtendedNavigatingEventArgs>(this.webBrowserMain_BeforeNewWindow);
            this.timerCheckTime.Enabled = true;
            this.timerCheckTime.Interval = 0xea60;
            this.timerCheckTime.Tick += new EventHandler(this.timerCheckTime_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x400, 0x300);
            base.Controls.Add(this.webBrowserMain);
            base.Controls.Add(this.flowLayoutPanelSites);
            base.Controls.Add(this.menuStripParents);
            base.MainMenuStrip = this.menuStripParents;
            base.Name = "FormMain";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "My Kids Browser";
            base.Load += new EventHandler(this.FormMain_Load);
            this.menuStripParents.ResumeLayout(false);
            this.menuStripParents.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
