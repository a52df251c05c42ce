/*
 * Serves the Taobao food-safety batch edit. It turns items fetched by id into BatchItemViewEntity
 * rows, looks up an item's original category and its existing food-safety record, and saves edited
 * records in one DAO call. Every operation goes to the injected IFoodPropertyTaobaoDao, which is
 * registered with the base service on construction.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 类名称：FoodPropertyTaobaoService
    /// 描述：食品安全的Service
    /// </summary>
    class FoodPropertyTaobaoService : CommonBaseService, IFoodPropertyTaobaoService
    {
        /// <summary>
        /// 食品安全Dao
        /// </summary>
        private IFoodPropertyTaobaoDao _foodPropertyTaobaoDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="foodPropertyTaobaoDao"></param>
        public FoodPropertyTaobaoService(IFoodPropertyTaobaoDao foodPropertyTaobaoDao)
        {
            _foodPropertyTaobaoDao = foodPropertyTaobaoDao;
            RegisterDao(_foodPropertyTaobaoDao);
        }

        /// <summary>
        /// 根据商品Id获取批量修改视图实体列表
        /// </summary>
        /// <param name="itemIds">商品Id列表</param>
        /// <returns>批量修改视图实体列表</returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            // Null or empty ids and an empty DAO result both yield an empty list, never null.
            IList<BatchItemViewEntity> list = new List<BatchItemViewEntity>();

            if (itemIds == null || itemIds.Count <= 0)
                return list;
            // All items come from one batch query. Rows follow the order the DAO returns, and ids
            // without an item are absent.
            IList<Sp_item> itemList = _foodPropertyTaobaoDao.GetItemList(itemIds);
            if (itemList == null || itemList.Count <= 0)
                return list;
            BatchItemViewEntity viewEntity = null;
            foreach (Sp_item item in itemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // Rows start unedited, with EditedValue null and EditState None.
                viewEntity.EditedValue = null;
                viewEntity.EditState = EditStateEnum.None;
                viewEntity.ShopId = item.Shopid;
                list.Add(viewEntity);
            }
            return list;
        }

        /// <summary>
        /// 根据商品ID获取该商品所对应的原始类目，因为要获取该类目的食品属性
        /// </summary>
        /// <param name="itemid">商品ID</param>
        /// <returns>类目</returns>
        public Sp_sysSort GetSysSort(int itemid)
        {
            return _foodPropertyTaobaoDao.GetSysSort(itemid);

        }

        /// <summary>
        /// 保存食品安全
        /// </summary>
        /// <param name="foodList">食品安全对象</param>
        public void Save(IList<Sp_foodSecurity> foodList)
        {
            // Null or empty lists are ignored, so the DAO never receives an empty update.
            if (foodList == null || foodList.Count <= 0)
                return;
            _foodPropertyTaobaoDao.UpdateFoodProperty(foodList);
        }

        /// <summary>
        /// 因为食品属性对象中没有商品属性，所以需要根据商品找到该商品的食品属性
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns>食品属性</returns>
        public Sp_foodSecurity GetSpFoodSecurity(int itemId)
        {
            // Returned as the DAO gives it, with no null check, as in GetSysSort.
            return _foodPropertyTaobaoDao.GetSpFoodSecurity(itemId);

        }

    }
    }
