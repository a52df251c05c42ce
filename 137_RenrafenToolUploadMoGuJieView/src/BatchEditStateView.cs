/*
 * A modal dialog that sets one listing state on every item handed to ShowView. ShowView keeps the
 * list, shows its count, preselects the first option and blocks in ShowDialog. On save, only
 * Onsell is written, taking the stored value ("1" or "0") from the chosen Options row; no display
 * name is kept. The presenter then saves and checks integrity before the dialog closes. Cancel
 * leaves the items unchanged. BatchEditPresenter must be set before save is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 批量修改上架状态：选中的商品都改为所选的上架状态，保存后检查商品完整性
    /// </summary>
    public class BatchEditStateView : XtraForm, IBatchEditStateView
    {
        /// <summary>
        /// 可选的值：显示名称与保存的值
        /// </summary>
        private static readonly string[][] Options = new string[][] { new string[] { "在售", "1" }, new string[] { "仓库", "0" } };

        /// <summary>
        /// Items are edited in place. It is never null, because ShowView swaps a null argument for
        /// an empty list.
        /// </summary>
        private IList<Sp_item> _itemViews = new List<Sp_item>();
        private LabelControl lblNumsMessage;
        private ComboBox cmbValue;

        public BatchEditStateView()
        {
            InitializeComponent();
        }

        public IBatchEditPresenter BatchEditPresenter { get; set; }

        /// <summary>
        /// 展示批量修改上架状态窗体
        /// </summary>
        public void ShowView(IList<Sp_item> SpitemList)
        {
            _itemViews = SpitemList ?? new List<Sp_item>();
            this.lblNumsMessage.Text = "您当前批量修改" + _itemViews.Count + "个商品";
            // The combo was filled from Options in the same order, so the selected index maps
            // straight back to an Options row in btnSave_Click.
            this.cmbValue.SelectedIndex = 0;
            ShowDialog();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string[] option = Options[this.cmbValue.SelectedIndex];
            foreach (Sp_item item in _itemViews)
            {
                // Every item gets the same value. With an empty list, nothing changes, but the
                // presenter is still called.
                item.Onsell = option[1];
            }
            BatchEditPresenter.OnSaveChange(_itemViews);
            BatchEditPresenter.CheckIntegrity(_itemViews);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblNumsMessage = new LabelControl();
            this.lblNumsMessage.Location = new Point(15, 15);
            this.lblNumsMessage.Size = new Size(300, 20);
            Label lblValue = new Label();
            lblValue.Text = "上架状态：";
            lblValue.Location = new Point(15, 48);
            lblValue.Size = new Size(80, 20);
            this.cmbValue = new ComboBox();
            this.cmbValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbValue.Location = new Point(100, 45);
            this.cmbValue.Size = new Size(160, 22);
            foreach (string[] option in Options)
            {
                this.cmbValue.Items.Add(option[0]);
            }
            SimpleButton btnSave = new SimpleButton();
            btnSave.Text = "确定";
            btnSave.Location = new Point(100, 85);
            btnSave.Size = new Size(75, 26);
            btnSave.Click += new EventHandler(this.btnSave_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(185, 85);
            btnCancel.Size = new Size(75, 26);
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.lblNumsMessage);
            this.Controls.Add(lblValue);
            this.Controls.Add(this.cmbValue);
            this.Controls.Add(btnSave);
            this.Controls.Add(btnCancel);
            this.ClientSize = new Size(330, 125);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "BatchEditStateView";
            this.Text = "批量修改上架状态";
            this.ResumeLayout(false);
        }
    }
}
