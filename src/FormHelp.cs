/*
 * Picks its title and text once, in the constructor, from Settings1.Default.HELP_topic. The topic
 * must therefore be set before the form is created; changing it afterwards does not affect an open
 * form. Only "REGISTRATION" has its own text, and any other value, null included, keeps the title
 * "Help" with a short fallback line.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Shows the help for the topic held in Settings1.Default.HELP_topic.
    /// </summary>
    public class FormHelp : Form
    {
        private IContainer components;
        private TextBox textBoxHelp;
        private Button buttonClose;

        public FormHelp()
        {
            this.InitializeComponent();
            if (Settings1.Default.HELP_topic == "REGISTRATION")
            {
                this.Text = "Help - Registration";
                // Static text only: this form neither reads nor checks a registration code.
                this.textBoxHelp.Text = "To register, type the registration code you received when you bought My Kids Browser into the box, in the form 1234-ABCD-5678-EFGH: four groups of four letters and numbers, separated by dashes. Then click OK.\r\n\r\nYour code is checked online, so this computer must be connected to the Internet. If you are asked whether this program may access the Internet, please allow it.\r\n\r\nIf you don't have a code yet, click 'Get A Registration Code' in the trial window.";
            }
            else
            {
                this.textBoxHelp.Text = "There is no help for this topic.";
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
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
            this.textBoxHelp = new TextBox();
            this.buttonClose = new Button();
            base.SuspendLayout();
            this.textBoxHelp.BackColor = Color.White;
            this.textBoxHelp.Location = new Point(12, 12);
            this.textBoxHelp.Multiline = true;
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            this.textBoxHelp.ScrollBars = ScrollBars.Vertical;
            this.textBoxHelp.Size = new Size(0x14e, 0xa0);
            this.textBoxHelp.TabIndex = 1;
            this.buttonClose.Location = new Point(0x8c, 0xb8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x4b, 0x17);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x166, 0xdb);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.textBoxHelp);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormHelp";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Help";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
