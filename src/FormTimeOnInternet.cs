/*
 * Shows today's minutes online from Utils.getRunningTimeForDay. The count is recomputed at
 * construction and on each mouse hover. Edit Time Limits opens FormTimeLimits only after
 * FormNeedPassword sets the shared Token's passGood, and this window closes either way. Enter
 * clicks Close Window, and Load sets TopMost from Utils.isSafe.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using SHDocVw;
using System.ComponentModel;

namespace Web_Browser
{
    public class FormTimeOnInternet : Form
    {
        private IContainer components;
        private Label labelExplain;
        private Label labelTimeSoFar;
        private Label labelToday;
        private Button buttonOK;
        private Button buttonTimeLimits;
        public FormTimeOnInternet()
        {
            this.InitializeComponent();
            this.calcTimeForDay();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonTimeLimits_Click(object sender, EventArgs e)
        {
            Token theToken = new Token();
            FormNeedPassword form = new FormNeedPassword(theToken);
            // The token is filled in by the password dialog and read only after ShowDialog
            // returns. Each dialog is disposed right after use.
            form.ShowDialog();
            form.Dispose();
            if (theToken.passGood)
            {
                FormTimeLimits newForm = new FormTimeLimits();
                newForm.ShowDialog();
                newForm.Dispose();
            }
            Close();
        }

        public void calcTimeForDay()
        {
            // If the value is fractional, Convert.ToInt32 rounds to the nearest integer with ties
            // going to the even number, so 12.5 shows as 12 minutes.
            int minuteOnInternet = Convert.ToInt32(Utils.getRunningTimeForDay());
            labelTimeSoFar.Text = minuteOnInternet + " minutes";
        }

        private void FormTimeOnInternet_MouseHover(object sender, EventArgs e)
        {
            calcTimeForDay();
        }

        private void FormTimeOnInternet_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                buttonOK.PerformClick();
            }
        }

        private void FormTimeOnInternet_Load(object sender, EventArgs e)
        {
            if (Utils.isSafe)
            {
                this.TopMost = true;
                return;
            }
            this.TopMost = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTimeOnInternet));
            this.labelExplain = new Label();
            this.labelTimeSoFar = new Label();
            this.labelToday = new Label();
            this.buttonOK = new Button();
            this.buttonTimeLimits = new Button();
            base.SuspendLayout();
            this.labelExplain.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelExplain.Location = new Point(0x1d, 0x15);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new Size(270, 0x1a);
            this.labelExplain.TabIndex = 0;
            this.labelExplain.Text = "Your children have been on the Internet for:";
            this.labelTimeSoFar.Font = new Font("Microsoft Sans Serif", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelTimeSoFar.ForeColor = Color.Red;
            this.labelTimeSoFar.Location = new Point(0, 0x3b);
            this.labelTimeSoFar.Name = "labelTimeSoFar";
            this.labelTimeSoFar.Size = new Size(0x139, 0x25);
            this.labelTimeSoFar.TabIndex = 1;
            this.labelTimeSoFar.Text = "0 Minutes";
            this.labelTimeSoFar.TextAlign = ContentAlignment.TopCenter;
            this.labelToday.AutoSize = true;
            this.labelToday.Location = new Point(0x7c, 0x79);
            this.labelToday.Name = "labelToday";
            this.labelToday.Size = new Size(0x3e, 13);
            this.labelToday.TabIndex = 2;
            this.labelToday.Text = "so far today";
            this.buttonOK.Location = new Point(0xaf, 0xa2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x69, 0x17);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "Close Window";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonTimeLimits.Location = new Point(0x20, 0xa2);
            this.buttonTimeLimits.Name = "buttonTimeLimits";
            this.buttonTimeLimits.Size = new Size(0x69, 0x17);
            this.buttonTimeLimits.TabIndex = 4;
            this.buttonTimeLimits.Text = "Edit Time Limits";
            this.buttonTimeLimits.UseVisualStyleBackColor = true;
            this.buttonTimeLimits.Click += new EventHandler(this.buttonTimeLimits_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x137, 0xd0);
            base.Controls.Add(this.buttonTimeLimits);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.labelToday);
            base.Controls.Add(this.labelTimeSoFar);
            base.Controls.Add(this.labelExplain);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "FormTimeOnInternet";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Time On Internet Today";
            base.KeyPress += new KeyPressEventHandler(this.FormTimeOnInternet_KeyPress);
            base.MouseHover += new EventHandler(this.FormTimeOnInternet_MouseHover);
            base.Load += new EventHandler(this.FormTimeOnInternet_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
