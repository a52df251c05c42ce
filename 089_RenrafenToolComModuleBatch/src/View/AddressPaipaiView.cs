/*
 * A dialog for bulk-changing the location of selected items that holds no logic of its own. Each
 * button passes the grid's current list and the location text to the presenter, and the presenter
 * answers through ShowView, RrefreshList, SetAddressText, ShowError and the message boxes.
 * AddressPaipaiPresenter must be set before any button is clicked, since the handlers call it
 * directly. The location box is read-only, so its text comes only from SetAddressText.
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
    /// 拍拍：批量修改所在地
    /// </summary>
    internal partial class AddressPaipaiView : XtraForm, IAddressPaipaiView
    {
        public AddressPaipaiView()
        {
            InitializeComponent();
        }

        public IAddressPaipaiPresenter AddressPaipaiPresenter { get; set; }

        #region IAddressPaipaiView 成员

        /// <summary>
        /// Sets the icon and the prompt text, then blocks in ShowDialog until the dialog closes.
        /// </summary>
        public void ShowView(string promptMsg)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblNumsMessage.Text = promptMsg;
            this.ShowDialog();
        }

        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // 先绑定空列表，同一个列表再次绑定时才会刷新
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = list;
            // After binding, rows are coloured by EditState: black for None, blue for Success and
            // red for Fail.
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
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        public void SetAddressText(string name)
        {
            this.txtAddress.Text = name;
        }

        public void ShowError(string errorMsg)
        {
            this.lblError.Text = errorMsg;
        }

        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// Returns OK or Cancel, whichever the user pressed.
        /// </summary>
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

        private void btnChoose_Click(object sender, EventArgs e)
        {
            this.AddressPaipaiPresenter.OnBtnChooseClick();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The bound list goes back to the presenter. It is null if the grid's source is not an
            // IList of BatchItemViewEntity, for example before RrefreshList has bound anything.
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.AddressPaipaiPresenter.OnBtnPreviewClick(list, this.txtAddress.Text);
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            // Clears any earlier error before the presenter acts, so only new messages show.
            this.lblError.Text = string.Empty;
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.AddressPaipaiPresenter.OnBtnResetClick(list);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Clears the previous error first, as reset does, so a failed save shows only its own
            // message.
            this.lblError.Text = string.Empty;
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.AddressPaipaiPresenter.OnBtnSaveClick(list, this.txtAddress.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.AddressPaipaiPresenter.OnBtnCancelClick();
        }

        #endregion
    }
}
