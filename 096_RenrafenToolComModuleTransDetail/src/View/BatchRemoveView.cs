/*
 * Lets the user clean links out of many item descriptions at once and review them one by one.
 * ShowView loads the entities into the list box and opens the dialog. Selecting an item, applying
 * a method, restoring or saving each hand the current entity and its index to the presenter's
 * OnItemSelectedChanged. RefreshView writes the entity back into the list and the two memo boxes,
 * and edits in the lower box go straight into the entity's NewItemDesc. An entity counts as
 * changed while NewItemDesc differs from OldItemDesc, and saving makes the two equal again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
    /// 批量清理描述中的外链：选一种方案清理全部商品的描述，逐个查看清理前后的描述，保存或还原
    /// </summary>
    internal class BatchRemoveView : XtraForm, IBatchRemoveView, IViewBase
    {
        /// <summary>
        /// 已保存商品名称前的标记(5个字符，与Presenter.CheckItem一致)
        /// </summary>
        private const string SavedSign = "(已保存)";

        private System.ComponentModel.IContainer components = null;
        private ListBox lbItems;
        private LabelControl lblOld;
        private MemoEdit txtOldDesc;
        private LabelControl lblNew;
        private MemoEdit txtNewDesc;
        private SimpleButton btnMethod1;
        private SimpleButton btnMethod2;
        private SimpleButton btnMethod3;
        private SimpleButton btnReturn;
        private SimpleButton btnSave;
        private SimpleButton btnClose;

        /// <summary>
        /// These are the same entity objects shown in lbItems; ClearAll, save and close all work on
        /// this list, not on the list box.
        /// </summary>
        private IList<Sp_itemContentDescViewEntity> _viewEntityList;
        /// <summary>
        /// True while RefreshView assigns controls, so the selection and text handlers ignore the
        /// events those assignments raise.
        /// </summary>
        private bool _isRefreshing;

        public BatchRemoveView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IBatchRemoveView 成员

        public IBatchRemovePresenter Presenter { get; set; }

        public void ShowView(IList<Sp_itemContentDescViewEntity> spcontentEntity)
        {
            // The list is stored even when it is empty.
            _viewEntityList = spcontentEntity;
            this.lbItems.Items.Clear();
            // With no entities a message is shown and the dialog is never opened.
            if (spcontentEntity == null || spcontentEntity.Count <= 0)
            {
                XtraMessageBox.Show("所选商品没有描述", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (Sp_itemContentDescViewEntity entity in spcontentEntity)
            {
                // An empty cleaned description starts as a copy of the original, so an untouched
                // item compares equal on save and on close.
                if (string.IsNullOrEmpty(entity.NewItemDesc))
                {
                    entity.NewItemDesc = entity.OldItemDesc;
                }
                this.lbItems.Items.Add(entity);
            }
            // Selecting the first entry fires SelectedIndexChanged, which passes that entity to
            // the presenter before the modal dialog opens; ShowView returns only after the dialog
            // closes.
            this.lbItems.SelectedIndex = 0;
            this.ShowDialog();
        }

        /// <summary>
        /// 显示列表中第selectIndex个商品清理前后的描述
        /// </summary>
        public void RefreshView(Sp_itemContentDescViewEntity selectedViewEntity, int selectIndex)
        {
            _isRefreshing = true;
            // Reassigning the list entry makes the list box show the entity's current ItemName,
            // for example after the saved mark was added.
            this.lbItems.Items[selectIndex] = selectedViewEntity;
            this.txtOldDesc.Text = selectedViewEntity.OldItemDesc;
            this.txtNewDesc.Text = selectedViewEntity.NewItemDesc;
            _isRefreshing = false;
        }

        #endregion

        /// <summary>
        /// Null when nothing is selected; every handler checks this before using it.
        /// </summary>
        private Sp_itemContentDescViewEntity CurrentEntity
        {
            get { return this.lbItems.SelectedItem as Sp_itemContentDescViewEntity; }
        }

        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isRefreshing && this.CurrentEntity != null)
            {
                this.Presenter.OnItemSelectedChanged(this.CurrentEntity, this.lbItems.SelectedIndex);
            }
        }

        private void lbItems_Format(object sender, ListControlConvertEventArgs e)
        {
            // The list shows ItemName instead of the entity's ToString.
            e.Value = ((Sp_itemContentDescViewEntity)e.ListItem).ItemName;
        }

        private void txtNewDesc_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke updates the selected entity, so manual edits count as changes on
            // save; applying a method afterwards overwrites them.
            if (!_isRefreshing && this.CurrentEntity != null)
            {
                this.CurrentEntity.NewItemDesc = this.txtNewDesc.Text;
            }
        }

        /// <summary>
        /// 用选定的方案清理全部商品的描述(从原描述开始)
        /// </summary>
        private void ClearAll(Func<string, string> clearMethod)
        {
            // Each method starts from OldItemDesc, so methods do not stack: method 1 then method 2
            // gives only method 2's result. After a save, OldItemDesc holds the saved text, so the
            // next method starts from that text.
            foreach (Sp_itemContentDescViewEntity entity in _viewEntityList)
            {
                entity.NewItemDesc = clearMethod(entity.OldItemDesc);
            }
            // Passing the current entry through the presenter again is what gets the two memo
            // boxes showing the new text.
            if (this.CurrentEntity != null)
            {
                this.Presenter.OnItemSelectedChanged(this.CurrentEntity, this.lbItems.SelectedIndex);
            }
        }

        private void btnMethod1_Click(object sender, EventArgs e)
        {
            this.ClearAll(this.Presenter.ClearATagMethods1);
        }

        private void btnMethod2_Click(object sender, EventArgs e)
        {
            this.ClearAll(this.Presenter.ClearATagMethods2);
        }

        private void btnMethod3_Click(object sender, EventArgs e)
        {
            this.ClearAll(this.Presenter.ClearATagMethods3);
        }

        /// <summary>
        /// 当前商品的清理结果还原为原描述
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            Sp_itemContentDescViewEntity entity = this.CurrentEntity;
            if (entity != null)
            {
                // The presenter gets the item ID and the whole list to restore that entity; the
                // select call after it redisplays the result.
                this.Presenter.OnReturnProductDesc(entity.ItemId, _viewEntityList);
                this.Presenter.OnItemSelectedChanged(entity, this.lbItems.SelectedIndex);
            }
        }

        /// <summary>
        /// 保存描述有改动的商品，商品名称前标上(已保存)
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            int count = 0;
            for (int i = 0; i < _viewEntityList.Count; i++)
            {
                Sp_itemContentDescViewEntity entity = _viewEntityList[i];
                // Unchanged entities are skipped and not counted.
                if (entity.NewItemDesc == entity.OldItemDesc)
                {
                    continue;
                }
                this.Presenter.Update(entity.ItemId, entity.NewItemDesc);
                // After Update the saved text becomes the new baseline, so the entity no longer
                // counts as changed and a second save counts it as 0.
                entity.OldItemDesc = entity.NewItemDesc;
                // The prefix check keeps the mark from repeating: "Cup" becomes "(已保存)Cup" on the
                // first save and stays that way after later saves.
                if (!entity.ItemName.StartsWith(SavedSign))
                {
                    entity.ItemName = SavedSign + entity.ItemName;
                }
                count++;
            }
            if (this.CurrentEntity != null)
            {
                this.Presenter.OnItemSelectedChanged(this.CurrentEntity, this.lbItems.SelectedIndex);
            }
            // Redraws the list so the renamed items appear.
            this.lbItems.Refresh();
            XtraMessageBox.Show("已保存" + count + "个商品的描述", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Any entity whose text differs from its baseline counts as unsaved; a null list
            // counts as none.
            bool hasUnsaved = _viewEntityList != null && _viewEntityList.Any(p => p.NewItemDesc != p.OldItemDesc);
            // The dialog closes without asking when nothing is unsaved or CheckItem returns false;
            // otherwise it closes only if the user confirms with OK.
            if (hasUnsaved && this.Presenter.CheckItem(_viewEntityList)
                && XtraMessageBox.Show("还有清理后未保存的描述，确定关闭吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            this.Close();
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
            this.lbItems = new ListBox();
            this.lblOld = new LabelControl();
            this.txtOldDesc = new MemoEdit();
            this.lblNew = new LabelControl();
            this.txtNewDesc = new MemoEdit();
            this.btnMethod1 = new SimpleButton();
            this.btnMethod2 = new SimpleButton();
            this.btnMethod3 = new SimpleButton();
            this.btnReturn = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Location = new Point(8, 8);
            this.lbItems.Size = new Size(200, 484);
            this.lbItems.Format += new ListControlConvertEventHandler(this.lbItems_Format);
            this.lbItems.SelectedIndexChanged += new EventHandler(this.lbItems_SelectedIndexChanged);
            this.lblOld.AutoSize = true;
            this.lblOld.Location = new Point(216, 8);
            this.lblOld.Text = "清理前的描述";
            this.txtOldDesc.Location = new Point(216, 26);
            this.txtOldDesc.ReadOnly = true;
            this.txtOldDesc.Size = new Size(520, 200);
            this.lblNew.AutoSize = true;
            this.lblNew.Location = new Point(216, 234);
            this.lblNew.Text = "清理后的描述(可修改)";
            this.txtNewDesc.Location = new Point(216, 252);
            this.txtNewDesc.Size = new Size(520, 200);
            this.txtNewDesc.TextChanged += new EventHandler(this.txtNewDesc_TextChanged);
            this.btnMethod1.Location = new Point(216, 462);
            this.btnMethod1.Size = new Size(130, 26);
            this.btnMethod1.Text = "方案1:去外链图片";
            this.btnMethod1.Click += new EventHandler(this.btnMethod1_Click);
            this.btnMethod2.Location = new Point(352, 462);
            this.btnMethod2.Size = new Size(130, 26);
            this.btnMethod2.Text = "方案2:去外链图文";
            this.btnMethod2.Click += new EventHandler(this.btnMethod2_Click);
            this.btnMethod3.Location = new Point(488, 462);
            this.btnMethod3.Size = new Size(150, 26);
            this.btnMethod3.Text = "方案3:再去商品链接";
            this.btnMethod3.Click += new EventHandler(this.btnMethod3_Click);
            this.btnReturn.Location = new Point(496, 500);
            this.btnReturn.Size = new Size(76, 26);
            this.btnReturn.Text = "还原";
            this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
            this.btnSave.Location = new Point(578, 500);
            this.btnSave.Size = new Size(76, 26);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Location = new Point(660, 500);
            this.btnClose.Size = new Size(76, 26);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(746, 536);
            this.Controls.AddRange(new Control[] { this.lbItems, this.lblOld, this.txtOldDesc, this.lblNew, this.txtNewDesc, this.btnMethod1, this.btnMethod2, this.btnMethod3, this.btnReturn, this.btnSave, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "BatchRemoveView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量清理描述外链";
            this.ResumeLayout(false);
        }
    }
}
