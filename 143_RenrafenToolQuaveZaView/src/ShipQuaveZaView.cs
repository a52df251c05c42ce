/*
 * Shows a modal dialog that sets one freight amount on every selected item. ShowView stores the
 * list and blocks in ShowDialog. On OK, the amount is validated, written into each item in place
 * and saved through BatchEditPresenter, which must be set beforehand.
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
    /// 批量修改运费
    /// </summary>
    public class ShipQuaveZaView : XtraForm, IShipQuaveZaView
    {
        /// <summary>
        /// Items being edited. A null argument to ShowView becomes an empty list.
        /// </summary>
        private IList<Sp_item> _spItemList = new List<Sp_item>();
        private TextBox txtShip;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public ShipQuaveZaView()
        {
            InitializeComponent();
        }

        public IBatchEditPresenter BatchEditPresenter { get; set; }

        public void ShowView(IList<Sp_item> spItemList)
        {
            _spItemList = spItemList ?? new List<Sp_item>();
            this.Icon = ToolServer.ToolBoxIcon;
            this.Text = "批量修改运费（已选" + _spItemList.Count + "个商品）";
            this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal ship;
            // Text that is not a number, or a negative number, is rejected. Zero is allowed. The
            // box starts empty, so pressing OK straight away shows the prompt.
            if (!decimal.TryParse(this.txtShip.Text, out ship) || ship < 0)
            {
                XtraMessageBox.Show("运费须为不小于0的数字", "提示消息");
                return;
            }
            foreach (Sp_item spItem in _spItemList)
            {
                // Every item gets the same value, rounded to 2 places with midpoints to even. For
                // example, 12.345 becomes 12.34.
                spItem.Shipfast = decimal.Round(ship, 2);
            }
            BatchEditPresenter.OnSaveChange(_spItemList);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Places a control at a fixed height of 22, sets its text, adds it to the form and returns
        /// it with its own type.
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
            Add(new Label(), "运费（元）", 10, 13, 70);
            this.txtShip = Add(new TextBox(), string.Empty, 85, 10, 80);
            this.btnOk = Add(new SimpleButton(), "确定", 150, 110, 80);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel = Add(new SimpleButton(), "取消", 240, 110, 80);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(340, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "ShipQuaveZaView";
            this.ResumeLayout(false);
        }
    }
}
