/*
 * Puts a RenrafenDataGridViewWithCheckBox in the control to fill it, above a 24-pixel bar at the
 * bottom with three links and a count label. The links only forward to the grid's SetAllChecked
 * and InvertChecked. ShowInfo rebuilds the count text whenever the grid raises TotalChanged or
 * InfoVisible or DataName changes, so the host never refreshes the label itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 带选择按钮的表格：a RenrafenDataGridViewWithCheckBox (RenrafenDataGridView) with 全选 /
    /// 反选 / 全不选 under it, which set its "checkBox" cells, and the line "共 n 条…，已选 m 条"
    /// (InfoVisible, DataName).
    /// </summary>
    public class RenrafenDataGridViewWithSelectButton : UserControl
    {
        private RenrafenDataGridViewWithCheckBox renrafenDataGridView;
        private Panel panelButtons;
        private LinkLabel lnkSelectAll;
        private LinkLabel lnkInvert;
        private LinkLabel lnkSelectNone;
        private Label lblInfo;
        /// <summary>
        /// While this is false, ShowInfo leaves the label text untouched. Setting it back to true
        /// rewrites the text right away through the InfoVisible setter.
        /// </summary>
        private bool infoVisible = true;
        private string dataName;

        public RenrafenDataGridViewWithSelectButton()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.renrafenDataGridView = new RenrafenDataGridViewWithCheckBox();
            this.panelButtons = new Panel();
            this.lnkSelectAll = CreateLink("全选", "lnkSelectAll");
            this.lnkInvert = CreateLink("反选", "lnkInvert");
            this.lnkSelectNone = CreateLink("全不选", "lnkSelectNone");
            this.lblInfo = new Label();
            this.SuspendLayout();

            this.renrafenDataGridView.Dock = DockStyle.Fill;
            this.renrafenDataGridView.Name = "renrafenDataGridView";
            this.renrafenDataGridView.TotalChanged += delegate(object sender, EventArgs e) { ShowInfo(); };

            this.lblInfo.Dock = DockStyle.Fill;
            this.lblInfo.TextAlign = ContentAlignment.MiddleRight;
            this.lblInfo.Name = "lblInfo";
            this.lnkSelectAll.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) { this.renrafenDataGridView.SetAllChecked(true); };
            this.lnkInvert.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) { this.renrafenDataGridView.InvertChecked(); };
            this.lnkSelectNone.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) { this.renrafenDataGridView.SetAllChecked(false); };
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 24;
            this.panelButtons.Name = "panelButtons";
            // The last control added docks first: 全选, 反选, 全不选 from the left, the info after them.
            this.panelButtons.Controls.Add(this.lblInfo);
            this.panelButtons.Controls.Add(this.lnkSelectNone);
            this.panelButtons.Controls.Add(this.lnkInvert);
            this.panelButtons.Controls.Add(this.lnkSelectAll);

            this.Controls.Add(this.renrafenDataGridView);
            this.Controls.Add(this.panelButtons);
            this.Name = "RenrafenDataGridViewWithSelectButton";
            this.Size = new Size(500, 300);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Every link has the same fixed 50-pixel width and is docked left, so the three sit side
        /// by side.
        /// </summary>
        private static LinkLabel CreateLink(string text, string name)
        {
            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.Name = name;
            link.Dock = DockStyle.Left;
            link.AutoSize = false;
            link.Width = 50;
            link.TextAlign = ContentAlignment.MiddleCenter;
            return link;
        }

        /// <summary>
        /// 表格
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RenrafenDataGridViewWithCheckBox RenrafenDataGridView
        {
            get { return renrafenDataGridView; }
        }

        /// <summary>
        /// 是否显示统计信息
        /// </summary>
        [DefaultValue(true)]
        public bool InfoVisible
        {
            get { return infoVisible; }
            set
            {
                infoVisible = value;
                // Hiding the label happens before ShowInfo, which returns early when the flag is
                // off.
                this.lblInfo.Visible = value;
                ShowInfo();
            }
        }

        /// <summary>
        /// 数据名称：the word put after the counts, such as "商品"; null shows the counts alone.
        /// </summary>
        [DefaultValue(null)]
        public string DataName
        {
            get { return dataName; }
            set
            {
                dataName = value;
                ShowInfo();
            }
        }

        private void ShowInfo()
        {
            if (!infoVisible)
            {
                return;
            }
            // For example, 10 rows, 3 of them checked, with DataName "商品" give "共 10 条商品，已选 3 条".
            // With a null name the text is "共 10 条，已选 3 条".
            string name = (dataName == null ? string.Empty : dataName);
            this.lblInfo.Text = "共 " + this.renrafenDataGridView.Rows.Count + " 条" + name
                + "，已选 " + this.renrafenDataGridView.CheckedCount + " 条";
        }
    }
}
