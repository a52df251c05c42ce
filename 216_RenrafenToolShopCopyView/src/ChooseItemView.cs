/*
 * Shows the source shop's items as a checked list with every item ticked, and turns the user's
 * ticks back into Sp_waitDownloadItem objects for the presenter. ShowView stores the list it is
 * given and adds one row per item in the same order, so a row index is also an index into
 * _itemList; the Next button relies on that to map CheckedIndices back to items. Restart and Next
 * both go straight to ChooseItemPresenter, which must be set before either button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ShopCopy.Common;
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.Tool.ShopCopy.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ShopCopy.View
{
    /// <summary>
    /// 选择商品：来源店铺的商品列表，勾选要复制的商品
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView
    {
        private LabelControl lblTitle;
        private CheckedListBox lstItems;
        private SimpleButton btnRestart;
        private SimpleButton btnNext;
        private IList<Sp_waitDownloadItem> _itemList = new List<Sp_waitDownloadItem>();

        public ChooseItemView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.lstItems = new CheckedListBox();
            this.btnRestart = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Size = new Size(600, 20);

            this.lstItems.Location = new Point(20, 40);
            this.lstItems.Size = new Size(620, 300);
            this.lstItems.CheckOnClick = true;

            this.btnRestart.Location = new Point(20, 350);
            this.btnRestart.Size = new Size(100, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.btnNext.Location = new Point(140, 350);
            this.btnNext.Size = new Size(100, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnNext);
            this.Name = "ChooseItemView";
            this.Size = new Size(660, 390);
            this.ResumeLayout(false);
        }

        #region IChooseItemView 成员

        public IChooseItemPresenter ChooseItemPresenter { get; set; }

        public void ShowView(IList<Sp_waitDownloadItem> itemList)
        {
            // itemList must not be null, because its Count is read for the title right after it is
            // stored.
            this._itemList = itemList;
            this.lblTitle.Text = "第二步：选择要复制的商品（共" + itemList.Count + "个）";
            this.lstItems.Items.Clear();
            foreach (Sp_waitDownloadItem item in itemList)
            {
                this.lstItems.Items.Add(item.Name, true);
            }
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        private void btnRestart_Click(object sender, EventArgs e)
        {
            ChooseItemPresenter.OnRestart();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            IList<Sp_waitDownloadItem> checkedList = new List<Sp_waitDownloadItem>();
            // Example: with three rows and the second unticked, CheckedIndices holds 0 and 2, so
            // the presenter gets the first and third items; with nothing ticked it gets an empty
            // list.
            foreach (int index in this.lstItems.CheckedIndices)
            {
                checkedList.Add(this._itemList[index]);
            }
            ChooseItemPresenter.OnNextStep(checkedList);
        }
    }
}
