// Per-tool copy of 143 DataSetView (QuaveZa), with the Mogujie shop system (20) and settings (MGJDataHandSet).
using Renrafen.Tool.ComModule.CommOperate.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 输入规则：目标蘑菇街店铺、价格规则（倍数、加价）、商家编码、上架状态、减库存方式、重复铺货检测方式（设置项 MGJDataHandSet）
    /// </summary>
    public class DataSetView : XtraUserControl, IDataSetView
    {
        /// <summary>
        /// 蘑菇街的系统编号
        /// </summary>
        private const int MogujieSysId = 20;

        /// <summary>
        /// The combo is bound to BeanWithImg items, and its SelectedValue is the shop id saved
        /// under GetShopId.
        /// </summary>
        private ComboBox cmbShop;
        private LinkLabel lnkAddShop;
        private CheckBox chkIsPrice;
        private TextBox txtRide;
        private TextBox txtAdd;
        private CheckBox chkIsFillCode;
        private CheckBox chkIsShelf;
        private CheckBox chkCutInvWay;
        private RadioButton rdCheckItemName;
        private RadioButton rdCheckItemCode;
        private RadioButton rdCancelCheck;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;

        public DataSetView()
        {
            InitializeComponent();
        }

        public IDataSetPresenter DataSetPresenter { get; set; }

        public void ShowView()
        {
            // Shops are bound before the saved settings are loaded, and both happen before the
            // view is displayed.
            BindShop();
            InitView();
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 蘑菇街店铺列表，选中上次使用的店铺
        /// </summary>
        private void BindShop()
        {
            // Only shops of the system numbered by MogujieSysId are listed, and a null result
            // becomes an empty list. The combo is bound to a new list built from that result.
            IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { MogujieSysId }) ?? new List<BeanWithImg>();
            this.cmbShop.DataSource = new List<BeanWithImg>(shops);
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.ValueMember = "Value";
            // This restores the shop saved by btnNext_Click. An empty saved id leaves the combo's
            // default selection.
            string lastShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "GetShopId", "");
            if (!string.IsNullOrEmpty(lastShopId))
            {
                this.cmbShop.SelectedValue = lastShopId;
            }
        }

        private void InitView()
        {
            // IsPrice and IsFillCode are stored as bool.ToString() text and read back through
            // DataConvert. IsShelf and CutInvWay are stored as "1"/"0" and compared with "1". Each
            // key is read in the same form btnNext_Click writes it.
            this.chkIsPrice.Checked = GetBool("IsPrice");
            this.txtRide.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Ride", "");
            this.txtAdd.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "Add", "");
            this.chkIsFillCode.Checked = GetBool("IsFillCode");
            this.chkIsShelf.Checked = ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsShelf", "0") == "1";
            this.chkCutInvWay.Checked = ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "CutInvWay", "0") == "1";
            // The key holds one of three names. Anything other than the cancel or code name,
            // including the default, ends up selecting the by-name check, so exactly one radio is
            // checked.
            string checkType = ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsCheckItemName", "CheckItemName");
            this.rdCancelCheck.Checked = checkType.Contains("CancelCheck");
            this.rdCheckItemCode.Checked = checkType.Contains("CheckItemCode");
            this.rdCheckItemName.Checked = !this.rdCancelCheck.Checked && !this.rdCheckItemCode.Checked;
            // This runs last so the two price boxes are enabled or disabled to match the restored
            // IsPrice value.
            SetPriceEnabled();
        }

        private static bool GetBool(string key)
        {
            // A missing key reads as "false".
            return DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", key, "false"));
        }

        private static void SetConfig(string key, string value)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MGJDataHandSet", key, value);
        }

        private void SetPriceEnabled()
        {
            this.txtRide.Enabled = this.chkIsPrice.Checked;
            this.txtAdd.Enabled = this.chkIsPrice.Checked;
        }

        private void chkIsPrice_CheckedChanged(object sender, EventArgs e)
        {
            SetPriceEnabled();
        }

        private void lnkAddShop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The list is reloaded only when the presenter reports success. Reloading reselects
            // the last saved shop, not the new one.
            if (DataSetPresenter.AddNewShop(MogujieSysId))
            {
                BindShop();
            }
        }

        /// <summary>
        /// 价格倍数和加价须为数字（倍数不能为空）
        /// </summary>
        private bool CheckDataHand()
        {
            // With repricing off, the two numbers are not checked, but they are still saved as
            // typed.
            if (!this.chkIsPrice.Checked)
            {
                return true;
            }
            decimal number;
            // The multiplier must be present and parse as a decimal; the addend may be empty but
            // must parse if given. For example, Ride "1.2" with Add "" passes, while Ride "" or
            // Add "abc" fails.
            if (string.IsNullOrEmpty(this.txtRide.Text) || !decimal.TryParse(this.txtRide.Text, out number)
                || (!string.IsNullOrEmpty(this.txtAdd.Text) && !decimal.TryParse(this.txtAdd.Text, out number)))
            {
                XtraMessageBox.Show("价格的倍数和增加的价格须为数字（倍数不能为空）", "提示消息");
                return false;
            }
            return true;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // A shop id of zero or less stops the step before any setting is written.
            int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            if (shopId <= 0)
            {
                XtraMessageBox.Show("请选择要上传的蘑菇街店铺", "提示消息");
                return;
            }
            if (!CheckDataHand())
            {
                return;
            }
            // Settings are written only after both checks pass. The presenter moves on afterwards,
            // with the chosen shop id.
            SetConfig("IsPrice", this.chkIsPrice.Checked.ToString());
            SetConfig("Ride", this.txtRide.Text);
            SetConfig("Add", this.txtAdd.Text);
            SetConfig("IsFillCode", this.chkIsFillCode.Checked.ToString());
            SetConfig("IsShelf", this.chkIsShelf.Checked ? "1" : "0");
            SetConfig("CutInvWay", this.chkCutInvWay.Checked ? "1" : "0");
            // This maps the radios back to the three names that InitView recognises. By-name is
            // the fallback when neither of the other two is checked.
            string checkType = this.rdCancelCheck.Checked ? "CancelCheck" : (this.rdCheckItemCode.Checked ? "CheckItemCode" : "CheckItemName");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MGJDataHandSet", "IsCheckItemName", checkType);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MGJDataHandSet", "GetShopId", shopId.ToString());
            DataSetPresenter.OnNext(shopId);
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            DataSetPresenter.OnBeforeStep();
        }

        /// <summary>
        /// Labels sit 3 pixels lower than the y they are given, so they line up with a control
        /// placed at that same y.
        /// </summary>
        private Label NewLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Location = new Point(x, y + 3);
            label.Size = new Size(width, 20);
            label.Text = text;
            this.Controls.Add(label);
            return label;
        }

        private TextBox NewTextBox(int x, int y)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new Point(x, y);
            textBox.Size = new Size(60, 21);
            this.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Positions, sizes (height 22), captions and adds any control to this view in one call,
        /// returning it typed so it can be stored in a field.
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
            NewLabel("上传到蘑菇街店铺：", 20, 20, 110);
            this.cmbShop = Add(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, string.Empty, 135, 20, 220);
            this.lnkAddShop = Add(new LinkLabel(), "添加店铺", 365, 23, 80);
            this.lnkAddShop.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkAddShop_LinkClicked);

            this.chkIsPrice = Add(new CheckBox(), "修改价格：售价 = 原价 ×", 20, 60, 170);
            this.chkIsPrice.CheckedChanged += new EventHandler(this.chkIsPrice_CheckedChanged);
            this.txtRide = NewTextBox(195, 60);
            NewLabel("+", 260, 60, 15);
            this.txtAdd = NewTextBox(280, 60);
            this.chkIsFillCode = Add(new CheckBox(), "商家编码用原商品编号", 20, 125, 400);
            this.chkIsShelf = Add(new CheckBox(), "上传后直接上架", 20, 155, 400);
            this.chkCutInvWay = Add(new CheckBox(), "付款减库存（不勾选为拍下减库存）", 20, 185, 400);

            NewLabel("重复铺货检测：", 20, 220, 100);
            this.rdCheckItemName = Add(new RadioButton(), "按商品名称", 125, 220, 100);
            this.rdCheckItemCode = Add(new RadioButton(), "按商家编码", 230, 220, 100);
            this.rdCancelCheck = Add(new RadioButton(), "不检测", 335, 220, 100);

            this.btnBefore = Add(new SimpleButton(), "上一步", 20, 265, 80);
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);
            this.btnNext = Add(new SimpleButton(), "下一步", 110, 265, 80);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Name = "DataSetView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
