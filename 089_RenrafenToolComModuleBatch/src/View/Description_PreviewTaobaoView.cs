/*
 * A modal dialog listing the items found by a description search with their match info, showing
 * the selected item's content read-only on the right. InitListBox stores the entities and fills
 * the ListBox in the same order, so box index i corresponds to _list[i]. Each selection change
 * hands the matching entity to the presenter, and RefreshView writes its CurrentContent into the
 * memo. DescriptionTaobaoPresenter has to be assigned before InitListBox, since selecting the
 * first entry calls it immediately.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝：查看描述查找的匹配结果，左边为商品及匹配数，右边为选中商品的描述
    /// </summary>
    internal class Description_PreviewTaobaoView : XtraForm, IDescription_PreviewTaobaoView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstItems;
        private MemoEdit rtxtContent;
        private SimpleButton btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstItems = new System.Windows.Forms.ListBox();
            this.rtxtContent = new DevExpress.XtraEditors.MemoEdit();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstItems
            // 
            this.lstItems.FormattingEnabled = true;
            this.lstItems.ItemHeight = 12;
            this.lstItems.Location = new System.Drawing.Point(12, 12);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(220, 376);
            this.lstItems.TabIndex = 0;
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
            // 
            // rtxtContent
            // 
            this.rtxtContent.Location = new System.Drawing.Point(240, 12);
            this.rtxtContent.Name = "rtxtContent";
            this.rtxtContent.Properties.ReadOnly = true;
            this.rtxtContent.Size = new System.Drawing.Size(460, 376);
            this.rtxtContent.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(625, 398);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Description_PreviewTaobaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(712, 431);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.rtxtContent);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Description_PreviewTaobaoView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查看匹配结果";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 列表中的商品描述，与列表项一一对应
        /// </summary>
        private IList<DescriptionViewEntity> _list;

        public Description_PreviewTaobaoView()
        {
            InitializeComponent();
        }

        public IDescriptionTaobaoPresenter DescriptionTaobaoPresenter { get; set; }

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // Does not return until the dialog is closed by CloseView or by the Close button.
            this.ShowDialog();
        }

        /// <summary>
        /// 列表项为"商品名称 (匹配信息)"，选中第一项
        /// </summary>
        public void InitListBox(IList<DescriptionViewEntity> list)
        {
            // Set before filling because SelectedIndex = 0 below triggers the selection handler,
            // which indexes _list. With null, the box simply stays empty.
            _list = list;
            this.lstItems.Items.Clear();
            if (list == null)
            {
                return;
            }
            foreach (DescriptionViewEntity viewEntity in list)
            {
                // An entity with ItemName "A" and MatchInfo "2" appears as "A (2)". Adding in list
                // order keeps box and list indexes equal.
                this.lstItems.Items.Add(viewEntity.ItemName + " (" + viewEntity.MatchInfo + ")");
            }
            if (this.lstItems.Items.Count > 0)
            {
                // Raises SelectedIndexChanged, which forwards the first entity to the presenter.
                this.lstItems.SelectedIndex = 0;
            }
        }

        public void RefreshView(DescriptionViewEntity selectedViewEntity)
        {
            // Throws if selectedViewEntity is null.
            this.rtxtContent.Text = selectedViewEntity.CurrentContent;
        }

        public void CloseView()
        {
            this.Close();
        }

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.lstItems.SelectedIndex;
            // Index -1 occurs after Clear or with no selection. Out-of-range indexes are ignored
            // too.
            if (_list == null || index < 0 || index >= _list.Count)
            {
                return;
            }
            this.DescriptionTaobaoPresenter.OnItemSelectedChanged(_list[index]);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // DialogResult.Cancel on btnClose closes the form after this returns, and Escape
            // follows the same route.
            this.DescriptionTaobaoPresenter.OnBtnCloseClickForPreviewView();
        }
    }
}
