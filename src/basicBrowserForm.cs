/*
 * A centered window filled by one WebBrowser control. The constructor sets only the title, and a
 * caller must call setWebPage to load anything.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// A plain window with a browser, used by Utils.openDefaultBrowser when no other browser opens
    /// the page.
    /// </summary>
    public class basicBrowserForm : Form
    {
        private IContainer components;
        private WebBrowser webBrowserPage;

        public basicBrowserForm(string sentTitle, string sentURL)
        {
            this.InitializeComponent();
            this.Text = sentTitle;
        }

        public void setWebPage(string sentURL)
        {
            this.webBrowserPage.Navigate(sentURL);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowserPage = new WebBrowser();
            base.SuspendLayout();
            this.webBrowserPage.Dock = DockStyle.Fill;
            this.webBrowserPage.Location = new Point(0, 0);
            this.webBrowserPage.Name = "webBrowserPage";
            this.webBrowserPage.Size = new Size(0x318, 0x256);
            this.webBrowserPage.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x318, 0x256);
            base.Controls.Add(this.webBrowserPage);
            base.Name = "basicBrowserForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "basicBrowserForm";
            base.ResumeLayout(false);
        }
    }
}
