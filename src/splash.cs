/*
 * A borderless white window, centered and kept off the taskbar, with a logo band on top and a bold
 * loading line under it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Shown by Utils.doSplash while the program loads; the start closes it.
    /// </summary>
    public class splash : Form
    {
        private IContainer components;
        private PictureBox pictureBoxLogo;
        private Label labelLoading;

        public splash()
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
            this.pictureBoxLogo = new PictureBox();
            this.labelLoading = new Label();
            ((ISupportInitialize)this.pictureBoxLogo).BeginInit();
            base.SuspendLayout();
            this.pictureBoxLogo.Dock = DockStyle.Top;
            this.pictureBoxLogo.Image = Properties.Resources.logoBig;
            this.pictureBoxLogo.Location = new Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(0x17e, 0x82);
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            this.labelLoading.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelLoading.Location = new Point(0, 0x8c);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Size = new Size(0x17e, 0x1a);
            this.labelLoading.TabIndex = 1;
            this.labelLoading.Text = "My Kids Browser is loading...";
            this.labelLoading.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x17e, 0xb4);
            base.Controls.Add(this.labelLoading);
            base.Controls.Add(this.pictureBoxLogo);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "splash";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "splash";
            ((ISupportInitialize)this.pictureBoxLogo).EndInit();
            base.ResumeLayout(false);
        }
    }
}
