/*
 * Acts as a service layer over the shop-item DAO. Each method forwards its arguments to one DAO
 * call and returns that result, except RefreshShopShopSort, which calls ToolServer.ShopData
 * instead. It adds no checks, caching or threading of its own, so null, empty or failing input
 * behaves however the called member handles it.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.Tool.DeleteShopItem.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.Tool.DeleteShopItem.IService;
using Top.Api.Response;
using Top.Api.Domain;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.DeleteShopItem.Service
{
    public class ShopItemMainService : IShopItemMainService, IServiceBase
    {
        #region 构造方法
        private IShopItemMainDao _shopItemMainDao;

        public ShopItemMainService(IShopItemMainDao shopItemMainDao)
        {
            _shopItemMainDao = shopItemMainDao;
        }
        #endregion

        #region 接口方法
        public void RefreshShopShopSort(int shopId)
        {
            ToolServer.ShopData.RefreshShopSort(shopId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            
            return _shopItemMainDao.GetSysShopById(shopId);
            
        }

        /// <summary>
        /// Passes state, itemCode and itemName through unchanged; any filtering on them happens in
        /// the DAO.
        /// </summary>
        public IList<Shop_item> GetShopItemInfoListByShopId(int shopId, int state, string itemCode, string itemName)
        {
            return _shopItemMainDao.GetShopItemLstByShopIdCItemName(shopId, state, itemCode, itemName);
        }
     
        /// <summary>
        /// 清除以前的数据方法
        /// </summary>
        public void ClearHistoryData()
        {
            _shopItemMainDao.DeleteShopItem();
        }
        /// <summary>
        /// Step records are read, cleared, added and updated only through the DAO; this class keeps
        /// no step state.
        /// </summary>
        public OperationData GetLastStep()
        {
            return _shopItemMainDao.GetLastStep();
        }
        public void ClearAllStep()
        {
            _shopItemMainDao.ClearAllStep();
        }

        public void AddStep(OperationData data)
        {
            _shopItemMainDao.AddStep(data);
        }

        public void UpdateOperation(StepEnum stepEnum)
        {
            _shopItemMainDao.UpdateOperation(stepEnum);
        }

        #endregion

    }
}
