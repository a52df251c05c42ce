/*
 * Draws one clickable tool row with an icon, a title and a level badge chosen from a numeric
 * value. SetItem fills the row, and a click on the label, the icon or the row's background raises
 * ToolsClicked with the stored key and name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Renrafen.ToolBox.Business.Properties;
using Renrafen.ToolBox.Controls;

namespace ToolBadges
{
    internal class ToolItemView : XtraUserControl
    {
        private string toolKey;
        private string toolName;
        private ToolsClickedHandler toolsClickedHandler;
        private IContainer components;
        private PictureEdit iconEdit;
        private LabelControl titleLabel;
        private PictureBox levelPictureBox;

        public event ToolsClickedHandler ToolsClicked
        {
            add { this.toolsClickedHandler += value; }
            remove { this.toolsClickedHandler -= value; }
        }

        public ToolItemView()
        {
            this.toolKey = null;
            this.toolName = null;
            this.components = null;
            this.InitializeComponent();
        }

        /// <summary>
        /// Note the parameter order: o is the displayed name and aa is the key passed to
        /// subscribers, while ac picks the badge.
        /// </summary>
        public void SetItem(String o, String aa, Image ab, int ac)
        {
            this.toolKey = aa;
            this.toolName = o;
            this.titleLabel.Text = o;
            this.iconEdit.Image = ab;

            this.levelPictureBox.Image = GetLevelImage(ac);
        }

        /// <summary>
        /// Buckets by thousands using integer division, so 2500 gives 2 and the level 2 image, 5000
        /// or more gives level 5, and 999 gives 0; negative values such as -1500 give -1, and both
        /// of those fall to level 1.
        /// </summary>
        private Image GetLevelImage(int o)
        {
            int aa = o / 1000;
            if (aa >= 5)
            {
                return Resources.GetLevel5Image();
            }
            else if (aa == 4)
            {
                return Resources.GetLevel4Image();
            }
            else if (aa == 3)
            {
                return Resources.GetLevel3Image();
            }
            else if (aa == 2)
            {
                return Resources.GetLevel2Image();
            }
            else
            {
                return Resources.GetLevel1Image();
            }
        }

        private void OnTitleClick(Object o, EventArgs aa)
        {
            this.RaiseToolsClicked();
        }

        private void OnIconClick(Object o, EventArgs aa)
        {
            this.RaiseToolsClicked();
        }

        private void OnControlClick(Object o, EventArgs aa)
        {
            this.RaiseToolsClicked();
        }

        /// <summary>
        /// Before SetItem is called, key and name are still null, so subscribers would receive
        /// nulls.
        /// </summary>
        private void RaiseToolsClicked()
        {
            if (this.toolsClickedHandler != null)
            {
                this.toolsClickedHandler(this.toolKey, this.toolName);
            }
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
            this.iconEdit = new PictureEdit();
            this.titleLabel = new LabelControl();
            this.levelPictureBox = new PictureBox();
            ((ISupportInitialize)this.iconEdit.Properties).BeginInit();
            ((ISupportInitialize)this.levelPictureBox).BeginInit();
            this.SuspendLayout();
            this.iconEdit.Location = new Point(1, 2);
            this.iconEdit.Name = Resources2.StringTable.GetText2(88990);
            this.iconEdit.Properties.Appearance.BackColor = Color.Transparent;
            this.iconEdit.Properties.Appearance.Options.UseBackColor = true;
            this.iconEdit.Properties.BorderStyle = BorderStyles.NoBorder;
            this.iconEdit.Properties.ShowMenu = false;
            this.iconEdit.Properties.SizeMode = PictureSizeMode.Zoom;
            this.iconEdit.Size = new Size(16, 16);
            this.iconEdit.TabIndex = 0;
            this.iconEdit.Click += new EventHandler(this.OnIconClick);
            this.titleLabel.Appearance.BackColor = Color.Transparent;
            this.titleLabel.Appearance.Options.UseBackColor = true;
            this.titleLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.titleLabel.BorderStyle = BorderStyles.NoBorder;
            this.titleLabel.Cursor = Cursors.Hand;
            this.titleLabel.Location = new Point(22, 3);
            this.titleLabel.Name = Resources2.StringTable.GetText2(89000);
            this.titleLabel.Size = new Size(48, 14);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = Resources2.StringTable.GetText2(89010);
            this.titleLabel.Click += new EventHandler(this.OnTitleClick);
            this.levelPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.levelPictureBox.Image = Resources.GetLevel1Image();
            this.levelPictureBox.Location = new Point(164, 0);
            this.levelPictureBox.Name = Resources2.StringTable.GetText2(89022);
            this.levelPictureBox.Size = new Size(35, 20);
            this.levelPictureBox.TabIndex = 2;
            this.levelPictureBox.TabStop = false;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.levelPictureBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.iconEdit);
            this.Cursor = Cursors.Hand;
            this.Name = Resources2.StringTable.GetText2(89038);
            this.Size = new Size(202, 21);
            this.Click += new EventHandler(this.OnControlClick);
            ((ISupportInitialize)this.iconEdit.Properties).EndInit();
            ((ISupportInitialize)this.levelPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
