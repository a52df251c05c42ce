/*
 * A user control that edits the listing fields of one item. It fills its drop-downs from an
 * ItemTaobaoInitializeInfo, loads an existing Sp_item and its photo list into the controls, and
 * reads them back into a new Sp_item bundled with pictures and shop categories. Call
 * InitializeView before LoadBaseInfo, because the combo boxes only accept a SelectedValue once
 * their lists are bound. Call SetControls before the ship way is chosen, because the template
 * controls appear only when the stored shop id is above zero. Selected shop category ids live in
 * btnSelectShopSort.Tag and the category objects in txtShopSort.Tag. Validation results are shown
 * by turning the label or box tied to each validator key red.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Item.View
{
    partial class BaseInfoTaobaoUCL : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 选择自定义分类按扭事件
        /// </summary>
        public event SelectShopSortEventHandle SelectShopSort = null;
        /// <summary>
        /// 省份修改事件
        /// </summary>
        public event ProvinceChangedEventHandle ProvinceChanged = null;
        /// <summary>
        /// Photo change flag copied into Sp_item.Photomodified. It starts at 0, takes the loaded
        /// item's value in LoadSpItem, and becomes 1 whenever the photo control raises
        /// PhotoModified.
        /// </summary>
        private int photoModified;
        /// <summary>
        /// Shop id stored by SetControls. Values above zero enable category selection, show the
        /// shipping template controls and let btnRefresh reload templates.
        /// </summary>
        private int _shopId;

        /// <summary>
        /// Builds the designer layout first, then attaches key filters to the five numeric boxes
        /// and the photo-change hook. The designer already wires the click and EditValueChanged
        /// handlers.
        /// </summary>
        public BaseInfoTaobaoUCL()
        {
            InitializeComponent();
            // Key filters only see typed keys; pasted text bypasses them and is handled by the
            // EditValueChanged conversions or by DataConvert when the item is read.
            this.txtPrice.KeyPress += new KeyPressEventHandler(txtPrice_KeyPress);
            this.txtPriceRise.KeyPress += new KeyPressEventHandler(txtPriceRise_KeyPress);
            this.txtShipEMS.KeyPress += new KeyPressEventHandler(txtShipEMS_KeyPress);
            this.txtShipFast.KeyPress += new KeyPressEventHandler(txtShipFast_KeyPress);
            this.txtShipSlow.KeyPress += new KeyPressEventHandler(txtShipSlow_KeyPress);
            this.txtNums.KeyPress += new KeyPressEventHandler(txtNums_KeyPress);
            this.photoUCL.PhotoModified += new PhotoModifiedEventHandle(photoUCL_PhotoModified);
        }

        /// <summary>
        /// Allows digits, backspace (8), Enter (13) and at most one dot in the slow-shipping fee;
        /// every other key is swallowed by setting Handled. The fast, EMS, price-rise and price
        /// boxes use copies of this rule on their own text.
        /// </summary>
        private void txtShipSlow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char.IsNumber accepts any Unicode number character, wide digits included. These are
            // narrowed later, by ToDBC or, for the fee boxes, by TransToHalfChar in GetSpItem.
            if (!(Char.IsNumber(e.KeyChar)))
            {
                if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '.')
                {
                    e.Handled = true;
                    return;
                }
                else if (e.KeyChar == '.')
                {
                    // A second dot is refused once the text already holds one, so "12.5" followed
                    // by "." stays "12.5".
                    if (this.txtShipSlow.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                        return;
                    }

                    // A dot typed into a blank box is swallowed and the text becomes "0.0 "
                    // instead, so the value never starts with a bare dot.
                    if (this.txtShipSlow.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtShipSlow.Text = "0.0 ";
                    }
                }
            }
        }

        /// <summary>
        /// Same filter as txtShipSlow_KeyPress, applied to the fast-shipping fee box.
        /// </summary>
        private void txtShipFast_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)))
            {
                if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '.')
                {
                    e.Handled = true;
                    return;
                }
                else if (e.KeyChar == '.')
                {
                    if (this.txtShipFast.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                        return;
                    }

                    if (this.txtShipFast.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtShipFast.Text = "0.0 ";
                    }
                }
            }
        }

        /// <summary>
        /// Same filter as txtShipSlow_KeyPress, applied to the EMS fee box.
        /// </summary>
        private void txtShipEMS_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)))
            {
                if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '.')
                {
                    e.Handled = true;
                    return;
                }
                else if (e.KeyChar == '.')
                {
                    if (this.txtShipEMS.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                        return;
                    }

                    if (this.txtShipEMS.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtShipEMS.Text = "0.0 ";
                    }
                }
            }
        }

        /// <summary>
        /// Same filter for the price-rise box, which is only enabled while the sell type text is
        /// the auction entry.
        /// </summary>
        private void txtPriceRise_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)))
            {
                if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '.')
                {
                    e.Handled = true;
                    return;
                }
                else if (e.KeyChar == '.')
                {
                    if (this.txtPriceRise.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                        return;
                    }

                    if (this.txtPriceRise.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtPriceRise.Text = "0.0 ";
                    }
                }
            }
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="initializeInfo"></param>
        public void InitializeView(ItemTaobaoInitializeInfo initializeInfo)
        {
            // The stock-deduction choices are fixed in code rather than taken from initializeInfo.
            this.BindSubStock();
            // Each list is bound with nothing selected. A null list leaves its combo box unbound
            // and empty.
            this.BindingSysEnumItemList(this.cmbHour, initializeInfo.HourList);
            this.BindingSysEnumItemList(this.cmbMin, initializeInfo.MinuteList);
            this.BindingSysEnumItemList(this.cmbNewOrOld, initializeInfo.NewOrOldList);
            this.BindingSysEnumItemList(this.cmbOnSellDay, initializeInfo.OnSellList);
            this.BindingSysEnumItemList(this.cmbSellType, initializeInfo.SellTypeList);
            this.BindingSysEnumItemList(this.cmbShipWay, initializeInfo.ShipWayList);
            this.BindingSysAddressList(this.cmbProvince, initializeInfo.ProvinceList);
            this.BindingSysShopShipList(initializeInfo.SysShopShipList);
            // Attached after binding, so the price-rise controls keep their designer state
            // (disabled) until the sell type is changed by the user or by LoadSpItem.
            this.cmbSellType.SelectedIndexChanged += new EventHandler(cmbSellType_SelectedIndexChanged);
            // Clearing the index before attaching the handler, then selecting entry 0, makes the
            // handler run once with the first entry and set the enabled state of the date and time
            // pickers. An empty list leaves the index at -1 and the handler unrun.
            this.cmbOnSellDay.SelectedIndex = -1;
            this.cmbOnSellDay.SelectedIndexChanged += new EventHandler(cmbOnSellDay_SelectedIndexChanged);
            if (this.cmbOnSellDay.Items.Count > 0)
            {
                this.cmbOnSellDay.SelectedIndex = 0;
            }
            // Same pattern for the ship way. Selecting entry 0 runs
            // cmbShipWay_SelectedIndexChanged, which reads _shopId, so SetControls must already
            // have stored a shop id for the template controls to show now.
            this.cmbShipWay.SelectedIndex = -1;
            this.cmbShipWay.SelectedIndexChanged += new EventHandler(cmbShipWay_SelectedIndexChanged);
            if (this.cmbShipWay.Items.Count > 0)
            {
                this.cmbShipWay.SelectedIndex = 0;
            }
            // Selecting the first province runs cmbProvince_SelectedIndexChanged, which raises
            // ProvinceChanged with that province's code.
            this.cmbProvince.SelectedIndex = -1;
            this.cmbProvince.SelectedIndexChanged += new EventHandler(cmbProvince_SelectedIndexChanged);
            if (this.cmbProvince.Items.Count > 0)
            {
                this.cmbProvince.SelectedIndex = 0;
            }
            // Replaces the designer's fixed default date with the current time.
            this.dtOnSellDate.Value = DateTime.Now;
        }

        /// <summary>
        /// Binds the two stock-deduction modes with the string values "1" and "2". GetSpItem
        /// converts the selected value into Substock, and LoadSpItem selects it again by its string
        /// form.
        /// </summary>
        private void BindSubStock()
        {
            List<Bean> lstBeans = new List<Bean>();
            lstBeans.Add(new Bean
                {
                    Name = "拍下减库存",
                    Value = "1"
                });
            lstBeans.Add(new Bean
                {
                    Name = "付款减库存",
                    Value = "2"
                });
            this.cmbCuKunCount.DataSource = lstBeans;
            this.cmbCuKunCount.ValueMember = "Value";
            this.cmbCuKunCount.DisplayMember = "Name";
            this.cmbCuKunCount.SelectedIndex = -1;
        }

        /// <summary>
        /// 设置自定义分类
        /// </summary>
        /// <param name="sysShopSortList"></param>
        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            // A null list leaves the current categories, text and tags untouched.
            if (sysShopSortList == null)
            {
                return;
            }
            IList<int> shopSortIdList = new List<int>();
            string shopSortName = string.Empty;
            // Each name gets a leading comma and the outer commas are trimmed afterwards, so names
            // A and B give ",A,B" and then "A,B".
            foreach (Sys_shopSort sysShopSort in sysShopSortList)
            {
                shopSortIdList.Add(sysShopSort.Id);
                shopSortName += "," + sysShopSort.Sortname;
            }
            this.txtShopSort.Text = shopSortName.Trim(',');
            // The category objects go to txtShopSort.Tag for GetBaseInfoViewEntity. Only their ids
            // go to btnSelectShopSort.Tag, which GetSpItem and the SelectShopSort event read.
            this.txtShopSort.Tag = sysShopSortList;
            this.btnSelectShopSort.Tag = shopSortIdList;
        }

        /// <summary>
        /// 获取基本信息视图实体
        /// </summary>
        /// <returns></returns>
        public BaseInfoTaobaoViewEntity GetBaseInfoViewEntity()
        {
            // NewShopSortList is null unless SetShopSort has stored a list, because LoadSpItem
            // sets only the id tag.
            BaseInfoTaobaoViewEntity viewEntity = new BaseInfoTaobaoViewEntity();
            viewEntity.Sp_item = this.GetSpItem();
            viewEntity.PictureInfoList = this.photoUCL.GetPictureInfo();
            viewEntity.NewShopSortList = this.txtShopSort.Tag as IList<Sys_shopSort>;
            return viewEntity;
        }

        /// <summary>
        /// Builds a fresh Sp_item from the current control state. Text boxes are converted through
        /// DataConvert, and combo boxes contribute both their SelectedValue and their displayed
        /// text.
        /// </summary>
        private Sp_item GetSpItem()
        {
            Sp_item spItem = new Sp_item();
            spItem.Name = this.txtName.Text;
            spItem.Shopsortnames = this.txtShopSort.Text;
            // Ids are written with commas on both sides, so ids 3 and 7 give ",3,7,". An empty or
            // missing id list leaves Shopsortids unset.
            if (this.btnSelectShopSort.Tag is IList<int>)
            {
                IList<int> shopSortIdList = this.btnSelectShopSort.Tag as IList<int>;
                if (shopSortIdList != null && shopSortIdList.Count > 0)
                {
                    StringBuilder shopSortIds = new StringBuilder();
                    foreach (int shopSortId in shopSortIdList)
                    {
                        shopSortIds.Append("," + shopSortId);
                    }
                    shopSortIds.Append(",");
                    spItem.Shopsortids = shopSortIds.ToString();
                }
            }
            // Flags use two encodings: recommend, return and discount are "true"/"false", while
            // ticket and repair are "1"/"0" plus a display name. LoadSpItem reads each one back
            // with the matching comparison.
            spItem.Isrmd = this.chkIsRmd.Checked ? "true" : "false";
            if (this.chkIsTicket.Checked)
            {
                spItem.Isticket = "1";
                spItem.Ticketname = "有";
            }
            else
            {
                spItem.Isticket = "0";
                spItem.Ticketname = "无";
            }
            if (this.chkIsRepair.Checked)
            {
                spItem.Isrepair = "1";
                spItem.Repairname = "有";
            }
            else
            {
                spItem.Isrepair = "0";
                spItem.Repairname = "无";
            }
            spItem.Neworold = DataConvert.ToString(this.cmbNewOrOld.SelectedValue);
            spItem.Nums = DataConvert.ToInt(this.txtNums.Text);
            spItem.Isreturn = this.chkIsReturn.Checked ? "true" : "false";
            spItem.Code = this.txtStockCode.Text;
            spItem.Selltype = DataConvert.ToString(this.cmbSellType.SelectedValue);
            spItem.Selltypename = this.cmbSellType.Text;
            spItem.Price = DataConvert.ToDecimal(this.txtPrice.Text);
            spItem.Pricerise = DataConvert.ToDecimal(this.txtPriceRise.Text);
            spItem.Province = DataConvert.ToString(this.cmbProvince.SelectedValue);
            spItem.Provincename = this.cmbProvince.Text;
            spItem.City = DataConvert.ToString(this.cmbCity.SelectedValue);
            spItem.Cityname = this.cmbCity.Text;
            spItem.Discount = this.chkDiscount.Checked ? "true" : "false";
            spItem.Shipway = DataConvert.ToString(this.cmbShipWay.SelectedValue);
            spItem.Shipwayname = this.cmbShipWay.Text;
            // Template use is decided from the displayed ship way text, not its value, so the list
            // entry's name must match this literal exactly.
            spItem.Useshiptpl = this.cmbShipWay.Text.Equals("运费模板") ? "true" : "false";
            spItem.Shiptplid = DataConvert.ToInt(this.cmbShipTpl.SelectedValue);
            // Fee texts pass through TransToHalfChar so that wide digits or a wide dot still
            // convert to a decimal.
            spItem.Shipslow = DataConvert.ToDecimal(this.TransToHalfChar(this.txtShipSlow.Text));
            spItem.Shipfast = DataConvert.ToDecimal(this.TransToHalfChar(this.txtShipFast.Text));
            spItem.Shipems = DataConvert.ToDecimal(this.TransToHalfChar(this.txtShipEMS.Text));
            spItem.Onsell = DataConvert.ToString(this.cmbOnSellDay.SelectedValue);
            spItem.Onselldate = this.dtOnSellDate.Value;
            spItem.Onsellhour = DataConvert.ToString(this.cmbHour.SelectedValue);
            spItem.Onsellmin = DataConvert.ToString(this.cmbMin.SelectedValue);
            spItem.Photomodified = photoModified;
            spItem.Weight = DataConvert.ToDecimal(this.txtItemWeight.Text.Trim());
            // LoadSpItem selects a stock-deduction mode only when Substock is not 0.
            spItem.Substock = DataConvert.ToInt(this.cmbCuKunCount.SelectedValue);
            string itemsize = this.txtItemSize.Text.Trim();
            spItem.SellPoint = this.txtSellPoint.Text.Trim();
            // Volume text gets the "bulk:" prefix only once, so "0.2" and "bulk:0.2" both become
            // "bulk:0.2". Blank text leaves Size unset.
            if (!string.IsNullOrEmpty(itemsize))
            {
                if (itemsize.StartsWith("bulk:"))
                {
                    spItem.Size = itemsize;
                }
                else
                {
                    spItem.Size = "bulk:" + itemsize;
                }
            }
            spItem.Barcode = this.txtBarCode.Text;
            // The 3C certificate number is carried in the Operatetypes field.
            spItem.Operatetypes = this.txt3CNumber.Text;
            return spItem;
        }
        /// <summary>
        /// 加载商品基本信息,编辑状态读
        /// </summary>
        public void LoadBaseInfo(BaseInfoTaobaoViewEntity viewEntity)
        {
            // A null entity is ignored; otherwise the fields are loaded before the photos.
            if (viewEntity == null)
            {
                return;
            }
            this.LoadSpItem(viewEntity.Sp_item);
            this.photoUCL.FillPhotos(viewEntity.PictureInfoList);
        }
        /// <summary>
        /// Trim is called on many string fields (Isrmd, Isticket, Isrepair, Neworold, Isreturn,
        /// Selltype, Province, City, Discount, Shipwayname, Shipway, Onsell, Onsellhour,
        /// Onsellmin), so these must be non-null. The combo boxes must already be bound, including
        /// the city list through BindingCity, for the SelectedValue assignments to find a match.
        /// </summary>
        private void LoadSpItem(Sp_item spItem)
        {
            if (spItem == null)
            {
                return;
            }
            // Setting the text fires txtName_EditValueChanged, which also updates the length
            // counter; the next lines compute the same count directly.
            this.txtName.Text = spItem.Name;
            // Counts bytes in the system default encoding, not characters, so one character may
            // count as more than one toward the limit of 60.
            int len = System.Text.Encoding.Default.GetBytes(this.txtName.Text) == null ? 0 : System.Text.Encoding.Default.GetBytes(this.txtName.Text).Length;
            this.lblNameleng.Text = len + "/60";
            this.txtShopSort.Text = spItem.Shopsortnames;
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                IList<int> shopSortIdList = new List<int>();
                // Splitting ",3,7," with empty entries removed gives "3" and "7", the reverse of
                // what GetSpItem writes.
                foreach (string shopSortId in spItem.Shopsortids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    shopSortIdList.Add(DataConvert.ToInt(shopSortId));
                }
                this.btnSelectShopSort.Tag = shopSortIdList;
            }
            this.chkIsRmd.Checked = spItem.Isrmd.Trim().ToLower().Equals("true");
            this.chkIsTicket.Checked = spItem.Isticket.Trim().Equals("1");
            this.chkIsRepair.Checked = spItem.Isrepair.Trim().Equals("1");
            this.cmbNewOrOld.SelectedValue = spItem.Neworold.Trim();
            this.txtNums.Text = spItem.Nums.ToString();
            this.chkIsReturn.Checked = spItem.Isreturn.Trim().ToLower().Equals("true");
            this.txtStockCode.Text = spItem.Code;
            this.cmbSellType.SelectedValue = spItem.Selltype.Trim();
            this.txtPrice.Text = spItem.Price.ToString();
            this.txtPriceRise.Text = spItem.Pricerise.ToString();
            // Setting the province fires cmbProvince_SelectedIndexChanged and ProvinceChanged
            // before the city is selected on the next line.
            this.cmbProvince.SelectedValue = spItem.Province.Trim();
            this.cmbCity.SelectedValue = spItem.City.Trim();
            this.chkDiscount.Checked = spItem.Discount.Trim().ToLower().Equals("true");
            // A template ship way is chosen by position, so index 2 must be the template entry in
            // ShipWayList; other ways are matched by value. Either assignment fires
            // cmbShipWay_SelectedIndexChanged, which shows or hides the fee and template controls.
            if (spItem.Shipwayname.Trim().Equals("运费模板"))
            {
                this.cmbShipWay.SelectedIndex = 2;
            }
            else
            {
                this.cmbShipWay.SelectedValue = spItem.Shipway.Trim();
            }
            // The template id is matched against the Id member of the bound Sys_shopShip list.
            this.cmbShipTpl.SelectedValue = spItem.Shiptplid;
            this.txtShipSlow.Text = spItem.Shipslow.ToString();
            this.txtShipFast.Text = spItem.Shipfast.ToString();
            this.txtShipEMS.Text = spItem.Shipems.ToString();
            this.cmbOnSellDay.SelectedValue = spItem.Onsell.Trim();
            // An unset date at or below DateTime.MinValue is replaced with now, since a
            // DateTimePicker rejects values below its MinDate.
            if (spItem.Onselldate <= DateTime.MinValue)
            {
                this.dtOnSellDate.Value = DateTime.Now;
            }
            else
            {
                this.dtOnSellDate.Value = spItem.Onselldate;
            }
            this.cmbHour.SelectedValue = spItem.Onsellhour.Trim();
            this.cmbMin.SelectedValue = spItem.Onsellmin.Trim();
            // Keeps the stored photo flag, so it is written back unchanged unless the photos are
            // edited again.
            this.photoModified = spItem.Photomodified;
            #region 卖点
            this.txtSellPoint.Text = spItem.SellPoint;
            // The sell-point counter counts trimmed characters, unlike the byte count used for the
            // name.
            this.sszglbNum.Text = this.txtSellPoint.Text.Trim().Length + "/150";
            #endregion
            this.txtItemWeight.Text = DataConvert.ToString(spItem.Weight);
            string itemsize = string.Empty;
            // Size is reduced back to one number. Every integer or decimal run in it is read; a
            // single run is used as is ("bulk:0.2" gives "0.2"), and several runs are multiplied
            // ("bulk:10*20*30" gives 6000).
            Regex reg = new Regex(@"\d+(\.\d+)?", RegexOptions.IgnoreCase);
            MatchCollection matchs = reg.Matches(spItem.Size);
            if (matchs != null && matchs.Count > 0)
            {
                if (matchs.Count == 1)
                {
                    itemsize = matchs[0].Value;
                }
                else if (matchs.Count > 1)
                {
                    double sizetemp = 1;
                    foreach (Match match in matchs)
                    {
                        sizetemp = sizetemp * DataConvert.ToDouble(match.Value);
                    }
                    itemsize = DataConvert.ToString(sizetemp);
                }
            }
            this.txtItemSize.Text = itemsize;
            // A Substock of 0 leaves the stock-deduction combo box with no selection.
            if (spItem.Substock != 0)
            {
                this.cmbCuKunCount.SelectedValue = DataConvert.ToString(spItem.Substock);
            }
            this.txtBarCode.Text = spItem.Barcode;
            this.txt3CNumber.Text = spItem.Operatetypes;
        }

        /// <summary>
        /// 获取商品价格
        /// </summary>
        /// <returns></returns>
        public string GetPrice()
        {
            // Returns the raw box text, without number conversion or trimming.
            return this.txtPrice.Text;
        }

        /// <summary>
        /// 设置控件提示
        /// </summary>
        /// <param name="dicEnumAndMsg"></param>
        public void SetControlTip(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg)
        {
            // Resets every mapped control to the default text color first, so only the keys
            // present in this call stay red.
            this.SetControlTipClear();
            foreach (KeyValuePair<ValidatorTaobaoEnum, string> kvp in dicEnumAndMsg)
            {
                // Keys without a mapped control are skipped.
                Control control = this.GetControl(kvp.Key);
                if (control != null)
                {
                    control.ForeColor = Color.Red;
                }
            }
        }
        /// <summary>
        /// Maps a validator key to the control to highlight. Most keys map to labels, but the three
        /// fee keys color their text boxes, the two location keys share one label, and the two
        /// on-sell keys share another.
        /// </summary>
        private Control GetControl(ValidatorTaobaoEnum validatorEnum)
        {
            switch (validatorEnum)
            {
                case ValidatorTaobaoEnum.ItemName: return this.lblPrdName;
                case ValidatorTaobaoEnum.ItemNewOrOld: return this.lblNewOrOld;
                case ValidatorTaobaoEnum.ItemPrice: return this.lblPrice;
                case ValidatorTaobaoEnum.ItemLocationState:
                case ValidatorTaobaoEnum.ItemLocationCity: return this.lblProvinceAndCity;
                case ValidatorTaobaoEnum.ItemSellType: return this.lblSellType;
                case ValidatorTaobaoEnum.ItemPriceRise: return this.lblPriceRise;
                case ValidatorTaobaoEnum.ItemNums: return this.lblPrdNums;
                case ValidatorTaobaoEnum.ItemShipWay: return this.lblShipWay;
                case ValidatorTaobaoEnum.ItemShipSlow: return this.txtShipSlow;
                case ValidatorTaobaoEnum.ItemShipFast: return this.txtShipFast;
                case ValidatorTaobaoEnum.ItemShipEms: return this.txtShipEMS;
                case ValidatorTaobaoEnum.ItemShipTpl: return this.lblShipTpl;
                case ValidatorTaobaoEnum.ItemOnSellDay:
                case ValidatorTaobaoEnum.ItemOnSellDate: return this.lblOnSellDay;
                default: return null;
            }
        }
        /// <summary>
        /// 设置控件提示清除
        /// </summary>
        public void SetControlTipClear()
        {
            // Walks every value of the enum, so every control GetControl can return is reset.
            foreach (ValidatorTaobaoEnum validatorEnum in Enum.GetValues(typeof(ValidatorTaobaoEnum)))
            {
                Control control = this.GetControl(validatorEnum);
                if (control != null)
                {
                    control.ForeColor = SystemColors.ControlText;
                }
            }
        }

        /// <summary>
        /// Stores the shop id and allows category selection only for an id above zero. Call it
        /// before InitializeView or before the ship way changes, since
        /// cmbShipWay_SelectedIndexChanged reads _shopId.
        /// </summary>
        public void SetControls(int shopId)
        {
            this._shopId = shopId;
            this.btnSelectShopSort.Enabled = shopId > 0;
        }

        private void btnSelectShopSort_Click(object sender, EventArgs e)
        {
            // Raises SelectShopSort with the id list from the button tag; the argument is null if
            // no list has been stored yet.
            if (this.SelectShopSort != null)
            {
                this.SelectShopSort(this.btnSelectShopSort.Tag as IList<int>);
            }
        }

        /// <summary>
        /// The price-rise controls are enabled only when the displayed sell type text is the
        /// auction entry; matching is by text, not value.
        /// </summary>
        private void cmbSellType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbSellType.Text == "拍卖")
            {
                this.lblPriceRise.Enabled = true;
                this.txtPriceRise.Enabled = true;
                this.lblPriceRiseYuan.Enabled = true;
            }
            else
            {
                this.lblPriceRise.Enabled = false;
                this.txtPriceRise.Enabled = false;
                this.lblPriceRiseYuan.Enabled = false;
            }
        }

        private void cmbShipWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            string shipWayName = this.cmbShipWay.Text;
            // Chooses between per-carrier fees and a shipping template by the displayed text, the
            // same literal GetSpItem and LoadSpItem compare against.
            if (shipWayName.Equals("运费模板"))
            {
                this.lblShipSlow.Visible = false;
                this.txtShipSlow.Visible = false;
                this.lblShipSlowYuan.Visible = false;
                this.lblShipFast.Visible = false;
                this.txtShipFast.Visible = false;
                this.lblShipFastYuan.Visible = false;
                this.lblShipEMS.Visible = false;
                this.txtShipEMS.Visible = false;
                this.lblShipEMSYuan.Visible = false;
                // Template controls appear only with a known shop. Without one, the weight and
                // volume row moves up from y 74/77 to 46/49 to take the place of the hidden fee
                // row.
                if (this._shopId > 0)
                {
                    this.lblShipTpl.Visible = true;
                    this.cmbShipTpl.Visible = true;
                    this.lblHelp.Visible = true;
                    this.btnRefresh.Visible = true;
                }
                else
                {
                    this.lblTradeWeight.Top = 49;
                    this.txtItemWeight.Top = 46;
                    this.lblTradeCubage.Top = 49;
                    this.txtItemSize.Top = 46;
                }
            }
            else
            {
                // Restores the designer positions of the weight and volume row before showing the
                // fee row again.
                this.lblTradeWeight.Top = 77;
                this.txtItemWeight.Top = 74;
                this.lblTradeCubage.Top = 77;
                this.txtItemSize.Top = 74;
                this.lblShipSlow.Visible = true;
                this.txtShipSlow.Visible = true;
                this.lblShipSlowYuan.Visible = true;
                this.lblShipFast.Visible = true;
                this.txtShipFast.Visible = true;
                this.lblShipFastYuan.Visible = true;
                this.lblShipEMS.Visible = true;
                this.txtShipEMS.Visible = true;
                this.lblShipEMSYuan.Visible = true;
                this.lblShipTpl.Visible = false;
                this.cmbShipTpl.Visible = false;
                this.lblHelp.Visible = false;
                this.btnRefresh.Visible = false;
                // A ship way whose text contains this seller-pays phrase keeps the fee boxes
                // visible but disabled; GetSpItem still reads their values.
                if (shipWayName.IndexOf("卖家承担") >= 0)
                {
                    this.lblShipSlow.Enabled = false;
                    this.txtShipSlow.Enabled = false;
                    this.lblShipSlowYuan.Enabled = false;
                    this.lblShipFast.Enabled = false;
                    this.txtShipFast.Enabled = false;
                    this.lblShipFastYuan.Enabled = false;
                    this.lblShipEMS.Enabled = false;
                    this.txtShipEMS.Enabled = false;
                    this.lblShipEMSYuan.Enabled = false;
                }
                else
                {
                    this.lblShipSlow.Enabled = true;
                    this.txtShipSlow.Enabled = true;
                    this.lblShipSlowYuan.Enabled = true;
                    this.lblShipFast.Enabled = true;
                    this.txtShipFast.Enabled = true;
                    this.lblShipFastYuan.Enabled = true;
                    this.lblShipEMS.Enabled = true;
                    this.txtShipEMS.Enabled = true;
                    this.lblShipEMSYuan.Enabled = true;
                }
            }
        }
        private void cmbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ProvinceChanged != null)
            {
                this.ProvinceChanged(DataConvert.ToString(this.cmbProvince.SelectedValue));
            }
        }
        private void cmbOnSellDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The date, hour and minute pickers are editable only for this entry. Otherwise they
            // keep their values but are disabled, and GetSpItem still reads them.
            if (this.cmbOnSellDay.Text == "设定")
            {
                this.dtOnSellDate.Enabled = true;
                this.cmbHour.Enabled = true;
                this.cmbMin.Enabled = true;
            }
            else
            {
                this.dtOnSellDate.Enabled = false;
                this.cmbHour.Enabled = false;
                this.cmbMin.Enabled = false;
            }
        }
        private void photoUCL_PhotoModified()
        {
            this.photoModified = 1;
        }

        /// <summary>
        /// Binds the shipping templates and widens the drop-down to the widest name measured in
        /// 9-point Tahoma. Names measuring 120 and 180 pixels give a width of 180; a null or
        /// all-blank list keeps the current width.
        /// </summary>
        private void BindingSysShopShipList(IList<Sys_shopShip> sysShopShipList)
        {
            if (sysShopShipList != null)
            {
                int max = 0;
                foreach (Sys_shopShip sysShopShip in sysShopShipList)
                {
                    if (sysShopShip != null && !string.IsNullOrEmpty(sysShopShip.Name))
                    {
                        // Reading Handle makes the combo box create its window, so measuring works
                        // even before the control is shown.
                        Graphics gr = Graphics.FromHwnd(this.cmbShipTpl.Handle);
                        Font f = new Font("Tahoma", 9);
                        SizeF sf = gr.MeasureString(sysShopShip.Name.Trim(), f);
                        if (DataConvert.ToInt(sf.Width) > max)
                        {
                            max = DataConvert.ToInt(sf.Width);
                        }
                    }
                }
                if (max > 0)
                {
                    this.cmbShipTpl.DropDownWidth = max;
                }
            }
            // A null list is still assigned as the data source. The selection is reset, so no
            // template stays chosen after a refresh.
            this.cmbShipTpl.DataSource = sysShopShipList;
            this.cmbShipTpl.DisplayMember = "Name";
            this.cmbShipTpl.ValueMember = "Id";
            this.cmbShipTpl.SelectedIndex = -1;
        }

        /// <summary>
        /// Address lists display Address and yield Addrcode. A null list leaves the previous
        /// binding in place.
        /// </summary>
        private void BindingSysAddressList(ComboBox cmbAddress, IList<Sys_sysAddress> addressList)
        {
            if (addressList == null)
            {
                return;
            }
            cmbAddress.DataSource = addressList;
            cmbAddress.DisplayMember = "Address";
            cmbAddress.ValueMember = "Addrcode";
            cmbAddress.SelectedIndex = -1;
        }
        /// <summary>
        /// Enum-item lists display Enumitemname and yield Value. A null list leaves the combo box
        /// as it was.
        /// </summary>
        private void BindingSysEnumItemList(ComboBox cmbEnum, IList<Sys_sysEnumItem> sysEnumItemList)
        {
            if (sysEnumItemList == null)
            {
                return;
            }
            cmbEnum.DataSource = sysEnumItemList;
            cmbEnum.DisplayMember = "Enumitemname";
            cmbEnum.ValueMember = "Value";
            cmbEnum.SelectedIndex = -1;
        }

        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            this.BindingSysAddressList(this.cmbCity, cityList);
        }

        public void FillNums(string nums)
        {
            // Writes a fixed quantity and locks the box. SetBaseInfoForNumAndPrise or
            // ChangePriceAndNumsEnabled(true) unlock it again.
            this.txtNums.Text = nums;
            this.txtNums.Enabled = false;
        }

        public void SetBaseInfoForNumAndPrise()
        {
            this.txtNums.Enabled = true;
            this.txtPrice.Enabled = true;
        }

        public void FillPrice(decimal minPrice, decimal maxPrice)
        {
            // Keeps the current price if it lies within [minPrice, maxPrice]; otherwise it is
            // replaced with the minimum, so with a range of 10 to 20 the text "25" becomes "10".
            decimal price = DataConvert.ToDecimal(this.txtPrice.Text);
            if (price > maxPrice || price < minPrice)
            {
                this.txtPrice.Text = minPrice.ToString();
            }
        }
        /// <summary>
        /// 改变价格数量状态
        /// </summary>
        /// <param name="enable"></param>
        public void ChangePriceAndNumsEnabled(bool enable)
        {
            // Only the quantity box is switched here; the price box keeps its state.
            this.txtNums.Enabled = enable;
        }
        private void txtNums_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Quantity accepts only digits, backspace and Enter, with no dot.
            if ((!Char.IsNumber(e.KeyChar)) && e.KeyChar != (char)8 && e.KeyChar != (char)13)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The same one-dot filter as the fee boxes, applied to the price.
        /// </summary>
        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)))
            {
                if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '.')
                {
                    e.Handled = true;
                    return;
                }
                else if (e.KeyChar == '.')
                {
                    if (this.txtPrice.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                        return;
                    }

                    if (this.txtPrice.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtPrice.Text = "0.0 ";
                    }
                }
            }
        }

        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed shipping-template management page in the default browser.
            string url = "http://wuliu.taobao.com/user/logis_tools.htm?mytmenu=wlgj";
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Without a shop id nothing happens. Otherwise the shop's base data is reloaded first,
            // so the template list read next is current, and the rebind clears the selection.
            if (this._shopId > 0)
            {
                ShopData.RefreshShopBaseData(this._shopId);
                IList<Sys_shopShip> shipList = ShopData.GetShopShipsByShopId(this._shopId);
                this.BindingSysShopShipList(shipList);
            }
        }

        /// <summary>
        /// Rewrites wide characters in the price. Assigning only when the text differs means the
        /// event raised by that assignment finds nothing to change and stops.
        /// </summary>
        private void txtPrice_EditValueChanged(object sender, EventArgs e)
        {
            string strFullChar = ToDBC(this.txtPrice.Text);
            if (strFullChar != this.txtPrice.Text)
            {
                this.txtPrice.Text = strFullChar;
            }
        }

        /// <summary>
        /// Converts characters by code: 12288 becomes a space (32), and each code from 65281 to
        /// 65374 is shifted down by 65248 onto 33 to 126, so 65297 becomes 49. All other characters
        /// are kept.
        /// </summary>
        string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void txtNums_EditValueChanged(object sender, EventArgs e)
        {
            // Wide digits pasted into the quantity are narrowed here, since the key filter does
            // not see pasted text.
            string strFullChar = ToDBC(this.txtNums.Text);
            if (strFullChar != this.txtNums.Text)
            {
                this.txtNums.Text = strFullChar;
            }
        }

        private void txtPriceRise_EditValueChanged(object sender, EventArgs e)
        {
            string strFullChar = ToDBC(this.txtPriceRise.Text);
            if (strFullChar != this.txtPriceRise.Text)
            {
                this.txtPriceRise.Text = strFullChar;
            }
        }

        private void txtName_EditValueChanged(object sender, EventArgs e)
        {
            string strFullChar = ToDBC(this.txtName.Text);
            if (strFullChar != this.txtName.Text)
            {
                this.txtName.Text = strFullChar;
            }
            // Counts the converted name in default-encoding bytes against 60, the same measure
            // LoadSpItem uses.
            if (!string.IsNullOrEmpty(strFullChar))
            {
                byte[] len = System.Text.Encoding.Default.GetBytes(strFullChar);
                int size = len.Length;
                this.lblNameleng.Text = size + "/60";
            }
            else
            {
                this.lblNameleng.Text = "0/60";
            }
        }

        private void txtStockCode_EditValueChanged(object sender, EventArgs e)
        {
            string strFullChar = ToDBC(this.txtStockCode.Text);
            if (strFullChar != this.txtStockCode.Text)
            {
                this.txtStockCode.Text = strFullChar;
            }
        }

        /// <summary>
        /// 全角字符转换为半角字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string TransToHalfChar(string str)
        {
            // Replaces only the ten wide digits and the wide dot; any other wide character passes
            // through unchanged.
            str = str.Replace('０', '0');
            str = str.Replace('１', '1');
            str = str.Replace('２', '2');
            str = str.Replace('３', '3');
            str = str.Replace('４', '4');
            str = str.Replace('５', '5');
            str = str.Replace('６', '6');
            str = str.Replace('７', '7');
            str = str.Replace('８', '8');
            str = str.Replace('９', '9');
            str = str.Replace('．', '.');
            return str;
        }

        private void txtTradeWeight_EditValueChanged(object sender, EventArgs e)
        {
            // The weight and volume handlers follow the same convert-if-different pattern as
            // txtPrice_EditValueChanged.
            string strFullChar = ToDBC(this.txtItemWeight.Text);
            if (strFullChar != this.txtItemWeight.Text)
            {
                this.txtItemWeight.Text = strFullChar;
            }
        }

        private void txtTradeCubage_EditValueChanged(object sender, EventArgs e)
        {
            string strFullChar = ToDBC(this.txtItemSize.Text);
            if (strFullChar != this.txtItemSize.Text)
            {
                this.txtItemSize.Text = strFullChar;
            }
        }

        private void btnShouHouEdit_Click(object sender, EventArgs e)
        {
            // Opens a fixed after-sales page in the default browser. The designer starts this
            // button and the after-sales combo box disabled.
            string url = "http://upload.taobao.com/auction/publish/listAfterSale.htm";
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private void btnShouHOuUpdate_Click(object sender, EventArgs e)
        {

        }

        private void txtBarCode_EditValueChanged(object sender, EventArgs e)
        {
            string strFullChar = ToDBC(this.txtBarCode.Text);
            if (strFullChar != this.txtBarCode.Text)
            {
                this.txtBarCode.Text = strFullChar;
            }
        }

        private void txtSellPoint_TextChanged(object sender, EventArgs e)
        {
            // Shows the trimmed character count against the 150-character limit set on the box.
            if (!string.IsNullOrEmpty(this.txtSellPoint.Text.Trim()))
            {

                this.sszglbNum.Text = this.txtSellPoint.Text.Trim().Length + "/150";
            }
            else
            {
                this.sszglbNum.Text = "0/150";
            }
        }

        /// <summary>
        /// 改变控件3C证书编号显示隐藏及值
        /// </summary>
        /// <param name="enable"></param>
        public void Change3CNumberEnabled(bool enable)
        {
            // Hiding the 3C field also clears it, so GetSpItem then writes an empty Operatetypes.
            this.lbl3CNumber.Visible = enable;
            this.txt3CNumber.Visible = enable;
            if (!enable)
            {
                this.txt3CNumber.Text = "";
            }
        }
    }
}
