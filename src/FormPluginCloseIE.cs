/*
 * Tells the user that a plug-in has finished installing and asks them to close the browser window
 * that was used to install it. The constructor picks the product name from the plug-in string, and
 * OK closes the form.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Shown by FormFlash's watcher once a plug-in ("flash" or "shockwave") is installed.
    /// </summary>
    public class FormPluginCloseIE : Form
    {
        private IContainer components;
        private Label labelInstalled;
        private Button buttonOK;

        public FormPluginCloseIE(string sentPlugin)
        {
            this.InitializeComponent();
            // Any value other than exactly "flash" shows the Shockwave name.
            string name = sentPlugin == "flash" ? "Macromedia Flash" : "Macromedia Shockwave";
            this.labelInstalled.Text = name + " is now installed. Please close the Internet Explorer window that was used to install it to finish.";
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
            this.labelInstalled = new Label();
            this.buttonOK = new Button();
            base.SuspendLayout();
            this.labelInstalled.ForeColor = Color.Green;
            this.labelInstalled.Location = new Point(12, 9);
            this.labelInstalled.Name = "labelInstalled";
            this.labelInstalled.Size = new Size(0x112, 0x2c);
            this.labelInstalled.TabIndex = 0;
            this.buttonOK.Location = new Point(0x6f, 0x3d);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x4b, 0x17);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12a, 0x60);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.labelInstalled);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormPluginCloseIE";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Plug-in Installed";
            base.ResumeLayout(false);
        }
    }
}
