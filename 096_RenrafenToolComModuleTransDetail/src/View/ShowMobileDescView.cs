/*
 * Modal preview that lists items on the left and draws the selected item's mobile description on
 * the right. InitListBox fills the list, ShowView selects the first entry and opens the dialog,
 * and each later selection change is passed to ShowMobileDescPresenter. RefreshView then rebuilds
 * the right panel from an entity's MobileDesc markup. ShowMobileDescPresenter must be set before
 * any selection or close click, because the handlers call it directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 手机详情预览：左边商品列表，右边所选商品的手机详情(文字和图片)
    /// </summary>
    internal class ShowMobileDescView : XtraForm, IShowMobileDescView, IViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox lbItems;
        private FlowLayoutPanel flpMobileDesc;
        private SimpleButton btnClose;

        public ShowMobileDescView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IShowMobileDescView 成员

        public IShowMobileDescPresenter ShowMobileDescPresenter { get; set; }

        public void ShowView()
        {
            if (this.lbItems.Items.Count > 0)
            {
                // Selecting here raises SelectedIndexChanged, so the presenter hears of the first
                // item before ShowDialog blocks. With an empty list nothing is selected.
                this.lbItems.SelectedIndex = 0;
            }
            this.ShowDialog();
        }

        /// <summary>
        /// 按顺序显示手机详情中的文字段和图片
        /// </summary>
        public void RefreshView(MobileDescViewEntity selectedViewEntity)
        {
            // Cleared first so switching items never leaves the previous item's parts behind.
            this.flpMobileDesc.Controls.Clear();
            string mobileDesc = selectedViewEntity.MobileDesc ?? string.Empty;
            // Case-insensitive, with dot matching newlines. The backreference makes the closing
            // tag match the opening one, and the lazy body stops at the first close, so
            // "<txt>a</txt><img>b</img>" yields text a, then image b, in source order. Text
            // outside such pairs is ignored.
            MatchCollection parts = Regex.Matches(mobileDesc, @"(?is)<(?<tag>img|txt)>(?<value>.*?)</\k<tag>>");
            if (parts.Count <= 0)
            {
                this.flpMobileDesc.Controls.Add(new Label() { AutoSize = true, Text = "该商品还没有手机详情" });
                return;
            }
            foreach (Match part in parts)
            {
                string value = part.Groups["value"].Value;
                // ToLower is needed because the pattern also matches upper-case tags such as TXT.
                if (part.Groups["tag"].Value.ToLower() == "txt")
                {
                    // Width is capped at 360 with unlimited height, so long text wraps. HTML
                    // entities are decoded before display.
                    this.flpMobileDesc.Controls.Add(new Label() { AutoSize = true, MaximumSize = new Size(360, 0), Text = System.Web.HttpUtility.HtmlDecode(value) });
                }
                else
                {
                    PictureBox pictureBox = new PictureBox() { Size = new Size(360, 240), SizeMode = PictureBoxSizeMode.Zoom };
                    try
                    {
                        // Images load in the background from the tag body. If starting the load
                        // throws, the empty box is still added, so the later parts keep their
                        // order.
                        pictureBox.LoadAsync(value);
                    }
                    catch (Exception)
                    {
                    }
                    this.flpMobileDesc.Controls.Add(pictureBox);
                }
            }
        }

        public void CloseView()
        {
            this.Close();
        }

        public void InitListBox(List<MobileDescViewEntity> entList)
        {
            this.lbItems.Items.Clear();
            foreach (MobileDescViewEntity entity in entList)
            {
                this.lbItems.Items.Add(entity);
            }
        }

        #endregion

        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, and that null is passed on to the
            // presenter.
            this.ShowMobileDescPresenter.OnItemSelectedChanged(this.lbItems.SelectedItem as MobileDescViewEntity);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.ShowMobileDescPresenter.OnBtnCloseClickForPreviewView();
        }

        private void lbItems_Format(object sender, ListControlConvertEventArgs e)
        {
            // The list shows ItemName while each item stays the whole entity, which the cast
            // relies on.
            e.Value = ((MobileDescViewEntity)e.ListItem).ItemName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The last control added docks first, so btnClose takes the bottom strip, lbItems the left
        /// 220 pixels, and flpMobileDesc fills the rest as a scrolling top-down column.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbItems = new ListBox();
            this.flpMobileDesc = new FlowLayoutPanel();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            //
            // lbItems
            //
            this.lbItems.Dock = DockStyle.Left;
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Name = "lbItems";
            this.lbItems.Width = 220;
            this.lbItems.Format += new ListControlConvertEventHandler(this.lbItems_Format);
            this.lbItems.SelectedIndexChanged += new EventHandler(this.lbItems_SelectedIndexChanged);
            //
            // flpMobileDesc
            //
            this.flpMobileDesc.AutoScroll = true;
            this.flpMobileDesc.BackColor = Color.White;
            this.flpMobileDesc.Dock = DockStyle.Fill;
            this.flpMobileDesc.FlowDirection = FlowDirection.TopDown;
            this.flpMobileDesc.WrapContents = false;
            this.flpMobileDesc.Name = "flpMobileDesc";
            //
            // btnClose
            //
            this.btnClose.Dock = DockStyle.Bottom;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(600, 28);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // ShowMobileDescView
            //
            this.ClientSize = new Size(640, 520);
            this.Controls.Add(this.flpMobileDesc);
            this.Controls.Add(this.lbItems);
            this.Controls.Add(this.btnClose);
            this.Name = "ShowMobileDescView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "手机详情预览";
            this.ResumeLayout(false);
        }
    }
}
