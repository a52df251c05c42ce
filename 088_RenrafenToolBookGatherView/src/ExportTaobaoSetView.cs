/*
 * A dialog that edits one platform's export defaults: category, province and city, listing mode,
 * price change, stock, three shipping fees and a code prefix. ShowView takes the system id, the
 * lookup lists and the stored defaults. It fills the combos with Bean pairs of name and code,
 * selects the stored codes, clamps the numbers and then blocks in ShowDialog. Choosing a province
 * asks the presenter for its cities, and the category button asks the presenter to pick one. Save
 * builds a new item from the controls and hands it to UpdateSp_exprotDefaultValueItemBySysId. The
 * presenter property must be set before ShowView, because the category button and Save use it
 * without a check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 一个平台（淘宝、拍拍、京东）的导出默认值：类目、所在地、上架方式、价格浮动、库存、运费、商家编码前缀
    /// </summary>
    public class ExportTaobaoSetView : XtraForm, IExportTaobaoSetView, IViewBase
    {
        /// <summary>
        /// _sysId and _sortId carry state from ShowView to the category button and Save; _sortId
        /// starts from the stored default and changes only when a category is picked.
        /// </summary>
        private int _sysId;
        private Sp_exportDefaultValueItem _defaultValue;
        private int _sortId;
        private LabelControl lblSort;
        private ComboBox cbProvince;
        private ComboBox cbCity;
        private ComboBox cbOnSell;
        private NumericUpDown numPriceRise;
        private NumericUpDown numStock;
        private NumericUpDown numPostFee;
        private NumericUpDown numExpressFee;
        private NumericUpDown numEmsFee;
        private TextEdit txtCustomCode;

        public ExportTaobaoSetView()
        {
            SimpleButton btnSort = new SimpleButton { Location = new Point(12, 12), Size = new Size(90, 24), Text = "选择类目" };
            btnSort.Click += new EventHandler(this.btnSort_Click);
            this.lblSort = new LabelControl { Location = new Point(112, 16), Size = new Size(300, 20) };
            // NewCombo and NewNumber add their own labels and controls to Controls, so only the
            // remaining controls go into AddRange below.
            this.cbProvince = NewCombo(12, 52, "所在地");
            this.cbProvince.SelectedIndexChanged += new EventHandler(this.cbProvince_SelectedIndexChanged);
            // A null label puts the city combo at the given x with no caption, next to the
            // province combo.
            this.cbCity = NewCombo(230, 52, null);
            this.cbOnSell = NewCombo(12, 84, "上架方式");
            this.numPriceRise = NewNumber(12, 116, "价格浮动(%)", -100, 1000, 0);
            this.numStock = NewNumber(230, 116, "库存", 0, 999999, 0);
            this.numPostFee = NewNumber(12, 148, "平邮", 0, 9999, 2);
            this.numExpressFee = NewNumber(230, 148, "快递", 0, 9999, 2);
            this.numEmsFee = NewNumber(12, 180, "EMS", 0, 9999, 2);
            this.Controls.Add(new LabelControl { Location = new Point(230, 183), Text = "编码前缀" });
            this.txtCustomCode = new TextEdit { Location = new Point(300, 180), Size = new Size(110, 21) };
            SimpleButton btnOk = new SimpleButton { Location = new Point(240, 220), Size = new Size(80, 26), Text = "保存" };
            btnOk.Click += new EventHandler(this.btnOk_Click);
            SimpleButton btnCancel = new SimpleButton { Location = new Point(330, 220), Size = new Size(80, 26), Text = "取消" };
            btnCancel.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { btnSort, this.lblSort, this.txtCustomCode, btnOk, btnCancel });
            this.ClientSize = new Size(424, 258);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "导出默认值设置";
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private ComboBox NewCombo(int x, int y, string label)
        {
            // With a label the combo moves 70 px right to leave room for it; for example, x 12
            // puts the label at 12 and the combo at 82.
            int left = x;
            if (label != null)
            {
                // The label sits 3 px lower so its text lines up with the control beside it.
                this.Controls.Add(new LabelControl { Location = new Point(x, y + 3), Text = label });
                left = x + 70;
            }
            // DropDownList allows only the listed items to be chosen, and every item added here is
            // a Bean, so the `as Bean` casts elsewhere see a Bean or null.
            ComboBox combo = new ComboBox { Location = new Point(left, y), Size = new Size(120, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.Controls.Add(combo);
            return combo;
        }

        private NumericUpDown NewNumber(int x, int y, string label, int min, int max, int decimals)
        {
            this.Controls.Add(new LabelControl { Location = new Point(x, y + 3), Text = label });
            // The box sits 80 px right of its label; 2 decimal places suit the fee fields and 0
            // suits the whole-number fields.
            NumericUpDown number = new NumericUpDown { Location = new Point(x + 80, y), Size = new Size(90, 21), Minimum = min, Maximum = max, DecimalPlaces = decimals };
            this.Controls.Add(number);
            return number;
        }

        public IExportTaobaoSetPresenter ExportTaobaoSetPresenter { get; set; }

        public void ShowView(int sysId, ItemInitializeInfo itemInitializeInfo, Sp_exportDefaultValueItem spExportDefault)
        {
            _sysId = sysId;
            // A null argument gives an empty item, so every control shows the entity's default
            // values.
            _defaultValue = spExportDefault ?? new Sp_exportDefaultValueItem();
            _sortId = _defaultValue.Syssortid;
            this.lblSort.Text = _defaultValue.Syssortname;
            this.cbProvince.Items.Clear();
            // A missing list leaves its combo empty; nothing can be selected then, and Save stores
            // empty strings for it.
            if (itemInitializeInfo.ProVinceList != null)
            {
                foreach (Sys_sysAddress address in itemInitializeInfo.ProVinceList)
                {
                    this.cbProvince.Items.Add(new Bean(address.Address, address.Addrcode));
                }
            }
            // Selecting the province fires SelectedIndexChanged, which reloads the cities from the
            // presenter, so the city can be selected only after this line.
            SelectValue(this.cbProvince, _defaultValue.Province);
            SelectValue(this.cbCity, _defaultValue.City);
            this.cbOnSell.Items.Clear();
            if (itemInitializeInfo.OnSellList != null)
            {
                foreach (Sys_sysEnumItem onSell in itemInitializeInfo.OnSellList)
                {
                    this.cbOnSell.Items.Add(new Bean(onSell.Enumitemname, onSell.Value));
                }
            }
            SelectValue(this.cbOnSell, _defaultValue.Onsell);
            // Clamped to the control limits because NumericUpDown throws on values outside them;
            // for example, a stored 1200 shows as 1000.
            this.numPriceRise.Value = Math.Max(this.numPriceRise.Minimum, Math.Min(this.numPriceRise.Maximum, _defaultValue.Pricerise));
            this.numStock.Value = Math.Max(0, Math.Min(this.numStock.Maximum, _defaultValue.Nums));
            // A stored fee above 9999, such as 12000, shows as 9999.
            this.numPostFee.Value = Math.Min(this.numPostFee.Maximum, _defaultValue.Shipslow);
            this.numExpressFee.Value = Math.Min(this.numExpressFee.Maximum, _defaultValue.Shipfast);
            this.numEmsFee.Value = Math.Min(this.numEmsFee.Maximum, _defaultValue.Shipems);
            this.txtCustomCode.Text = _defaultValue.Customcode;
            this.ShowDialog();
        }

        /// <summary>
        /// Selects the first item whose value, read as a string, equals the given code; with no
        /// match the current selection stays as it was. Every item must be a Bean, or the cast
        /// throws.
        /// </summary>
        private static void SelectValue(ComboBox combo, string value)
        {
            foreach (object item in combo.Items)
            {
                if (DataConvert.ToString(((Bean)item).Value) == value)
                {
                    combo.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// The city list is cleared on every change, including a change to no selection, so a city
        /// from another province cannot remain selected.
        /// </summary>
        private void cbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bean province = this.cbProvince.SelectedItem as Bean;
            this.cbCity.Items.Clear();
            // Without a province or a presenter, the city list stays empty.
            if (province == null || ExportTaobaoSetPresenter == null)
            {
                return;
            }
            IList<Sys_sysAddress> cityList = ExportTaobaoSetPresenter.OnProvinceChanged(DataConvert.ToString(province.Value));
            if (cityList != null)
            {
                foreach (Sys_sysAddress city in cityList)
                {
                    this.cbCity.Items.Add(new Bean(city.Address, city.Addrcode));
                }
            }
        }

        private void btnSort_Click(object sender, EventArgs e)
        {
            // The presenter is given the system id and an empty list; a null result means nothing
            // was chosen, and the current category is kept.
            Sys_sysSort sort = ExportTaobaoSetPresenter.OnSelectSortClick(_sysId, new List<int>());
            if (sort != null)
            {
                _sortId = sort.Id;
                this.lblSort.Text = sort.Name;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Sp_exportDefaultValueItem item = new Sp_exportDefaultValueItem();
            item.Sysid = _sysId;
            item.Syssortid = _sortId;
            // The name is taken from the label, which shows either the stored name or the name of
            // the last category picked.
            item.Syssortname = this.lblSort.Text;
            Bean province = this.cbProvince.SelectedItem as Bean;
            Bean city = this.cbCity.SelectedItem as Bean;
            Bean onSell = this.cbOnSell.SelectedItem as Bean;
            // A combo with no selection saves an empty code and name instead of failing.
            item.Province = province == null ? string.Empty : DataConvert.ToString(province.Value);
            item.Provincename = province == null ? string.Empty : province.Name;
            item.City = city == null ? string.Empty : DataConvert.ToString(city.Value);
            item.Cityname = city == null ? string.Empty : city.Name;
            item.Onsell = onSell == null ? string.Empty : DataConvert.ToString(onSell.Value);
            item.Pricerise = this.numPriceRise.Value;
            // The stock box has no decimal places, and its maximum of 999999 fits in an int.
            item.Nums = (int)this.numStock.Value;
            item.Shipslow = this.numPostFee.Value;
            item.Shipfast = this.numExpressFee.Value;
            item.Shipems = this.numEmsFee.Value;
            // The shipping mode is always saved as the fixed string "1".
            item.Shipway = "1";
            item.Customcode = this.txtCustomCode.Text.Trim();
            ExportTaobaoSetPresenter.UpdateSp_exprotDefaultValueItemBySysId(item);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
