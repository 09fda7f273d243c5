/*
 * Shows the result of scanning one website for harmful words and lets the parent add it
 * afterwards. The constructor only labels the form; the caller must then call analyze, which runs
 * Utils.analyzeURL with this form's progress bar and turns its list into a green or red message
 * plus the words found. Adding goes through Utils.addWebsite, but only when Utils.isSearchEngine
 * rejects the address. Both buttons close the form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Analyzes a website for harmful words before the parent adds it. When the website can't be
    /// read, the form closes itself, so its caller finds it disposed.
    /// </summary>
    public class FormCheckOutURL : Form
    {
        /// <summary>
        /// The address being judged, passed unchanged to the scan, the search-engine check and
        /// addWebsite.
        /// </summary>
        private string theURL;
        private IContainer components;
        private Label labelURL;
        private ProgressBar progressBarAnalyze;
        private Label labelResult;
        private ListBox listBoxWordsFound;
        private Button buttonAddWebsite;
        private Button buttonClose;

        public FormCheckOutURL(string sentURL)
        {
            theURL = sentURL;
            this.InitializeComponent();
            this.labelURL.Text = "Analyzing " + sentURL;
        }

        public void analyze()
        {
            // Null means the scan produced no result at all, which differs from an empty list,
            // where it ran and found nothing.
            ArrayList wordsFound = Utils.analyzeURL(this.theURL, this.progressBarAnalyze);
            if (wordsFound == null)
            {
                base.Close();
                return;
            }
            if (wordsFound.Count == 0)
            {
                this.labelResult.Text = "No harmful words were found on this website.";
                this.labelResult.ForeColor = Color.Green;
            }
            else
            {
                this.labelResult.Text = "These harmful words were found on this website:";
                this.labelResult.ForeColor = Color.Red;
                foreach (string word in wordsFound)
                {
                    // Each word is added as its own item, in the order the scan returned them.
                    this.listBoxWordsFound.Items.Add(word);
                }
            }
            // Enabled for both outcomes, so a site with harmful words can still be added; only the
            // null case leaves it disabled, as InitializeComponent set it.
            this.buttonAddWebsite.Enabled = true;
        }

        private void buttonAddWebsite_Click(object sender, EventArgs e)
        {
            // A search engine address is never added; the form still closes.
            if (!Utils.isSearchEngine(this.theURL))
            {
                Utils.addWebsite(this.theURL);
            }
            base.Close();
        }

        private void FormCheckOutURL_VisibleChanged(object sender, EventArgs e)
        {
            // Shown again as a dialog after analyze (the closing prompt of Manage Websites), it
            // must take input even where the dialog's start left it disabled, as Mono does.
            if (base.Visible && base.Modal)
            {
                base.Enabled = true;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelURL = new Label();
            this.progressBarAnalyze = new ProgressBar();
            this.labelResult = new Label();
            this.listBoxWordsFound = new ListBox();
            this.buttonAddWebsite = new Button();
            this.buttonClose = new Button();
            base.SuspendLayout();
            this.labelURL.Location = new Point(12, 9);
            this.labelURL.Name = "labelURL";
            this.labelURL.Size = new Size(0x14e, 0x1a);
            this.labelURL.TabIndex = 0;
            this.progressBarAnalyze.Location = new Point(15, 0x26);
            this.progressBarAnalyze.Name = "progressBarAnalyze";
            this.progressBarAnalyze.Size = new Size(0x14b, 0x17);
            this.progressBarAnalyze.TabIndex = 1;
            this.labelResult.Location = new Point(12, 0x43);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new Size(0x14e, 0x1a);
            this.labelResult.TabIndex = 2;
            this.listBoxWordsFound.FormattingEnabled = true;
            this.listBoxWordsFound.Location = new Point(15, 0x60);
            this.listBoxWordsFound.Name = "listBoxWordsFound";
            this.listBoxWordsFound.Size = new Size(0x14b, 0x5f);
            this.listBoxWordsFound.TabIndex = 3;
            this.buttonAddWebsite.Enabled = false;
            this.buttonAddWebsite.Location = new Point(0x3e, 0xcb);
            this.buttonAddWebsite.Name = "buttonAddWebsite";
            this.buttonAddWebsite.Size = new Size(0x6b, 0x17);
            this.buttonAddWebsite.TabIndex = 4;
            this.buttonAddWebsite.Text = "Add This Website";
            this.buttonAddWebsite.UseVisualStyleBackColor = true;
            this.buttonAddWebsite.Click += new EventHandler(this.buttonAddWebsite_Click);
            this.buttonClose.Location = new Point(0xb5, 0xcb);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x6b, 0x17);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x166, 0xee);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonAddWebsite);
            base.Controls.Add(this.listBoxWordsFound);
            base.Controls.Add(this.labelResult);
            base.Controls.Add(this.progressBarAnalyze);
            base.Controls.Add(this.labelURL);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormCheckOutURL";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Analyze Website";
            base.VisibleChanged += new EventHandler(this.FormCheckOutURL_VisibleChanged);
            base.ResumeLayout(false);
        }
    }
}
