/*
 * Shows a small two-button panel for one plugin. After Configure runs, it shows either a single
 * wide download button or a narrower download button beside a run button. Which one depends on the
 * plugin type and on whether the plugin is found on disk: for type 0 that is a folder under the
 * application directory, and for type 2 it is a file path read from user config. The download
 * button only raises Activated. The run button opens a login prompt for type 2, or, after the user
 * confirms, starts a new copy of the current executable with the user's details and the plugin key
 * as arguments.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace LaunchPanels
{
    internal partial class LaunchPanel : XtraUserControl
    {
        private string pluginKey;
        private string shopName;
        private string versionName;
        private int pluginType;
        private EventHandler activatedHandler;
        private IContainer components;
        private SimpleButton downloadButton;
        private SimpleButton runButton;

        public LaunchPanel()
        {
            this.pluginKey = string.Empty;
            this.shopName = string.Empty;
            this.versionName = string.Empty;
            this.pluginType = 0;
            this.components = null;
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the folder checked for type 0 plugins by plain string concatenation of the
        /// application directory, table text, the key o and more table text.
        /// </summary>
        private string GetPluginPath(string o)
        {
            return AppConfig.CurrentDomainDirectory + Resources2.StringTable.GetText2(23060) + o + Resources2.StringTable.GetText2(23074);
        }

        /// <summary>
        /// All four values are stored before any branch, so the run click later sees them whichever
        /// layout is chosen; any type other than 0 or 2, or an empty key o, falls through to the
        /// last branch.
        /// </summary>
        public void Configure(string o, string aa, int ab, string ac)
        {
            this.pluginKey = o;
            this.shopName = aa;
            this.pluginType = ab;
            this.versionName = ac;

            if (ab == 0
                && !String.IsNullOrEmpty(o))
            {
                if (!Directory.Exists(GetPluginPath(o))) //未下载过
                {
                    // Stretches the download button over the run button's space. With the initial
                    // layout (download left 1, run right 39 + 37 = 76) the width becomes 75.
                    this.downloadButton.Width = this.runButton.Right - this.downloadButton.Left;
                    this.downloadButton.Text = Resources2.StringTable.GetText2(88730);
                    this.runButton.Visible = false;
                }
                else
                {
                    // Shrinks the download button to the run button's width so both fit side by
                    // side, for example left 1 + width 37 ends at 38, just before run at 39.
                    this.downloadButton.Width = this.runButton.Width;
                    this.downloadButton.Text = Resources2.StringTable.GetText2(86074);
                    this.runButton.Visible = true;
                    this.runButton.Text = Resources2.StringTable.GetText2(88742);
                }
            }
            else if (ab == 2
                && !String.IsNullOrEmpty(o))
            {
                // An empty default means a missing config entry and a stored path whose file no
                // longer exists both lead to the else branch.
                string ad = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(23266), o, String.Empty);
                if (!String.IsNullOrEmpty(ad)
                    && System.IO.File.Exists(ad))
                {
                    this.downloadButton.Width = this.runButton.Width;
                    this.downloadButton.Text = Resources2.StringTable.GetText2(86074);
                    this.runButton.Visible = true;
                    this.runButton.Text = Resources2.StringTable.GetText2(88750);
                }
                else
                {
                    this.downloadButton.Width = this.runButton.Right - this.downloadButton.Left;
                    this.downloadButton.Text = Resources2.StringTable.GetText2(88758);
                    this.runButton.Visible = false;
                }
            }
            else
            {
                this.downloadButton.Width = this.runButton.Right - this.downloadButton.Left;
                this.downloadButton.Text = Resources2.StringTable.GetText2(88758);
                this.runButton.Visible = false;
            }
        }

        public event EventHandler Activated
        {
            add { this.activatedHandler += value; }
            remove { this.activatedHandler -= value; }
        }
        /// <summary>
        /// Downloads nothing itself; it only forwards the click to subscribers, with this panel as
        /// sender.
        /// </summary>
        private void OnDownloadButtonClick(Object o, EventArgs aa)
        {
            if (activatedHandler != null)
            {
                this.activatedHandler(this, aa);
            }
        }

        private void OnRunButtonClick(Object o, EventArgs aa)
        {
            // With no key set, for example before Configure, a run click does nothing.
            if (!String.IsNullOrEmpty(this.pluginKey))
            {
                if (this.pluginType == 2)
                {
                    bool ab = false;
                    string ac = String.Empty;
                    StartupFileSelection.ILoginPromptView ad = Renrafen.ToolBox.Common.ObjectGetter.GetView<StartupFileSelection.ILoginPromptView>();
                    // The two out values ab and ac are received but not used afterwards.
                    ad.ShowViewUseDialog(this.pluginKey, this.shopName, this.versionName, false, out ab, out ac);
                }
                else
                {
                    string ae = this.shopName;
                    // An empty shop name is replaced by table text, while a non-empty one is
                    // wrapped in table text before both are built into the prompt.
                    if (string.IsNullOrEmpty(ae))
                    {
                        ae = Resources2.StringTable.GetText2(88770);
                    }
                    else
                    {
                        ae = Resources2.StringTable.GetText2(28254) + ae + Resources2.StringTable.GetText2(21870);
                    }
                    string message = Resources2.StringTable.GetText2(88742) + ae + Resources2.StringTable.GetText2(88778) + ae + Resources2.StringTable.GetText2(88792) + Environment.NewLine + Resources2.StringTable.GetText2(88816) + ae + Resources2.StringTable.GetText2(88838);
                    // Only OK leads to a restart; Cancel or closing the box leaves everything as
                    // it is.
                    if (XtraMessageBox.Show(message, Resources2.StringTable.GetText2(88876), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                    {
                        RestartWithPlugin();
                    }
                }
            }
        }

        private void RestartWithPlugin()
        {
            // Builds one argument string from the user name, the encrypted Sequence and the plugin
            // key, joined by the same table separator and followed by closing table text.
            string o = Renrafen.ToolBox.Common.CurrentLoginUser.UserName + Resources2.StringTable.GetText2(22958) + Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence) + Resources2.StringTable.GetText2(22958) + this.pluginKey + Resources2.StringTable.GetText2(88888);

            Process aa = new Process();
            aa.StartInfo.FileName = Application.ExecutablePath;
            aa.StartInfo.Arguments = o;
            aa.StartInfo.UseShellExecute = true;
            // Starts the new process but does not close or wait for the current one.
            aa.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.downloadButton = new SimpleButton();
            this.runButton = new SimpleButton();
            this.SuspendLayout();
            this.downloadButton.Cursor = Cursors.Hand;
            this.downloadButton.Location = new Point(1, 6);
            this.downloadButton.Name = Resources2.StringTable.GetText2(88908);
            this.downloadButton.Size = new Size(74, 23);
            this.downloadButton.TabIndex = 7;
            this.downloadButton.Text = Resources2.StringTable.GetText2(88758);
            this.downloadButton.Click += new EventHandler(this.OnDownloadButtonClick);
            this.runButton.Cursor = Cursors.Hand;
            this.runButton.Location = new Point(39, 6);
            this.runButton.Name = Resources2.StringTable.GetText2(88934);
            this.runButton.Size = new Size(37, 23);
            this.runButton.TabIndex = 8;
            this.runButton.Text = Resources2.StringTable.GetText2(88742);
            this.runButton.Visible = false;
            this.runButton.Click += new EventHandler(this.OnRunButtonClick);
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.runButton);
            this.Controls.Add(this.downloadButton);
            this.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = Resources2.StringTable.GetText2(88958);
            this.Size = new Size(77, 39);
            this.ResumeLayout(false);
        }
    }
}
