/*
 * Shows an item editor as three tabs: base properties, sell info and description. The content of
 * each tab is a child view passed in through InitializeView. Most work is handed to
 * ItemAlibabaPresenter, which must be assigned before any method that uses it is called or any tab
 * is switched. Switching to the sell or description tab makes the presenter load that tab's data
 * each time the tab is selected. GetItemViewEntity gathers the edited state back from the
 * presenter rather than from the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraTab;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Runtime.InteropServices;

namespace Renrafen.Tool.ComModule.Item.View
{
    [ComVisible(true)]
    public class ItemAlibabaView : DevExpress.XtraEditors.XtraUserControl, IItemAlibabaView, IViewBase
    {
        private IContainer components;
        private XtraTabControl tabBase;
        private XtraTabPage tabSellProp;
        private XtraTabPage tabPrdDesc;
        private XtraTabPage tabPrdBase;

        public ItemAlibabaView()
        {
            InitializeComponent();
        }

        public IItemAlibabaPresenter ItemAlibabaPresenter { get; set; }

        public void FillView(ItemAlibabaViewEntity viewEntity)
        {

        }

        public void SetBaseInfoForNumAndPrise()
        {
        }

        /// <summary>
        /// Builds a new entity from the presenter's property and sell-property entities and its
        /// current BodyHtml. Nothing is read from this control's own fields.
        /// </summary>
        public ItemAlibabaViewEntity GetItemViewEntity()
        {
            ItemAlibabaViewEntity itemViewEntity = new ItemAlibabaViewEntity();

           
            itemViewEntity.PropertyAlibabaViewEntity = this.ItemAlibabaPresenter.GetPropertyViewEntity();
            itemViewEntity.SellPropertyAlibabaViewEntity = this.ItemAlibabaPresenter.GetSellPropertyViewEntity();
            itemViewEntity.Content = this.ItemAlibabaPresenter.BodyHtml;

            return itemViewEntity;
        }

        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
          

        }
        /// <summary>
        /// Each supplied view is docked to fill its tab page. A view can have only one parent, so
        /// adding it here removes it from any earlier container.
        /// </summary>
        public void InitializeView(ItemAlibabaInitializeInfo initializeInfo)
        {
            // 设置基本信息界面
            initializeInfo.PropertyAlibabaView.Dock = DockStyle.Fill;
            this.tabPrdBase.Controls.Add(initializeInfo.PropertyAlibabaView);

            // 设置销售信息
            initializeInfo.SellInfoAlibabaView.Dock = DockStyle.Fill;
            this.tabSellProp.Controls.Add(initializeInfo.SellInfoAlibabaView);

            

            // 设置描述信息界面
            initializeInfo.AlibabaDescView.Dock = DockStyle.Fill;
            this.tabPrdDesc.Controls.Add(initializeInfo.AlibabaDescView);

          
        }
        public void LoadDescView(UserControl descView)
        {
            
        }

        public void LoadProperty(IList<Sp_property> PropertyList)
        {

            // A null list is ignored; an empty list is still passed on to the presenter.
            if (PropertyList == null) return;

            ItemAlibabaPresenter.LoadProperty(PropertyList);
        }
        /// <summary>
        /// Does nothing for null or an empty dictionary. Otherwise the messages are copied in the
        /// dictionary's enumeration order, control tips are refreshed, and a modal list of messages
        /// is shown.
        /// </summary>
        public void ShowErrMsg(Dictionary<ValidatorAlibabaEnum, string> dicEnumAndMsg)
        {
            if (dicEnumAndMsg == null || dicEnumAndMsg.Count <= 0) return;
            NetShop.Client.ValidateMsgView vv = new NetShop.Client.ValidateMsgView();
            string[] ms = new string[dicEnumAndMsg.Count];
            dicEnumAndMsg.Values.CopyTo(ms, 0);
            vv.InitializeView(ms);
            // Runs before ShowDialog so the tips are already updated while the modal list blocks.
            SetControlTip(dicEnumAndMsg);
            vv.ShowDialog();
        }

        private void SetControlTip(Dictionary<ValidatorAlibabaEnum, string> dicEnumAndMsg)
        {
            this.SetControlTipClear();
            
        }
        public void SetControlTipClear()
        {
            
        }
        public void ShowSellProperty(int sortId)
        {
            ItemAlibabaPresenter.OnShowSellProperty(sortId);
        }
        public void ShowTab(TabPageTypeEnum tabPageType)
        {
      
        }
        #region 控制tab页显示

        private void tabBase_TabIndexChanged(object sender, EventArgs e)
        {
            if (this.tabBase.SelectedTabPage.Name == "tabSellProp")
            {
               
            }
        }

        /// <summary>
        /// Calls the presenter again on every selection of these tabs, so repeated switching
        /// reloads their data.
        /// </summary>
        private void tabBase_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {

            if (this.tabBase.SelectedTabPage.Name == "tabSellProp")
            {
                this.ItemAlibabaPresenter.LoadSpecificCountInfo();
            }

            if (this.tabBase.SelectedTabPage.Name == "tabPrdDesc")
            {
                this.ItemAlibabaPresenter.FillDetails();
                
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabBase = new XtraTabControl();
            this.tabPrdBase = new XtraTabPage();
            this.tabSellProp = new XtraTabPage();
            this.tabPrdDesc = new XtraTabPage();
            ((ISupportInitialize)(this.tabBase)).BeginInit();
            this.tabBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabBase
            // 
            this.tabBase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabBase.Dock = DockStyle.Fill;
            this.tabBase.Location = new Point(0, 0);
            this.tabBase.Margin = new Padding(0);
            this.tabBase.Name = "tabBase";
            this.tabBase.SelectedTabPage = this.tabPrdBase;
            this.tabBase.Size = new Size(864, 487);
            this.tabBase.TabIndex = 4;
            this.tabBase.TabPages.AddRange(new XtraTabPage[] {
            this.tabPrdBase,
            this.tabSellProp,
            this.tabPrdDesc});
            this.tabBase.SelectedPageChanged += new TabPageChangedEventHandler(this.tabBase_SelectedPageChanged);
            // 
            // tabPrdBase
            // 
            this.tabPrdBase.Name = "tabPrdBase";
            this.tabPrdBase.Padding = new Padding(3);
            this.tabPrdBase.Size = new Size(855, 455);
            this.tabPrdBase.Text = "基本信息";
            // 
            // tabSellProp
            // 
            this.tabSellProp.Name = "tabSellProp";
            this.tabSellProp.Size = new Size(855, 455);
            this.tabSellProp.Text = "销售信息";
            // 
            // tabPrdDesc
            // 
            this.tabPrdDesc.Name = "tabPrdDesc";
            this.tabPrdDesc.Padding = new Padding(3);
            this.tabPrdDesc.Size = new Size(855, 455);
            this.tabPrdDesc.Text = "商品描述";
            // 
            // ItemAlibabaView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabBase);
            this.Name = "ItemAlibabaView";
            this.Size = new Size(864, 487);
            ((ISupportInitialize)(this.tabBase)).EndInit();
            this.tabBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
