/*
 * Downloads an update file when the window is first shown, saves it under the program's files
 * directory, checks its MD5 against the expected hash and starts it only if they match. All of
 * this runs on the UI thread inside the Shown handler, so the progress bar and window are
 * repainted by hand as bytes arrive. Each failure path ends with a status message and returns,
 * which leaves the window open for the user to close with the Close button.
 */
using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Web_Browser
{
    /// <summary>
    /// Downloads the update that the registration server announced into Utils.FILES_DIR and starts
    /// it, but only when its MD5 equals the announced one.
    /// </summary>
    public class FormUpdatingSoftware : Form
    {
        private string theFile;
        private string theMD5;
        private IContainer components;
        private Label labelStatus;
        private ProgressBar progressBarDownload;
        private Button buttonClose;

        public FormUpdatingSoftware(string sentFile, string sentMD5)
        {
            theFile = sentFile;
            theMD5 = sentMD5;
            this.InitializeComponent();
            this.labelStatus.Text = "Downloading " + sentFile + "...";
        }

        private void FormUpdatingSoftware_Shown(object sender, EventArgs e)
        {
            // This paints the window and its starting status text before the blocking download
            // begins.
            base.Refresh();
            string target = Utils.FILES_DIR + this.theFile;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://www.registration-server.example/" + this.theFile);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // ContentLength is -1 when the server sends no length; the bar then keeps its
                // default maximum.
                if (response.ContentLength > 0)
                {
                    this.progressBarDownload.Maximum = (int)response.ContentLength;
                }
                Stream responseStream = response.GetResponseStream();
                FileStream fileStream = new FileStream(target, FileMode.Create);
                // The file is read 4096 bytes at a time, and each chunk advances the bar by its
                // size.
                byte[] buffer = new byte[0x1000];
                // Read returns 0 only at the end of the stream, which ends the loop.
                int read = responseStream.Read(buffer, 0, buffer.Length);
                while (read > 0)
                {
                    fileStream.Write(buffer, 0, read);
                    this.progressBarDownload.Increment(read);
                    this.progressBarDownload.Refresh();
                    read = responseStream.Read(buffer, 0, buffer.Length);
                }
                fileStream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                // Any network or file error ends the handler here, before the hash check and the
                // launch.
                this.labelStatus.Text = "The update could not be downloaded: " + ex.Message;
                return;
            }

            FileStream downloaded = new FileStream(target, FileMode.Open);
            // The hash bytes become uppercase hex pairs joined by dashes, which are then removed,
            // for example "0A-1B" becomes "0A1B".
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(downloaded)).Replace("-", "");
            downloaded.Close();
            // The comparison ignores case, so an expected hash written in lowercase still matches.
            if (String.Compare(md5, this.theMD5, true) != 0)
            {
                // A file with the wrong hash is deleted and never run.
                File.Delete(target);
                this.labelStatus.Text = "The download is damaged, so the update was not started. Please try again later.";
                return;
            }
            try
            {
                // The file is started through the shell, so its file association decides how it
                // runs.
                Process.Start(target);
                this.labelStatus.Text = "The update has been downloaded and is starting.";
            }
            catch (Exception ex)
            {
                this.labelStatus.Text = "The update could not be started: " + ex.Message;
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
            this.labelStatus = new Label();
            this.progressBarDownload = new ProgressBar();
            this.buttonClose = new Button();
            base.SuspendLayout();
            this.labelStatus.Location = new Point(12, 9);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(0x14e, 0x2c);
            this.labelStatus.TabIndex = 0;
            this.progressBarDownload.Location = new Point(15, 0x38);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new Size(0x14b, 0x17);
            this.progressBarDownload.TabIndex = 1;
            this.buttonClose.Location = new Point(0x8c, 0x5a);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x4b, 0x17);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x166, 0x7d);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.progressBarDownload);
            base.Controls.Add(this.labelStatus);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FormUpdatingSoftware";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Updating My Kids Browser";
            base.Shown += new EventHandler(this.FormUpdatingSoftware_Shown);
            base.ResumeLayout(false);
        }
    }
}
