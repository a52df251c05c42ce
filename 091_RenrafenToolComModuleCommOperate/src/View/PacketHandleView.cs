/*
 * A page where the user chooses what to do with a data package: export it, upload it, or import
 * it. The radio buttons are built from _actions. Changing the action enables the shop picker only
 * for actions that need a shop, and it loads that action's platform shops from the presenter. The
 * loaded platform is cached in _shopSysId, so switching between actions on the same platform does
 * not reload the list. Next validates the choice and passes the action and a shop id (0 for
 * exports) to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 数据包处理页面（打包转换）：选择导出或上传/导入的操作；上传与导入时在该操作的平台中选择目标店铺。
    /// </summary>
    public class PacketHandleView : XtraUserControl, IPacketHandleView
    {
        private LabelControl lblTitle;
        private FlowLayoutPanel plActions;
        private LabelControl lblShop;
        private ComboBox cbShop;
        private SimpleButton btnAddShop;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;
        private SimpleButton btnRestart;

        /// <summary>
        /// 页面上可选的操作
        /// </summary>
        private static readonly KeyValuePair<ChooseActionEnum, string>[] _actions = new KeyValuePair<ChooseActionEnum, string>[]
        {
            new KeyValuePair<ChooseActionEnum, string>(ChooseActionEnum.ExportTaobao, "导出淘宝数据包"),
            new KeyValuePair<ChooseActionEnum, string>(ChooseActionEnum.ExportPaipai, "导出拍拍数据包"),
            new KeyValuePair<ChooseActionEnum, string>(ChooseActionEnum.ExportAlibaba, "导出阿里巴巴数据包"),
            new KeyValuePair<ChooseActionEnum, string>(ChooseActionEnum.UploadTaobao, "上传到淘宝店铺"),
            new KeyValuePair<ChooseActionEnum, string>(ChooseActionEnum.UploadPaipai, "上传到拍拍店铺"),
            new KeyValuePair<ChooseActionEnum, string>(ChooseActionEnum.ToLorraroTaobao, "导入到易掌柜（淘宝店铺）"),
            new KeyValuePair<ChooseActionEnum, string>(ChooseActionEnum.ToLorraroPaipai, "导入到易掌柜（拍拍店铺）"),
            new KeyValuePair<ChooseActionEnum, string>(ChooseActionEnum.ToLorraroAlibaba, "导入到易掌柜（阿里巴巴店铺）")
        };

        public PacketHandleView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.plActions = new FlowLayoutPanel();
            this.lblShop = new LabelControl();
            this.cbShop = new ComboBox();
            this.btnAddShop = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Size = new Size(500, 20);
            this.lblTitle.Text = "请选择要进行的操作：";

            this.plActions.Location = new Point(20, 40);
            this.plActions.Size = new Size(620, 130);
            this.plActions.FlowDirection = FlowDirection.TopDown;
            this.plActions.WrapContents = true;
            foreach (KeyValuePair<ChooseActionEnum, string> action in _actions)
            {
                RadioButton rb = new RadioButton();
                rb.Text = action.Value;
                rb.Tag = action.Key;
                rb.Width = 200;
                rb.CheckedChanged += new EventHandler(this.rbAction_CheckedChanged);
                this.plActions.Controls.Add(rb);
            }

            this.lblShop.Location = new Point(20, 185);
            this.lblShop.Size = new Size(80, 20);
            this.lblShop.Text = "目标店铺：";

            this.cbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbShop.Location = new Point(100, 182);
            this.cbShop.Size = new Size(260, 22);

            this.btnAddShop.Location = new Point(370, 181);
            this.btnAddShop.Size = new Size(80, 24);
            this.btnAddShop.Text = "添加店铺";
            this.btnAddShop.Click += new EventHandler(this.btnAddShop_Click);

            this.btnBefore.Location = new Point(300, 240);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnNext.Location = new Point(390, 240);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.btnRestart.Location = new Point(480, 240);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.plActions);
            this.Controls.Add(this.lblShop);
            this.Controls.Add(this.cbShop);
            this.Controls.Add(this.btnAddShop);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnRestart);
            this.Name = "PacketHandleView";
            this.Size = new Size(660, 290);
            this.ResumeLayout(false);
        }

        #region IPacketHandleView 成员

        public IPacketHandlePresenter Present { get; set; }

        private void BindShopList(IList<BeanWithImg> shopListImg)
        {
            this.cbShop.Items.Clear();
            if (shopListImg == null)
            {
                return;
            }
            foreach (BeanWithImg bean in shopListImg)
            {
                this.cbShop.Items.Add(bean);
            }
            if (this.cbShop.Items.Count > 0)
            {
                // Selects the first shop by default; AddNewShopAndBind overrides this with the
                // last one.
                this.cbShop.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 选中第一个操作并在工具中显示本页面；数据包中的商品没有图片时给出提示
        /// </summary>
        public void InitialView()
        {
            // Clearing the cached platform makes the next action change compare against 0 instead
            // of the platform loaded on an earlier visit.
            _shopSysId = 0;
            // When CheckItemsIsPics returns false, the title tells the user the package items have
            // no pictures.
            this.lblTitle.Text = this.Present.CheckItemsIsPics() ? "请选择要进行的操作：" : "请选择要进行的操作（数据包中的商品没有图片）：";
            if (this.plActions.Controls.Count > 0)
            {
                ((RadioButton)this.plActions.Controls[0]).Checked = true;
            }
            ToolViewBase toolView = ToolInfo.GetToolView(this.Present.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 添加店铺后重新绑定，并选中新加的店铺（列表的最后一个）
        /// </summary>
        public void AddNewShopAndBind(IList<BeanWithImg> shopList)
        {
            // BindShopList selects index 0 first; the lines below then move the selection to the
            // last entry.
            BindShopList(shopList);
            if (this.cbShop.Items.Count > 0)
            {
                this.cbShop.SelectedIndex = this.cbShop.Items.Count - 1;
            }
        }

        #endregion

        private ChooseActionEnum SelectedAction
        {
            get
            {
                // Returns the first checked radio button's action, or None when no button is
                // checked.
                foreach (Control control in this.plActions.Controls)
                {
                    RadioButton rb = control as RadioButton;
                    if (rb != null && rb.Checked)
                    {
                        return (ChooseActionEnum)rb.Tag;
                    }
                }
                return ChooseActionEnum.None;
            }
        }

        /// <summary>
        /// 导出数据包不需要店铺
        /// </summary>
        private static bool NeedShop(ChooseActionEnum action)
        {
            // Any action other than the three exports counts as needing a shop, including None.
            return action != ChooseActionEnum.ExportTaobao && action != ChooseActionEnum.ExportPaipai
                && action != ChooseActionEnum.ExportAlibaba;
        }

        /// <summary>
        /// 操作对应的目标店铺平台
        /// </summary>
        private static int GetSysId(ChooseActionEnum action)
        {
            // Examples: UploadPaipai and ToLorraroPaipai map to Paipai, and ToLorraroAlibaba maps
            // to Alibaba. Everything else maps to Taobao, including ExportAlibaba, although
            // exports never use the result because NeedShop is false for them.
            switch (action)
            {
                case ChooseActionEnum.UploadPaipai:
                case ChooseActionEnum.ToLorraroPaipai:
                    return (int)SysEnumSnatch.Paipai;
                case ChooseActionEnum.ToLorraroAlibaba:
                    return (int)SysEnumSnatch.Alibaba;
                default:
                    return (int)SysEnumSnatch.Taobao;
            }
        }

        /// <summary>
        /// Id of the platform whose shops are currently listed in cbShop.
        /// </summary>
        private int _shopSysId;

        /// <summary>
        /// 需要店铺的操作：列出该操作的平台的店铺
        /// </summary>
        private void rbAction_CheckedChanged(object sender, EventArgs e)
        {
            ChooseActionEnum action = this.SelectedAction;
            bool needShop = NeedShop(action);
            this.cbShop.Enabled = needShop;
            this.btnAddShop.Enabled = needShop;
            // If Present is not yet assigned, no shops load and _shopSysId stays unchanged, so a
            // later change tries again.
            if (needShop && this.Present != null && GetSysId(action) != _shopSysId)
            {
                _shopSysId = GetSysId(action);
                BindShopList(this.Present.GetBeanWithImgListToSysId(_shopSysId));
            }
        }

        private void btnAddShop_Click(object sender, EventArgs e)
        {
            // The shop is added for the selected action's platform. The combo is refreshed only
            // when the presenter calls AddNewShopAndBind.
            this.Present.AddNewShop(GetSysId(this.SelectedAction));
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            this.Present.OnBeforeStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            ChooseActionEnum action = this.SelectedAction;
            if (action == ChooseActionEnum.None)
            {
                XtraMessageBox.Show("请选择要进行的操作", "提示信息");
                return;
            }
            // Exports need no shop, so they reach the presenter with shop id 0.
            int shopId = 0;
            BeanWithImg shop = this.cbShop.SelectedItem as BeanWithImg;
            if (NeedShop(action))
            {
                if (shop == null)
                {
                    XtraMessageBox.Show("请选择目标店铺", "提示信息");
                    return;
                }
                shopId = DataConvert.ToInt(shop.Value);
            }
            this.Present.OnNext(shopId, action);
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.Present.OnRestart();
        }
    }
}
