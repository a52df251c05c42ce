/*
 * A fixed dialog that edits the export defaults for one target: a browse-node number, a price
 * change in percent and a stock count. ShowView fills the controls from the given defaults,
 * clamping them to the control ranges, and then blocks in ShowDialog. Save builds a new item from
 * the controls under system id 5 and passes it to the presenter's
 * UpdateSp_exprotDefaultValueItemBySysId, then closes. The presenter is fetched lazily the first
 * time Save runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 亚马逊的导出默认值：推荐浏览节点（类目编号）、价格浮动、库存
    /// </summary>
    public class ExportAmazonSetView : XtraForm, IExportAmazonSetView, IViewBase
    {
        /// <summary>
        /// Set by ShowView only to fill the controls; Save builds a fresh item instead of changing
        /// this one.
        /// </summary>
        private Sp_exportDefaultValueItem _defaultValue;
        private TextEdit txtNode;
        private NumericUpDown numPriceRise;
        private NumericUpDown numStock;
        /// <summary>
        /// Cached presenter, filled on first use by the property below.
        /// </summary>
        private IExportTaobaoSetPresenter _exportTaobaoSetPresenter;

        public ExportAmazonSetView()
        {
            this.Controls.Add(new LabelControl { Location = new Point(12, 15), Text = "浏览节点" });
            this.txtNode = new TextEdit { Location = new Point(100, 12), Size = new Size(150, 21) };
            this.Controls.Add(new LabelControl { Location = new Point(12, 47), Text = "价格浮动(%)" });
            // The -100..1000 range is repeated in the clamp in ShowView, so change both together.
            this.numPriceRise = new NumericUpDown { Location = new Point(100, 44), Size = new Size(90, 21), Minimum = -100, Maximum = 1000 };
            this.Controls.Add(new LabelControl { Location = new Point(12, 79), Text = "库存" });
            this.numStock = new NumericUpDown { Location = new Point(100, 76), Size = new Size(90, 21), Maximum = 999999 };
            SimpleButton btnOk = new SimpleButton { Location = new Point(90, 112), Size = new Size(80, 26), Text = "保存" };
            btnOk.Click += new EventHandler(this.btnOk_Click);
            SimpleButton btnCancel = new SimpleButton { Location = new Point(180, 112), Size = new Size(80, 26), Text = "取消" };
            btnCancel.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { this.txtNode, this.numPriceRise, this.numStock, btnOk, btnCancel });
            this.ClientSize = new Size(272, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "亚马逊导出设置";
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Gets the presenter from ObjectGetter once and reuses it for the life of the form.
        /// </summary>
        private IExportTaobaoSetPresenter ExportTaobaoSetPresenter
        {
            get
            {
                if (_exportTaobaoSetPresenter == null)
                {
                    _exportTaobaoSetPresenter = ObjectGetter.GetPresenter<IExportTaobaoSetPresenter>();
                }
                return _exportTaobaoSetPresenter;
            }
        }

        public void ShowView(Sp_exportDefaultValueItem spExportDefault)
        {
            // A null argument gives an empty item, so the controls show the entity's default
            // values.
            _defaultValue = spExportDefault ?? new Sp_exportDefaultValueItem();
            // A node of 0 or less shows as an empty box rather than 0.
            this.txtNode.Text = _defaultValue.Syssortid > 0 ? _defaultValue.Syssortid.ToString() : string.Empty;
            // Clamping keeps NumericUpDown from throwing on an out-of-range value; for example, a
            // stored 1500 shows as 1000 and a stored -120 shows as -100.
            this.numPriceRise.Value = Math.Max(-100, Math.Min(1000, _defaultValue.Pricerise));
            this.numStock.Value = Math.Max(0, Math.Min(999999, _defaultValue.Nums));
            this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int node;
            // TryParse leaves node at 0 for empty or non-numeric text, so such text is still
            // saved, with id 0.
            int.TryParse(this.txtNode.Text.Trim(), out node);
            Sp_exportDefaultValueItem item = new Sp_exportDefaultValueItem();
            item.Sysid = 5;
            item.Syssortid = node;
            // The raw text is saved as the name even when it did not parse as a number.
            item.Syssortname = this.txtNode.Text.Trim();
            item.Pricerise = this.numPriceRise.Value;
            item.Nums = (int)this.numStock.Value;
            ExportTaobaoSetPresenter.UpdateSp_exprotDefaultValueItemBySysId(item);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
