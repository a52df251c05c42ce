/*
 * Step-one control that collects the source platform and the shop account or address. Next checks
 * that the trimmed text is not empty, then passes a platform id and the text to the presenter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 第一步：选择来源店铺（淘宝、拍拍或阿里巴巴的店铺账号或网址）
    /// </summary>
    public class ChooseSourcesShopView : XtraUserControl, IChooseSourcesShopView
    {
        private LabelControl lblTitle;
        private RadioButton rbTaobao;
        private RadioButton rbPaipai;
        private RadioButton rbAlibaba;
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
            this.rbTaobao = new RadioButton();
            this.rbPaipai = new RadioButton();
            this.rbAlibaba = new RadioButton();
            this.lblShop = new LabelControl();
            this.txtShop = new TextEdit();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Text = "第一步：选择要制作主图视频的来源店铺";
            this.rbTaobao.Location = new Point(20, 55);
            this.rbTaobao.Size = new Size(90, 22);
            this.rbTaobao.Text = "淘宝";
            this.rbTaobao.Checked = true;
            this.rbPaipai.Location = new Point(120, 55);
            this.rbPaipai.Size = new Size(90, 22);
            this.rbPaipai.Text = "拍拍";
            this.rbAlibaba.Location = new Point(220, 55);
            this.rbAlibaba.Size = new Size(90, 22);
            this.rbAlibaba.Text = "阿里巴巴";
            this.lblShop.Location = new Point(20, 95);
            this.lblShop.Text = "店铺账号或网址：";
            this.txtShop.Location = new Point(130, 92);
            this.txtShop.Size = new Size(360, 22);
            this.btnNext.Location = new Point(390, 135);
            this.btnNext.Size = new Size(100, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.rbTaobao);
            this.Controls.Add(this.rbPaipai);
            this.Controls.Add(this.rbAlibaba);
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
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void ShowMessage(string msg)
        {
            XtraMessageBox.Show(msg, "提示消息", MessageBoxButtons.OK);
        }

        #endregion

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Text is trimmed, so input made only of spaces is treated as empty.
            string shop = this.txtShop.Text.Trim();
            if (string.IsNullOrEmpty(shop))
            {
                ShowMessage("请输入店铺账号或网址");
                return;
            }
            // Paipai is tested first, then Alibaba, and anything else maps to Taobao. Taobao
            // starts checked, so one platform is always chosen.
            int sysId = this.rbPaipai.Checked ? (int)ShopType.拍拍 : this.rbAlibaba.Checked ? (int)ShopType.阿里巴巴 : (int)ShopType.淘宝;
            ChooseSourcesShopPresenter.OnNextStep(sysId, shop);
        }
    }
}
