/*
 * Lets the parent pick an image file, scales it to one fixed button size and writes it as PNG to
 * the path that pictureFile gives for the website. FormMain loads that same path for the site's
 * button. Browse only fills the text box, so a typed path works too. Save does all the reading,
 * scaling and writing, and it closes the form only when all of them succeed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace Web_Browser
{
    /// <summary>
    /// The parent picks the picture of a website's button in the main window. It is saved as a
    /// .png in Utils.FILES_DIR, named after the website's domain.
    /// </summary>
    public class FormChoosePicture : Form
    {
        private string theURL;
        private IContainer components;
        private Label labelExplain;
        private TextBox textBoxPictureFile;
        private Button buttonBrowse;
        private Button buttonSave;
        private Button buttonCancel;
        private OpenFileDialog openFileDialogPicture;

        public FormChoosePicture(string sentURL)
        {
            theURL = sentURL;
            this.InitializeComponent();
            this.labelExplain.Text = "Choose the picture for the button of " + sentURL + ":";
        }

        /// <summary>
        /// Where the picture of a website's button is kept, named after its domain.
        /// </summary>
        public static string pictureFile(string sentURL)
        {
            // Two addresses with the same domain share one picture file, since only
            // gotDomainOnly's result goes into the name.
            return Utils.FILES_DIR + Utils.gotDomainOnly(sentURL) + ".png";
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (this.openFileDialogPicture.ShowDialog() == DialogResult.OK)
            {
                this.textBoxPictureFile.Text = this.openFileDialogPicture.FileName;
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Reading the bytes into memory first keeps the chosen file from being locked by
                // the Image.
                Image picture = Image.FromStream(new MemoryStream(File.ReadAllBytes(this.textBoxPictureFile.Text)));
                // Stretched to this fixed size whatever its aspect ratio.
                Bitmap buttonPicture = new Bitmap(picture, new Size(0x2e, 0x2f));
                // FileMode.Create replaces any earlier picture for this domain.
                FileStream stream = new FileStream(pictureFile(this.theURL), FileMode.Create);
                buttonPicture.Save(stream, ImageFormat.Png);
                stream.Close();
                base.Close();
            }
            catch (Exception ex)
            {
                // Any failure, such as an empty or missing path or an unreadable image, keeps the
                // form open for another try.
                MessageBox.Show("The picture could not be used: " + ex.Message);
            }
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
            this.labelExplain = new Label();
            this.textBoxPictureFile = new TextBox();
            this.buttonBrowse = new Button();
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            this.openFileDialogPicture = new OpenFileDialog();
            base.SuspendLayout();
            this.labelExplain.Location = new Point(12, 9);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new Size(0x14e, 0x1a);
            this.labelExplain.TabIndex = 0;
            this.textBoxPictureFile.Location = new Point(15, 0x26);
            this.textBoxPictureFile.Name = "textBoxPictureFile";
            this.textBoxPictureFile.Size = new Size(0xf5, 20);
            this.textBoxPictureFile.TabIndex = 1;
            this.buttonBrowse.Location = new Point(0x10a, 0x24);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(0x4b, 0x17);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            this.buttonSave.Location = new Point(0x6b, 0x4a);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(0x4b, 0x17);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonCancel.Location = new Point(0xc4, 0x4a);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.openFileDialogPicture.Filter = "Pictures|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
            this.openFileDialogPicture.Title = "Choose a Picture";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x166, 0x6d);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonSave);
            base.Controls.Add(this.buttonBrowse);
            base.Controls.Add(this.textBoxPictureFile);
            base.Controls.Add(this.labelExplain);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormChoosePicture";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Change Image";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
