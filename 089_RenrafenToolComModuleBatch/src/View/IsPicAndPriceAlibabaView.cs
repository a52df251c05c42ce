/*
 * Dialog for setting, across a batch of selected goods, whether pictures and prices are shown only
 * to members, with the actual work done by a presenter. IntialView stores the items, shows their
 * count and binds them to the grid, and ShowView then opens the form modally. Preview and Save
 * pass that same stored list and both checkbox states to the presenter. Reset clears each item in
 * place and rebinds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 阿里巴巴：批量修改图片、价格私密
    /// </summary>
    internal partial class IsPicAndPriceAlibabaView : XtraForm, IIsPicAndPriceAlibabaView
    {
        /// <summary>
        /// 选中的商品
        /// </summary>
        private IList<BatchItemViewEntity> _sourceList;

        public IsPicAndPriceAlibabaView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Preview and save call this without a null check, so it must be assigned before the form
        /// is shown.
        /// </summary>
        public IIsPicAndPriceAlibabaPresenter IsPicAndPriceAlibabaPresenter { get; set; }

        #region IIsPicAndPriceAlibabaView 成员

        /// <summary>
        /// A null list is ignored and _sourceList stays unset, so reset does nothing and preview or
        /// save pass null on; for three items the label reads 您当前批量修改3个商品.
        /// </summary>
        public void IntialView(IList<BatchItemViewEntity> sourceViewEntityList)
        {
            if (sourceViewEntityList == null)
            {
                return;
            }
            _sourceList = sourceViewEntityList;
            this.lblNumsMessage.Text = "您当前批量修改" + sourceViewEntityList.Count + "个商品";
            UpdateView(sourceViewEntityList);
        }

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // ShowDialog blocks until the form closes, which is why the icon is set first.
            this.ShowDialog();
        }

        public void UpdateView(IList<BatchItemViewEntity> targetViewEntityList)
        {
            if (targetViewEntityList == null)
            {
                return;
            }
            // 先绑定空列表，同一个列表再次绑定时才会刷新
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = targetViewEntityList;
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                // Success rows are drawn blue and all others black; the EditState cell comes from
                // a column generated from the entity property, not a designer column.
                row.DefaultCellStyle.ForeColor = (EditStateEnum)row.Cells["EditState"].Value == EditStateEnum.Success ? Color.Blue : Color.Black;
            }
            // These generated columns exist only once a data source is set, so they are hidden
            // after binding.
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        public void ShowChangeResult(string errorInfo)
        {
            this.lblError.Text = errorInfo;
        }

        public void CloseView()
        {
            this.Close();
        }

        #endregion

        #region 控件事件

        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.lblError.Text = string.Empty;
            // Checkbox states are read at click time; the view itself does not change the items
            // here.
            this.IsPicAndPriceAlibabaPresenter.OnPreviewChange(_sourceList, this.chkPic.Checked, this.chkPrice.Checked);
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            this.lblError.Text = string.Empty;
            if (_sourceList == null)
            {
                return;
            }
            // Items are cleared in place, so the presenter sees the reset values in the same list.
            foreach (BatchItemViewEntity item in _sourceList)
            {
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }
            UpdateView(_sourceList);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.lblError.Text = string.Empty;
            DialogResult ret = XtraMessageBox.Show("您确定要批量修改图片、价格私密吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Only OK reaches the presenter; cancelling leaves the items untouched.
            if (ret.Equals(DialogResult.OK))
            {
                this.IsPicAndPriceAlibabaPresenter.OnSaveChange(_sourceList, this.chkPic.Checked, this.chkPrice.Checked);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
