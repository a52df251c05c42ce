/*
 * Reads, bulk-saves and deletes Sp_itemList rows for the logged-in user. The list read filters on
 * the sszgusername column, while the delete filters on the given Ids plus renrafenUserName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ShopCopy.IDao;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ShopCopy.Dao
{
    public class SpItemListDao : CommonBaseDao, ISpItemListDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public IList<DbEntity.Sp_itemList> GetList()
        {
            Session session = Session;
            return session.GetEntityListByWhere<DbEntity.Sp_itemList>("sszgusername={0}", ToolBox.Common.CurrentLoginUser.UserName);
        }
        /// <summary>
        /// 批量保存记录(主键冲突就更新 否则插入)
        /// </summary>
        public IList<Renrafen.Tool.ShopCopy.DbEntity.Sp_itemList> SaveList(IList<Renrafen.Tool.ShopCopy.DbEntity.Sp_itemList> list)
        {
            if (list == null || list.Count <= 0)
            {
                // Null or empty input gives null rather than an empty list, so callers must check
                // for null.
                return null;
            }
            return Session.InsertList<Renrafen.Tool.ShopCopy.DbEntity.Sp_itemList>(list);
        }

        /// <summary>
        /// 删除指定的商品集合
        /// </summary>
        /// <param name="itemIds"></param>
        public void DeleteSpItemList(IList<int> itemIds)
        {
            // Returning early on no ids keeps the query from getting an empty IN () clause.
            if (itemIds == null || itemIds.Count == 0)
            {
                return;
            }
            // The joined id text is placed straight into the IN (...) part of the query, while the
            // user name is passed through the {0} argument.
            string itemIdStr = ValuesConnectUtil.ConnectValuesWithComma(itemIds);
            Session session = Session;
            session.DeleteByWhere<DbEntity.Sp_itemList>("Id in (" + itemIdStr + ") and renrafenUserName={0}", ToolBox.Common.CurrentLoginUser.UserName);
        }
    }
}
