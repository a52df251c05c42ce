/*
 * Builds the mobile-description view list for a set of items by reading each item and its content
 * row through the shared transfer-detail DAO. The DAO is passed to the base class through
 * RegisterDao in the constructor and then used directly. Each requested id costs one GetItem call,
 * plus one GetItemContent call when the item exists.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 读出商品的手机详情
    /// </summary>
    class ShowMobileDescService : CommonBaseService, IShowMobileDescService
    {
        private ICommonTransDetailDao _commonTransDetailDao;

        public ShowMobileDescService(ICommonTransDetailDao commonTransDetailDao)
        {
            _commonTransDetailDao = commonTransDetailDao;
            RegisterDao(_commonTransDetailDao);
        }

        /// <summary>
        /// 每个存在的商品一条，按itemIdList的顺序；没有手机详情的MobileDesc为空字符串
        /// </summary>
        public List<MobileDescViewEntity> GetMobileDescViewEntityList(List<int> itemIdList)
        {
            List<MobileDescViewEntity> entityList = new List<MobileDescViewEntity>();
            // A null list gives an empty result instead of an exception, and an empty list falls
            // through the loop to the same result.
            if (itemIdList == null)
            {
                return entityList;
            }
            foreach (int itemId in itemIdList)
            {
                // Ids with no item row are dropped, so the result can be shorter than itemIdList,
                // while duplicated ids produce duplicated entries.
                Sp_item item = _commonTransDetailDao.GetItem(itemId);
                if (item == null)
                {
                    continue;
                }
                // Content is fetched only for items that exist, which saves a call for every
                // missing id.
                Sp_itemContent content = _commonTransDetailDao.GetItemContent(itemId);
                entityList.Add(new MobileDescViewEntity()
                {
                    ItemId = itemId,
                    ItemName = item.Name,
                    MobileDesc = content == null ? string.Empty : (content.Wirelessdesc ?? string.Empty)
                });
            }
            return entityList;
        }
    }
}
