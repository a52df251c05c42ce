/*
 * Shows a modal dialog for moving a batch of selected Taobao items to a new category, as a passive
 * view that forwards each button click to the presenter and lets the presenter call back to
 * redraw. It holds two pieces of state: the item list set by IntialView and the category set by
 * ShowNewSysSort. GetViewEntity bundles both for preview and save. ResetChange clears the chosen
 * category and redraws the original list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝：批量修改商品类目
    /// </summary>
    internal partial class SysSortTaobaoView : XtraForm, ISysSortTaobaoView
    {
        /// <summary>
        /// 选中的商品
        /// </summary>
        private IList<BatchItemViewEntity> _sourceList;

        /// <summary>
        /// 选择的新类目
        /// </summary>
        private Sys_sysSort _newSysSort;

        public SysSortTaobaoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before any button is clicked, since every click handler calls it directly.
        /// </summary>
        public ISysSortTaobaoPresenter SysSortTaobaoPresenter { get; set; }

        #region ISysSortTaobaoView 成员

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // Modal, so this call returns only after CloseView or the cancel button closes the
            // form.
            this.ShowDialog();
        }

        public void IntialView(IList<BatchItemViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            _sourceList = items;
            // For example, 3 items give "您当前批量修改3个商品".
            this.lblNumsMessage.Text = "您当前批量修改" + items.Count + "个商品";
            UpdateView(items);
        }

        public void ShowChangeResult(string errorInfo)
        {
            this.lblError.Text = errorInfo;
        }

        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            // Binding an empty list first makes the grid rebind even when the same list instance
            // is passed again, so values changed inside it appear.
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = items;
            // Columns are looked up by name, so a name that is not among the grid's columns yields
            // null and this line throws.
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        public void ResetChange()
        {
            _newSysSort = null;
            this.lblSysSort.Text = string.Empty;
            this.lblError.Text = string.Empty;
            UpdateView(_sourceList);
        }

        /// <summary>
        /// 显示选择的新类目
        /// </summary>
        public void ShowNewSysSort(Sys_sysSort sysSysSort)
        {
            // Stored before the null check, so passing null also clears the category later sent
            // with preview or save.
            _newSysSort = sysSysSort;
            if (sysSysSort == null)
            {
                this.lblSysSort.Text = string.Empty;
            }
            else if (string.IsNullOrEmpty(sysSysSort.Path))
            {
                this.lblSysSort.Text = sysSysSort.Name;
            }
            else
            {
                // For example, Path "A>B" and Name "C" display "A>B>C".
                this.lblSysSort.Text = sysSysSort.Path + ">" + sysSysSort.Name;
            }
        }

        public void CloseView()
        {
            this.Close();
        }

        #endregion

        #region 控件事件

        private SysSortTaobaoViewEntity GetViewEntity()
        {
            SysSortTaobaoViewEntity viewEntity = new SysSortTaobaoViewEntity();
            // The same list reference is passed on, not a copy.
            viewEntity.SourceViewEntityList = _sourceList;
            viewEntity.SysSysSort = _newSysSort;
            return viewEntity;
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            this.SysSortTaobaoPresenter.OnChooseSysSort();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.SysSortTaobaoPresenter.OnPreviewChange(GetViewEntity());
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            this.SysSortTaobaoPresenter.OnResetChange();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only OK reaches the presenter; Cancel leaves everything unchanged.
            DialogResult ret = XtraMessageBox.Show("您确定要批量修改商品类目吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (ret.Equals(DialogResult.OK))
            {
                this.SysSortTaobaoPresenter.OnSaveChange(GetViewEntity());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.SysSortTaobaoPresenter.OnCloseView();
        }

        #endregion
    }
}
