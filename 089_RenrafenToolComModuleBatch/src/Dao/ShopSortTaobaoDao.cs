/*
 * Reads items by id and rewrites each item's shop-category links inside one transaction.
 * GetSpItemList loads each requested item with a fixed set of columns. SaveChange takes a map from
 * an item to its new category list. For each item it deletes the old category rows, inserts the
 * new ones and writes the joined ids and names back onto the item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class ShopSortTaobaoDao : CommonBaseDao, Renrafen.Tool.ComModule.Batch.IDao.IShopSortTaobaoDao
    {
        #region IShopSortTaobaoDao 成员

        /// <summary>
        /// 通过商品ID列表获取商品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = new List<Sp_item>();
            // Null or empty input gives an empty list, never null.
            if (itemIds == null || itemIds.Count <= 0)
                return itemList;
            Session session = this.Session;
            Sp_item item;
            foreach (int itemId in itemIds)
            {
                // There is one key lookup per id. Rows not found, or with an Id of zero or less,
                // are skipped, so the result can be shorter than the input.
                item = session.GetEntityByKey<Sp_item>(itemId, "id", "name", "shopId", "shopSortNames");
                if (item != null && item.Id > 0)
                    itemList.Add(item);
            }
            return itemList;
        }

        /// <summary>
        /// 保存商品和店铺分类的变化
        /// </summary>
        /// <param name="spItemAndSpShopSortListDic"></param>
        public void SaveChange( Dictionary<Sp_item, IList<Sp_shopSort>> spItemAndSpShopSortListDic)
        {
            if (spItemAndSpShopSortListDic == null || spItemAndSpShopSortListDic.Count <= 0)
                return;

            Session session = this.Session;

            try
            {
                session.BeginTransaction();
                StringBuilder build1;
                StringBuilder build2;
                Sp_shopSort sp_shopsort;
                foreach (KeyValuePair<Sp_item, IList<Sp_shopSort>> keyValue in spItemAndSpShopSortListDic)
                {
                    build1 = new StringBuilder();
                    build2 = new StringBuilder();
                    sp_shopsort = new Sp_shopSort();
                    // The item's old rows are deleted first, so a null or empty list leaves the
                    // item with no category rows and with empty id and name strings.
                    session.DeleteByWhere<Sp_shopSort>("itemId={0}", keyValue.Key.Id);
                    if (keyValue.Value != null && keyValue.Value.Count > 0)
                    {
                        foreach (Sp_shopSort entity in keyValue.Value)
                        {
                            // The id appended comes from the entity that Insert returns, while the
                            // name comes from the input entity.
                            sp_shopsort = session.Insert(entity);
                            build1.Append(",");
                            build1.Append(sp_shopsort.Shopsortid);

                            build2.Append(entity.Shopsort);
                            build2.Append(",");
                        }
                        // Ids get a comma at both ends, so ids 5 and 9 give ",5,9,". Names are
                        // only comma-joined and then trimmed, so "A,B," becomes "A,B".
                        build1.Append(",");
                    }
                    keyValue.Key.Shopsortids = build1.ToString();
                    keyValue.Key.Shopsortnames = build2.ToString().Trim(',');
                    session.UpdateByKey<Sp_item>(keyValue.Key);
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back the changes for every item in the map, then the exception
                // is logged and rethrown.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        #endregion
    }
}
