namespace Web_Browser
{
    partial class FormFlash
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFlash));
            this.labelExplainFlash = new System.Windows.Forms.Label();
            this.buttonFlashInstall = new System.Windows.Forms.Button();
            this.labelExplainShockwave = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
            this.buttonNext = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelExplainFlash
            // 
            this.labelExplainFlash.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExplainFlash.ForeColor = System.Drawing.Color.Brown;
            this.labelExplainFlash.Location = new System.Drawing.Point(21, 12);
            this.labelExplainFlash.Name = "labelExplainFlash";
            this.labelExplainFlash.Size = new System.Drawing.Size(317, 59);
            this.labelExplainFlash.TabIndex = 0;
            this.labelExplainFlash.Text = "You do not have Macromedia Flash on your computer.  Flash is needed for many kid games on the Internet.  \r\nWE RECOMMEND INSTALLING THIS PRODUCT.\r\nClick on the button to install Flash";
            this.labelExplainFlash.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonFlashInstall
            // 
            this.buttonFlashInstall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonFlashInstall.BackgroundImage")));
            this.buttonFlashInstall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonFlashInstall.Location = new System.Drawing.Point(145, 74);
            this.buttonFlashInstall.Name = "buttonFlashInstall";
            this.buttonFlashInstall.Size = new System.Drawing.Size(60, 55);
            this.buttonFlashInstall.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonFlashInstall, "Click on this button to install Macromedia Flash.\r\nInternet Explorer will open and you will install it from there.\r\nOnce completed, exit Internet Explorer to continue.");
            this.buttonFlashInstall.UseVisualStyleBackColor = true;
            this.buttonFlashInstall.Click += new System.EventHandler(this.buttonFlashInstall_Click);
            // 
            // labelExplainShockwave
            // 
            this.labelExplainShockwave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExplainShockwave.ForeColor = System.Drawing.Color.Brown;
            this.labelExplainShockwave.Location = new System.Drawing.Point(9, 16);
            this.labelExplainShockwave.Name = "labelExplainShockwave";
            this.labelExplainShockwave.Size = new System.Drawing.Size(329, 53);
            this.labelExplainShockwave.TabIndex = 2;
            this.labelExplainShockwave.Text = "You do not have Macromedia Shockwave on your computer.  Shockwave is needed for many kid games on the Internet.  Click on the button to install it";
            this.labelExplainShockwave.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button2
            // 
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button2.Location = new System.Drawing.Point(145, 72);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(60, 52);
            this.button2.TabIndex = 3;
            this.toolTip1.SetToolTip(this.button2, "Click on this button to install Macromedia Shockwave.\r\nInternet Explorer will open and you will install it from there.\r\nOnce completed, please exit Internet Explorer to continue.");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label1.Location = new System.Drawing.Point(269, 362);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "[Close Window]";
            this.label1.Visible = false;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // checkBoxDontShow
            // 
            this.checkBoxDontShow.AutoSize = true;
            this.checkBoxDontShow.Location = new System.Drawing.Point(15, 362);
            this.checkBoxDontShow.Name = "checkBoxDontShow";
            this.checkBoxDontShow.Size = new System.Drawing.Size(134, 17);
            this.checkBoxDontShow.TabIndex = 8;
            this.checkBoxDontShow.Text = "Don't Show This Again";
            this.checkBoxDontShow.UseVisualStyleBackColor = true;
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(142, 323);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(93, 23);
            this.buttonNext.TabIndex = 6;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonFlashInstall);
            this.groupBox1.Controls.Add(this.labelExplainFlash);
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(356, 135);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.labelExplainShockwave);
            this.groupBox2.Location = new System.Drawing.Point(12, 148);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(356, 130);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // FormFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 384);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.checkBoxDontShow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormFlash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Optional Components Are Available";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFlash_FormClosed);
            this.Enter += new System.EventHandler(this.FormFlash_Load);
            this.Activated += new System.EventHandler(this.FormFlash_Load);
            this.Load += new System.EventHandler(this.FormFlash_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelExplainFlash;
        private System.Windows.Forms.Button buttonFlashInstall;
        private System.Windows.Forms.Label labelExplainShockwave;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxDontShow;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
