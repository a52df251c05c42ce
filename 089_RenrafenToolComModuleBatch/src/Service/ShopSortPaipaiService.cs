/*
 * Lists chosen items for shop-category editing, then saves one shared set of categories for all of
 * them. GetSourceViewEntityList loads the items through the DAO and keeps only those from the same
 * shop as the first one. It reports that shop's id through an out parameter. SaveChange takes the
 * edited rows back and pairs each item with category records built from the view entity's system
 * category list. It then hands the whole map to the DAO in one call.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class ShopSortPaipaiService : CommonBaseService, IShopSortPaipaiService
    {
        private IShopSortPaipaiDao _shopSortPaipaiDao = null;

        public ShopSortPaipaiService(IShopSortPaipaiDao shopSortPaipaiDao)
        {
            this._shopSortPaipaiDao = shopSortPaipaiDao;

            this.RegisterDao(this._shopSortPaipaiDao);
        }

        /// <summary>
        /// shopId is 0 on return whenever the id list or the DAO result is empty.
        /// </summary>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList, out int shopId)
        {
            shopId = 0;

            IList<BatchItemViewEntity> itemList = new List<BatchItemViewEntity>();

            BatchItemViewEntity itemEntity = null;

            if (itemIdList == null || itemIdList.Count <= 0) { return itemList; }

            IList<Sp_item> spItemList = this._shopSortPaipaiDao.GetSpItemList(itemIdList);

            if (spItemList == null || spItemList.Count <= 0) { return itemList; }

            foreach (Sp_item spItem in spItemList)
            {
                // The first item the DAO returns fixes shopId, and later items from other shops
                // are dropped. For example, items 1, 2 and 3 in shops 5, 5 and 8 return rows for
                // items 1 and 2, with shopId 5.
                if (shopId == 0)
                {
                    shopId = spItem.Shopid;

                    itemEntity = new BatchItemViewEntity();

                    itemEntity.ItemId = spItem.Id;
                    itemEntity.ItemName = spItem.Name;
                    itemEntity.CurrentValue = spItem.Shopsortnames;
                    itemEntity.EditedValue = string.Empty;
                    itemEntity.EditState = EditStateEnum.None;

                    itemList.Add(itemEntity);
                }
                else if (spItem.Shopid == shopId)
                {
                    itemEntity = new BatchItemViewEntity();

                    itemEntity.ItemId = spItem.Id;
                    itemEntity.ItemName = spItem.Name;
                    itemEntity.CurrentValue = spItem.Shopsortnames;
                    itemEntity.EditedValue = string.Empty;
                    itemEntity.EditState = EditStateEnum.None;

                    itemList.Add(itemEntity);
                }
            }

            return itemList;
        }

        /// <summary>
        /// Reads both SourceViewEntityList and SysShopSortList. A null view entity or an empty
        /// source list returns without calling the DAO.
        /// </summary>
        public void SaveChange(ShopSortPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null) { return; }

            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0) { return; }

            IList<Sp_shopSort> shopSortList = null;

            Dictionary<Sp_item, IList<Sp_shopSort>> dicItemToShopSortList = new Dictionary<Sp_item, IList<Sp_shopSort>>();

            foreach (BatchItemViewEntity item in viewEntity.SourceViewEntityList)
            {
                Sp_item spItem = new Sp_item();
                spItem.Id = item.ItemId;
                spItem.Name = item.ItemName;
                // The edited category names replace the item's Shopsortnames. Only Id, Name and
                // this field are set on the key object.
                spItem.Shopsortnames = item.EditedValue;

                // Each item needs a new list because every Sp_shopSort carries its own Itemid.
                // With 3 items and 2 selected categories, the DAO receives 3 keys with 2 records
                // each, 6 in all.
                shopSortList = new List<Sp_shopSort>();

                foreach (Sys_shopSort ss in viewEntity.SysShopSortList)
                {
                    Sp_shopSort spShopSort = new Sp_shopSort();
                    // Each record reads DateTime.Now separately, so timestamps within one save can
                    // differ slightly.
                    spShopSort.Modifytime = System.DateTime.Now;
                    spShopSort.Shopid = ss.Shopid;
                    spShopSort.Shopsort = ss.Sortname;
                    spShopSort.Shopsortid = ss.Id;
                    spShopSort.Itemid = item.ItemId;

                    shopSortList.Add(spShopSort);
                }

                dicItemToShopSortList.Add(spItem, shopSortList);
            }

            this._shopSortPaipaiDao.SaveChange(dicItemToShopSortList);
        }
    }
}
