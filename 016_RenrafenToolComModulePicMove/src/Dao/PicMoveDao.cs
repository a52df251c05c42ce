/*
 * Reads and updates item records through the inherited Session for picture moving: it loads an
 * item's content row by item id, loads basic item rows for a list of ids, writes content back by
 * key, and looks up an item's shop id and sysId. Item rows are fetched with a fixed column subset,
 * so callers only get id, name, sysId and shopId filled in.
 */
using Renrafen.Tool.ComModule.Common.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;
using RenrafenCommonUtil;
using RenrafenDataUtil;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renrafen.Tool.ComModule.PicMove.Dao
{
    /// <summary>
    /// 图片搬家
    /// 类名:PicMoveDao
    /// </summary>
    class PicMoveDao : CommonBaseDao, IPicMoveDao
    {
        /// <summary>
        /// 获取宝贝详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContent(int itemId)
        {
            // The item id fills the {0} placeholder, and the first matching content row is
            // returned.
            return Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] {itemId});
        }

        /// <summary>
        /// 获取宝贝列表信息
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = new List<Sp_item>();
            // A null or empty id list gives an empty list rather than null.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return itemList;
            }

            Sp_item item;
            foreach (int itemId in itemIds)
            {
                // Only these four columns are loaded, so other Sp_item fields stay at their
                // defaults.
                item = Session.GetEntityByKey<Sp_item>(itemId, new string[] {"id", "name", "sysId", "shopId"});
                // Missing rows and rows with a non-positive id are skipped, so the result can be
                // shorter than the input while keeping the input order.
                if (item != null && item.Id > 0)
                {
                    itemList.Add(item);
                }
            }
            return itemList;
        }

        /// <summary>
        /// 更新宝贝
        /// </summary>
        /// <param name="itemContent"></param>
        public void UpdateItemContent(Sp_itemContent itemContent)
        {
            try
            {
                Session.UpdateByKey(itemContent);
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// 根据宝贝id获取所在店铺ID和类型
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <param name="sysId">1 淘宝，2 拍拍</param>
        /// <returns></returns>
        public int GetItemShopId(int itemId, out int sysId)
        {
            int itemShopId = 0;
            // If no item is found, the method returns 0 and sysId stays 1.
            sysId = 1;
            Sp_item item =
                Session.GetEntityByKey<Sp_item>(itemId, new string[] {"id", "name", "sysId", "shopId"});
            if (item != null)
            {
                itemShopId = item.Shopid;
                sysId = item.Sysid;
            }
            return itemShopId;
        }
    }
}
