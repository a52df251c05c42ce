/*
 * Modal dialog that sets one purchase limit on every item passed to ShowView and hands the changed
 * list to BatchEditPresenter. The items are changed in place, so the caller's objects carry the
 * new value too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QuaveZa.View
{
    /// <summary>
    /// 批量修改每人限购数量（0为不限购）
    /// </summary>
    public class LimitQuaveZaView : XtraForm, ILimitQuaveZaView
    {
        private IList<Sp_item> _spItemList = new List<Sp_item>();
        private TextBox txtLimit;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public LimitQuaveZaView()
        {
            InitializeComponent();
        }

        public IBatchEditPresenter BatchEditPresenter { get; set; }

        public void ShowView(IList<Sp_item> spItemList)
        {
            // A null list becomes empty. The title then reads 0 items, and OK passes an empty list
            // to the presenter.
            _spItemList = spItemList ?? new List<Sp_item>();
            this.Icon = ToolServer.ToolBoxIcon;
            this.Text = "批量修改限购（已选" + _spItemList.Count + "个商品）";
            this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int limit;
            // Rejects text that is not an integer or is negative, and the dialog stays open for
            // correction. The box starts at 0, which means no limit.
            if (!int.TryParse(this.txtLimit.Text, out limit) || limit < 0)
            {
                XtraMessageBox.Show("限购数量须为不小于0的整数（0为不限购）", "提示消息");
                return;
            }
            foreach (Sp_item spItem in _spItemList)
            {
                spItem.Substock = limit;
            }
            BatchEditPresenter.OnSaveChange(_spItemList);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every control gets the same height of 22 and is added directly to the form.
        /// </summary>
        private T Add<T>(T control, string text, int x, int y, int width) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, 22);
            control.Text = text;
            this.Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Add(new Label(), "每人限购", 10, 13, 70);
            this.txtLimit = Add(new TextBox(), "0", 85, 10, 80);
            this.btnOk = Add(new SimpleButton(), "确定", 150, 110, 80);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel = Add(new SimpleButton(), "取消", 240, 110, 80);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(340, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "LimitQuaveZaView";
            this.ResumeLayout(false);
        }
    }
}
