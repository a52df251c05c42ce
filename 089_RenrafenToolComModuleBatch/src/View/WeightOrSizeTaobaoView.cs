/*
 * Runs a modal dialog for batch-editing item weight or size. The presenter held in
 * WeightOrSizeTaobaoPresenter drives the form: InitView shows it, and RrefreshList, ShowError,
 * SetTextValue and the message-box methods update it. Each button handler reads the grid's bound
 * list and the two numeric inputs and hands them back to the presenter. The grid's DataSource is
 * the state the two sides share, and the handlers recover it with an "as" cast, so it must stay an
 * IList<BatchItemViewEntity>.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝：批量修改重量或体积
    /// </summary>
    internal partial class WeightOrSizeTaobaoView : XtraForm, IWeightOrSizeTaobaoView
    {
        public WeightOrSizeTaobaoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before InitView is called, because ShowDialog blocks and every click
        /// handler calls this presenter without a null check.
        /// </summary>
        public IWeightOrSizeTaobaoPresenter WeightOrSizeTaobaoPresenter { get; set; }

        #region IWeightOrSizeTaobaoView 成员

        public void CloseView()
        {
            this.Close();
        }

        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // 先绑定空列表，同一个列表再次绑定时才会刷新
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = list;
            // Column names must match BatchItemViewEntity property names; a missing name makes the
            // indexer return null and this line throw.
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        public void SetTextValue()
        {
            this.numWeight.Value = 0;
            this.numSize.Value = 0;
            this.lblError.Text = string.Empty;
        }

        public void ShowError(string errorMsg)
        {
            this.lblError.Text = errorMsg;
        }

        public void InitView(string promptMsg)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblNumsMessage.Text = promptMsg;
            // ShowDialog blocks, so InitView returns only after CloseView runs or the user closes
            // the dialog.
            this.ShowDialog();
        }

        public DialogResult ShowBesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public void ShowMsgBox(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        #endregion

        #region 控件事件

        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.lblError.Text = string.Empty;
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Weight is passed as the decimal itself, while size is passed as its current-culture
            // string, e.g. 2.5 becomes "2.5".
            this.WeightOrSizeTaobaoPresenter.OnBtnPreviewClick(list, this.numWeight.Value, this.numSize.Value.ToString());
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.WeightOrSizeTaobaoPresenter.OnBtnResetClick(list);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.WeightOrSizeTaobaoPresenter.OnBtnSaveClick(list, this.numWeight.Value, this.numSize.Value.ToString());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.WeightOrSizeTaobaoPresenter.OnBtnCancelClick();
        }

        #endregion
    }
}
