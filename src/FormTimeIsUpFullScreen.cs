/*
 * A bare form with a fixed client size and an icon from resources. The constructor runs
 * InitializeComponent, and Dispose frees the designer container when it exists.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using SHDocVw;
using System.ComponentModel;

namespace Web_Browser
{
    public class FormTimeIsUpFullScreen : Form
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTimeIsUpFullScreen));
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x124, 0x10a);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "Form1";
            this.Text = "Form1";
            base.ResumeLayout(false);
        }

        public FormTimeIsUpFullScreen()
        {
            this.InitializeComponent();
        }
    }
}
