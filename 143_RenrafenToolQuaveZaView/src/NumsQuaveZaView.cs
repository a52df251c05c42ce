/*
 * Modal dialog that sets one stock value on every item passed to ShowView. Items with specs get
 * the value on each spec instead, and their own stock becomes the total. Specs are saved per item
 * inside the loop, then all items are saved and rechecked through BatchEditPresenter.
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
    /// 批量修改库存：有规格的商品每个规格设为这个数，商品库存为规格之和
    /// </summary>
    public class NumsQuaveZaView : XtraForm, INumsQuaveZaView
    {
        private IList<Sp_item> _spItemList = new List<Sp_item>();
        private TextBox txtNums;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public NumsQuaveZaView()
        {
            InitializeComponent();
        }

        public IBatchEditPresenter BatchEditPresenter { get; set; }

        public void ShowView(IList<Sp_item> spItemList)
        {
            _spItemList = spItemList ?? new List<Sp_item>();
            this.Icon = ToolServer.ToolBoxIcon;
            this.Text = "批量修改库存（已选" + _spItemList.Count + "个商品）";
            this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int nums;
            // Rejects non-integer or negative input and keeps the dialog open.
            if (!int.TryParse(this.txtNums.Text, out nums) || nums < 0)
            {
                XtraMessageBox.Show("库存须为不小于0的整数", "提示消息");
                return;
            }
            foreach (Sp_item spItem in _spItemList)
            {
                // This is the final stock for items without specs.
                spItem.Nums = nums;
                // Specs are fetched from the presenter once per item.
                IList<Sp_sellProperty> sellProList = BatchEditPresenter.GetSpsellPropertyList(spItem.Id);
                if (sellProList != null && sellProList.Count > 0)
                {
                    foreach (Sp_sellProperty sellPro in sellProList)
                    {
                        sellPro.Nums = nums;
                    }
                    // Example: entering 10 for an item with 3 specs sets each spec to 10 and the
                    // item to 30.
                    spItem.Nums = nums * sellProList.Count;
                    BatchEditPresenter.OnSaveChangeSellPro(sellProList);
                }
            }
            // Items are saved only after every spec save has been issued, and the integrity check
            // runs last.
            BatchEditPresenter.OnSaveChange(_spItemList);
            BatchEditPresenter.NewCheckIntegrity(_spItemList);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every control gets the same height of 22.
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
            Add(new Label(), "库存", 10, 13, 40);
            this.txtNums = Add(new TextBox(), string.Empty, 55, 10, 80);
            this.btnOk = Add(new SimpleButton(), "确定", 150, 110, 80);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel = Add(new SimpleButton(), "取消", 240, 110, 80);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(340, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "NumsQuaveZaView";
            this.ResumeLayout(false);
        }
    }
}
