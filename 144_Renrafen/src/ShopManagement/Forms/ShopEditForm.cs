/*
 * A modal dialog that creates or edits a ShopConfig. ShowViewForAddShop or ShowViewForEditShop
 * fills the two text boxes, sets CurrentShop and blocks in ShowDialog. The OK button copies the
 * trimmed text into CurrentShop and passes it to the presenter's OnSave. The presenter answers
 * with OnSaveSuc, which sets DialogResult to OK and closes, or with OnSaveFail, which shows an
 * error. The Show methods return true only when the dialog ends with DialogResult OK.
 */
using System;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using ShopConfiguration;
using App.ShopManagement;
using Views.ShopEditAlibaba;

namespace ShopManagement.Forms
{
    partial class ShopEditForm : DevExpress.XtraEditors.XtraForm
		, Renrafen.ToolBox.Common.IViewBase
		, IShopEditAlibabaView
	{
		#region "　　变对数称　　"
 
 		#region "　　变量　　"
	
		private ShopConfig currentShop = null;
 
 		#endregion
 
 		#region "　　属性　　"
		
		/// <summary>
		/// The getter builds an empty ShopConfig on first read, so after add mode clears the field,
		/// CollectShop fills a fresh object; both the getter and the setter bind the object to the
		/// text boxes.
		/// </summary>
		private ShopConfig CurrentShop
		{
			get
			{
				if( currentShop == null )
				{
					currentShop = new ShopConfig();
					BindControls( currentShop );
				}

				return currentShop;
			}
			set
			{
				currentShop = value;
				BindControls( currentShop );
			}
		}
		
		private IShopEditAlibabaPresenter presenter;
		
		public IShopEditAlibabaPresenter Presenter
		{
			get { return this.presenter ; }
			set { this.presenter = value ; }
		}
		
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		#endregion

 		#region "　　构造方法　　"
 
		public ShopEditForm()
		{
			currentShop = null;
			components = null;
			
			InitializeComponent();
			
			//
			// 添加额外的初始化代码
			//
			
			this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
		}
 
 		#endregion
 
 		#region "　　运行子过程　　"
	
		/// <summary>
		/// Links two properties, looked up by string-table keys, to the two text boxes; a null
		/// object is ignored, which add mode relies on when it assigns null.
		/// </summary>
		private void BindControls( ShopConfig o )
		{
			if( o == null )
				return;
			
			o.RelativePropertyToControl( Resources2.StringTable.GetText2(34394) , txtShopName );
			o.RelativePropertyToControl( Resources2.StringTable.GetText2(34430) , txtName );
		}
		
		private void OnOkClick( object sender, System.EventArgs e)
		{
			ShopConfig o = CollectShop();
			((IShopEditor)this.Presenter).OnSave( o );
		}
		
		/// <summary>
		/// Writes into the shared CurrentShop, so in edit mode the caller's object is changed even
		/// if the save then fails; txtName maps to ShopName and txtShopName to Acount, matching
		/// ShowViewForEditShop.
		/// </summary>
		private ShopConfig CollectShop()
		{
			this.CurrentShop.ShopName = this.txtName.Text.Trim();
			this.CurrentShop.Acount = this.txtShopName.Text.Trim() ;
			this.CurrentShop.SystemId = 7 ;
			
			return CurrentShop;
		}

		private void OnCancelClick( object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		#endregion
		
 		#region "　　接口　　"
 		
 		public bool ShowViewForAddShop()
 		{
 			this.txtShopName.Enabled = true;
			this.txtShopName.Text = "";
			this.txtName.Text = "";
			// Forces the next read to create a new object instead of reusing one from an earlier
			// edit.
			CurrentShop = null;
			
			this.ShowDialog();
			
			if( this.DialogResult == DialogResult.OK )
				return true;
			else
				return false;
 		}
 		
 		public bool ShowViewForEditShop( ShopConfig o )
		{
			// The account box cannot be edited in edit mode, so the account stays as it was
			// created.
			this.txtShopName.Enabled = false;
			this.txtShopName.Text = o.Acount;
			this.txtName.Text = o.ShopName;
			CurrentShop = o;
			
			this.ShowDialog();
			
			if( this.DialogResult == DialogResult.OK )
				return true;
			else
				return false;
		}
 		
		public void OnSaveFail( ShopConfig o )
		{
			if( o == null )
				return;
			
			Renrafen.ToolBox.Common.ErrInfoShow.ShowError( this.CurrentShop );
		}
		
		public void OnSaveSuc()
		{
			// DialogResult must be set before Close so that the Show methods return true.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

 		#endregion
 
 		#region "　　事件（由界面触发）　　"

		void OnHintLabelClick( object sender, System.EventArgs e )
		{
		}
		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
		#endregion
 
 		#endregion
	}
}
