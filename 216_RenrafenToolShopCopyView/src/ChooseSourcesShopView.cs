/*
 * Collects the platform and the shop account or address to copy from, and hands both to the
 * presenter when Next is clicked. ShowView clears the text box each time it is shown and passes
 * the control to the tool's host view when one is found. The Taobao option starts checked, so a
 * platform is selected from the start.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ShopCopy.Common;
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.Tool.ShopCopy.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ShopCopy.View
{
    /// <summary>
    /// 选择来源店铺：平台（淘宝、拍拍、阿里巴巴）和店铺帐号或网址
    /// </summary>
    public class ChooseSourcesShopView : XtraUserControl, IChooseSourcesShopView
    {
        private LabelControl lblTitle;
        private RadioButton rdoTaobao;
        private RadioButton rdoPaipai;
        private RadioButton rdoAlibaba;
        private LabelControl lblShop;
        private TextEdit txtShop;
        private SimpleButton btnNext;

        public ChooseSourcesShopView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.rdoTaobao = new RadioButton();
            this.rdoPaipai = new RadioButton();
            this.rdoAlibaba = new RadioButton();
            this.lblShop = new LabelControl();
            this.txtShop = new TextEdit();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Size = new Size(400, 20);
            this.lblTitle.Text = "第一步：选择要复制的店铺";

            this.rdoTaobao.Location = new Point(20, 55);
            this.rdoTaobao.Size = new Size(80, 22);
            this.rdoTaobao.Text = "淘宝";
            this.rdoTaobao.Checked = true;
            this.rdoPaipai.Location = new Point(110, 55);
            this.rdoPaipai.Size = new Size(80, 22);
            this.rdoPaipai.Text = "拍拍";
            this.rdoAlibaba.Location = new Point(200, 55);
            this.rdoAlibaba.Size = new Size(90, 22);
            this.rdoAlibaba.Text = "阿里巴巴";

            this.lblShop.Location = new Point(20, 95);
            this.lblShop.Size = new Size(140, 20);
            this.lblShop.Text = "店铺帐号或网址：";
            this.txtShop.Location = new Point(160, 92);
            this.txtShop.Size = new Size(360, 22);

            this.btnNext.Location = new Point(20, 135);
            this.btnNext.Size = new Size(100, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.rdoTaobao);
            this.Controls.Add(this.rdoPaipai);
            this.Controls.Add(this.rdoAlibaba);
            this.Controls.Add(this.lblShop);
            this.Controls.Add(this.txtShop);
            this.Controls.Add(this.btnNext);
            this.Name = "ChooseSourcesShopView";
            this.Size = new Size(660, 200);
            this.ResumeLayout(false);
        }

        #region IChooseSourcesShopView 成员

        public IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; set; }

        public void ShowView()
        {
            this.txtShop.Text = string.Empty;
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Maps the radio buttons to the platform id: Paipai gives 2, Alibaba gives 7, and
            // anything else, including Taobao, gives 1; the text box value is passed on untrimmed
            // and unchecked.
            int sysId = this.rdoPaipai.Checked ? 2 : (this.rdoAlibaba.Checked ? 7 : 1);
            ChooseSourcesShopPresenter.OnNextStep(sysId, this.txtShop.Text);
        }
    }
}
