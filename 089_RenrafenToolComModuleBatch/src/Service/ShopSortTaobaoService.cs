/*
 * Prepares rows for the batch edit of Taobao shop categories and turns the edited rows into
 * records for the DAO. GetSourceViewEntityList reads items through the DAO, keeps only those of
 * one shop, and reports that shop's id through the out parameter. SaveChange then pairs each
 * edited item with category rows built from the chosen shop categories and passes them all to the
 * DAO in a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 批量修改宝贝分类的Service层实现
    /// </summary>
    internal class ShopSortTaobaoService : CommonBaseService, IShopSortTaobaoService
    {
        private IShopSortTaobaoDao _shopSortTaobaoDao;

        public ShopSortTaobaoService(IShopSortTaobaoDao shopSortTaobaoDao)
        {
            _shopSortTaobaoDao = shopSortTaobaoDao;
            this.RegisterDao(_shopSortTaobaoDao);
        }

        /// <summary>
        /// 批量编辑属性值的数据源
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList, out int shopId)
        {
            // shopId starts at 0, so the out value is 0 when there are no ids or no items.
            shopId = 0;

            IList<BatchItemViewEntity> list = new List<BatchItemViewEntity>();
            BatchItemViewEntity entity = null;

            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return list;
            }

            IList<Sp_item> spItemList = _shopSortTaobaoDao.GetSpItemList(itemIdList);

            if (spItemList == null || spItemList.Count <= 0)
            {
                return list;
            }

            foreach (Sp_item item in spItemList)
            {
                // The first item decides the shop: while shopId is still 0, the item is taken and
                // its Shopid adopted, and after that only items of the same shop are kept. For
                // example, items of shops 7, 7 and 9 give shopId 7 and two rows. An item whose
                // Shopid is 0 leaves shopId at 0, so the next item sets it again.
                if (shopId == 0)
                {
                    shopId = item.Shopid;

                    entity = new BatchItemViewEntity();
                    entity.ItemId = item.Id;
                    entity.ItemName = item.Name;
                    entity.CurrentValue = item.Shopsortnames;
                    // Rows start with an empty edited value and the state None, ready for preview.
                    entity.EditedValue = string.Empty;
                    entity.EditState = EditStateEnum.None;
                    list.Add(entity);
                }
                else
                {
                    if (item.Shopid == shopId)
                    {
                        entity = new BatchItemViewEntity();
                        entity.ItemId = item.Id;
                        entity.ItemName = item.Name;
                        entity.CurrentValue = item.Shopsortnames;
                        entity.EditedValue = string.Empty;
                        entity.EditState = EditStateEnum.None;
                        list.Add(entity);
                    }
                }
            }
            return list;
        }

        public void SaveChange(ShopSortTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }

            IList<Sp_shopSort> itemSpshopSortList = null;
             Dictionary<Sp_item, IList<Sp_shopSort>> dList
                  = new Dictionary<Sp_item, IList<Sp_shopSort>>();
            Sp_item spItem = null;
            Sp_shopSort spShopSort = null;

            // Each source row becomes a new item carrying only Id, Name and the edited category
            // names in Shopsortnames.
            foreach (BatchItemViewEntity itemViewEntity in viewEntity.SourceViewEntityList)
            {
                spItem = new Sp_item();
                spItem.Id = itemViewEntity.ItemId;
                spItem.Name = itemViewEntity.ItemName;
                spItem.Shopsortnames = itemViewEntity.EditedValue;
                itemSpshopSortList = new List<Sp_shopSort>();
                // Every item gets its own copy of one category row per entry in SysShopSortList,
                // each stamped with the current time and linked back through Itemid; for example,
                // 3 items and 2 categories give 6 rows.
                foreach (Sys_shopSort sysShopSort in viewEntity.SysShopSortList)
                {
                    spShopSort = new Sp_shopSort();
                    spShopSort.Modifytime = DateTime.Now;
                    spShopSort.Shopid = sysShopSort.Shopid;
                    spShopSort.Shopsort = sysShopSort.Sortname;
                    spShopSort.Shopsortid = sysShopSort.Id;
                    spShopSort.Itemid = itemViewEntity.ItemId;
                    itemSpshopSortList.Add(spShopSort);
                }

                dList.Add(spItem, itemSpshopSortList);
            }

             _shopSortTaobaoDao.SaveChange(dList);
        }
    }
}
