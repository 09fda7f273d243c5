/*
 * Loads the two time-limit settings into a check box and a minutes spinner, and writes them back
 * only on Save; Cancel leaves the settings unchanged. Both settings are kept as strings, so each
 * value is converted on the way in and on the way out.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Edits the daily time limit: Settings1.Default.timeLimitEnabled ("true"/"false") and
    /// timeLimit (minutes), the values Utils.amIOverTimeForDay reads.
    /// </summary>
    public class FormTimeLimits : Form
    {
        private IContainer components;
        private CheckBox checkBoxLimitEnabled;
        private Label labelMinutes;
        private NumericUpDown numericUpDownMinutes;
        private Button buttonSave;
        private Button buttonCancel;

        public FormTimeLimits()
        {
            this.InitializeComponent();
            // Any stored value other than lowercase "true" shows the box unchecked.
            this.checkBoxLimitEnabled.Checked = Settings1.Default.timeLimitEnabled == "true";
            // Double.Parse throws on a non-numeric setting, and assigning a value outside the
            // spinner's 1 to 1440 range also throws.
            this.numericUpDownMinutes.Value = Convert.ToDecimal(Double.Parse(Settings1.Default.timeLimit));
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // bool.ToString gives "True" or "False", and ToLower turns it into the "true" that the
            // constructor tests for.
            Settings1.Default.timeLimitEnabled = this.checkBoxLimitEnabled.Checked.ToString().ToLower();
            // A whole number of minutes, such as 90, is stored as "90", which Double.Parse reads
            // back on the next load.
            Settings1.Default.timeLimit = this.numericUpDownMinutes.Value.ToString();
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
            this.checkBoxLimitEnabled = new CheckBox();
            this.labelMinutes = new Label();
            this.numericUpDownMinutes = new NumericUpDown();
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            ((ISupportInitialize)this.numericUpDownMinutes).BeginInit();
            base.SuspendLayout();
            this.checkBoxLimitEnabled.AutoSize = true;
            this.checkBoxLimitEnabled.Location = new Point(15, 15);
            this.checkBoxLimitEnabled.Name = "checkBoxLimitEnabled";
            this.checkBoxLimitEnabled.Size = new Size(0xd6, 17);
            this.checkBoxLimitEnabled.TabIndex = 0;
            this.checkBoxLimitEnabled.Text = "Limit the time on the Internet each day";
            this.checkBoxLimitEnabled.UseVisualStyleBackColor = true;
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new Point(12, 0x2b);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new Size(0x7e, 13);
            this.labelMinutes.TabIndex = 1;
            this.labelMinutes.Text = "Minutes allowed each day:";
            this.numericUpDownMinutes.Location = new Point(0x95, 0x29);
            this.numericUpDownMinutes.Maximum = new decimal(new int[] { 0x5a0, 0, 0, 0 });
            this.numericUpDownMinutes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMinutes.Name = "numericUpDownMinutes";
            this.numericUpDownMinutes.Size = new Size(0x41, 20);
            this.numericUpDownMinutes.TabIndex = 2;
            this.numericUpDownMinutes.Value = new decimal(new int[] { 120, 0, 0, 0 });
            this.buttonSave.Location = new Point(0x2d, 0x52);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(0x4b, 0x17);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonCancel.Location = new Point(0x86, 0x52);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0xfd, 0x77);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonSave);
            base.Controls.Add(this.numericUpDownMinutes);
            base.Controls.Add(this.labelMinutes);
            base.Controls.Add(this.checkBoxLimitEnabled);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormTimeLimits";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Time Limits";
            ((ISupportInitialize)this.numericUpDownMinutes).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
