/*
 * Shows a product's SKUs in an editable grid and returns them for saving. LoadData gets the
 * property list and the SKU list from the presenter, turning null into an empty list, and adds one
 * grid row per SKU in list order. GetSellProSaveData copies the edited price, stock and code back
 * onto those same list objects by row index, so rows must keep that order. Presrenter must be set
 * before LoadData.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 销售属性（规格）：列出商品的规格，可改价格、库存和商家编码；销售属性值原样保存
    /// </summary>
    public class SellPropertyView : UserControl, ISellPropertyView
    {
        private IList<Sp_property> _sellPropertyList = new List<Sp_property>();
        private IList<Sp_sellProperty> _sellProList = new List<Sp_sellProperty>();
        private DataGridView grdSku;

        public SellPropertyView()
        {
            InitializeComponent();
        }

        public ISellPropertyPresrenter Presrenter { get; set; }

        public void LoadData(int itemId, int shopId, Sys_sysSort sysSort)
        {
            _sellPropertyList = Presrenter.GetSellPropertys(itemId) ?? new List<Sp_property>();
            _sellProList = Presrenter.GetSellProptyList(itemId) ?? new List<Sp_sellProperty>();
            this.grdSku.Rows.Clear();
            foreach (Sp_sellProperty sellPro in _sellProList)
            {
                this.grdSku.Rows.Add(sellPro.Name, sellPro.Price, sellPro.Nums, sellPro.Code);
            }
        }

        public SellProItem GetSellProSaveData()
        {
            // Stops at the shorter of the list and the grid, so surplus items keep their old
            // values; before LoadData both are empty and empty lists are returned.
            for (int i = 0; i < _sellProList.Count && i < this.grdSku.Rows.Count; i++)
            {
                DataGridViewRow row = this.grdSku.Rows[i];
                _sellProList[i].Price = DataConvert.ToDecimal(row.Cells["skuPrice"].Value);
                _sellProList[i].Nums = DataConvert.ToInt(row.Cells["skuNums"].Value);
                _sellProList[i].Code = DataConvert.ToString(row.Cells["skuCode"].Value);
            }
            SellProItem sellProItem = new SellProItem();
            sellProItem.SpPropertyList = _sellPropertyList;
            sellProItem.SpSellProList = _sellProList;
            return sellProItem;
        }

        private void InitializeComponent()
        {
            this.grdSku = new DataGridView();
            this.grdSku.Dock = DockStyle.Fill;
            this.grdSku.AllowUserToAddRows = false;
            this.grdSku.AllowUserToDeleteRows = false;
            this.grdSku.RowHeadersVisible = false;
            this.grdSku.Columns.Add(new DataGridViewTextBoxColumn() { Name = "skuName", HeaderText = "规格", Width = 200, ReadOnly = true });
            this.grdSku.Columns.Add(new DataGridViewTextBoxColumn() { Name = "skuPrice", HeaderText = "价格", Width = 80 });
            this.grdSku.Columns.Add(new DataGridViewTextBoxColumn() { Name = "skuNums", HeaderText = "库存", Width = 80 });
            this.grdSku.Columns.Add(new DataGridViewTextBoxColumn() { Name = "skuCode", HeaderText = "商家编码", Width = 120 });
            this.Controls.Add(this.grdSku);
            this.Name = "SellPropertyView";
            this.Size = new System.Drawing.Size(600, 300);
        }
    }
}
