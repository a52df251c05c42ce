/*
 * Shows a modal dialog that lists the chosen products beside a single new-quantity box, and passes
 * each button click to NumsPaipaiPresenter, which must be set before any button is pressed.
 * IntialView keeps the list and draws it. The presenter then calls back into UpdateView,
 * ShowChangeResult, ResetChange or CloseView. GetViewEntity hands over the same list object held
 * in _sourceList, so item edits made through it appear the next time UpdateView rebinds the grid.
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
    /// 拍拍：批量修改商品数量
    /// </summary>
    internal partial class NumsPaipaiView : XtraForm, INumsPaipaiView
    {
        /// <summary>
        /// 选中的商品（预览、保存都针对它们）
        /// </summary>
        private IList<BatchItemViewEntity> _sourceList;

        public NumsPaipaiView()
        {
            InitializeComponent();
        }

        public INumsPaipaiPresenter NumsPaipaiPresenter { get; set; }

        #region INumsPaipaiView 成员

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }

        /// <summary>
        /// A null list is ignored and keeps any earlier list. Otherwise the label counts the items,
        /// so three items give "您当前批量修改3个商品".
        /// </summary>
        public void IntialView(IList<BatchItemViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            _sourceList = items;
            this.lblNumsMessage.Text = "您当前批量修改" + items.Count + "个商品";
            UpdateView(items);
        }

        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            // 先绑定空列表，同一个列表再次绑定时才会刷新
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = items;
            // Rows exist only after DataSource is set, so coloring follows the binding. None gives
            // black, Success blue and Fail red, and any other state leaves the row's color as it
            // was.
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                switch ((EditStateEnum)row.Cells["EditState"].Value)
                {
                    case EditStateEnum.None:
                        row.DefaultCellStyle.ForeColor = Color.Black;
                        break;
                    case EditStateEnum.Success:
                        row.DefaultCellStyle.ForeColor = Color.Blue;
                        break;
                    case EditStateEnum.Fail:
                        row.DefaultCellStyle.ForeColor = Color.Red;
                        break;
                }
            }
            // Hiding runs on every call after the rows are colored, so the EditState values are
            // still read above.
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        public void ShowChangeResult(string errorInfo)
        {
            this.lblError.Text = errorInfo;
        }

        /// <summary>
        /// Clears each item's edit and state in place, then rebinds so every row turns black. The
        /// input box and error text are cleared even when no list was ever set.
        /// </summary>
        public void ResetChange()
        {
            if (_sourceList != null)
            {
                foreach (BatchItemViewEntity item in _sourceList)
                {
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.None;
                }
                UpdateView(_sourceList);
            }
            this.txtNums.Text = string.Empty;
            this.lblError.Text = string.Empty;
        }

        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// Returns true only for OK. Cancel, or closing the box, gives false.
        /// </summary>
        public bool BesureMsgBox(string message)
        {
            DialogResult ret = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            return ret.Equals(DialogResult.OK);
        }

        #endregion

        #region 控件事件

        /// <summary>
        /// Reads the box at click time and trims outer spaces, so " 12 " becomes "12" and a blank
        /// box gives an empty string. No number check is done here.
        /// </summary>
        private NumsPaipaiViewEntity GetViewEntity()
        {
            NumsPaipaiViewEntity viewEntity = new NumsPaipaiViewEntity();
            viewEntity.SourceViewEntityList = _sourceList;
            viewEntity.Nums = this.txtNums.Text.Trim();
            return viewEntity;
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Clears the previous error first, so only the presenter's new message, if any, is
            // shown.
            this.lblError.Text = string.Empty;
            this.NumsPaipaiPresenter.OnPreviewChange(GetViewEntity());
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            this.NumsPaipaiPresenter.OnResetChange();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Clears the previous error first, so a failed save shows only this attempt's message.
            this.lblError.Text = string.Empty;
            this.NumsPaipaiPresenter.OnSaveChange(GetViewEntity());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.NumsPaipaiPresenter.OnCloseView();
        }

        #endregion
    }
}
