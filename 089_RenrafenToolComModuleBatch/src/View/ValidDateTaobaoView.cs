/*
 * A dialog where a user picks one validity period from a drop-down and applies it to a batch of
 * items shown in a read-only grid. The presenter is assigned to ValidDateTaobaoPresenter.
 * IntialView fills the grid and LoadValidDate fills the drop-down. ShowView opens the form
 * modally, which blocks the caller until it closes. Preview and Save both package the bound rows
 * with the selected value and pass them to the presenter. The presenter answers through
 * UpdateView, ShowChangeResult, ResetChange or CloseView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 宝贝有效期修改
    /// </summary>
    internal partial class ValidDateTaobaoView : XtraForm, IValidDateTaobaoView
    {
        public ValidDateTaobaoView()
        {
            InitializeComponent();
        }

        public IValidDateTaobaoPresenter ValidDateTaobaoPresenter { get; set; }

        #region IValidDateTaobaoView 成员

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }

        /// <summary>
        /// Binding an empty list first makes the grid rebind even when the same list instance is
        /// passed again, as UpdateView may do. The message label shows how many items are in the
        /// batch.
        /// </summary>
        public void IntialView(IList<BatchItemViewEntity> items)
        {
            this.lblNumsMessage.Text = "您当前批量修改" + items.Count + "个商品";

            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = items;

            // These columns are generated from the bound entity's properties, so hiding them has
            // to happen after DataSource is set.
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// Each Sys_sysEnumItem shows its Name and supplies its Value as SelectedValue, which the
        /// Preview and Save handlers read.
        /// </summary>
        public void LoadValidDate(IList<Sys_sysEnumItem> sysSysEnumItem)
        {
            this.cbxValidDate.DataSource = sysSysEnumItem;
            this.cbxValidDate.DisplayMember = "Name";
            this.cbxValidDate.ValueMember = "Value";
        }

        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            this.IntialView(items);
        }

        public void ShowChangeResult(string errorInfo)
        {
            this.lblError.Text = errorInfo;
        }

        /// <summary>
        /// Assumes LoadValidDate supplied at least one entry, because index 0 must exist.
        /// </summary>
        public void ResetChange()
        {
            this.cbxValidDate.SelectedIndex = 0;
        }

        public void CloseView()
        {
            this.Close();
        }

        #endregion

        #region 控件事件

        private void btnPreview_Click(object sender, EventArgs e)
        {
            ValidDateTaobaoViewEntity viewEntity = new ValidDateTaobaoViewEntity();
            // The as cast yields null if the grid was bound to an IList that is not a
            // List<BatchItemViewEntity>. In that case the presenter receives a null source list.
            viewEntity.SourceViewEntityList = this.dgvItems.DataSource as List<BatchItemViewEntity>;
            viewEntity.ValidDateValue = DataConvert.ToString(this.cbxValidDate.SelectedValue);

            this.ValidDateTaobaoPresenter.OnPreviewChange(viewEntity);
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            this.ValidDateTaobaoPresenter.OnResetChange();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ValidDateTaobaoViewEntity viewEntity = new ValidDateTaobaoViewEntity();
            viewEntity.SourceViewEntityList = this.dgvItems.DataSource as List<BatchItemViewEntity>;
            viewEntity.ValidDateValue = DataConvert.ToString(this.cbxValidDate.SelectedValue);

            this.ValidDateTaobaoPresenter.OnSaveChange(viewEntity);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.ValidDateTaobaoPresenter.OnCloseView();
        }

        #endregion
    }
}
