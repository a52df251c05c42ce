/*
 * Shows a modal dialog that changes the price of every selected item, and of each item's sell
 * properties, to old price × multiplier + addition, rounded to two decimals. ShowView stores the
 * list and blocks in ShowDialog until the form closes. On OK, both boxes are parsed and the items
 * are changed in place. Each item's sell properties are saved through the presenter as soon as
 * they are recalculated. Then the whole item list is saved and passed to the integrity check.
 * BatchEditPresenter must be set before OK is pressed.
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
    /// 批量修改价格：原价乘倍数再加价（商品和规格的价格）
    /// </summary>
    public class PriceQuaveZaView : XtraForm, IPriceQuaveZaView
    {
        /// <summary>
        /// Items being edited. ShowView replaces this list, and a null argument becomes an empty
        /// list, so the title count and the loop never see null.
        /// </summary>
        private IList<Sp_item> _spItemList = new List<Sp_item>();
        private TextBox txtRide;
        private TextBox txtAdd;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public PriceQuaveZaView()
        {
            InitializeComponent();
        }

        public IBatchEditPresenter BatchEditPresenter { get; set; }

        public void ShowView(IList<Sp_item> spItemList)
        {
            _spItemList = spItemList ?? new List<Sp_item>();
            this.Icon = ToolServer.ToolBoxIcon;
            this.Text = "批量修改价格（已选" + _spItemList.Count + "个商品）";
            this.ShowDialog();
        }

        /// <summary>
        /// 价格 = 原价 × 倍数 + 加价，保留两位小数；规格价格同样计算
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal ride;
            // Starting at 0 lets an empty addition box mean "add nothing". The multiplier has no
            // such default, so an empty multiplier box is rejected.
            decimal add = 0;
            // The addition is parsed only when its box is non-empty. For example, multiplier "1.5"
            // with a blank addition gives ride 1.5 and add 0.
            if (!decimal.TryParse(this.txtRide.Text, out ride) || (!string.IsNullOrEmpty(this.txtAdd.Text) && !decimal.TryParse(this.txtAdd.Text, out add)))
            {
                XtraMessageBox.Show("倍数和加价须为数字", "提示消息");
                return;
            }
            foreach (Sp_item spItem in _spItemList)
            {
                // decimal.Round to 2 places rounds midpoints to even. For example, 19.99 × 1.5 + 2
                // = 31.985, which becomes 31.98.
                spItem.Price = decimal.Round(spItem.Price * ride + add, 2);
                // Sell properties are fetched one item at a time, so each item costs one presenter
                // lookup.
                IList<Sp_sellProperty> sellProList = BatchEditPresenter.GetSpsellPropertyList(spItem.Id);
                if (sellProList != null && sellProList.Count > 0)
                {
                    foreach (Sp_sellProperty sellPro in sellProList)
                    {
                        sellPro.Price = decimal.Round(sellPro.Price * ride + add, 2);
                    }
                    // Saved only for items that have sell properties, and before the items
                    // themselves are saved.
                    BatchEditPresenter.OnSaveChangeSellPro(sellProList);
                }
            }
            // Items are saved once, after every price is set, and the integrity check then runs on
            // the same list.
            BatchEditPresenter.OnSaveChange(_spItemList);
            BatchEditPresenter.NewCheckIntegrity(_spItemList);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Places a control at a fixed height of 22, sets its text and adds it to the form. It
        /// returns the control with its own type so the caller can keep a typed field.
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
            Add(new Label(), "价格 = 原价 ×", 10, 13, 90);
            this.txtRide = Add(new TextBox(), "1", 105, 10, 60);
            Add(new Label(), "+", 175, 13, 15);
            this.txtAdd = Add(new TextBox(), "0", 195, 10, 60);
            this.btnOk = Add(new SimpleButton(), "确定", 150, 110, 80);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel = Add(new SimpleButton(), "取消", 240, 110, 80);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(340, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "PriceQuaveZaView";
            this.ResumeLayout(false);
        }
    }
}
