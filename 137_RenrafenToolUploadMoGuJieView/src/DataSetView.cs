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
    /// 输入规则：目标蘑菇街店铺、价格规则（倍数、加价、市场价）、标题过滤特殊字符、商家编码、上传全部图片、重复铺货检测方式
    /// </summary>
    public class DataSetView : XtraUserControl, IDataSetView
    {
        /// <summary>
        /// 蘑菇街的系统编号
        /// </summary>
        private const int MogujieSysId = 22;

        private ComboBox cmbShop;
        private LinkLabel lnkAddShop;
        private CheckBox chkIsPrice;
        private TextBox txtRide;
        private TextBox txtAdd;
        private TextBox txtTaoPriRide;
        private TextBox txtTaoPriAdd;
        private CheckBox chkAutoFilter;
        private CheckBox chkIsFillCode;
        private CheckBox chkIsUploadimg;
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
            IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { MogujieSysId }) ?? new List<BeanWithImg>();
            this.cmbShop.DataSource = new List<BeanWithImg>(shops);
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.ValueMember = "Value";
            string lastShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "YZataHandSet", "GetShopId", "");
            if (!string.IsNullOrEmpty(lastShopId))
            {
                this.cmbShop.SelectedValue = lastShopId;
            }
        }

        private void InitView()
        {
            this.chkIsPrice.Checked = GetBool("IsPrice");
            this.txtRide.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "Ride", "");
            this.txtAdd.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "Add", "");
            this.txtTaoPriRide.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "TaoPriRide", "");
            this.txtTaoPriAdd.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "TaoPriAdd", "");
            this.chkAutoFilter.Checked = GetBool("AutoFilter");
            this.chkIsFillCode.Checked = GetBool("IsFillCode");
            this.chkIsUploadimg.Checked = GetBool("chkIsUploadimg");
            string checkType = ToolServer.ConfigData.GetUserConfig("AppConfig", "YZataHandSet", "IsCheckItemName", "CheckItemName");
            this.rdCancelCheck.Checked = checkType.Contains("CancelCheck");
            this.rdCheckItemCode.Checked = checkType.Contains("CheckItemCode");
            this.rdCheckItemName.Checked = !this.rdCancelCheck.Checked && !this.rdCheckItemCode.Checked;
            SetPriceEnabled();
        }

        private static bool GetBool(string key)
        {
            return DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", key, "false"));
        }

        private static void SetConfig(string key, string value)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YouZataHandSet", key, value);
        }

        private void SetPriceEnabled()
        {
            this.txtRide.Enabled = this.chkIsPrice.Checked;
            this.txtAdd.Enabled = this.chkIsPrice.Checked;
            this.txtTaoPriRide.Enabled = this.chkIsPrice.Checked;
            this.txtTaoPriAdd.Enabled = this.chkIsPrice.Checked;
        }

        private void chkIsPrice_CheckedChanged(object sender, EventArgs e)
        {
            SetPriceEnabled();
        }

        private void lnkAddShop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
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
            if (!this.chkIsPrice.Checked)
            {
                return true;
            }
            decimal number;
            if (string.IsNullOrEmpty(this.txtRide.Text) || !decimal.TryParse(this.txtRide.Text, out number)
                || (!string.IsNullOrEmpty(this.txtAdd.Text) && !decimal.TryParse(this.txtAdd.Text, out number))
                || (!string.IsNullOrEmpty(this.txtTaoPriRide.Text) && !decimal.TryParse(this.txtTaoPriRide.Text, out number))
                || (!string.IsNullOrEmpty(this.txtTaoPriAdd.Text) && !decimal.TryParse(this.txtTaoPriAdd.Text, out number)))
            {
                XtraMessageBox.Show("价格的倍数和增加的价格须为数字（倍数不能为空）", "提示消息");
                return false;
            }
            return true;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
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
            SetConfig("IsPrice", this.chkIsPrice.Checked.ToString());
            SetConfig("Ride", this.txtRide.Text);
            SetConfig("Add", this.txtAdd.Text);
            SetConfig("TaoPriRide", this.txtTaoPriRide.Text);
            SetConfig("TaoPriAdd", this.txtTaoPriAdd.Text);
            SetConfig("AutoFilter", this.chkAutoFilter.Checked.ToString());
            SetConfig("IsFillCode", this.chkIsFillCode.Checked.ToString());
            SetConfig("chkIsUploadimg", this.chkIsUploadimg.Checked.ToString());
            string checkType = this.rdCancelCheck.Checked ? "CancelCheck" : (this.rdCheckItemCode.Checked ? "CheckItemCode" : "CheckItemName");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YZataHandSet", "IsCheckItemName", checkType);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YZataHandSet", "GetShopId", shopId.ToString());
            DataSetPresenter.OnNext(shopId);
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            DataSetPresenter.OnBeforeStep();
        }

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
            NewLabel("市场价 = 原价 ×", 40, 90, 150);
            this.txtTaoPriRide = NewTextBox(195, 90);
            NewLabel("+", 260, 90, 15);
            this.txtTaoPriAdd = NewTextBox(280, 90);

            this.chkAutoFilter = Add(new CheckBox(), "去掉标题中的特殊字符（~@#$%^&\\[]!/*）", 20, 125, 400);
            this.chkIsFillCode = Add(new CheckBox(), "没有商家编码时用原商品编号", 20, 155, 400);
            this.chkIsUploadimg = Add(new CheckBox(), "上传全部主图（不勾选只上传第一张）", 20, 185, 400);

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
