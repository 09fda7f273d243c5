/*
 * A trial gate. Each Load counts a use through Utils.trialIncrementNum and compares the count with
 * TOTAL_ALLOWED. Within the limit it offers Continue With Trial. Past the limit, or when counting
 * throws, it hides that button and shows Exit. The choice reaches the caller through the Token's
 * decideToRegister and Utils.endNow. Load sets endNow to true and only the two continue buttons
 * clear it, so closing the window any other way counts as exiting.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    public class FormTrial : Form
    {
        private Token theToken;
        private IContainer components;
        private Label labelExplain;
        private Label labelNumLeft;
        private Button buttonTryIt;
        private Button buttonEnterRegCode;
        private LinkLabel linkLabelGetCode;
        private Button buttonExit;
        private GroupBox groupBox1;
        private PictureBox pictureBox2;
        /// <summary>
        /// With 15 allowed, a count of 15 still continues with "0 more times" and a count of 16
        /// ends the trial.
        /// </summary>
        private int TOTAL_ALLOWED = 15;

        public FormTrial(Token sentToken)
        {
            theToken = sentToken;
            // Cleared at construction so that closing without a choice never reads as a wish to
            // register.
            theToken.decideToRegister = false;
            this.InitializeComponent();
        }

        private void linkLabelGetCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utils.openDefaultBrowser("http://www.vendor.example/payment.php");
        }

        private void buttonTryIt_Click(object sender, EventArgs e)
        {
            this.theToken.decideToRegister = false;
            Utils.endNow = false;
            base.Close();
        }

        private void buttonEnterRegCode_Click(object sender, EventArgs e)
        {
            this.theToken.decideToRegister = true;
            Utils.endNow = false;
            base.Close();
        }

        private void FormTrial_Load(object sender, EventArgs e)
        {
            if (Utils.isSafe)
            {
                base.TopMost = true;
            }
            else
            {
                base.TopMost = false;
            }
            // Stays true unless a button below clears it.
            Utils.endNow = true;
            try
            {
                int num = Utils.trialIncrementNum();
                int num2 = this.TOTAL_ALLOWED - num;
                // The test is strict (greater than), so the use that reaches exactly TOTAL_ALLOWED
                // is still allowed.
                if (num > this.TOTAL_ALLOWED)
                {
                    this.labelNumLeft.Text = "Your trial is over. You must register the product before continuing.";
                    this.labelNumLeft.ForeColor = Color.Red;
                    this.buttonTryIt.Visible = false;
                    this.buttonExit.Visible = true;
                    // The payment page opens by itself as soon as an expired trial is shown.
                    Utils.openDefaultBrowser("http://www.vendor.example/payment.php");
                }
                else
                {
                    this.labelNumLeft.Text = "You may use this program " + num2 + " more times before registering.";
                    this.buttonTryIt.Visible = true;
                    this.buttonExit.Visible = false;
                }
            }
            catch
            {
                // Any exception from the count shows the same Exit-only layout as an expired
                // trial, but the browser is not opened.
                this.labelNumLeft.Text = "There is a problem with your installation. You may not have a trial period.";
                this.labelNumLeft.ForeColor = Color.Red;
                this.buttonTryIt.Visible = false;
                this.buttonExit.Visible = true;
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Utils.endNow = true;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load replaces labelNumLeft's text on every path, so the text set here is never seen once
        /// the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTrial));
            this.labelExplain = new Label();
            this.labelNumLeft = new Label();
            this.buttonTryIt = new Button();
            this.buttonEnterRegCode = new Button();
            this.linkLabelGetCode = new LinkLabel();
            this.buttonExit = new Button();
            this.groupBox1 = new GroupBox();
            this.pictureBox2 = new PictureBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            base.SuspendLayout();
            this.labelExplain.Location = new Point(12, 0x40);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new System.Drawing.Size(0x157, 0x29);
            this.labelExplain.TabIndex = 1;
            this.labelExplain.Text = "Thank you for trying out My Kids Browser.  We know that your children will enjoy it very much. ";
            this.labelNumLeft.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelNumLeft.ForeColor = Color.Green;
            this.labelNumLeft.Location = new Point(12, 0x1f);
            this.labelNumLeft.Name = "labelNumLeft";
            this.labelNumLeft.Size = new System.Drawing.Size(0x151, 0x2e);
            this.labelNumLeft.TabIndex = 2;
            this.labelNumLeft.Text = "You may use this program 5 more times before registering.";
            this.buttonTryIt.Location = new Point(15, 90);
            this.buttonTryIt.Name = "buttonTryIt";
            this.buttonTryIt.Size = new System.Drawing.Size(0x6b, 0x17);
            this.buttonTryIt.TabIndex = 3;
            this.buttonTryIt.Text = "Continue With Trial";
            this.buttonTryIt.UseVisualStyleBackColor = true;
            this.buttonTryIt.Click += new EventHandler(this.buttonTryIt_Click);
            this.buttonEnterRegCode.Location = new Point(0xd5, 90);
            this.buttonEnterRegCode.Name = "buttonEnterRegCode";
            this.buttonEnterRegCode.Size = new System.Drawing.Size(130, 0x17);
            this.buttonEnterRegCode.TabIndex = 8;
            this.buttonEnterRegCode.Text = "Enter Registration Code";
            this.buttonEnterRegCode.UseVisualStyleBackColor = true;
            this.buttonEnterRegCode.Click += new EventHandler(this.buttonEnterRegCode_Click);
            this.linkLabelGetCode.AutoSize = true;
            this.linkLabelGetCode.Location = new Point(0x7b, 0xf5);
            this.linkLabelGetCode.Name = "linkLabelGetCode";
            this.linkLabelGetCode.Size = new System.Drawing.Size(0x79, 13);
            this.linkLabelGetCode.TabIndex = 5;
            this.linkLabelGetCode.TabStop = true;
            this.linkLabelGetCode.Text = "Get A Registration Code";
            this.linkLabelGetCode.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelGetCode_LinkClicked);
            this.buttonExit.Location = new Point(0x1b, 198);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(0x6b, 0x17);
            this.buttonExit.TabIndex = 6;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new EventHandler(this.buttonExit_Click);
            this.groupBox1.Controls.Add(this.labelNumLeft);
            this.groupBox1.Controls.Add(this.buttonEnterRegCode);
            this.groupBox1.Controls.Add(this.buttonTryIt);
            this.groupBox1.Location = new Point(12, 0x6c);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0x163, 0x7e);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.pictureBox2.Dock = DockStyle.Top;
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(0x17e, 0x2e);
            this.pictureBox2.TabIndex = 0x12;
            this.pictureBox2.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x17e, 0x10b);
            base.Controls.Add(this.pictureBox2);
            base.Controls.Add(this.linkLabelGetCode);
            base.Controls.Add(this.labelExplain);
            base.Controls.Add(this.buttonExit);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "FormTrial";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Welcome To Your Trial of My Kids Browser!";
            base.Load += new EventHandler(this.FormTrial_Load);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox2).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
