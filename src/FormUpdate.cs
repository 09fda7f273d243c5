/*
 * Shows the announced version number and lets the user choose whether to update now. The choice
 * goes back through the caller's Token, which the caller reads after the form closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Tells that a new version is available and asks whether to update now. Yes is passed back
    /// through Token.updateSoftware.
    /// </summary>
    public class FormUpdate : Form
    {
        private Token theToken;
        private IContainer components;
        private Label labelNewVersion;
        private Button buttonYes;
        private Button buttonNo;

        public FormUpdate(Token sentToken, string sentVersion)
        {
            // The Token is stored before the controls exist, so the button handlers always have
            // it.
            theToken = sentToken;
            this.InitializeComponent();
            this.labelNewVersion.Text = "Version " + sentVersion + " of My Kids Browser is available. Would you like to update now?";
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            // Only Yes sets updateSoftware; No closes without touching it, so the caller sees
            // whatever the Token already held.
            this.theToken.updateSoftware = true;
            base.Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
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
            this.labelNewVersion = new Label();
            this.buttonYes = new Button();
            this.buttonNo = new Button();
            base.SuspendLayout();
            this.labelNewVersion.Location = new Point(12, 9);
            this.labelNewVersion.Name = "labelNewVersion";
            this.labelNewVersion.Size = new Size(0x112, 0x2c);
            this.labelNewVersion.TabIndex = 0;
            this.buttonYes.Location = new Point(0x4a, 0x3d);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new Size(0x4b, 0x17);
            this.buttonYes.TabIndex = 1;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new EventHandler(this.buttonYes_Click);
            this.buttonNo.Location = new Point(0xa3, 0x3d);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new Size(0x4b, 0x17);
            this.buttonNo.TabIndex = 2;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new EventHandler(this.buttonNo_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12a, 0x60);
            base.Controls.Add(this.buttonNo);
            base.Controls.Add(this.buttonYes);
            base.Controls.Add(this.labelNewVersion);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormUpdate";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "An Update Is Available";
            base.ResumeLayout(false);
        }
    }
}
