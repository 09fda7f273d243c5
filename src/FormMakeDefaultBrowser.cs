/*
 * Yes registers this program's path as the open command for http links under the classes root,
 * passing the link as its one argument; No only closes. The "Don't ask me again" box is applied
 * when the form closes, so it counts for Yes, No and the title bar's close alike.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;

namespace Web_Browser
{
    /// <summary>
    /// Offers to make this program the one that opens http links. "Don't ask me again" sets
    /// Settings1.Default.checkIfDefault to "false", so the start no longer checks.
    /// </summary>
    public class FormMakeDefaultBrowser : Form
    {
        private IContainer components;
        private Label labelQuestion;
        private CheckBox checkBoxDontAsk;
        private Button buttonYes;
        private Button buttonNo;

        public FormMakeDefaultBrowser()
        {
            this.InitializeComponent();
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            RegistryKey command = Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command");
            // The empty name sets the key's default value; quoting both the path and %1 keeps each
            // of them a single argument even when it holds spaces.
            command.SetValue("", "\"" + Utils.EXE_PATH + "\" \"%1\"");
            base.Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void FormMakeDefaultBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.checkBoxDontAsk.Checked)
            {
                // Leaving the box unchecked never resets an earlier "false".
                Settings1.Default.checkIfDefault = "false";
            }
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
            this.checkBoxDontAsk = new CheckBox();
            this.buttonYes = new Button();
            this.buttonNo = new Button();
            base.SuspendLayout();
            this.labelQuestion.Location = new Point(12, 9);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new Size(0x112, 0x2c);
            this.labelQuestion.TabIndex = 0;
            this.labelQuestion.Text = "My Kids Browser is not your default web browser. Would you like to make it your default web browser?";
            this.checkBoxDontAsk.AutoSize = true;
            this.checkBoxDontAsk.Location = new Point(15, 0x3a);
            this.checkBoxDontAsk.Name = "checkBoxDontAsk";
            this.checkBoxDontAsk.Size = new Size(0x7a, 17);
            this.checkBoxDontAsk.TabIndex = 1;
            this.checkBoxDontAsk.Text = "Don't ask me again";
            this.checkBoxDontAsk.UseVisualStyleBackColor = true;
            this.buttonYes.Location = new Point(0x4a, 0x56);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new Size(0x4b, 0x17);
            this.buttonYes.TabIndex = 2;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new EventHandler(this.buttonYes_Click);
            this.buttonNo.Location = new Point(0xa3, 0x56);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new Size(0x4b, 0x17);
            this.buttonNo.TabIndex = 3;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new EventHandler(this.buttonNo_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12a, 0x7b);
            base.Controls.Add(this.buttonNo);
            base.Controls.Add(this.buttonYes);
            base.Controls.Add(this.checkBoxDontAsk);
            base.Controls.Add(this.labelQuestion);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormMakeDefaultBrowser";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Default Web Browser";
            base.FormClosed += new FormClosedEventHandler(this.FormMakeDefaultBrowser_FormClosed);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
