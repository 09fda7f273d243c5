/*
 * A dialog that checks a registration code. The code comes from the text box and the constructor's
 * update flag, and goes to Registration.checkRegistationCode; the integer it returns picks which
 * status label is shown. Only a result of 1 stores the code in Settings1.Default.registration,
 * sets Utils.key to a fixed value and closes the dialog. Every other result sets Utils.key to -1
 * and re-enables OK so the user can retry. Pressing Enter in the text box takes the same path as
 * clicking OK. Load sets TopMost from Utils.isSafe.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

namespace Web_Browser
{
    public class FormRegister : Form
    {
        /// <summary>
        /// Set only by the constructor. It is passed as the second argument of every registration
        /// check.
        /// </summary>
        private bool checkForUpdates;
        private IContainer components;
        private Label labelEnterRegCode;
        private TextBox textBoxRegistrationCode;
        private Label labelExampleCode;
        private Label labelCodeRequiredToActivate;
        private LinkLabel linkLabelHelp;
        private Button buttonOK;
        private Label labelSuccess;
        private Label labelInvalidCode;
        private Label labelUnknownError;
        private Label labelOutOfMoney;
        private Label labelCheckingReg;
        private Label labelNotSpyware;
        private GroupBox groupBox1;
        private Button buttonCancel;
        private PictureBox pictureBox2;

        public FormRegister(bool sentCheckUpdates)
        {
            this.checkForUpdates = sentCheckUpdates;
            this.InitializeComponent();
        }

        private void linkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help topic is written to shared settings before FormHelp is built. Show keeps
            // this dialog usable while help is open.
            Settings1.Default.HELP_topic = "REGISTRATION";
            FormHelp form = new FormHelp();
            form.Show();
        }

        /// <summary>
        /// The check runs synchronously on the UI thread, so each Refresh is what lets a label
        /// change appear before the following call or pause.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.labelNotSpyware.Visible = false;
            // OK stays disabled for the whole check. The failure branches re-enable it only after
            // their pause.
            this.buttonOK.Enabled = false;
            this.labelCheckingReg.Visible = true;
            this.labelSuccess.Visible = false;
            this.labelInvalidCode.Visible = false;
            this.labelOutOfMoney.Visible = false;
            this.labelUnknownError.Visible = false;
            // Paints the checking label before the check blocks the thread.
            Refresh();
            Registration registration = new Registration();
            int num = registration.checkRegistationCode(this.textBoxRegistrationCode.Text, this.checkForUpdates);
            // A 0x3e8 (1000 ms) pause follows every check, whatever the result.
            Thread.Sleep(0x3e8);
            switch (num)
            {
                case 1:
                    this.labelCheckingReg.Visible = false;
                    this.labelSuccess.Visible = true;
                    this.labelInvalidCode.Visible = false;
                    this.labelOutOfMoney.Visible = false;
                    this.labelUnknownError.Visible = false;
                    // The text is saved exactly as typed, with no trimming.
                    Settings1.Default.registration = this.textBoxRegistrationCode.Text;
                    Utils.key = 3352178;
                    // Paints the success label before the 0x7d0 (2000 ms) pause and the close.
                    Refresh();
                    Thread.Sleep(0x7d0);
                    base.Close();
                    return;

                case -1:
                    this.labelCheckingReg.Visible = false;
                    this.labelSuccess.Visible = false;
                    this.labelInvalidCode.Visible = false;
                    this.labelOutOfMoney.Visible = true;
                    this.labelUnknownError.Visible = false;
                    Utils.key = -1;
                    // The two-second pause comes before OK is re-enabled, so a retry is blocked
                    // for that time.
                    Thread.Sleep(0x7d0);
                    this.buttonOK.Enabled = true;
                    Refresh();
                    return;

                case -2:
                    this.labelCheckingReg.Visible = false;
                    this.labelSuccess.Visible = false;
                    this.labelInvalidCode.Visible = true;
                    this.labelOutOfMoney.Visible = false;
                    this.labelUnknownError.Visible = false;
                    Utils.key = -1;
                    Thread.Sleep(0x7d0);
                    this.buttonOK.Enabled = true;
                    Refresh();
                    return;

                case -3:
                    this.labelCheckingReg.Visible = false;
                    this.labelSuccess.Visible = false;
                    this.labelInvalidCode.Visible = false;
                    this.labelOutOfMoney.Visible = false;
                    this.labelUnknownError.Visible = true;
                    // Results -3 and the fallback both rewrite labelUnknownError's text, so it
                    // always matches the latest failure.
                    this.labelUnknownError.Text = "It appears you may have this software installed on more than 2 machines.  Please contact us at customerservice@vendor.example.";
                    Utils.key = -1;
                    Thread.Sleep(0x7d0);
                    this.buttonOK.Enabled = true;
                    Refresh();
                    return;
            }
            // Any result other than 1, -1, -2 or -3 (for example 0) ends up here.
            this.labelCheckingReg.Visible = false;
            this.labelSuccess.Visible = false;
            this.labelInvalidCode.Visible = false;
            this.labelOutOfMoney.Visible = false;
            this.labelUnknownError.Visible = true;
            this.labelUnknownError.Text = "Unknown Error. Contact Customer Support: customerservice@vendor.example";
            Utils.key = -1;
            Thread.Sleep(0x7d0);
            this.buttonOK.Enabled = true;
            Refresh();
        }

        private void textBoxRegistrationCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Going through PerformClick keeps Enter on the same path as a mouse click.
                this.buttonOK.PerformClick();
            }
        }

        private void FormRegister_Load(object sender, EventArgs e)
        {
            if (Utils.isSafe)
            {
                this.TopMost = true;
                return;
            }
            this.TopMost = false;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The status labels overlap in the top of the group box and start hidden, except
        /// labelNotSpyware. It is hidden on the first OK click and never shown again.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormRegister));
            this.labelEnterRegCode = new Label();
            this.textBoxRegistrationCode = new TextBox();
            this.labelExampleCode = new Label();
            this.labelCodeRequiredToActivate = new Label();
            this.linkLabelHelp = new LinkLabel();
            this.buttonOK = new Button();
            this.labelSuccess = new Label();
            this.labelInvalidCode = new Label();
            this.labelUnknownError = new Label();
            this.labelOutOfMoney = new Label();
            this.labelCheckingReg = new Label();
            this.labelNotSpyware = new Label();
            this.groupBox1 = new GroupBox();
            this.buttonCancel = new Button();
            this.pictureBox2 = new PictureBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            base.SuspendLayout();
            this.labelEnterRegCode.AutoSize = true;
            this.labelEnterRegCode.Location = new Point(12, 0x4e);
            this.labelEnterRegCode.Name = "labelEnterRegCode";
            this.labelEnterRegCode.Size = new Size(0xa9, 13);
            this.labelEnterRegCode.TabIndex = 0;
            this.labelEnterRegCode.Text = "Enter your registration code here.  ";
            this.textBoxRegistrationCode.Location = new Point(15, 0x5e);
            this.textBoxRegistrationCode.Name = "textBoxRegistrationCode";
            this.textBoxRegistrationCode.Size = new Size(0x131, 20);
            this.textBoxRegistrationCode.TabIndex = 1;
            this.textBoxRegistrationCode.KeyPress += new KeyPressEventHandler(this.textBoxRegistrationCode_KeyPress);
            this.labelExampleCode.AutoSize = true;
            this.labelExampleCode.Location = new Point(0x59, 0x75);
            this.labelExampleCode.Name = "labelExampleCode";
            this.labelExampleCode.Size = new Size(0x91, 13);
            this.labelExampleCode.TabIndex = 2;
            this.labelExampleCode.Text = "(ex. 1234-ABCD-5678-EFGH)";
            this.labelCodeRequiredToActivate.AutoSize = true;
            this.labelCodeRequiredToActivate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelCodeRequiredToActivate.Location = new Point(0x16, 0x39);
            this.labelCodeRequiredToActivate.Name = "labelCodeRequiredToActivate";
            this.labelCodeRequiredToActivate.Size = new Size(0x141, 13);
            this.labelCodeRequiredToActivate.TabIndex = 3;
            this.labelCodeRequiredToActivate.Text = "A registration code is required to activate your product.";
            this.linkLabelHelp.AutoSize = true;
            this.linkLabelHelp.Location = new Point(0x12d, 154);
            this.linkLabelHelp.Name = "linkLabelHelp";
            this.linkLabelHelp.Size = new Size(0x1d, 13);
            this.linkLabelHelp.TabIndex = 4;
            this.linkLabelHelp.TabStop = true;
            this.linkLabelHelp.Text = "Help";
            this.linkLabelHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelHelp_LinkClicked);
            this.buttonOK.Location = new Point(0x5c, 0x8d);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x4b, 0x17);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.labelSuccess.AutoSize = true;
            this.labelSuccess.ForeColor = Color.DarkGreen;
            this.labelSuccess.Location = new Point(0x90, 0x1a);
            this.labelSuccess.Name = "labelSuccess";
            this.labelSuccess.Size = new Size(0x33, 13);
            this.labelSuccess.TabIndex = 6;
            this.labelSuccess.Text = "Success!";
            this.labelSuccess.Visible = false;
            this.labelInvalidCode.AutoSize = true;
            this.labelInvalidCode.ForeColor = Color.Red;
            this.labelInvalidCode.Location = new Point(101, 0x1a);
            this.labelInvalidCode.Name = "labelInvalidCode";
            this.labelInvalidCode.Size = new Size(0x85, 0x1a);
            this.labelInvalidCode.TabIndex = 7;
            this.labelInvalidCode.Text = "Regisration Code Is Invalid\r\nTry Again";
            this.labelInvalidCode.TextAlign = ContentAlignment.MiddleCenter;
            this.labelInvalidCode.Visible = false;
            this.labelUnknownError.ForeColor = Color.DarkRed;
            this.labelUnknownError.Location = new Point(15, 13);
            this.labelUnknownError.Name = "labelUnknownError";
            this.labelUnknownError.Size = new Size(0x13b, 0x3b);
            this.labelUnknownError.TabIndex = 8;
            this.labelUnknownError.Text = "Unknown Error. Contact Customer Support: \r\ncustomerservice@vendor.example";
            this.labelUnknownError.TextAlign = ContentAlignment.MiddleCenter;
            this.labelUnknownError.Visible = false;
            this.labelOutOfMoney.AutoSize = true;
            this.labelOutOfMoney.ForeColor = Color.Red;
            this.labelOutOfMoney.Location = new Point(0x59, 0x10);
            this.labelOutOfMoney.Name = "labelOutOfMoney";
            this.labelOutOfMoney.Size = new Size(0xb5, 0x27);
            this.labelOutOfMoney.TabIndex = 9;
            this.labelOutOfMoney.Text = "Your Registration Has Expired!\r\nPlease go to vendor.example \r\nto purchsae a new Registration code";
            this.labelOutOfMoney.TextAlign = ContentAlignment.MiddleCenter;
            this.labelOutOfMoney.Visible = false;
            this.labelCheckingReg.AutoSize = true;
            this.labelCheckingReg.ForeColor = Color.FromArgb(0, 0, 0xc0);
            this.labelCheckingReg.Location = new Point(0x72, 0x24);
            this.labelCheckingReg.Name = "labelCheckingReg";
            this.labelCheckingReg.Size = new Size(120, 13);
            this.labelCheckingReg.TabIndex = 11;
            this.labelCheckingReg.Text = "Checking Registration...";
            this.labelCheckingReg.Visible = false;
            this.labelNotSpyware.Location = new Point(11, 13);
            this.labelNotSpyware.Name = "labelNotSpyware";
            this.labelNotSpyware.Size = new Size(0x13d, 0x2d);
            this.labelNotSpyware.TabIndex = 12;
            this.labelNotSpyware.Text = "We will check your registration online. If you are prompted about this program accessing the Internet, please 'Allow' access so that we can verify your registration.";
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Controls.Add(this.buttonOK);
            this.groupBox1.Controls.Add(this.labelEnterRegCode);
            this.groupBox1.Controls.Add(this.labelCheckingReg);
            this.groupBox1.Controls.Add(this.linkLabelHelp);
            this.groupBox1.Controls.Add(this.labelUnknownError);
            this.groupBox1.Controls.Add(this.textBoxRegistrationCode);
            this.groupBox1.Controls.Add(this.labelExampleCode);
            this.groupBox1.Controls.Add(this.labelOutOfMoney);
            this.groupBox1.Controls.Add(this.labelNotSpyware);
            this.groupBox1.Controls.Add(this.labelSuccess);
            this.groupBox1.Controls.Add(this.labelInvalidCode);
            this.groupBox1.Location = new Point(12, 0x54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(350, 170);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.buttonCancel.Location = new Point(0xb5, 0x8d);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.pictureBox2.Dock = DockStyle.Top;
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(0x177, 0x2e);
            this.pictureBox2.TabIndex = 0x12;
            this.pictureBox2.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x177, 0x128);
            base.Controls.Add(this.pictureBox2);
            base.Controls.Add(this.labelCodeRequiredToActivate);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "FormRegister";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter Registration Code";
            base.Load += new EventHandler(this.FormRegister_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
