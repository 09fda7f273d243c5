/*
 * Runs a window where the user manages the shared website list held in Utils.webSites: adding
 * typed addresses with or without analysis, removing and reordering them, resetting the list or
 * icon files, and choosing an icon per site. Both list boxes are rebuilt from Utils.webSites on
 * Load and on every Activated. The remove and move handlers change the first list box and
 * Utils.webSites in step. The second tab copies the first list box each time it is entered. On
 * closing, a typed address that was never submitted through either add button is offered for
 * analysis.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Web_Browser
{
    public class addCustomWebSite : Form
    {
        /// <summary>
        /// Set by either add button and read in FormClosing; while false, a leftover address in the
        /// text box brings up the add prompt on close. Nothing resets it, so one click covers the
        /// rest of this form's life.
        /// </summary>
        bool hasClickedOnAnalyze;
        private IContainer components;
        /// <summary>
        /// Tab one's list; the move and remove handlers assume its positions match Utils.webSites
        /// index for index, as refresh_list_boxes builds it.
        /// </summary>
        private ListBox customWebSitesListBox;
        private Label currentWebSiteListLabel;
        private Label EnterNewWebsiteLabel;
        private TextBox newWebSiteTextBox;
        private Button testWebSiteButton;
        private Button removeURL;
        private Button addURL;
        private Button doneButton;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button buttonMoveUp;
        private Button buttonMoveDown;
        private Label label1;
        private PictureBox pictureBox1;
        private GroupBox groupBox1;
        private TabControl tabControlManageList;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// Tab two's copy, refilled by refresh_list_boxes and tabPage2_Enter, used only to pick the
        /// site whose icon changes.
        /// </summary>
        private ListBox listBoxCustomWebsitesList2;
        private Label labelExplainResetIcons;
        private Label labelExplain;
        private Button buttonResetWeblistToDefault;
        private Button buttonResetIcons;
        private Button buttonChangeIcon;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label2;

        public addCustomWebSite()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Removes the first entry equal to sentURL from the shared list; the caller handles the
        /// list box separately.
        /// </summary>
        private void removeCustSite(string sentURL)
        {
            Utils.webSites.Remove(sentURL);
        }

        private void addCustSiteToList(string sentURL)
        {
            // The normalized address is shown at the top of the list box only; the next Load or
            // Activated rebuild replaces this view with the order held in Utils.webSites.
            string item = Utils.makeBetterURL(sentURL);
            this.customWebSitesListBox.Items.Insert(0, item);
        }

        /// <summary>
        /// Remove is enabled here unconditionally, and its Invalidate lets removeURL_Paint turn it
        /// off again when nothing is selected. Move Up needs an index above 0 and Move Down one
        /// below the last; with 3 items, index 0 enables only Down and index 2 only Up.
        /// </summary>
        private void customWebSitesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.removeURL.Enabled = true;
            this.removeURL.Invalidate();
            if (this.customWebSitesListBox.SelectedIndex > 0)
            {
                this.buttonMoveUp.Enabled = true;
            }
            else
            {
                this.buttonMoveUp.Enabled = false;
            }
            this.buttonMoveUp.Invalidate();
            if (this.customWebSitesListBox.SelectedIndex < (this.customWebSitesListBox.Items.Count - 1))
            {
                this.buttonMoveDown.Enabled = true;
            }
            else
            {
                this.buttonMoveDown.Enabled = false;
            }
            this.buttonMoveDown.Invalidate();
            this.Refresh();
        }

        private void testWebSiteButton_Click(object sender, EventArgs e)
        {
            this.hasClickedOnAnalyze = true;
            // This handler itself never touches Utils.webSites or the list box; it only hands the
            // normalized address to FormCheckOutURL.
            string parsedURL = Utils.makeBetterURL(this.newWebSiteTextBox.Text);            
            FormCheckOutURL form = new FormCheckOutURL(parsedURL);
            form.Show();
            form.Refresh();
            // analyze runs after Show and Refresh so the window has been drawn before the check
            // starts.
            form.analyze();
        }

        private void addURL_Click(object sender, EventArgs e)
        {
            this.hasClickedOnAnalyze = true;
            // Short-circuiting keeps Utils.addWebsite from running for a search engine, and the
            // list box changes only when addWebsite returns true.
            if (!Utils.isSearchEngine(this.newWebSiteTextBox.Text) && Utils.addWebsite(this.newWebSiteTextBox.Text))
            {
                this.addCustSiteToList(this.newWebSiteTextBox.Text);
            }
        }

        private void removeURL_Click(object sender, EventArgs e)
        {
            try
            {
                // Taken before removal so the item above gets selected. Removing the top item
                // gives -1, SetSelected throws and the empty catch leaves nothing selected; with
                // no selection, SelectedItem is null and ToString throws before anything is
                // removed.
                int indexAbove = this.customWebSitesListBox.SelectedIndex - 1;
                string item = this.customWebSitesListBox.SelectedItem.ToString();
                // Removal is by value, so the first equal entry goes from each list.
                this.customWebSitesListBox.Items.Remove(item);
                this.removeCustSite(item);
                this.customWebSitesListBox.SetSelected(indexAbove, true);
            }
            catch
            {
            }
        }

        private void newWebSiteTextBox_textChanged(object sender, EventArgs e)
        {
            // Both add buttons stay disabled while the box is empty.
            if (this.newWebSiteTextBox.Text.Length.Equals(0))
            {
                this.testWebSiteButton.Enabled = false;
                this.addURL.Enabled = false;
            }
            else
            {
                this.testWebSiteButton.Enabled = true;
                this.addURL.Enabled = true;
            }
        }

        private void doneButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void refresh_list_boxes()
        {
            // Rebuilds both lists from scratch, skipping null entries, so list-box-only changes
            // such as addCustSiteToList's top insertion are replaced.
            this.customWebSitesListBox.Items.Clear();
            this.listBoxCustomWebsitesList2.Items.Clear();
            if (Utils.webSites.Count > 0)
            {
                foreach (string str in Utils.webSites)
                {
                    if (str != null)
                    {
                        this.customWebSitesListBox.Items.Add(str);
                        this.listBoxCustomWebsitesList2.Items.Add(str);
                    }
                }
            }
            this.customWebSitesListBox.Invalidate();
            this.listBoxCustomWebsitesList2.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// Wired to both Load and Activated, so TopMost, the list rebuild and the icon button check
        /// rerun each time the form becomes active, including after a child dialog closes.
        /// </summary>
        private void addCustomWebSite_Load(object sender, EventArgs e)
        {
            if (Utils.isSafe)
                TopMost = true;
            else
                TopMost = false;
            
            this.refresh_list_boxes();
            if (!Utils.IMAGE_DIR_EXIST)
            {
                // Only disabling happens here; enabling is left to
                // listBoxCustomWebsitesList2_SelectedIndexChanged when the directory exists.
                this.buttonChangeIcon.Enabled = false;
            }
        }

        /// <summary>
        /// Paired with the selection handler's Invalidate: each repaint disables Remove when no
        /// item is selected.
        /// </summary>
        private void removeURL_Paint(object sender, PaintEventArgs e)
        {
            if (this.customWebSitesListBox.SelectedItem == null)
            {
                this.removeURL.Enabled = false;
            }
        }

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving index s up inserts a copy at s-1, which pushes the original to s+1, then
                // removes that. Example: [a,b,c,d] with s=2 becomes [a,c,b,c,d], then [a,c,b,d]
                // with index 1 selected. Utils.webSites gets the same indices. At s=0 the insert
                // at -1 throws and both lists stay unchanged.
                int originalIndex = this.customWebSitesListBox.SelectedIndex + 1;
                int index = this.customWebSitesListBox.SelectedIndex - 1;
                object item = this.customWebSitesListBox.SelectedItem;
                this.customWebSitesListBox.Items.Insert(index, item);
                Utils.webSites.Insert(index, item);
                this.customWebSitesListBox.Items.RemoveAt(originalIndex);
                Utils.webSites.RemoveAt(originalIndex);
                this.customWebSitesListBox.SetSelected(index, true);
            }
            catch
            {
            }
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving index s down inserts a copy at s+2, after the next item, then removes the
                // original at s, which has not shifted. Example: [a,b,c,d] with s=1 becomes
                // [a,b,c,b,d], then [a,c,b,d] with index 2 selected. On the last item s+2 is past
                // the end and Insert throws before any change.
                int selectedIndex = this.customWebSitesListBox.SelectedIndex;
                int index = this.customWebSitesListBox.SelectedIndex + 2;
                this.customWebSitesListBox.Items.Insert(index, this.customWebSitesListBox.SelectedItem);
                Utils.webSites.Insert(index, this.customWebSitesListBox.SelectedItem);
                this.customWebSitesListBox.Items.RemoveAt(selectedIndex);
                Utils.webSites.RemoveAt(selectedIndex);
                this.customWebSitesListBox.SetSelected(index - 1, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attached to the text box as well as the button. Enter goes through the analyze path via
        /// PerformClick, and a backslash brings up a message and is swallowed with Handled so it
        /// never reaches the text.
        /// </summary>
        private void testWebSiteButton_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.testWebSiteButton.PerformClick();
            }
            else if (e.KeyChar == '\\')
            {
                MessageBox.Show("The \\ key is not valid for a website.  Did you mean to use the / key?");
                e.Handled = true;
            }
        }

        private void addCustomWebSite_Shown(object sender, EventArgs e)
        {
            this.newWebSiteTextBox.Focus();
            this.newWebSiteTextBox.DeselectAll();
            if (!this.newWebSiteTextBox.Text.Contains("www"))
            {
                this.newWebSiteTextBox.AppendText("www.");
            }
        }

        private void buttonResetIcons_Click(object sender, EventArgs e)
        {
            try
            {
                string[] files = Directory.GetFiles(Utils.FILES_DIR);
                foreach (string str in files)
                {
                    // The suffix test is case-sensitive, so names ending in "PNG" are kept. Any
                    // failure stops the loop and keeps the earlier deletions.
                    if (str.EndsWith("png"))
                    {
                        File.Delete(str);
                    }
                }
                MessageBox.Show("Icons have been replaced to their default pictures.");
            }
            catch (Exception ex)
            {
                MessageBox.Show("The icons could not all be replaced: " + ex.Message);
            }
        }

        private void buttonResetWeblistToDefault_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user answers Yes; then the shared list is replaced in
            // place with Utils.defaultSites and both list boxes are rebuilt from it.
            if (MessageBox.Show("Are you sure you want to replace your accepted website list with the original default list?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Utils.webSites.Clear();
                Utils.webSites.InsertRange(0, Utils.defaultSites);
                this.refresh_list_boxes();
                MessageBox.Show("Your allowed website list has been reset to the default sandbox values.");
            }
        }

        private void buttonChangeIcon_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection; otherwise the selected site's text goes to the
            // modal picture chooser.
            int selectedIndex = this.listBoxCustomWebsitesList2.SelectedIndex;
            if (selectedIndex < 0)
            {
                return;
            }
            FormChoosePicture picture = new FormChoosePicture(
                this.listBoxCustomWebsitesList2.Items[selectedIndex].ToString());
            picture.ShowDialog();
        }

        private void listBoxCustomWebsitesList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabled only when the image directory exists, matching the check in
            // addCustomWebSite_Load.
            if (Utils.IMAGE_DIR_EXIST)
            {
                this.buttonChangeIcon.Enabled = true;
            }
            this.buttonChangeIcon.Invalidate();
            this.Refresh();
        }

        private void tabPage2_Enter(object sender, EventArgs e)
        {
            // Mono raises Enter again each time the focus moves inside the page, so the
            // selection that Change Image acts on is kept.
            object selected = this.listBoxCustomWebsitesList2.SelectedItem;
            this.listBoxCustomWebsitesList2.Items.Clear();
            foreach (object o in customWebSitesListBox.Items)
            {
                listBoxCustomWebsitesList2.Items.Add(o);
            }
            // Restores the earlier pick by value; if it is no longer in the list, nothing is
            // selected.
            this.listBoxCustomWebsitesList2.SelectedItem = selected;
        }

        private void addCustomWebSite_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!hasClickedOnAnalyze && 
                newWebSiteTextBox.Text != "www." && 
                newWebSiteTextBox.Text != "")
            {
                string parsedURL = Utils.makeBetterURL(this.newWebSiteTextBox.Text);
                Token theToken = new Token();
                DialogWantToAddWebsite wantToAdd = new DialogWantToAddWebsite(parsedURL, theToken);
                wantToAdd.ShowDialog();                
                // The Token carries the dialog's answer back; trueFalse is read after ShowDialog
                // returns.
                if (theToken.trueFalse)
                {
                    FormCheckOutURL form = new FormCheckOutURL(parsedURL);
                    form.Show();
                    form.Refresh();
                    form.analyze();
                    // A form disposed by analyze is taken to mean the site did not respond.
                    // Otherwise it is hidden first because ShowDialog throws on a form that is
                    // already visible, and the modal call holds the close until that form is
                    // dismissed.
                    if (!form.IsDisposed) 
                    {                    
                        form.Visible = false;
                        form.ShowDialog();
                    }
                    else
                        MessageBox.Show("The website doesn't appear to exist or is not responding. It will not be added to your list of accepted websites.");
                }
            }
        }

        /// <summary>
        /// Disposes the component container when there is one, then the base form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the handlers; one method is attached to both
        /// Load and Activated, and the text box shares the button's KeyPress handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addCustomWebSite));
            this.customWebSitesListBox = new System.Windows.Forms.ListBox();
            this.currentWebSiteListLabel = new System.Windows.Forms.Label();
            this.EnterNewWebsiteLabel = new System.Windows.Forms.Label();
            this.newWebSiteTextBox = new System.Windows.Forms.TextBox();
            this.testWebSiteButton = new System.Windows.Forms.Button();
            this.removeURL = new System.Windows.Forms.Button();
            this.addURL = new System.Windows.Forms.Button();
            this.doneButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControlManageList = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.labelExplain = new System.Windows.Forms.Label();
            this.buttonChangeIcon = new System.Windows.Forms.Button();
            this.listBoxCustomWebsitesList2 = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonResetIcons = new System.Windows.Forms.Button();
            this.labelExplainResetIcons = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonResetWeblistToDefault = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabControlManageList.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // customWebSitesListBox
            // 
            this.customWebSitesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            |System.Windows.Forms.AnchorStyles.Left)
            |System.Windows.Forms.AnchorStyles.Right)));
            this.customWebSitesListBox.FormattingEnabled = true;
            this.customWebSitesListBox.Location = new System.Drawing.Point(11, 82);
            this.customWebSitesListBox.Margin = new System.Windows.Forms.Padding(2);
            this.customWebSitesListBox.Name = "customWebSitesListBox";
            this.customWebSitesListBox.Size = new System.Drawing.Size(342, 147);
            this.customWebSitesListBox.TabIndex = 1;
            this.customWebSitesListBox.SelectedIndexChanged += new System.EventHandler(this.customWebSitesListBox_SelectedIndexChanged);
            // 
            // currentWebSiteListLabel
            // 
            this.currentWebSiteListLabel.Location = new System.Drawing.Point(11, 38);
            this.currentWebSiteListLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.currentWebSiteListLabel.Name = "currentWebSiteListLabel";
            this.currentWebSiteListLabel.Size = new System.Drawing.Size(411, 29);
            this.currentWebSiteListLabel.TabIndex = 2;
            this.currentWebSiteListLabel.Text = "Here are the websites that you have approved for your children. You may change th" +
                "e order in which they appear or remove the website from the list.";
            // 
            // EnterNewWebsiteLabel
            // 
            this.EnterNewWebsiteLabel.AutoSize = true;
            this.EnterNewWebsiteLabel.Location = new System.Drawing.Point(18, 16);
            this.EnterNewWebsiteLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EnterNewWebsiteLabel.Name = "EnterNewWebsiteLabel";
            this.EnterNewWebsiteLabel.Size = new System.Drawing.Size(300, 13);
            this.EnterNewWebsiteLabel.TabIndex = 3;
            this.EnterNewWebsiteLabel.Text = "Enter the website you would like to add to the \"Approved List\"";
            // 
            // newWebSiteTextBox
            // 
            this.newWebSiteTextBox.Location = new System.Drawing.Point(21, 60);
            this.newWebSiteTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.newWebSiteTextBox.Name = "newWebSiteTextBox";
            this.newWebSiteTextBox.Size = new System.Drawing.Size(198, 20);
            this.newWebSiteTextBox.TabIndex = 3;
            this.newWebSiteTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testWebSiteButton_KeyPress);
            this.newWebSiteTextBox.TextChanged += new System.EventHandler(this.newWebSiteTextBox_textChanged);
            // 
            // testWebSiteButton
            // 
            this.testWebSiteButton.Location = new System.Drawing.Point(230, 44);
            this.testWebSiteButton.Margin = new System.Windows.Forms.Padding(2);
            this.testWebSiteButton.Name = "testWebSiteButton";
            this.testWebSiteButton.Size = new System.Drawing.Size(180, 22);
            this.testWebSiteButton.TabIndex = 4;
            this.testWebSiteButton.Text = "Add Website (Analyze First)";
            this.testWebSiteButton.UseVisualStyleBackColor = true;
            this.testWebSiteButton.Click += new System.EventHandler(this.testWebSiteButton_Click);
            this.testWebSiteButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testWebSiteButton_KeyPress);
            // 
            // removeURL
            // 
            this.removeURL.Enabled = false;
            this.removeURL.Location = new System.Drawing.Point(366, 179);
            this.removeURL.Margin = new System.Windows.Forms.Padding(2);
            this.removeURL.Name = "removeURL";
            this.removeURL.Size = new System.Drawing.Size(75, 24);
            this.removeURL.TabIndex = 2;
            this.removeURL.Text = "Remove WebSite";
            this.removeURL.UseVisualStyleBackColor = true;
            this.removeURL.Click += new System.EventHandler(this.removeURL_Click);
            this.removeURL.Paint += new System.Windows.Forms.PaintEventHandler(this.removeURL_Paint);
            // 
            // addURL
            // 
            this.addURL.Location = new System.Drawing.Point(230, 70);
            this.addURL.Margin = new System.Windows.Forms.Padding(2);
            this.addURL.Name = "addURL";
            this.addURL.Size = new System.Drawing.Size(180, 25);
            this.addURL.TabIndex = 5;
            this.addURL.Text = "Add WebSite (without Analyzing)";
            this.addURL.UseVisualStyleBackColor = true;
            this.addURL.Click += new System.EventHandler(this.addURL_Click);
            // 
            // doneButton
            // 
            this.doneButton.Location = new System.Drawing.Point(202, 491);
            this.doneButton.Margin = new System.Windows.Forms.Padding(2);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(97, 24);
            this.doneButton.TabIndex = 6;
            this.doneButton.Text = "Close";
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Enabled = false;
            this.buttonMoveUp.Location = new System.Drawing.Point(366, 82);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveUp.TabIndex = 7;
            this.buttonMoveUp.Text = "Move Up";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Enabled = false;
            this.buttonMoveDown.Location = new System.Drawing.Point(366, 111);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveDown.TabIndex = 8;
            this.buttonMoveDown.Text = "Move Down";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(401, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Add, remove, or change the display order of the websites";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(-2, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(780, 65);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.newWebSiteTextBox);
            this.groupBox1.Controls.Add(this.addURL);
            this.groupBox1.Controls.Add(this.testWebSiteButton);
            this.groupBox1.Controls.Add(this.EnterNewWebsiteLabel);
            this.groupBox1.Location = new System.Drawing.Point(11, 234);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 119);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // tabControlManageList
            // 
            this.tabControlManageList.Controls.Add(this.tabPage1);
            this.tabControlManageList.Controls.Add(this.tabPage2);
            this.tabControlManageList.Location = new System.Drawing.Point(12, 81);
            this.tabControlManageList.Name = "tabControlManageList";
            this.tabControlManageList.SelectedIndex = 0;
            this.tabControlManageList.Size = new System.Drawing.Size(464, 392);
            this.tabControlManageList.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.buttonMoveDown);
            this.tabPage1.Controls.Add(this.customWebSitesListBox);
            this.tabPage1.Controls.Add(this.removeURL);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.currentWebSiteListLabel);
            this.tabPage1.Controls.Add(this.buttonMoveUp);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(456, 366);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Manage Website List";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.labelExplain);
            this.tabPage2.Controls.Add(this.buttonChangeIcon);
            this.tabPage2.Controls.Add(this.listBoxCustomWebsitesList2);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(456, 366);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Set Button Icons / Set Defaults";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Enter += new System.EventHandler(this.tabPage2_Enter);
            // 
            // labelExplain
            // 
            this.labelExplain.Location = new System.Drawing.Point(19, 22);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new System.Drawing.Size(411, 30);
            this.labelExplain.TabIndex = 4;
            this.labelExplain.Text = "Select a website from the list and click on the \'Change Image\' button to change " +
                "the icon that appears on navigation button on the main browser.";
            // 
            // buttonChangeIcon
            // 
            this.buttonChangeIcon.Enabled = false;
            this.buttonChangeIcon.Location = new System.Drawing.Point(329, 113);
            this.buttonChangeIcon.Name = "buttonChangeIcon";
            this.buttonChangeIcon.Size = new System.Drawing.Size(101, 23);
            this.buttonChangeIcon.TabIndex = 1;
            this.buttonChangeIcon.Text = "Change Image";
            this.buttonChangeIcon.UseVisualStyleBackColor = true;
            this.buttonChangeIcon.Click += new System.EventHandler(this.buttonChangeIcon_Click);
            // 
            // listBoxCustomWebsitesList2
            // 
            this.listBoxCustomWebsitesList2.FormattingEnabled = true;
            this.listBoxCustomWebsitesList2.Location = new System.Drawing.Point(22, 67);
            this.listBoxCustomWebsitesList2.Name = "listBoxCustomWebsitesList2";
            this.listBoxCustomWebsitesList2.Size = new System.Drawing.Size(286, 121);
            this.listBoxCustomWebsitesList2.TabIndex = 0;
            this.listBoxCustomWebsitesList2.SelectedIndexChanged += new System.EventHandler(this.listBoxCustomWebsitesList2_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonResetIcons);
            this.groupBox2.Controls.Add(this.labelExplainResetIcons);
            this.groupBox2.Location = new System.Drawing.Point(22, 194);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(408, 64);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // buttonResetIcons
            // 
            this.buttonResetIcons.Location = new System.Drawing.Point(17, 25);
            this.buttonResetIcons.Name = "buttonResetIcons";
            this.buttonResetIcons.Size = new System.Drawing.Size(165, 23);
            this.buttonResetIcons.TabIndex = 2;
            this.buttonResetIcons.Text = "Reset Icons to Default";
            this.buttonResetIcons.UseVisualStyleBackColor = true;
            this.buttonResetIcons.Click += new System.EventHandler(this.buttonResetIcons_Click);
            // 
            // labelExplainResetIcons
            // 
            this.labelExplainResetIcons.Location = new System.Drawing.Point(210, 25);
            this.labelExplainResetIcons.Name = "labelExplainResetIcons";
            this.labelExplainResetIcons.Size = new System.Drawing.Size(192, 33);
            this.labelExplainResetIcons.TabIndex = 5;
            this.labelExplainResetIcons.Text = "Click on this button to reset ALL of the icons to their default image.";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.buttonResetWeblistToDefault);
            this.groupBox3.Location = new System.Drawing.Point(22, 264);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(408, 72);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(213, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(189, 53);
            this.label2.TabIndex = 6;
            this.label2.Text = "Click on this button to reset the sandbox to the original list that was present af" +
                "ter your initial installation.";
            // 
            // buttonResetWeblistToDefault
            // 
            this.buttonResetWeblistToDefault.Location = new System.Drawing.Point(17, 28);
            this.buttonResetWeblistToDefault.Name = "buttonResetWeblistToDefault";
            this.buttonResetWeblistToDefault.Size = new System.Drawing.Size(165, 23);
            this.buttonResetWeblistToDefault.TabIndex = 3;
            this.buttonResetWeblistToDefault.Text = "Reset Websites to Default";
            this.buttonResetWeblistToDefault.UseVisualStyleBackColor = true;
            this.buttonResetWeblistToDefault.Click += new System.EventHandler(this.buttonResetWeblistToDefault_Click);
            // 
            // addCustomWebSite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 526);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.tabControlManageList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "addCustomWebSite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Websites";
            this.Shown += new System.EventHandler(this.addCustomWebSite_Shown);
            this.Activated += new System.EventHandler(this.addCustomWebSite_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.addCustomWebSite_FormClosing);
            this.Load += new System.EventHandler(this.addCustomWebSite_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControlManageList.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

   }

}
