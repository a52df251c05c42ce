/*
 * Runs the Amazon shop settings dialog in two modes, adding a new shop or editing an existing one.
 * Each mode fills the text boxes, picks the ShopViewEntity to use and shows the form modally. Save
 * copies the trimmed field values into that entity and passes it to the presenter, which answers
 * through OnSaveSuc or OnSaveFail. The show methods return true only when OnSaveSuc has set
 * DialogResult to OK. Presenter must be assigned before Save or the help link is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.View
{
    internal partial class ShopAmazonView : DevExpress.XtraEditors.XtraForm, IShopAmazonView, IViewBase
    {
        private IShopAmazonPresenter _presenter;
        /// <summary>
        /// Backing field for ViewEntity; null means the next read of ViewEntity creates a fresh
        /// entity.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        public ShopAmazonView()
        {
            InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Links each entity property name to the text box that shows it. A null entity does
        /// nothing, so assigning null to ViewEntity registers nothing.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) { return; }

            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);

            viewEntity.RelativePropertyToControl("AppKey", this.txtAppKey);

            viewEntity.RelativePropertyToControl("AppSecret", this.txtAppSecret);

            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);

            viewEntity.RelativePropertyToControl("AwsSecret", this.txtAwsSecret);
        }

        /// <summary>
        /// The getter creates and registers a new entity on first access after being cleared. The
        /// setter registers controls for any entity assigned to it.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
 		        if (_viewEntity == null)
	            {
		            _viewEntity = new ShopViewEntity();

                    RegisterCtlToShopViewEntity(_viewEntity);
	            }

                return _viewEntity;
            }
            set
            {
                _viewEntity = value;

                RegisterCtlToShopViewEntity(_viewEntity);
            }

        }

        /// <summary>
        /// Writes every field into ViewEntity. In edit mode this is the caller's own object, so the
        /// caller's entity holds the edited values even if saving fails.
        /// </summary>
        private ShopViewEntity GetShopViewEntity()
        {
            ViewEntity.ShopName = this.txtShopName.Text.Trim();
            ViewEntity.Acount = this.txtAcount.Text.Trim();
            ViewEntity.AppKey = this.txtAppKey.Text.Trim();
            ViewEntity.AppSecret = this.txtAppSecret.Text.Trim();
            ViewEntity.AwsSecret = this.txtAwsSecret.Text.Trim();
            ViewEntity.SysId = 5;
            return ViewEntity;
        }

        #region IShopAmazonView 成员

        /// <summary>
        /// Clears and enables every field. ViewEntity is set to null so that saving creates a fresh
        /// entity rather than reusing one from an earlier edit.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtAppKey.Text = "";
            this.txtAppSecret.Text = "";
            this.txtAwsSecret.Text = "";
            this.txtShopName.Text = "";
            ViewEntity = null;
            // Blocks until the form closes. Cancel or the close box leave DialogResult unequal to
            // OK, so this returns false.
            base.ShowDialog();
            if (base.DialogResult == System.Windows.Forms.DialogResult.OK)
            { return true; }
            else
            { return false; }
        }

        /// <summary>
        /// Shows the given entity's values. The account box is disabled, so only the other fields
        /// can change.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtAppKey.Text = viewEntity.AppKey;
            this.txtAppSecret.Text = viewEntity.AppSecret;
            this.txtAwsSecret.Text = viewEntity.AwsSecret;
            this.txtShopName.Text = viewEntity.ShopName;
            // Keeps the caller's entity, so GetShopViewEntity writes the edits into it.
            ViewEntity = viewEntity;
            base.ShowDialog();
            if (base.DialogResult == System.Windows.Forms.DialogResult.OK)
            { return true; }
            else
            { return false; }
        }

        /// <summary>
        /// A null argument returns without showing anything.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) { return; }

            ErrInfoShow.ShowError(ViewEntity);
        }
        /// <summary>
        /// Setting DialogResult to OK before closing makes the pending ShowViewForAddShop or
        /// ShowViewForEditShop call return true.
        /// </summary>
        public void OnSaveSuc()
        {
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        #endregion

        #region IShopAmazonView 成员

        /// <summary>
        /// Opens the given browser control in a separate modal window titled for the Amazon API
        /// application.
        /// </summary>
        public void ShowAutoGetAPI(MyWebBrowser wb)
        {
            CusWebBrowserForm webForm = new CusWebBrowserForm(wb, "",
                "申请亚马逊api", false, new List<string>());
            webForm.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Only the presenter decides whether saving succeeded; this handler does not close the
        /// form itself.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ShopViewEntity shopPushEntity = GetShopViewEntity();

            Presenter.OnSave(shopPushEntity);
        }

        /// <summary>
        /// Closes the form without setting OK, so the dialog reports false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lblAutoGetApi_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShopViewEntity ret = Presenter.OnAutoGetApi(this.txtAcount.Text.Trim());
            if (ret == null) { return; }

            object data = null;
            if (string.IsNullOrEmpty(ret.GetError(out data)))
            {
                if (!string.IsNullOrEmpty(ret.AppKey))
                {
                    this.txtAppKey.Text = ret.AppKey.Trim();
                }

                if (!string.IsNullOrEmpty(ret.AppSecret))
                {
                    this.txtAppSecret.Text = ret.AppSecret.Trim();
                }

                if (!string.IsNullOrEmpty(ret.AwsSecret))
                {
                    this.txtAwsSecret.Text = ret.AwsSecret.Trim();
                }
            }
            else
            {
                ErrInfoShow.ShowError(ret);
            }
        }

        /// <summary>
        /// The presenter carries out the manual API-help action; a null Presenter throws here.
        /// </summary>
        private void lnkManualGetApi_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Presenter.OnManualGetApi();
        }

        private void lnkLinkToRenrafen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolServer.RenrafenData.OpenLinkToRenrafen();
        }

        #region IShopAmazonView 成员

        public IShopAmazonPresenter Presenter
        {
            get { return this._presenter; }
            set { this._presenter = value; }
        }

        #endregion
    }
}
