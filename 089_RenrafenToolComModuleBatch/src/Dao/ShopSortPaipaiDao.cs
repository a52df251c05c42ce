/*
 * Reads items by key with the id, name, shopId and shopSortNames columns, and saves each item's
 * new shop categories. For each dictionary entry, SaveChange deletes the item's existing category
 * rows and inserts the new ones while a 50-character id limit allows. It then stores the inserted
 * ids and names on the item and updates it. All entries go through one transaction on the
 * inherited Session, so a failure on any entry undoes the whole batch before the exception is
 * logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class ShopSortPaipaiDao : CommonBaseDao, IShopSortPaipaiDao
    {
        /// <summary>
        /// 获取拍拍商品列表
        /// </summary>      
        public IList<Sp_item> GetSpItemList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = new List<Sp_item>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return itemList;
            }
            Session session = Session;
            foreach (var itemId in itemIds)
            {
                // Only these columns are read, so other fields of the returned items are not
                // loaded from the row.
                Sp_item item = session.GetEntityByKey<Sp_item>(itemId
                    , new[] 
                        {
                            "id"
                            ,"name"
                            ,"shopId"
                            ,"shopSortNames"
                        }
                );
                if (item != null && item.Id > 0)
                {
                    itemList.Add(item);
                }
            }
            return itemList;
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="spItemAndSpShopSortListDic"></param>
        public void SaveChange(Dictionary<Sp_item, IList<Sp_shopSort>> spItemAndSpShopSortListDic)
        {
            if (spItemAndSpShopSortListDic == null || spItemAndSpShopSortListDic.Count <= 0)
            {
                return;
            }

            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (var pair in spItemAndSpShopSortListDic)
                {
                    StringBuilder sbAttrIds = new StringBuilder();
                    StringBuilder sbAttrsValue = new StringBuilder();
                    Sp_shopSort ssOutput = new Sp_shopSort();
                    //删除原有的商品拍拍类目
                    session.DeleteByWhere<Sp_shopSort>("itemId={0}", pair.Key.Id);
                    //新增拍拍类目
                    if (pair.Value != null && pair.Value.Count > 0)
                    {
                        // The ids are counted by the input's Shopsortid but appended from the
                        // entity that Insert returns.
                        foreach (var spShopSort in pair.Value)
                        {
                            //保存的类目ID总长度不能超过50
                            if (sbAttrIds.Length >= 50 || sbAttrIds.Length + DataConvert.ToString(spShopSort.Shopsortid).Length + 2 > 50)
                            {
                                // Categories from here on are neither inserted nor named. The test
                                // counts the next id with its leading comma and the closing comma.
                                break;
                            }
                            ssOutput = session.Insert<Sp_shopSort>(spShopSort);
                            sbAttrIds.Append(",");
                            sbAttrIds.Append(ssOutput.Shopsortid);
                            sbAttrsValue.Append(spShopSort.Shopsort);
                            sbAttrsValue.Append(",");
                        }
                        // Each id is preceded by a comma, and one more closes the string. With
                        // 5-digit ids, the eighth is inserted at length 42 (42+7=49). The ninth is
                        // refused at 48 (48+7=55), giving a stored string of 49 characters.
                        sbAttrIds.Append(",");
                    }
                    //修改商品中的商品拍拍类目ID和商品拍拍类目名称
                    pair.Key.Shopsortids = sbAttrIds.ToString();
                    // Each name is followed by a comma. The trim removes the last one and any
                    // commas at either end of the names themselves.
                    pair.Key.Shopsortnames = sbAttrsValue.ToString().Trim(new[] { ',' });
                    session.UpdateByKey<Sp_item>(pair.Key);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
    }
}
