/*
 * Shows a dialog offering two browser plugins, marks each one as already installed when detection
 * finds it, and stores whether the user wants the dialog hidden. Clicking an install button opens
 * a download page in a browser, falling back to the default browser, and starts a background
 * poller. The poller re-runs detection every five seconds and shows a FormPluginCloseIE dialog
 * once the plugin appears. Utils.OPEN_IE is set while the form is active and cleared when it
 * closes. The hide choice is kept in Settings1 as a lowercase "true" or "false" string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    public partial class FormFlash : Form
    {
        /// <summary>
        /// This only chooses the caption of buttonNext; both captions lead to the same handler,
        /// which closes the form.
        /// </summary>
        private bool showNextButton;

        public FormFlash(bool sentShow)
        {
            showNextButton = sentShow;
            // This must run before the caption is set, because buttonNext is created inside
            // InitializeComponent.
            InitializeComponent();
            if (showNextButton == true)
            {
                buttonNext.Text = "Next";
            }
            else
            {
                buttonNext.Text = "Close";
            }
        }

        private void buttonFlashInstall_Click(object sender, EventArgs e)
        {
            string sentURL = "http://www.macromedia.com/shockwave/download/download.cgi?P1_Prod_Version=ShockwaveFlash";
            // If the first browser call throws, the default browser is tried instead. The poller
            // starts only after an open call returns, so a failed open starts no thread.
            try
            {
                Utils.openBrowser(sentURL);
                SafeInvokeHelper.StartThread(this, "flashThread", new object[0]);
            }
            catch
            {
                try
                {
                    Utils.openDefaultBrowser(sentURL);
                    SafeInvokeHelper.StartThread(this, "flashThread", new object[0]);
                }
                catch
                {
                    MessageBox.Show("Unable to open your browser to install Macromedia Flash.");
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // This follows the same flow as the first install button, but it polls with
            // shockThread.
            string sentURL = "http://sdc.shockwave.com/shockwave/download/download.cgi?";
            try
            {
                Utils.openBrowser(sentURL);
                SafeInvokeHelper.StartThread(this, "shockThread", new object[0]);
            }
            catch
            {
                try
                {
                    Utils.openDefaultBrowser(sentURL);
                    SafeInvokeHelper.StartThread(this, "shockThread", new object[0]);
                }
                catch
                {
                    MessageBox.Show("Unable to open your browser to install Macromedia Shockwave.");
                }
            }
        }

        private void FormFlash_FormClosed(object sender, FormClosedEventArgs e)
        {
            Utils.OPEN_IE = false; //we closed the Browser

            // Writing the setting here also covers closing by the title bar, where neither close
            // handler runs.
            Settings1.Default.dontShowFlashWin = checkBoxDontShow.Checked.ToString().ToLower();
        }

        /// <summary>
        /// This handler is wired to Load, Enter and Activated, so detection and the label updates
        /// repeat each time the form is activated, not only once.
        /// </summary>
        private void FormFlash_Load(object sender, EventArgs e)
        {
            if (Utils.isSafe == true)
            {
                this.TopMost = true;
            }
            else
            {
                this.TopMost = false;
            }

            Utils.OPEN_IE = true; //indicator 

            // This refreshes Utils.FLASH and Utils.SHOCKWAVE before they are read below.
            Utils.hasMacromediaInfo();
            if (Utils.FLASH)
            {
                labelExplainFlash.Text = "You already have Macromedia Flash installed on your computer.";
                labelExplainFlash.ForeColor = Color.Green;
            }
            if (Utils.SHOCKWAVE)
            {
                labelExplainShockwave.Text = "You already have Macromedia Shockwave installed on your computer.";
                labelExplainShockwave.ForeColor = Color.Green;
            }

            // ToLower makes the comparison match the lowercase string that is written when the
            // form closes.
            if (Settings1.Default.dontShowFlashWin.ToLower() == "true")
            {
                checkBoxDontShow.Checked = true;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            Settings1.Default.dontShowFlashWin = checkBoxDontShow.Checked.ToString().ToLower();
            this.Close();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            Settings1.Default.dontShowFlashWin = checkBoxDontShow.Checked.ToString().ToLower();
            this.Close();
        }

        /// <summary>
        /// The poller makes 200 checks five seconds apart, so it gives up after about 1000 seconds
        /// and shows nothing if the plugin never appears.
        /// </summary>
        public void flashThread()
        {
            FormPluginCloseIE f1 = new FormPluginCloseIE("flash");

            for (int i = 0; i < 200; i++)
            {
                System.Threading.Thread.Sleep(5000);
                Utils.hasMacromediaInfo();
                if (Utils.FLASH)
                {
                    // ShowDialog blocks this polling thread until the dialog closes, and then the
                    // method returns.
                    f1.ShowDialog();
                    return;
                }
            }
        }

        public void shockThread()
        {
            FormPluginCloseIE f2 = new FormPluginCloseIE("shockwave");

            for (int i = 0; i < 200; i++)
            {
                System.Threading.Thread.Sleep(5000);
                Utils.hasMacromediaInfo();
                if (Utils.SHOCKWAVE)
                {
                    f2.ShowDialog();
                    return;
                }
            }
        }
    }
}
