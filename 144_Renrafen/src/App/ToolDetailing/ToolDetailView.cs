/*
 * Shows one tool's logo and name, its charge mode with category text, its summary and description,
 * and a list of questions. It also offers an Open button and a suggestion form. ShowTool stores
 * the tool's code and name, and the Open button later passes them to Presenter. A null tool, or
 * one whose GetInfo is null, clears the display and disables Open. When Presenter is null, both
 * buttons do nothing.
 */
namespace App.ToolDetailing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Profiles;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 工具详情视图：工具的名称、简介、说明、收费方式、所属分类和问答，可打开工具或提交建议
    /// </summary>
    internal class ToolDetailView : XtraUserControl, IToolDetailView, IViewBase
    {
        private PictureBox picLogo;
        private Label lblName;
        private Label lblInfo;
        private TextBox txtDescription;
        private Button btnOpen;
        private ListView lvAsks;
        private TextBox txtSuggestTitle;
        private TextBox txtSuggest;
        private Button btnSuggest;

        /// <summary>
        /// Set by ShowTool and read by btnOpen_Click. They are null after a cleared ShowTool.
        /// </summary>
        private string toolCode = null;
        private string toolName = null;

        public ToolDetailView()
        {
            this.picLogo = new PictureBox();
            this.picLogo.Location = new Point(12, 12);
            this.picLogo.Size = new Size(48, 48);
            this.picLogo.SizeMode = PictureBoxSizeMode.Zoom;

            this.lblName = new Label();
            this.lblName.Location = new Point(72, 12);
            this.lblName.AutoSize = true;
            // Bold 12-point type in the control's own font family.
            this.lblName.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);

            this.lblInfo = new Label();
            this.lblInfo.Location = new Point(72, 40);
            this.lblInfo.AutoSize = true;

            this.btnOpen = new Button();
            this.btnOpen.Location = new Point(560, 12);
            this.btnOpen.Size = new Size(90, 28);
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);

            this.txtDescription = new TextBox();
            this.txtDescription.Location = new Point(12, 72);
            this.txtDescription.Size = new Size(640, 90);
            this.txtDescription.Multiline = true;
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;

            this.lvAsks = new ListView();
            this.lvAsks.Location = new Point(12, 172);
            this.lvAsks.Size = new Size(640, 160);
            this.lvAsks.View = System.Windows.Forms.View.Details;
            this.lvAsks.FullRowSelect = true;
            // The three columns match the order ShowTool fills them in: user name, title, date.
            this.lvAsks.Columns.Add("UserName", 100);
            this.lvAsks.Columns.Add("Title", 340);
            this.lvAsks.Columns.Add("CrtDate", 180);

            this.txtSuggestTitle = new TextBox();
            this.txtSuggestTitle.Location = new Point(12, 344);
            this.txtSuggestTitle.Size = new Size(640, 21);

            this.txtSuggest = new TextBox();
            this.txtSuggest.Location = new Point(12, 372);
            this.txtSuggest.Size = new Size(640, 60);
            this.txtSuggest.Multiline = true;

            this.btnSuggest = new Button();
            this.btnSuggest.Location = new Point(562, 440);
            this.btnSuggest.Size = new Size(90, 28);
            this.btnSuggest.Click += new EventHandler(this.btnSuggest_Click);

            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lvAsks);
            this.Controls.Add(this.txtSuggestTitle);
            this.Controls.Add(this.txtSuggest);
            this.Controls.Add(this.btnSuggest);
            this.Size = new Size(680, 480);
        }

        public ToolSuggestion.IToolSuggestPresenter Presenter { get; set; }

        /// <summary>
        /// 显示工具；tool 为空（编码不在工具列表中）时清空并不能打开
        /// </summary>
        public void ShowTool(ToolItem tool, string sorts, IList<ProfileRecord> asks)
        {
            // Cleared before the null check, so a cleared view never shows the previous tool's
            // questions.
            this.lvAsks.Items.Clear();
            // A tool with no info is treated like no tool at all.
            if (tool == null || tool.GetInfo() == null)
            {
                this.toolCode = null;
                this.toolName = null;
                this.picLogo.Image = null;
                this.lblName.Text = string.Empty;
                this.lblInfo.Text = string.Empty;
                this.txtDescription.Text = string.Empty;
                this.btnOpen.Enabled = false;
                return;
            }

            this.toolCode = tool.GetCode();
            this.toolName = tool.Name;
            this.picLogo.Image = tool.GetLogo();
            this.lblName.Text = tool.Name;
            // With Chargemode "Free" and sorts "A,B", the label reads "Free    A,B", with four
            // spaces between.
            this.lblInfo.Text = tool.GetInfo().Chargemode + "    " + sorts;
            // The summary comes first, then a line break, then the full description.
            this.txtDescription.Text = tool.GetInfo().Summary + Environment.NewLine + tool.GetInfo().Description;
            this.btnOpen.Text = tool.Name;
            this.btnOpen.Enabled = true;
            // Both null and empty asks leave the list with no rows.
            if (asks != null)
            {
                foreach (ProfileRecord ask in asks)
                {
                    // The constructor text fills the first column, and the sub-items fill the rest
                    // in column order.
                    ListViewItem item = new ListViewItem(ask.UserName);
                    item.SubItems.Add(ask.Title);
                    item.SubItems.Add(ask.CrtDate);
                    this.lvAsks.Items.Add(item);
                }
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (this.Presenter != null)
            {
                // Passes the code and name stored by the most recent ShowTool call.
                this.Presenter.OnOpenTool(this.toolCode, this.toolName);
            }
        }

        private void btnSuggest_Click(object sender, EventArgs e)
        {
            if (this.Presenter != null)
            {
                // Both texts are trimmed and sent even when empty. The boxes are not cleared here.
                this.Presenter.OnSuggest(this.txtSuggestTitle.Text.Trim(), this.txtSuggest.Text.Trim());
            }
        }
    }
}
