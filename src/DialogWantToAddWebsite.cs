/*
 * Asks a yes-or-no question about a typed website and reports the answer only through the Token it
 * was handed. Yes sets trueFalse to true before closing, while No closes and leaves trueFalse as
 * it was, so the caller reads the same value it had before.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Asked when Manage Websites closes with a website typed but not added. Yes is passed back
    /// through Token.trueFalse.
    /// </summary>
    public class DialogWantToAddWebsite : Form
    {
        /// <summary>
        /// Shared with the caller, which reads trueFalse after this dialog closes; this form only
        /// ever writes true into it.
        /// </summary>
        private Token theToken;
        private IContainer components;
        private Label labelQuestion;
        private Button buttonYes;
        private Button buttonNo;

        public DialogWantToAddWebsite(string sentURL, Token sentToken)
        {
            theToken = sentToken;
            this.InitializeComponent();
            this.labelQuestion.Text = "You typed " + sentURL + " but did not add it. Do you want to analyze this website and add it to the approved websites?";
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            this.theToken.trueFalse = true;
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
            this.labelQuestion = new Label();
            this.buttonYes = new Button();
            this.buttonNo = new Button();
            base.SuspendLayout();
            this.labelQuestion.Location = new Point(12, 9);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new Size(0x112, 0x41);
            this.labelQuestion.TabIndex = 0;
            this.buttonYes.Location = new Point(0x4a, 0x50);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new Size(0x4b, 0x17);
            this.buttonYes.TabIndex = 1;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new EventHandler(this.buttonYes_Click);
            this.buttonNo.Location = new Point(0xa3, 0x50);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new Size(0x4b, 0x17);
            this.buttonNo.TabIndex = 2;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new EventHandler(this.buttonNo_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12a, 0x73);
            base.Controls.Add(this.buttonNo);
            base.Controls.Add(this.buttonYes);
            base.Controls.Add(this.labelQuestion);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "DialogWantToAddWebsite";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add This Website?";
            base.ResumeLayout(false);
        }
    }
}
