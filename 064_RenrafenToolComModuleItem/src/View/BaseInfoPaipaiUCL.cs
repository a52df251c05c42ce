/*
 * Backs an item editing panel. InitializeView fills the combo boxes from an init object and wires
 * the selection handlers that show, hide, enable or disable dependent fields. LoadBaseInfo copies
 * a stored Sp_item onto the controls, and GetBaseInfoViewEntity reads the controls back into a new
 * Sp_item, so the two must stay symmetric field by field. The panel talks to its host only through
 * the SelectShopSort and ProvinceChanged events and through public setters such as SetShopSort,
 * BindingCity and SetControls. Edit handlers turn full-width characters into half-width ones as
 * the user types, and SetControlTip colours the labels of fields that failed validation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.View.UCL;


namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 拍拍商品基础信息界面
    /// </summary>
    internal partial class BaseInfoPaipaiUCL : XtraUserControl
    {
        /// <summary>
        /// 选择商品二级店铺分类事件
        /// </summary>
        public event SelectShopSortEventHandle SelectShopSort;

        /// <summary>
        /// 省市更改事件
        /// </summary>
        public event ProvinceChangedEventHandle ProvinceChanged;

        /// <summary>
        /// 图片修改
        /// </summary>
        private int photoModified = 0;

        /// <summary>
        /// Shop id set by SetControls; zero means no shop. The ship-way handler needs a positive
        /// value before it shows the shipping-template controls, and the refresh button needs one
        /// before it reloads templates.
        /// </summary>
        private int _shopId = 0;
        public BaseInfoPaipaiUCL()
        {
            InitializeComponent();
            // The price box, the price-rise box and the three shipping-fee boxes all share one key
            // filter. The quantity box gets a digits-only filter instead.
            txtPrice.KeyPress += new KeyPressEventHandler(this.txtPrice_KeyPress);
            this.txtPriceRise.KeyPress += new KeyPressEventHandler(this.txtPrice_KeyPress);
            this.txtShipEMS.KeyPress += new KeyPressEventHandler(this.txtPrice_KeyPress);
            this.txtShipFast.KeyPress += new KeyPressEventHandler(this.txtPrice_KeyPress);
            this.txtShipSlow.KeyPress += new KeyPressEventHandler(this.txtPrice_KeyPress);

            this.txtNums.KeyPress += new KeyPressEventHandler(this.txtNums_KeyPress);
            // Any change reported by the photo control sets photoModified to 1, and GetSpItem
            // passes that value on.
            this.photoUCL.PhotoModified += new PhotoModifiedEventHandle(this.photoUCL_PhotoModified);
        }

        #region 初始化

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="initializeInfo"></param>
        public void InitializeView(ItemPaipaiInitializeInfo initializeInfo)
        {
            // Binding runs before any SelectedIndexChanged handler is attached, so assigning
            // DataSource here cannot fire the dependent logic against a half-filled panel.
            this.BindingSysEnumItemList(this.cmbHour, initializeInfo.HourList);
            this.BindingSysEnumItemList(this.cmbMin, initializeInfo.MinuteList);
            this.BindingSysEnumItemList(this.cmbNewOrOld, initializeInfo.NewOrOldList);
            this.BindingSysEnumItemList(this.cmbOnSellDay, initializeInfo.OnSellList);
            this.BindingSysEnumItemList(this.cmbSellType, initializeInfo.SellTypeList);
            this.BindingSysEnumItemList(this.cmbShipWay, initializeInfo.ShipWayList);
            this.BindingSysEnumItemList(this.cmbValidDate, initializeInfo.ValidDateList);
            this.BindingSysAddressList(this.cmbProvince, initializeInfo.ProvinceList);
            this.BindingSysShopShipList(initializeInfo.SysShopShipList);
            // No default is chosen for the sell type, so the price-rise controls keep their
            // designer state, disabled, until a sell type is selected.
            this.cmbSellType.SelectedIndexChanged += new EventHandler(cmbSellType_SelectedIndexChanged);
            // The index is cleared before the handler is attached and then set to 0. That forces a
            // real index change, so the handler runs once and sets the enabled state of the date,
            // hour and minute pickers for the first option.
            this.cmbOnSellDay.SelectedIndex = -1;
            this.cmbOnSellDay.SelectedIndexChanged += new EventHandler(cmbOnSellDay_SelectedIndexChanged);
            if (this.cmbOnSellDay.Items.Count > 0)
            {
                this.cmbOnSellDay.SelectedIndex = 0;
            }
            // The same -1 then 0 sequence makes the ship-way handler lay out the fee boxes or the
            // template controls for the first option.
            this.cmbShipWay.SelectedIndex = -1;
            this.cmbShipWay.SelectedIndexChanged += new EventHandler(cmbShipWay_SelectedIndexChanged);
            if (this.cmbShipWay.Items.Count > 0)
            {
                this.cmbShipWay.SelectedIndex = 0;
            }
            // Selecting the first province raises ProvinceChanged with its code, giving the host a
            // chance to supply cities through BindingCity.
            this.cmbProvince.SelectedIndex = -1;
            this.cmbProvince.SelectedIndexChanged += new EventHandler(cmbProvince_SelectedIndexChanged);
            if (this.cmbProvince.Items.Count > 0)
            {
                this.cmbProvince.SelectedIndex = 0;
            }
            // The date picker starts at today in place of the fixed date set in the designer.
            this.dtOnSellDate.Value = DateTime.Now;
        }

        /// <summary>
        /// 设置商品二级分类
        /// </summary>
        /// <param name="sysShopSortList"></param>
        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            // A null list leaves the current names, list and ids untouched. An empty list clears
            // the text to an empty string and stores empty collections.
            if (sysShopSortList == null)
            {
                return;
            }

            IList<int> shopSortIds = new List<int>();
            string shopSortNames = string.Empty;
            foreach (Sys_shopSort sysShopSort in sysShopSortList)
            {
                shopSortIds.Add(sysShopSort.Id);
                // Names are collected with a leading comma and trimmed afterwards. For sorts "A"
                // and "B" the text builds as ",A,B" and is shown as "A,B".
                shopSortNames += "," + sysShopSort.Sortname;
            }

            this.txtShopSort.Text = shopSortNames.Trim(new Char[] { ',' });
            // The full list is kept in the text box's Tag for GetBaseInfoViewEntity. The bare ids
            // are kept in the button's Tag, which GetSpItem serialises and the select-button click
            // passes back out.
            this.txtShopSort.Tag = sysShopSortList;
            this.btnSelectShopSort.Tag = shopSortIds;
        }
        #endregion

        #region 对象转换
        /// <summary>
        /// 获取基础信息视图对象
        /// </summary>
        /// <returns></returns>
        public BaseInfoPaipaiViewEntity GetBaseInfoViewEntity()
        {
            // NewShopSortList comes out null unless SetShopSort has stored a list since the panel
            // was created.
            BaseInfoPaipaiViewEntity baseInfoViewEntity = new BaseInfoPaipaiViewEntity();
            baseInfoViewEntity.Sp_item = GetSpItem();
            baseInfoViewEntity.PictureInfoList = this.photoUCL.GetPictureInfo();
            baseInfoViewEntity.NewShopSortList = this.txtShopSort.Tag as IList<Sys_shopSort>;
            return baseInfoViewEntity;
        }

        private Sp_item GetSpItem()
        {
            Sp_item spItem = new Sp_item();

            spItem.Name = this.txtName.Text;
            spItem.Shopsortnames = this.txtShopSort.Text;
            // The ids are written with a comma on both ends and between each one: ids 3 and 7
            // become ",3,7,". LoadSpItem reverses this by splitting on commas and dropping the
            // empty pieces. An empty or missing id list leaves Shopsortids unset.
            if (this.btnSelectShopSort.Tag is IList<int>)
            {
                IList<int> shopSortIds = this.btnSelectShopSort.Tag as IList<int>;
                if (shopSortIds != null && shopSortIds.Count > 0)
                {
                    StringBuilder strShopSortIds = new StringBuilder();
                    foreach (int shopSortId in shopSortIds)
                    {
                        strShopSortIds.Append("," + shopSortId);
                    }
                    strShopSortIds.Append(",");
                    spItem.Shopsortids = strShopSortIds.ToString();
                }
            }

            // Flags use two encodings. Isrmd, Isreturn, Isvirtual and Isautopub are
            // "true"/"false", while Isticket and Isrepair are "1" when checked and "2" when not,
            // each paired with a display name. LoadSpItem reads each field back with the matching
            // encoding.
            spItem.Isrmd = chkIsRmd.Checked ? "true" : "false";
            if (chkIsTicket.Checked)
            {
                spItem.Isticket = "1";
                spItem.Ticketname = "有";
            }
            else
            {
                spItem.Isticket = "2";
                spItem.Ticketname = "无";
            }
            if (chkIsRepair.Checked)
            {
                spItem.Isrepair = "1";
                spItem.Repairname = "有";
            }
            else
            {
                spItem.Isrepair = "2";
                spItem.Repairname = "无";
            }

            spItem.Neworold = DataConvert.ToString(this.cmbNewOrOld.SelectedValue);
            spItem.Nums = DataConvert.ToInt(this.txtNums.Text);
            spItem.Isreturn = this.chkIsReturn.Checked ? "true" : "false";
            spItem.Code = this.txtStockCode.Text;

            spItem.Selltype = DataConvert.ToString(this.cmbSellType.SelectedValue);
            spItem.Selltypename = this.cmbSellType.Text;
            spItem.Price = DataConvert.ToDecimal(this.txtPrice.Text);
            // The price rise is read even when its box is disabled, so it carries whatever text
            // the box last held.
            spItem.Pricerise = DataConvert.ToDecimal(this.txtPriceRise.Text);

            spItem.Province = DataConvert.ToString(this.cmbProvince.SelectedValue);
            spItem.Provincename = this.cmbProvince.Text;
            spItem.City = DataConvert.ToString(this.cmbCity.SelectedValue);
            spItem.Cityname = this.cmbCity.Text;

            spItem.Isvirtual = this.chkIsVirtual.Checked ? "true" : "false";
            spItem.Isautopub = this.chkAutoPub.Checked ? "true" : "false";

            spItem.Shipway = DataConvert.ToString(this.cmbShipWay.SelectedValue);
            spItem.Shipwayname = this.cmbShipWay.Text;
            // Whether a template is used is decided by the ship way's display text, not its value:
            // "1" when the text is exactly "运费模板", otherwise "2". LoadSpItem tests Shipwayname the
            // same way.
            spItem.Useshiptpl = cmbShipWay.Text.Equals("运费模板") ? "1" : "2";
            spItem.Shiptplid = DataConvert.ToInt(cmbShipTpl.SelectedValue);
            // Shipping fees go through TransToHalfChar before conversion, because their boxes have
            // no edit handler that converts full-width characters the way the price box does.
            spItem.Shipslow = DataConvert.ToDecimal(TransToHalfChar(txtShipSlow.Text));
            spItem.Shipfast = DataConvert.ToDecimal(TransToHalfChar(txtShipFast.Text));
            spItem.Shipems = DataConvert.ToDecimal(TransToHalfChar(txtShipEMS.Text));

            spItem.Onsell = DataConvert.ToString(this.cmbOnSellDay.SelectedValue);
            // A picker left at DateTime.MinValue is saved as the current time.
            if (this.dtOnSellDate.Value == DateTime.MinValue)
            {
                spItem.Onselldate = DateTime.Now;
            }
            else
            {
                spItem.Onselldate = this.dtOnSellDate.Value;
            }
            spItem.Onsellhour = DataConvert.ToString(this.cmbHour.SelectedValue);
            spItem.Onsellmin = DataConvert.ToString(this.cmbMin.SelectedValue);
            spItem.Validdate = DataConvert.ToString(this.cmbValidDate.SelectedValue);

            // photoModified is 0 until the photo control reports a change, or whatever value
            // LoadSpItem restored. Ispaipainewstock is set to 1 on every item built here.
            spItem.Photomodified = this.photoModified;
            spItem.Ispaipainewstock = 1;

            return spItem;
        }
        #endregion

        #region 设置界面数据
        /// <summary>
        /// 设置界面数据
        /// </summary>
        /// <param name="viewEntity"></param>
        public void LoadBaseInfo(BaseInfoPaipaiViewEntity viewEntity)
        {
            // A null entity changes nothing. Otherwise the item fields are loaded first and then
            // the photos are filled.
            if (viewEntity == null)
            {
                return;
            }

            LoadSpItem(viewEntity.Sp_item);
            photoUCL.FillPhotos(viewEntity.PictureInfoList);
        }

        private void LoadSpItem(Sp_item spItem)
        {
            if (spItem == null)
            {
                return;
            }

            txtName.Text = spItem.Name;
            // This matches the byte count that the name edit handler shows, taken in the system
            // default encoding, so the counter is correct right after loading.
            int length = System.Text.Encoding.Default.GetBytes(txtName.Text) == null ? 0 : System.Text.Encoding.Default.GetBytes(txtName.Text).Length;
            this.lblNamelength.Text = length + "/60";
            this.txtShopSort.Text = spItem.Shopsortnames;
            // The id string is split back into ints, for example ",3,7," becomes 3 and 7. When
            // Shopsortids is empty, the button Tag keeps whatever ids it already held.
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                IList<int> shopSortIds = new List<int>();
                foreach (string shopSortId in spItem.Shopsortids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    shopSortIds.Add(DataConvert.ToInt(shopSortId));
                }
                this.btnSelectShopSort.Tag = shopSortIds;
            }
            // The string fields read from here on are trimmed without null checks, so a loaded
            // Sp_item must carry non-null values in each of them.
            chkIsRmd.Checked = spItem.Isrmd.Trim().ToLower().Equals("true");
            chkIsTicket.Checked = spItem.Isticket.Trim().Equals("1");
            chkIsRepair.Checked = spItem.Isrepair.Trim().Equals("1");

            this.cmbNewOrOld.SelectedValue = spItem.Neworold.Trim();
            this.txtNums.Text = spItem.Nums.ToString();
            this.chkIsReturn.Checked = spItem.Isreturn.Trim().ToLower().Equals("true");
            this.txtStockCode.Text = spItem.Code;
            this.cmbSellType.SelectedValue = spItem.Selltype.Trim();
            this.txtPrice.Text = spItem.Price.ToString();
            this.txtPriceRise.Text = spItem.Pricerise.ToString();

            // Setting the province fires its change handler and raises ProvinceChanged before the
            // city is selected. The city value only sticks if cmbCity already holds that code by
            // this line.
            this.cmbProvince.SelectedValue = spItem.Province.Trim();
            this.cmbCity.SelectedValue = spItem.City.Trim();

            this.chkIsVirtual.Checked = spItem.Isvirtual.Trim().ToLower().Equals("true");
            this.chkAutoPub.Checked = spItem.Isautopub.Trim().ToLower().Equals("true");
            // The template option is selected by position, which relies on it being the third
            // entry of the ship-way list. Every other ship way is matched by its stored value.
            if (spItem.Shipwayname.Trim().Equals("运费模板"))
            {
                this.cmbShipWay.SelectedIndex = 2;
            }
            else
            {
                this.cmbShipWay.SelectedValue = spItem.Shipway.Trim();
            }
            cmbShipTpl.SelectedValue = spItem.Shiptplid;
            this.txtShipSlow.Text = spItem.Shipslow.ToString();
            this.txtShipFast.Text = spItem.Shipfast.ToString();
            this.txtShipEMS.Text = spItem.Shipems.ToString();

            this.cmbOnSellDay.SelectedValue = spItem.Onsell.Trim();
            // An unset date, DateTime.MinValue or earlier, shows today in place of the stored
            // value.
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
            this.cmbValidDate.SelectedValue = spItem.Validdate.Trim();

            // The stored photo flag is restored so that a reloaded item keeps reporting earlier
            // photo changes.
            this.photoModified = spItem.Photomodified;
        }

        /// <summary>
        /// 获取价格
        /// </summary>
        /// <returns></returns>
        public string GetPrice()
        {
            // Returns the raw text with no numeric conversion. The edit handler has already
            // normalised its full-width characters.
            return this.txtPrice.Text;
        }
        #endregion

        #region 校验信息处理
        /// <summary>
        /// 设置控件检验提示
        /// </summary>
        /// <param name="dicEnumAndMsg"></param>
        public void SetControlTip(Dictionary<ValidatorPaipaiEnum, string> dicEnumAndMsg)
        {
            // All mapped controls are reset first, so only the keys in this dictionary end up red.
            // The messages themselves are not shown, and keys with no mapped control are skipped.
            SetControlTipClear();
            Control control = null;
            foreach (KeyValuePair<ValidatorPaipaiEnum, string> kvp in dicEnumAndMsg)
            {
                control = GetControl(kvp.Key);
                if (control != null)
                {
                    control.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Maps a validation key to the control that gets coloured, usually the field's label.
        /// Province and City share one label, and the on-sell date and time share the on-sell
        /// label. The three shipping-fee keys return the text boxes themselves, and unmapped keys
        /// return null.
        /// </summary>
        private Control GetControl(ValidatorPaipaiEnum validatorEnum)
        {
            ValidatorPaipaiEnum key = validatorEnum;

            switch (key)
            {
                case ValidatorPaipaiEnum.PrdName:
                    return this.lblPrdName;
                case ValidatorPaipaiEnum.NewOrOld:
                    return this.lblNewOrOld;
                case ValidatorPaipaiEnum.Price:
                    return this.lblPrice;
                case ValidatorPaipaiEnum.Province:
                case ValidatorPaipaiEnum.City:
                    return this.lblProvinceAndCity;
                case ValidatorPaipaiEnum.SellType:
                    return this.lblSellType;
                case ValidatorPaipaiEnum.PriceRise:
                    return this.lblPriceRise;
                case ValidatorPaipaiEnum.Nums:
                    return this.lblPrdNums;
                case ValidatorPaipaiEnum.ValidDate:
                    return this.lblValidDate;
                case ValidatorPaipaiEnum.ShipWay:
                    return this.lblShipWay;
                case ValidatorPaipaiEnum.ShipPrimaryPrice:
                    return this.txtShipSlow;
                case ValidatorPaipaiEnum.ShipExpressPrice:
                    return this.txtShipFast;
                case ValidatorPaipaiEnum.ShipEMSPrice:
                    return this.txtShipEMS;
                case ValidatorPaipaiEnum.ShippingMd:
                    return this.lblShipTpl;
                case ValidatorPaipaiEnum.OnSellDate:
                case ValidatorPaipaiEnum.OnSellTime:
                    return this.lblOnSellDay;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 设置商品控制提示默认
        /// </summary>
        public void SetControlTipClear()
        {
            Control control = null;
            // Walks every enum value instead of a saved list, so any key mapped in GetControl is
            // reset to the default text colour, including the three shipping-fee text boxes.
            foreach (ValidatorPaipaiEnum enumItem in Enum.GetValues(typeof(ValidatorPaipaiEnum)))
            {
                control = GetControl(enumItem);
                if (control != null)
                {
                    control.ForeColor = SystemColors.ControlText;
                }
            }
        }
        #endregion

        #region startup method
        /// <summary>
        /// 设置控件
        /// </summary>
        /// <param name="shopId"></param>
        public void SetControls(int shopId)
        {
            // Call this before the ship way can switch to the template option, because the
            // template controls only appear when _shopId is positive. A shop id of zero or less
            // also disables sort selection.
            _shopId = shopId;
            this.btnSelectShopSort.Enabled = shopId > 0;
        }

        #endregion

        #region   界面事件
        private void btnSelectShopSort_Click(object sender, EventArgs e)
        {
            // Passes the ids stored in the button's Tag. The value is null if no ids were set by
            // SetShopSort or LoadSpItem.
            if (SelectShopSort != null)
            {
                SelectShopSort(this.btnSelectShopSort.Tag as IList<int>);
            }
        }

        private void cmbSellType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The price-rise box and its labels are enabled only for the "拍卖" sell type. Any other
            // choice disables them but keeps their text.
            if (cmbSellType.Text == "拍卖")
            {
                lblPriceRise.Enabled = true;
                txtPriceRise.Enabled = true;
                lblPriceRiseYuan.Enabled = true;
            }
            else
            {
                lblPriceRise.Enabled = false;
                txtPriceRise.Enabled = false;
                lblPriceRiseYuan.Enabled = false;
            }
        }

        private void cmbShipWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            string shipWay = cmbShipWay.Text;

            // Choosing the template option hides all three fee rows. The template combo, the link
            // and the refresh button become visible only when a shop id is set, so with no shop
            // the area is left empty.
            if (shipWay.Equals("运费模板"))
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
                if (_shopId > 0)
                {
                    lblShipTpl.Visible = true;
                    cmbShipTpl.Visible = true;
                    lblHelp.Visible = true;
                    btnRefresh.Visible = true;
                }
            }
            else
            {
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
                cmbShipTpl.Visible = false;
                lblHelp.Visible = false;
                btnRefresh.Visible = false;
                // Any other ship way shows the fee rows and hides the template controls. If its
                // text contains "卖家承担", the fee boxes stay visible but are disabled.
                if (shipWay.IndexOf("卖家承担") >= 0)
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
            // Raises the selected province code as a string, and the host may respond by calling
            // BindingCity.
            if (ProvinceChanged != null)
            {
                ProvinceChanged(DataConvert.ToString(cmbProvince.SelectedValue));
            }
        }

        private void cmbOnSellDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the "定时" option enables the date, hour and minute pickers. For every other
            // option they are disabled, but their values are still read by GetSpItem.
            if (cmbOnSellDay.Text == "定时")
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
        #endregion

        #region UI操作方法

        private void BindingSysShopShipList(IList<Sys_shopShip> sysShopShipList)
        {
            if (sysShopShipList != null)
            {
                // Each non-empty template name is measured in Tahoma 9 on the combo's handle. The
                // widest one, converted to int, becomes the drop-down width. A width of 0 leaves
                // the drop-down width unchanged.
                int width = 0;
                foreach (Sys_shopShip shopShip in sysShopShipList)
                {
                    if (shopShip != null && !string.IsNullOrEmpty(shopShip.Name))
                    {
                        Graphics g = Graphics.FromHwnd(cmbShipTpl.Handle);
                        Font ft = new Font("Tahoma", 9);
                        SizeF sizef = g.MeasureString(shopShip.Name.Trim(), ft);
                        if (DataConvert.ToInt(sizef.Width) > width)
                        {
                            width = DataConvert.ToInt(sizef.Width);
                        }
                    }
                }
                if (width > 0)
                {
                    cmbShipTpl.DropDownWidth = width;
                }
            }

            // Unlike the other binding helpers, this one still assigns a null list, which clears
            // the template combo. The selection is reset to none afterwards.
            cmbShipTpl.DataSource = sysShopShipList;
            cmbShipTpl.DisplayMember = "Name";
            cmbShipTpl.ValueMember = "Id";
            cmbShipTpl.SelectedIndex = -1;
        }

        private void BindingSysAddressList(ComboBox cmbAddress, IList<Sys_sysAddress> addressList)
        {
            if (addressList == null)
            {
                return;
            }
            // Shows the Address text and uses Addrcode as SelectedValue, which is how province and
            // city codes are read and restored. A null list leaves the combo as it was.
            cmbAddress.DataSource = addressList;
            cmbAddress.DisplayMember = "Address";
            cmbAddress.ValueMember = "Addrcode";
            cmbAddress.SelectedIndex = -1;
        }

        private void BindingSysEnumItemList(ComboBox cmbEnum, IList<Sys_sysEnumItem> sysEnumItemList)
        {
            if (sysEnumItemList == null)
            {
                return;
            }
            // Enum combos show Enumitemname and use Value as SelectedValue. Binding leaves nothing
            // selected, so callers pick a default themselves.
            cmbEnum.DataSource = sysEnumItemList;
            cmbEnum.DisplayMember = "Enumitemname";
            cmbEnum.ValueMember = "Value";
            cmbEnum.SelectedIndex = -1;
        }

        /// <summary>
        /// 绑定城市数据
        /// </summary>
        /// <param name="cityList"></param>
        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            this.BindingSysAddressList(this.cmbCity, cityList);
        }

        /// <summary>
        /// Fills the quantity and locks the box. ChangePriceAndNumsEnabled or
        /// SetBaseInfoForNumAndPrise unlocks it again.
        /// </summary>
        public void FillNums(string nums)
        {
            txtNums.Text = nums;
            txtNums.Enabled = false;
        }

        public void FillPrice(string price)
        {
            txtPrice.Text = price;
        }

        /// <summary>
        /// Locks or unlocks price and quantity together, without changing their text.
        /// </summary>
        public void ChangePriceAndNumsEnabled(bool enable)
        {
            txtPrice.Enabled = enable;
            txtNums.Enabled = enable;
        }

        /// <summary>
        /// 初始化商品数量和价格
        /// </summary>
        public void SetBaseInfoForNumAndPrise()
        {
            // Unlocks both boxes, which undoes the lock set by FillNums or
            // ChangePriceAndNumsEnabled(false).
            txtNums.Enabled = true;
            txtPrice.Enabled = true;
        }

        #endregion

        private void txtNums_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keeps a key only if it is a numeric character, backspace (8) or Enter. Char.IsNumber
            // also accepts full-width digits, and the quantity edit handler then turns them into
            // ASCII digits.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '\r' )
            {
                e.Handled = true;
            }
        }

        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The filter acts only when the sender is a TextBox. It lets digits, backspace, Enter
            // and a single '.' through and suppresses every other key.
            if (sender is TextBox)
            {
                TextBox txt = (TextBox)sender;
                if (!Char.IsNumber(e.KeyChar))
                {
                    if (e.KeyChar != 8 && e.KeyChar != '\r' && e.KeyChar != '.')
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyChar == '.')
                    {
                        // A second '.' is rejected. A '.' typed into an empty box is suppressed,
                        // and the box text is replaced with a leading-zero value in its place.
                        if (txt.Text.IndexOf(".") != -1)
                        {
                            e.Handled = true;
                            return;
                        }
                        else if (txt.Text.Trim() == string.Empty)
                        {
                            e.Handled = true;
                            txt.Text = "0.0 ";
                        }
                    }
                }
            }
        }

        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed address in the default browser through UrlUtil.
            string url = "http://my.paipai.com/cgi-bin/shippingfee/sfmgrlist";
            if (!string.IsNullOrEmpty(url))
            {
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // With a shop set, the shop's base data is refreshed first, then its template list is
            // read again and rebound, which also clears the current template selection.
            if (_shopId > 0)
            {
                ToolServer.ShopData.RefreshShopBaseData(_shopId);
                IList<Sys_shopShip> sysShopShipList = ToolServer.ShopData.GetShopShipsByShopId(_shopId);
                BindingSysShopShipList(sysShopShipList);
            }
        }

        private void txtPrice_EditValueChanged(object sender, EventArgs e)
        {
           
            // Writing the converted text back raises this event again. On that second pass the
            // text no longer changes, so the write-back stops after one extra round.
            string sss=ToDBC(this.txtPrice.Text);
            if (sss != this.txtPrice.Text)
            {
                this.txtPrice.Text=sss;
            }
        }
        /// <summary>
        /// Converts character by character and keeps the length. Char 12288 becomes 32, and each
        /// char strictly between 65280 and 65375 is shifted down by 65248. Every other char is left
        /// unchanged.
        /// </summary>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // For example, char 65297 minus 65248 gives 49, the digit '1'. The bounds 65280
                // and 65375 themselves are not converted.
                if (c[i] > 65280 && c[i] < 65375) c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void txtNums_EditValueChanged(object sender, EventArgs e)
        {
            string sss = ToDBC(this.txtNums.Text);
            if (sss != this.txtNums.Text)
            {
                this.txtNums.Text = sss;
            }
        }

        private void txtPriceRise_EditValueChanged(object sender, EventArgs e)
        {
            string sss = ToDBC(this.txtPriceRise.Text);
            if (sss != this.txtPriceRise.Text)
            {
                this.txtPriceRise.Text = sss;
            }
        }

        private void txtStockCode_EditValueChanged(object sender, EventArgs e)
        {
            string sss = ToDBC(this.txtStockCode.Text);
            if (sss != this.txtStockCode.Text)
            {
                this.txtStockCode.Text = sss;
            }
        }

        private void txtName_EditValueChanged(object sender, EventArgs e)
        {
            string sss = ToDBC(this.txtName.Text);
            if (sss != this.txtName.Text)
            {
                this.txtName.Text = sss;
            }
            // The counter shows bytes in the system default encoding, out of 60. Where that
            // encoding uses two bytes per CJK character, "ab中" counts as 4. Nothing here limits
            // the input, and the designer caps the box at 200 characters.
            if (!string.IsNullOrEmpty(sss))
            {
                byte[] strByte = System.Text.Encoding.Default.GetBytes(sss);
                int length = strByte.Length;

                this.lblNamelength.Text = length + "/60";
            }
            else
            {
                this.lblNamelength.Text = "0/60";
            }
        }
        /// <summary>
        /// Replaces only the ten full-width digits and the full-width period, unlike ToDBC, which
        /// converts a whole range. The input must not be null.
        /// </summary>
        string TransToHalfChar(string str)
        {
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

        /// <summary>
        /// If the current price lies outside [minPrice, maxPrice], it is replaced with minPrice.
        /// For example, with bounds 10 and 20, a price of "25" becomes "10", while "15" is left as
        /// it is.
        /// </summary>
        public void FillPrice(decimal minPrice,decimal maxPrice)
        {
            decimal priceTemp=DataConvert.ToDecimal(this.txtPrice.Text);
            if (priceTemp > maxPrice||priceTemp<minPrice)
            {
                this.txtPrice.Text = minPrice.ToString();
            }
        }

    }
}
