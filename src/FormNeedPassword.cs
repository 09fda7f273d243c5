/*
 * Shows a password prompt and reports the result through the Token the caller passes in: the
 * caller keeps that Token, shows this form, and reads passGood once it closes. OK compares the
 * entry with the stored parent password and closes only on a match, while Cancel clears passGood
 * and closes. The red time-up notice appears only when the Token's timeAlert was already set
 * before the form is built.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Asks for the parent password. The answer goes back in Token.passGood, which is true only
    /// when the entry equals Settings1.Default.parentPass.
    /// </summary>
    public class FormNeedPassword : Form
    {
        private Token theToken;
        private IContainer components;
        private Label labelTimeUp;
        private Label labelEnterPassword;
        private TextBox textBoxPassword;
        private Label labelWrongPassword;
        private Button buttonOK;
        private Button buttonCancel;

        public FormNeedPassword(Token sentToken)
        {
            theToken = sentToken;
            this.InitializeComponent();
            // This must come after InitializeComponent, because that method creates the label and
            // hides it by default.
            this.labelTimeUp.Visible = theToken.timeAlert;
        }

        /// <summary>
        /// Removes the title-bar close, so only the password or Cancel closes the window.
        /// </summary>
        public void disableCloseButton()
        {
            base.ControlBox = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.textBoxPassword.Text == Settings1.Default.parentPass)
            {
                this.theToken.passGood = true;
                base.Close();
                return;
            }
            // A wrong entry is told and the parent may try again.
            this.labelWrongPassword.Visible = true;
            // The form stays open, so the box is emptied and focused for the next attempt until a
            // match or Cancel.
            this.textBoxPassword.Clear();
            this.textBoxPassword.Focus();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // This is set explicitly so the caller reads false after Cancel even if passGood held
            // true beforehand.
            this.theToken.passGood = false;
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
            this.labelTimeUp = new Label();
            this.labelEnterPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.labelWrongPassword = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            base.SuspendLayout();
            this.labelTimeUp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelTimeUp.ForeColor = Color.Red;
            this.labelTimeUp.Location = new Point(12, 9);
            this.labelTimeUp.Name = "labelTimeUp";
            this.labelTimeUp.Size = new Size(0x112, 0x1a);
            this.labelTimeUp.TabIndex = 0;
            this.labelTimeUp.Text = "The time on the Internet is up for today. A parent must enter the password to continue.";
            this.labelTimeUp.Visible = false;
            this.labelEnterPassword.AutoSize = true;
            this.labelEnterPassword.Location = new Point(12, 0x2a);
            this.labelEnterPassword.Name = "labelEnterPassword";
            this.labelEnterPassword.Size = new Size(0x9b, 13);
            this.labelEnterPassword.TabIndex = 1;
            this.labelEnterPassword.Text = "Please enter the parent password:";
            this.textBoxPassword.Location = new Point(15, 0x3d);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(0x10f, 20);
            this.textBoxPassword.TabIndex = 2;
            this.labelWrongPassword.AutoSize = true;
            this.labelWrongPassword.ForeColor = Color.Red;
            this.labelWrongPassword.Location = new Point(12, 0x55);
            this.labelWrongPassword.Name = "labelWrongPassword";
            this.labelWrongPassword.Size = new Size(0xa6, 13);
            this.labelWrongPassword.TabIndex = 3;
            this.labelWrongPassword.Text = "Wrong password. Please try again.";
            this.labelWrongPassword.Visible = false;
            this.buttonOK.Location = new Point(0x5c, 0x6c);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x4b, 0x17);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Location = new Point(0xb5, 0x6c);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12a, 0x8f);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.labelWrongPassword);
            base.Controls.Add(this.textBoxPassword);
            base.Controls.Add(this.labelEnterPassword);
            base.Controls.Add(this.labelTimeUp);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormNeedPassword";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Parent Password";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
