/*
 * Drives the shop-list screen. It loads shops from the list service, drops two systems, labels
 * each remaining shop with a status from its system's account check, and hands the list to the
 * view. Adding and editing go through a per-system IShopEditor that ObjectGetter resolves by enum
 * member name; a successful add or edit, and every delete, reloads the list through InitialView.
 * Two switch tables map numeric system ids to the presenter and service enums. InitialView and
 * OnViewShop both rewrite system id 1 to 99 when AwsSecret holds a fixed marker.
 */
using App.Shop.Presentation;
using App.ShopChecking;
using App.ShopManagement;
using App.UseDialogs;
using ShopSetViews;
using Services.ShopList;
using ShopConfiguration;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using IShopPresenter = App.Shop.Presentation.IShopPresenter;

namespace ShopSetPresenters
{
    /// <summary>
    /// 店铺设置presenter
    /// </summary>
    internal class ShopSetPresenter : IShopPresenter, IPresenterBase
    {

        #region 成员

        /// <summary>
        /// Source of the shop list and of the selectable systems; also deletes shops.
        /// </summary>
        IShopListService ShopSetModel;
        IShopListView ShopSetViewInterface;
        /// <summary>
        /// Dialog in which the user picks a system; it returns the chosen system id.
        /// </summary>
        IDialogForm ContaiorInterface;//容器interface

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="model"></param>
        /// <param name="view"></param>
        /// <param name="dialog"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShopSetPresenter(IShopListService model, IShopListView view, IDialogForm dialog)
        {
			ShopSetModel = null;
			ShopSetViewInterface = null;
			ContaiorInterface = null;

			ShopSetModel = model;
            ShopSetViewInterface = view;
            ShopSetViewInterface.Presenter = this;
            ContaiorInterface = dialog;
        }

        #endregion

        #region View

        /// <summary>
        /// Exposes the view as a WinForms UserControl, or null if the view is not one.
        /// </summary>
        public System.Windows.Forms.UserControl ShopSetView
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ShopSetViewInterface as System.Windows.Forms.UserControl; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InitialView()
        {
            // Shops of systems 2 and 30 are removed before display.
            IList<ShopConfig> shopList = ShopSetModel.GetShops();
            if (shopList != null && shopList.Count > 0)
            {
                for (int i = 0; i < shopList.Count; i++)
                {
                    if (shopList[i].SystemId == 2 || shopList[i].SystemId == 30)
                    {
                        shopList.RemoveAt(i);
                        // Stepping i back rechecks the slot the next element moved into: for ids
                        // [2, 30, 5], removing index 0 gives [30, 5], i returns to 0, 30 is
                        // removed, and [5] is left.
                        i--;
                    }
                }
            }
			
			
			if( shopList != null && shopList.Count > 0)
			{
				IAccountCheck conreteShopserForCheck = null;
				ShopServiceTypeEnum cusServiceType = ShopServiceTypeEnum.None;
				foreach(ShopConfig item in shopList)
				{
					// A system-1 shop whose AwsSecret contains the marker is treated as system 99
					// from here on, so the check service for 99 is used; the changed id stays on
					// the item given to the view.
					if(item != null && item.SystemId == 1 && !string.IsNullOrEmpty(item.AwsSecret))
					{
						if(item.AwsSecret.Contains("capp.jd.com"))
						{
							item.SystemId = 99;
						}
					}
					cusServiceType = ServiceTypeConvert(item.SystemId);
					// Systems with no service mapping, such as 43, are shown without status text.
					if(cusServiceType == ShopServiceTypeEnum.None)continue;
					
					// The service is looked up by the enum member's name; empty CheckShop text
					// becomes the normal status, any other text is shown after the status prefix.
					conreteShopserForCheck = ObjectGetter.GetServiceByName<IAccountCheck>(cusServiceType.ToString());
					item.SetDescription(conreteShopserForCheck.CheckShop(item));
					if(!string.IsNullOrEmpty(item.GetDescription()))
					{
						item.SetDescription("开通状态：" + item.GetDescription());
					}
					else{
						item.SetDescription("开通状态：正常");
					}
					
				}
			}	

            // The list is passed on even when null or empty.
            ShopSetViewInterface.DisplayShops(shopList);
        }

        #endregion

        #region 添加店铺

        /// <summary>
        /// 显示增加shopview
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool AddNewShopBySys(int[] sysArray)
        {
            IList<BeanWithImg> list = null;
            // A null or empty filter offers every system; otherwise only the listed ones.
            if (sysArray == null || sysArray.Length <= 0)
            {
                list = ShopSetModel.GetSysList();
            }
            else
            {
                list = ShopSetModel.GetSysListBySys(sysArray);
            }

            // With no systems to choose from, returns false without opening a dialog.
            if (list.Count > 0)
            {
                return ShowAddView(list);

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 显示增加添加店铺业务选择界面
        /// </summary>
        /// <param name="aimList"></param>
        /// <returns>成功失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool ShowAddView(IList<BeanWithImg> aimList)
        {
            // A non-positive id from the dialog, or one without a presenter mapping, returns false
            // and no editor opens.
            int sysId = ContaiorInterface.ShowViewUseDialog(aimList);
            if (sysId <= 0) return false;

            ShopPresenterTypeEnum shopType = TypeConvert(sysId);
            if (shopType == ShopPresenterTypeEnum.None) return false;

            // The editor is resolved by enum name; only a true result from AddShop reloads the
            // list.
            IShopEditor presenterInstance = ObjectGetter.GetPresenterByName<IShopEditor>(shopType.ToString()); 
            bool result = presenterInstance.AddShop();
            if (result) InitialView();
            return result;
        }

        /// <summary>
        /// 点击添加店铺
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool AddNewShop()
        {
            IList<BeanWithImg> aimList = ShopSetModel.GetSysList();
            if (aimList.Count > 0)
            {
                return ShowAddView(aimList);

            }
            else
            {
                return false;
            }
        }

        #endregion

        #region 查看 编辑

        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="shopId"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnViewShop(int shopId)
        {
            // An unknown id returns silently.
            Sys_shop tempShop = ToolServer.ShopData.GetShopById(shopId);
            if (tempShop == null) return;

			// Same rewrite of id 1 to 99 as in InitialView, applied to the fetched record before
			// its editor is chosen.
			if(tempShop != null && tempShop.Sysid == 1 && !string.IsNullOrEmpty(tempShop.Awssecret))
			{
				if(tempShop.Awssecret.Contains("capp.jd.com"))
				{
					tempShop.Sysid = 99;
				}
			}
			
            ShopPresenterTypeEnum shopType = TypeConvert(tempShop.Sysid);
            if (shopType == ShopPresenterTypeEnum.None) return;

            IShopEditor presenterInstance = ObjectGetter.GetPresenterByName<IShopEditor>(shopType.ToString()); 
            // The editor receives the record itself; a true result reloads the list.
            bool result = presenterInstance.EditShop(tempShop);
            if (result) InitialView();

        }

        /// <summary>
        /// 删除指定店铺
        /// </summary>
        /// <param name="shopId"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnDelShop(int shopId)
        {
            // Deletes, then reloads so the view drops the shop.
            ShopSetModel.DelShop(shopId);
            InitialView();
        }

        /// <summary>
        /// 刷新指定店铺
        /// </summary>
        /// <param name="shopId"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnRefreshShop(int shopId)
        {
            // Refreshes the stored base data only; the displayed list is not reloaded here.
            ToolServer.ShopData.RefreshShopBaseData(shopId);
        }

        #endregion

        #region 类型转换
        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ShopPresenterTypeEnum TypeConvert(int sys)
        {
            // Each listed id maps to the enum member with the same numeric value; any other id
            // gives None, as does any exception, which is logged first.
            try
            {
                switch (sys)
                {
                        
						case 1:
	                    case 2:
	                    case 5:
	                    case 8:
	                    case 7:
	                    case 9:
	                    case 18:
						case 20:
						case 22:
						case 30:
						case 43:
						case 99:
						case 44:
						case 31:
						case 26:
                        return (ShopPresenterTypeEnum)sys;

                        default: return ShopPresenterTypeEnum.None;
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(err);
                return ShopPresenterTypeEnum.None;
            }
        }

        /// <summary>
        /// 系统类型转数据类型
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ShopServiceTypeEnum ServiceTypeConvert(int sys)
        {
            // Same table as TypeConvert except 43, which has a presenter but no service mapping.
            try
            {
                switch (sys)
                {
                        
						case 1:
	                    case 2:
	                    case 5:
	                    case 8:
	                    case 7:
	                    case 9:
	                    case 18:
						case 20:
						case 22:
						case 30:
						case 99:
						case 44:
						case 31:
						case 26:
                        return (ShopServiceTypeEnum)sys;

                        default: return ShopServiceTypeEnum.None;
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(err);
                return ShopServiceTypeEnum.None;
            }
        }
        #endregion

    }
}
