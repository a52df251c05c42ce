/*
 * Data access for the conversion detail pages. It reads and updates the transfer records of the
 * logged-in user, always filtering by CurrentLoginUser.UserName, and reads the data of a single
 * item by item id: shop, pictures, description, properties and sort. Every query takes the base
 * class Session and passes values as {0}-style parameters in an object array rather than building
 * them into the text. The property map is built from ToolServer.ProductData, not from the session.
 */
namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    using Renrafen.DataUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.TransDetail.IDao;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System.Collections.Generic;

    /// <summary>
    /// 转换详情Dao：当前用户的转换记录、检测结果和源商品数据
    /// </summary>
    class TransDetailDao : CommonBaseDao, ITransDetailDao
    {
        /// <summary>
        /// 当前用户的所有转换记录
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GetSpTransferRecordList()
        {
            Session session = this.Session;
            // Only the current user's records, oldest id first.
            return session.GetEntityListByWhere<Sp_transferRecord>("RenrafenUserName={0} order by id asc", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 把检测结果存到目标商品的转换记录上（没有检测信息即完整）
        /// </summary>
        /// <param name="targetItemId"></param>
        /// <param name="checkMsg"></param>
        public void SaveCheckResult(int targetItemId, string checkMsg)
        {
            Session session = this.Session;
            // Only Modifyinfo and Integrity are filled in on this entity. Integrity is 1 when
            // checkMsg is null or empty and 0 otherwise; e.g. "" gives 1, and any message gives 0.
            Sp_transferRecord ent = new Sp_transferRecord();
            ent.Modifyinfo = checkMsg;
            ent.Integrity = string.IsNullOrEmpty(checkMsg) ? 1 : 0;
            // Applies to every record of this user that has this target item id, not just one.
            session.UpdateByWhere<Sp_transferRecord>(ent, "Targetitemid={0} and RenrafenUserName={1}", new object[] { targetItemId, CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 当前用户的转换记录数
        /// </summary>
        /// <returns></returns>
        public int GetTransferRecordCount()
        {
            Session session = this.Session;
            return session.GetCount<Sp_transferRecord>("RenrafenUserName={0}", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 当前用户已转换且完整的商品数
        /// </summary>
        /// <returns></returns>
        public int GetValidItemsCount()
        {
            Session session = this.Session;
            // Counts only complete records that have a positive target item id; records with
            // Targetitemid 0 or less are not counted even when Integrity is 1.
            return session.GetCount<Sp_transferRecord>("RenrafenUserName={0} and Integrity=1 and Targetitemid>0", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 商品所在店铺的ID（商品不存在时为0）
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetShopIdByItemId(int itemId)
        {
            Session session = this.Session;
            Sp_item item = session.GetEntityByKey<Sp_item>(itemId);
            // A missing item gives 0, so callers cannot tell it apart from a real shop id 0.
            return item == null ? 0 : item.Shopid;
        }

        /// <summary>
        /// 商品的图片（按图片序号）
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetPhotos(int itemId)
        {
            Session session = this.Session;
            // Ordered by picIndex, so the first entry is the lowest picture index.
            return session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex asc", new object[] { itemId });
        }

        /// <summary>
        /// 商品的1688信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_alibabaItem GetSpAlibabaItemByItemId(string itemId)
        {
            Session session = this.Session;
            // Unlike the other lookups, this one takes the item id as a string; only the first
            // match is returned.
            return session.GetFristEntityByWhere<Sp_alibabaItem>("itemId={0}", new object[] { itemId });
        }

        /// <summary>
        /// 商品描述
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContent(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemId });
        }

        /// <summary>
        /// 类目下按属性Keys取系统属性（Keys相同的取Valuetype小的；类目没有属性时为null）
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId)
        {
            IList<Sys_sysProperty> sysPropertyList = ToolServer.ProductData.GetPropertyBySortId(sortId);
            // Returns null rather than an empty map, so callers must check for null.
            if (sysPropertyList == null || sysPropertyList.Count <= 0)
            {
                return null;
            }
            Dictionary<string, Sys_sysProperty> dicKeysAndSysProperty = new Dictionary<string, Sys_sysProperty>();
            foreach (Sys_sysProperty sysProperty in sysPropertyList)
            {
                Sys_sysProperty existProperty = null;
                // For each key the entry with the lowest Valuetype wins, and on a tie the first
                // one seen stays; e.g. "color" with Valuetype 2 and then 1 keeps the entry with 1.
                if (!dicKeysAndSysProperty.TryGetValue(sysProperty.Keys, out existProperty) || existProperty.Valuetype > sysProperty.Valuetype)
                {
                    dicKeysAndSysProperty[sysProperty.Keys] = sysProperty;
                }
            }
            return dicKeysAndSysProperty;
        }

        /// <summary>
        /// 商品属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetProductProperty(int itemId)
        {
            Session session = this.Session;
            // All properties of the item in id order.
            return session.GetEntityListByWhere<Sp_property>("itemId={0} order by id asc", new object[] { itemId });
        }

        /// <summary>
        /// 源商品的系统类目
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSourceProductSort(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId });
        }
    }
}
