/*
 * Backs the store list screen. InitialView loads the shops and drops those with ids 2 and 30. It
 * relabels entries with id 1 and a comma in AwsSecret as 99, asks a service, looked up by enum
 * name, to check each remaining shop, and writes the result into StateInfo. Adding and editing go
 * through a presenter found by enum name from the system id. The add path first shows a
 * system-picker dialog. A successful add, any successful edit, and every delete reload the list
 * through InitialView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Presenter
{
    class ShopSetPresenter : IShopSetPresenter
    {
        IShopSetService _shopSetService = null;
        IShopSetView _shopSetView = null;
        /// <summary>
        /// The picker view is used only by the add path and is not given this presenter.
        /// </summary>
        IShopSelectSysView _shopSelectSysView = null;

        public ShopSetPresenter(IShopSetService shopSetService, IShopSetView shopSetView, IShopSelectSysView shopSelectSysView)
        {   
            _shopSetService = shopSetService;
            _shopSetView = shopSetView;
            _shopSetView.Presenter = this;
            _shopSelectSysView = shopSelectSysView;
        }

        /// <summary>
        /// Returns null when the view object is not a UserControl, because of the as cast.
        /// </summary>
        public UserControl ShopSetView
        {
            get
            {
                return _shopSetView as UserControl;
            }
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        public void InitialView()
        {
            IList<ShopViewEntity> shopList = _shopSetService.GetShops();
            if (shopList != null && shopList.Count > 0)
            {
                // RemoveAt shifts later items down, so i-- makes the loop look at the same index
                // again. Example: ids [1,2,30,5] give i=1 removes 2, then i returns to 1 and
                // removes 30, and the loop ends with [1,5].
                for (int i = 0; i < shopList.Count; i++)
                {
                    if (shopList[i].SysId == 2 || shopList[i].SysId == 30)
                    {
                        shopList.RemoveAt(i);
                        i--;
                    }
                }
            }

            // The list is tested again because the removals may have emptied it.
            if (shopList != null && shopList.Count > 0)
            {
                IShopService shopService = null;
                ShopServiceTypeEnum shopServiceType;
                foreach (ShopViewEntity item in shopList)
                {
                    #region 2012-09-16 分销的淘宝店铺
                    // The change to 99 is made on the entity itself, so both the service lookup
                    // and the list the view shows use id 99.
                    if (item != null && item.SysId == 1 && !string.IsNullOrEmpty(item.AwsSecret))
                    {
                        if (item.AwsSecret.Contains(","))
                        {
                            item.SysId = 99;
                        }
                    }
                    #endregion
                    shopServiceType = GetShopServiceType(item.SysId);
                    // Shops with an id outside the known service set keep whatever StateInfo
                    // GetShops gave them.
                    if (shopServiceType == ShopServiceTypeEnum.None)
                    {
                        continue;
                    }
                    // The enum member's name is the lookup key, so each member must match the name
                    // of a registered service.
                    shopService = ObjectGetter.GetServiceByName<IShopService>(shopServiceType.ToString());
                    item.StateInfo = shopService.CheckShop(item);
                    if (!string.IsNullOrEmpty(item.StateInfo))
                    {
                        // A non-empty check message is shown with a fixed prefix; an empty one is
                        // replaced by a fixed "normal" label.
                        item.StateInfo = "需要修改，" + item.StateInfo;
                    }
                    else
                    {
                        item.StateInfo = "正常";
                    }
                }
            }
            // Called even when the list is null or empty, so the view must handle both.
            _shopSetView.DisplayShops(shopList);
        }

        /// <summary>
        /// 添加新的店铺
        /// </summary>
        /// <param name="sysIds"></param>
        /// <returns></returns>
        public bool AddNewShopBySys(int[] sysIds)
        {
            // A null or empty id array means every system is offered; otherwise only the given ids
            // are offered.
            IList<BeanWithImg> listSys = null;

            if (sysIds == null || sysIds.Length <= 0)
            {
                listSys = _shopSetService.GetSysList();
            }
            else
            {
                listSys = _shopSetService.GetSysListBySys(sysIds);
            }

            // With no systems to pick from, no dialog opens and the method returns false.
            if (listSys.Count > 0)
            {
                return AddNewShop(listSys);
            }
            else
            {
                return false;
            }
        }

        private bool AddNewShop(IList<BeanWithImg> listSys)
        {
            // The picker returns the chosen id; zero or a negative value means nothing was chosen.
            int sysId = _shopSelectSysView.ShowViewUseDialog(listSys);
            if (sysId <= 0)
            {
                return false;
            }

            ShopPresenterTypeEnum presenterType = GetShopPresenterType(sysId);
            if (presenterType == ShopPresenterTypeEnum.None)
            {
                return false;
            }

            // The presenter is resolved by enum name, as services are. The list reloads only when
            // AddShop reports success.
            IShopPresenter shopPresenter = ObjectGetter.GetPresenterByName<IShopPresenter>(presenterType.ToString());
            bool r = shopPresenter.AddShop();
            if (r)
            {
                this.InitialView();
            }
            return r;
        }

        public bool AddNewShop()
        {
            
            // Offers every system, as AddNewShopBySys does when it gets null.
            IList<BeanWithImg> listSys = _shopSetService.GetSysList();
            if (listSys.Count > 0)
            {
                return AddNewShop(listSys);
            }
            else
            {
                return false;
            }
        }

        public void OnViewShop(int shopId)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return;
            }
            #region 2012-09-16 分销的淘宝店铺
            // Sysid is changed to 99 on the object returned by GetShopById, so the edit presenter
            // for that id is used and receives the changed value.
            if (shop != null && shop.Sysid == 1 && !string.IsNullOrEmpty(shop.Awssecret))
            {
                if (shop.Awssecret.Contains(","))
                {
                    shop.Sysid = 99;
                }
            }
            #endregion
            ShopPresenterTypeEnum presenterType = GetShopPresenterType(shop.Sysid);
            if (presenterType == ShopPresenterTypeEnum.None)
            {
                return;
            }
            IShopPresenter shopPresenter = ObjectGetter.GetPresenterByName<IShopPresenter>(presenterType.ToString());
            // The list reloads only when the edit dialog returns true.
            bool r = shopPresenter.EditShop(shop);
            if (r)
            {
                this.InitialView();
                return;
            }
        }

        public void OnDelShop(int shopId)
        {
            // The list is reloaded after every delete, whatever DelShop did.
            _shopSetService.DelShop(shopId);
            this.InitialView();
        }

        public void OnRefreshShop(int shopId)
        {
            // The view is not redrawn here.
            ToolServer.ShopData.RefreshShopBaseData(shopId);
        }

        /// <summary>
        /// sysId is cast to the enum only if it equals one of the listed members, so each member's
        /// number must equal the stored system id. Any other id maps to None, and the caller then
        /// does nothing.
        /// </summary>
        private ShopPresenterTypeEnum GetShopPresenterType(int sysId)
        {
            try
            {
                if (sysId == (int)ShopPresenterTypeEnum.Taobao
                    || sysId == (int)ShopPresenterTypeEnum.Kdgw
                    || sysId == (int)ShopPresenterTypeEnum.Paipai
                    || sysId == (int)ShopPresenterTypeEnum.TaobaoC
                    || sysId == (int)ShopPresenterTypeEnum.Sohu
                    || sysId == (int)ShopPresenterTypeEnum.MGJ
                    || sysId == (int)ShopPresenterTypeEnum.VDian
                    || sysId == (int)ShopPresenterTypeEnum.QuaveZa
                    || sysId == (int)ShopPresenterTypeEnum.JingDong
                    || sysId == (int)ShopPresenterTypeEnum.QQ
                    || sysId == (int)ShopPresenterTypeEnum.TaobaoFXSC
                    || sysId == (int)ShopPresenterTypeEnum.FCC
                    || sysId == (int)ShopPresenterTypeEnum.VDian2
                    || sysId == (int)ShopPresenterTypeEnum.XHS)
                {
                    return (ShopPresenterTypeEnum)sysId;
                }
                return ShopPresenterTypeEnum.None;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return ShopPresenterTypeEnum.None;
            }
        }

        /// <summary>
        /// This list has no QQ entry, although the presenter list does, so such shops can be edited
        /// but InitialView never checks them.
        /// </summary>
        private ShopServiceTypeEnum GetShopServiceType(int sysId)
        {
            try
            {
                if (sysId == (int)ShopServiceTypeEnum.Taobao
                    || sysId == (int)ShopServiceTypeEnum.Kdgw
                    || sysId == (int)ShopServiceTypeEnum.Paipai
                    || sysId == (int)ShopServiceTypeEnum.TaobaoC
                    || sysId == (int)ShopServiceTypeEnum.Sohu
                    || sysId == (int)ShopServiceTypeEnum.MGJ
                    || sysId == (int)ShopServiceTypeEnum.VDian
                    || sysId == (int)ShopServiceTypeEnum.QuaveZa
                    || sysId == (int)ShopServiceTypeEnum.JingDong
                    || sysId == (int)ShopServiceTypeEnum.FCC
                    || sysId == (int)ShopServiceTypeEnum.TaobaoFXSC
                    || sysId == (int)ShopServiceTypeEnum.VDian2
                    || sysId == (int)ShopServiceTypeEnum.XHS)
                {
                    return (ShopServiceTypeEnum)sysId;
                }
                return ShopServiceTypeEnum.None;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return ShopServiceTypeEnum.None;
            }
        }
    }
}
