/*
 * Purchase prompt shown by ITryUsePresenter. ShowUseDialog copies the title, charge text and pay
 * flag from a TryUseViewEntity into the form and blocks while it is shown. The buy button asks the
 * presenter to open the order page for the entity's service, then closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 试用/购买提示对话框：显示收费说明，“立即购买”打开订购页面。
    /// </summary>
    public class TryUseView : XtraForm, ITryUseView
    {
        private LabelControl lblChargeInfo;
        private SimpleButton btnBuy;
        private SimpleButton btnClose;
        /// <summary>
        /// Kept from ShowUseDialog so the buy handler can read the service code and child-service
        /// flag.
        /// </summary>
        private TryUseViewEntity _viewEntity;

        public TryUseView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblChargeInfo = new LabelControl();
            this.btnBuy = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();

            this.lblChargeInfo.Location = new Point(20, 20);
            this.lblChargeInfo.Size = new Size(380, 90);

            this.btnBuy.Location = new Point(220, 125);
            this.btnBuy.Size = new Size(80, 26);
            this.btnBuy.Text = "立即购买";
            this.btnBuy.Click += new EventHandler(this.btnBuy_Click);

            this.btnClose.Location = new Point(310, 125);
            this.btnClose.Size = new Size(80, 26);
            this.btnClose.Text = "关闭";
            this.btnClose.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.lblChargeInfo);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(420, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "TryUseView";
            this.ResumeLayout(false);
        }

        #region ITryUseView 成员

        public ITryUsePresenter Presenter { get; set; }

        /// <summary>
        /// 显示收费说明（模态）
        /// </summary>
        public void ShowUseDialog(TryUseViewEntity tryUseViewEntity)
        {
            _viewEntity = tryUseViewEntity;
            // A null entity or an empty title falls back to the generic title.
            this.Text = tryUseViewEntity == null || string.IsNullOrEmpty(tryUseViewEntity.Title) ? "提示信息" : tryUseViewEntity.Title;
            this.lblChargeInfo.Text = tryUseViewEntity == null ? string.Empty : tryUseViewEntity.ChargeInfo;
            // Buy is visible only for a non-null entity with NeedPay set, so btnBuy_Click is only
            // reachable when _viewEntity is set.
            this.btnBuy.Visible = tryUseViewEntity != null && tryUseViewEntity.NeedPay;
            this.Icon = ToolServer.ToolBoxIcon;
            // Modal; returns when the user closes the dialog, presses Esc or buys.
            this.ShowDialog();
        }

        #endregion

        private void btnBuy_Click(object sender, EventArgs e)
        {
            this.Presenter.OnOpenOrderUrl(_viewEntity.ServiceCode, _viewEntity.HasChildService);
            // Assigning DialogResult on the modal form closes it once the presenter call has
            // returned.
            this.DialogResult = DialogResult.OK;
        }
    }
}
