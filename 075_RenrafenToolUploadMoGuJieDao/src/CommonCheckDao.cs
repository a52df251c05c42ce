/*
 * Single-item lookups and updates on the shared Session, used to check an item's stored data: the
 * item, its raw content, pictures, category, properties, sale properties and transfer record. Most
 * readers share one pattern: with a null Session they return null, and when the query finds
 * nothing they return a new empty entity or an empty list, so callers can tell "no session" apart
 * from "no data". The transfer-record lookup and GetSpItemList filter by the current login user's
 * name and a fixed sysId of 20, and pass the query result through without replacing a null. The
 * two update methods write an entity by its key and do nothing when Session is null.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.Dao
{
    public class CommonCheckDao : BaseDao, ICommonCheckDao
    {
        #region 查询某宝贝
        /// <summary>
        /// 查询某宝贝
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <returns>查到的宝贝</returns>
        public Sp_item GetItem(int itemId)
        {
            Sp_item retItem = null;
            DataUtil.Session session = Session;
            if (session != null)
            {
                // Only the first row with this id is taken; with a session but no row, a new
                // Sp_item with default fields comes back instead of null.
                retItem = session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
                if (retItem == null)
                {
                    retItem = new Sp_item();
                }
            }
            return retItem;
        }
        #endregion

        #region 查询某宝贝的原始数据
        /// <summary>
        /// 查询某宝贝的原始数据
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <returns>查到的宝贝</returns>
        public Sp_itemContent GetItemContent(int itemId)
        {
            Sp_itemContent retItem = null;
            DataUtil.Session session = Session;
            if (session != null)
            {
                // The raw-content row is matched on its itemId column rather than its own key, and
                // only the first match is returned.
                retItem = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
                if (retItem == null)
                {
                    retItem = new Sp_itemContent();
                }
            }
            return retItem;
        }
        #endregion

        #region 根据宝贝ID和图片类型获取图片
        /// <summary>
        /// 根据宝贝ID和图片类型获取图片
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <param name="picType">图片类型：0-主图，1-描述图</param>
        /// <returns></returns>
        public IList<Sp_pictures> GetItemPictures(int itemId,int picType)
        {
            IList<Sp_pictures> picList = null;
            DataUtil.Session session = Session;
            if(null!=session)
            {
                // picType 0 selects rows whose keys column is 'main' and 1 selects 'desc'; any
                // other value runs no query, so with a session the result is an empty list.
                if (picType == 0)
                {
                    picList = session.GetEntityListByWhere<Sp_pictures>("itemId={0} and keys='main'", itemId);
                }else if(picType == 1){
                    picList = session.GetEntityListByWhere<Sp_pictures>("itemId={0} and keys='desc'", itemId);
                }
                if (null == picList) 
                {
                    picList = new List<Sp_pictures>();
                }
            }
            return picList;
        }
        #endregion

        #region 获取宝贝的类目信息
        /// <summary>
        /// 获取宝贝的类目信息
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns></returns>
        public Sp_sysSort GetItemSysSort(int itemId)
        {
            Sp_sysSort sysSort = null;
            DataUtil.Session session = Session;
            if (null != session)
            {
                // Only the first category row for the item is used; none found yields an empty
                // Sp_sysSort, not null.
                sysSort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
                if (null == sysSort)
                {
                    sysSort = new Sp_sysSort();
                }
            }
            return sysSort;
        }
        #endregion

        #region 获取属性列表
        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns></returns>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            IList<Sp_property> propertyList = null;
            DataUtil.Session session = Session;
            if (null != session)
            {
                // Every property row of the item is returned, which can include several rows per
                // property id, one per stored value.
                propertyList = session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
                if (null == propertyList)
                {
                    propertyList = new List<Sp_property>();
                }
            }
            return propertyList;
        }

        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns></returns>
        public IList<Sp_property> GetItemProperties(int itemId,int propertyId)
        {
            IList<Sp_property> propertyList = null;
            DataUtil.Session session = Session;
            if (null != session)
            {
                // Narrows the same query to one property id; several rows can still match when the
                // property holds more than one value.
                propertyList = session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", itemId,propertyId);
                if (null == propertyList)
                {
                    propertyList = new List<Sp_property>();
                }
            }
            return propertyList;
        }
        #endregion

        #region 获取销售属性列表——查询销售属性
        /// <summary>
        /// 查询销售属性
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <returns>销售属性列表</returns>
        public IList<Sp_sellProperty> GetItemSellProperties(int itemId)
        {
            IList<Sp_sellProperty> sellPropertyList = null;
            DataUtil.Session session = Session;
            if (null != session)
            {
                // All sale-property rows of the item, replaced by an empty list when the query
                // returns null.
                sellPropertyList = session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
                if (null == sellPropertyList)
                {
                    sellPropertyList = new List<Sp_sellProperty>();
                }
            }
            return sellPropertyList;
        }

        #endregion

        #region 根据宝贝ID查询宝贝任务
        /// <summary>
        /// 根据宝贝ID查询宝贝任务
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns></returns>
        public Sp_transferRecord GetSptransferRecord(int itemId)
        {

            Sp_transferRecord item = null;
            DataUtil.Session session = Session;
            if (null != session)
            {
                // Returns the first transfer record of the current login user whose target system
                // id is 20 and target item is itemId; unlike the other readers, a null query
                // result is returned as is.
                return session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}" +
                    "and targetsysId={1} and targetItemId={2}", CurrentLoginUser.UserName, 20, itemId);
            }
            return item;
        }
        #endregion

        #region 修改宝贝任务表
        /// <summary>
        /// 修改宝贝任务集合
        /// </summary>
        /// <param name="trans">宝贝任务集合</param>
        /// <returns>宝贝任务集合</returns>
        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            DataUtil.Session session = Session;
            if (null != session)
            {
                // The record is written back by its key with no transaction of its own, so it
                // commits on the Session's own terms.
                session.UpdateByKey(trans);
            }
        }
        #endregion

        #region 更新宝贝
        /// <summary>
        /// 更新宝贝
        /// </summary>
        /// <param name="item">宝贝实体</param>
        public void UpdateSpitem(Sp_item item)
        {
            DataUtil.Session session = Session;
            if (session != null)
            {
                // Same key-based write for the item; nothing happens when Session is null.
                session.UpdateByKey(item);
            }
        }
        #endregion

        #region 按照淘宝账号查询有抓取宝贝
        /// <summary>
        /// 按照淘宝账号查询有抓取宝贝
        /// </summary>
        /// <returns>宝贝列表</returns>
        public IList<Sp_item> GetSpItemList()
        {
            IList<Sp_item> itemList = null;
            DataUtil.Session session = Session;
            if (session != null)
            {
               // Loads every item of the current login user with sysId 20; a null result from the
               // query is passed through rather than replaced by an empty list.
               itemList= session.GetEntityListByWhere<Sp_item>(
                    "renrafenUserName={0}and sysId={1}", CurrentLoginUser.UserName, 20);
            }
            return itemList;
        }
        #endregion
    }
}
