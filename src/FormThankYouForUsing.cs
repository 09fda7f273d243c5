/*
 * A borderless window with no taskbar entry, holding one centered message in a white box. It is
 * shown briefly while the program shuts down. Its only behavior beyond layout is a Refresh that
 * first lets pending window messages run.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Shown by Utils.showThankYouNowClosing for a moment while the program closes.
    /// </summary>
    public class FormThankYouForUsing : Form
    {
        private IContainer components;
        private Label labelThankYou;

        public FormThankYouForUsing()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The caller waits right after this, so the window's pending messages run first, which
        /// lets it appear and draw.
        /// </summary>
        public override void Refresh()
        {
            Application.DoEvents();
            // The repaint runs after DoEvents, so it draws a window that is already shown.
            base.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelThankYou = new Label();
            base.SuspendLayout();
            this.labelThankYou.Dock = DockStyle.Fill;
            this.labelThankYou.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelThankYou.ForeColor = Color.DarkGreen;
            this.labelThankYou.Location = new Point(0, 0);
            this.labelThankYou.Name = "labelThankYou";
            this.labelThankYou.Size = new Size(0x17e, 0x5a);
            this.labelThankYou.TabIndex = 0;
            this.labelThankYou.Text = "Thank you for using My Kids Browser!\r\nClosing now...";
            this.labelThankYou.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x17e, 0x5a);
            base.Controls.Add(this.labelThankYou);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FormThankYouForUsing";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Thank You";
            base.ResumeLayout(false);
        }
    }
}
