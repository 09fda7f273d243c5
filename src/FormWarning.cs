/*
 * Shows a red warning that names a web address refused as a search engine, with an OK button that
 * closes it. The address is given to the constructor and placed at the start of the message.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Shown by Utils.isSearchEngine: search engines cannot be added to the approved websites.
    /// </summary>
    public class FormWarning : Form
    {
        private IContainer components;
        private Label labelWarning;
        private Button buttonOK;

        public FormWarning(string sentURL)
        {
            this.InitializeComponent();
            // The address is inserted exactly as given.
            this.labelWarning.Text = sentURL + " is a search engine. Search engines cannot be added to the approved websites, because they lead your children to any website on the Internet.";
        }

        private void buttonOK_Click(object sender, EventArgs e)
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
            this.labelWarning = new Label();
            this.buttonOK = new Button();
            base.SuspendLayout();
            this.labelWarning.ForeColor = Color.Red;
            this.labelWarning.Location = new Point(12, 9);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new Size(0x112, 0x41);
            this.labelWarning.TabIndex = 0;
            this.buttonOK.Location = new Point(0x6f, 0x50);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x4b, 0x17);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12a, 0x73);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.labelWarning);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormWarning";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Search Engines Are Not Allowed";
            base.ResumeLayout(false);
        }
    }
}
