/*
 * Loads the stored setting into the check box and, on OK, writes it under the local machine hive.
 * Checked sets the DisallowRun flag to 1 and lists the program names in a DisallowRun subkey,
 * while unchecked removes both. The setting is then stored as lowercase text,
 * Utils.refreshExplorer is called and the form closes. Cancel changes nothing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;

namespace Web_Browser
{
    /// <summary>
    /// Turns Settings1.Default.disableBrowsers on or off and applies it as the Explorer
    /// DisallowRun policy, which keeps the other browsers' programs from starting.
    /// </summary>
    public class FormDisableBrowsers : Form
    {
        /// <summary>
        /// Program file names written into the DisallowRun subkey; their position decides each
        /// value's name.
        /// </summary>
        private string[] otherBrowsers = { "iexplore.exe", "firefox.exe", "netscape.exe", "opera.exe" };
        private IContainer components;
        private Label labelExplain;
        private CheckBox checkBoxDisable;
        private Button buttonOK;
        private Button buttonCancel;

        public FormDisableBrowsers()
        {
            this.InitializeComponent();
            this.checkBoxDisable.Checked = Settings1.Default.disableBrowsers == "true";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            RegistryKey explorer = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer");
            if (this.checkBoxDisable.Checked)
            {
                explorer.SetValue("DisallowRun", 1);
                RegistryKey disallowRun = explorer.CreateSubKey("DisallowRun");
                for (int i = 0; i < this.otherBrowsers.Length; i++)
                {
                    // Value names count from 1, so the four entries are named 1, 2, 3 and 4.
                    disallowRun.SetValue((i + 1).ToString(), this.otherBrowsers[i]);
                }
            }
            else
            {
                // The false arguments let both removals pass quietly when nothing was set.
                explorer.DeleteValue("DisallowRun", false);
                explorer.DeleteSubKey("DisallowRun", false);
            }
            // bool.ToString gives True or False, so ToLower produces the exact "true" that the
            // constructor compares against.
            Settings1.Default.disableBrowsers = this.checkBoxDisable.Checked.ToString().ToLower();
            Utils.refreshExplorer();
            base.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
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
            this.labelExplain = new Label();
            this.checkBoxDisable = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            base.SuspendLayout();
            this.labelExplain.Location = new Point(12, 9);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new Size(0x112, 0x28);
            this.labelExplain.TabIndex = 0;
            this.labelExplain.Text = "Disabling the other web browsers (Internet Explorer, Firefox, Netscape and Opera) keeps your children in this browser.";
            this.checkBoxDisable.AutoSize = true;
            this.checkBoxDisable.Location = new Point(15, 0x37);
            this.checkBoxDisable.Name = "checkBoxDisable";
            this.checkBoxDisable.Size = new Size(0x9a, 17);
            this.checkBoxDisable.TabIndex = 1;
            this.checkBoxDisable.Text = "Disable other web browsers";
            this.checkBoxDisable.UseVisualStyleBackColor = true;
            this.buttonOK.Location = new Point(0x4a, 0x56);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x4b, 0x17);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Location = new Point(0xa3, 0x56);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12a, 0x7b);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.checkBoxDisable);
            base.Controls.Add(this.labelExplain);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormDisableBrowsers";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Disable Other Browsers";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
