/*
 * Copies an item collected from another platform into WeiDian records, and reads or clears those
 * records. Save inserts the item first to get its new Id. It then stamps that Id on the pictures,
 * properties, sell properties and content through the private Trans methods, and inserts them
 * together with a transfer record linking source and target, all in one transaction. The lookup
 * methods each take one Session from BaseDao and run a single query. ClearTransData and
 * ClearPictureCache remove stored data, and InsertPictureCache records source-to-local picture
 * paths without duplicates.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using Renrafen.Tool.Weidian.ViewEntity;

namespace Renrafen.Tool.Weidian.Dao
{
    public class TransOtherToWeidianDao : BaseDao, ITransOtherToWeidianDao
    {
        /// <summary>
        /// 获取商品信息
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            IList<Sp_item> result = null;

            Session session = this.Session;
            if (session != null)
            {
                // Returns every item of the logged-in user, whatever its system id.
                result = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}", CurrentLoginUser.UserName);
            }
            return result;
        }   

        /// <summary>
        /// 获取宝贝图片
        /// </summary>
        public IList<VDSp_pictures> GetSpPicturesList(int itemId)
        {
            IList<VDSp_pictures> result = null;

            Session session = this.Session;
            if (session != null)
            {
                // Returns all pictures of the item, with no keys filter and no ordering.
                result = session.GetEntityListByWhere<VDSp_pictures>("itemId={0}", itemId);
            }
            return result;
        }

        /// <summary>
        /// 获取视图的宝贝详情
        /// </summary>
        public string GetContent(int itemId)
        {
            // The result stays an empty string when no content row exists, so callers never get
            // null.
            string result = string.Empty;

            Session session = this.Session;
            if (session != null)
            {
               Sp_itemContent content= session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
               if (content != null)
               {
                   result = content.Content;
               }
            }
            return result;
        }

        /// <summary>
        /// 转出
        /// </summary>
        public int Save(TransDetailViewInfo viewInfo)
        {
            Session session = this.Session;
            int result = 0;
            try
            {
                // A null viewInfo skips the transaction and returns 0, the same value a failed
                // save returns.
                if (viewInfo != null)
                {
                    session.BeginTransaction();
                    // Insert returns the stored item, and its new Id becomes the item id for
                    // everything inserted below; result keeps that Id as the return value.
                    Sp_item spItem = session.Insert<Sp_item>(viewInfo.SpItem);
                    result = spItem.Id;
    
                    #region 转换图片
                    // The Trans calls must run before the inserts below, because they set Itemid
                    // on the same objects that InsertList then writes.
                    this.TransSpPictures(spItem.Id, viewInfo.SpPicList);
                    #endregion

                    #region 转换商品属性
                    this.TransSpProperty(spItem.Id, viewInfo.SpPropertyList);
                    #endregion 

                    #region 转换自定义属性
                    this.TransSpSellProperty(spItem.Id, viewInfo.SpSellProList);
                    #endregion

                    #region 转换宝贝详情
                    this.TransSpItemContent(spItem.Id, viewInfo.SpItemContent);
                    #endregion

                    #region 插入信息
                    session.InsertList<VDSp_pictures>(viewInfo.SpPicList);
                    session.InsertList<Sp_property>(viewInfo.SpPropertyList);
                    session.InsertList<Sp_sellProperty>(viewInfo.SpSellProList);
                    // The transfer record takes its source fields from viewInfo.SpItem and its
                    // target fields from the item just inserted.
                    session.Insert<Sp_transferRecord>(this.GetSpTransferRecord(viewInfo.SpItem, spItem));
                    session.Insert<Sp_itemContent>(viewInfo.SpItemContent);
                    #endregion

                    session.Commit();
                }

                
            }
            catch (Exception)
            {
                // Any exception undoes every insert made by this call and is not rethrown; a
                // result of 0 tells the caller the save failed.
                session.Rollback();
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// 获取获取转换记录实体
        /// </summary>
        private Sp_transferRecord GetSpTransferRecord(Sp_item spItem, Sp_item toSpItem)
        {
            // When either item is null, the new record is returned with no fields set.
            Sp_transferRecord result = new Sp_transferRecord();
            if (spItem != null && toSpItem != null)
            {
                // Source fields come from the collected item (its Kcitemid, name, show URL and
                // Sszgusername); target fields come from the newly inserted item.
                result.Sourceitemid = spItem.Kcitemid;
                result.Sourceitemname = spItem.Name;
                result.Sourceitemshowurl = spItem.Showurl;
                result.RenrafenUserName = spItem.Sszgusername;
                result.Targetitemid = toSpItem.Id;
                result.Targetshopid = toSpItem.Shopid;
                result.Targetsysid = toSpItem.Sysid;
            }
            return result;
        }

        /// <summary>
        /// 转换图片
        /// </summary>      
        private void TransSpPictures(int itemId, IList<VDSp_pictures> spPicList)
        {
            // Sets Itemid on each picture in place; a null or empty list is left as it is.
            if (spPicList != null && spPicList.Count > 0)
            {
                foreach (VDSp_pictures item in spPicList)
                {
                    item.Itemid = itemId;
                }
            }
        }

        /// <summary>
        /// 转换属性
        /// </summary>     
        private void TransSpProperty(int itemId, IList<Sp_property> spPropertyList)
        {
            // Item properties get the same in-place Itemid stamping.
            if (spPropertyList != null && spPropertyList.Count > 0)
            {
                foreach (Sp_property item in spPropertyList)
                {
                    item.Itemid = itemId;
                }
            }
        }

        /// <summary>
        /// 转换自定义属性
        /// </summary>      
        private void TransSpSellProperty(int itemId, IList<Sp_sellProperty> sellProList)
        {
            // Sell properties get the same in-place Itemid stamping.
            if (sellProList != null && sellProList.Count > 0)
            {
                foreach (Sp_sellProperty item in sellProList)
                {
                    item.Itemid = itemId;
                }
            }
        }

        /// <summary>
        /// 转换宝贝详情
        /// </summary>     
        private void TransSpItemContent(int itemId, Sp_itemContent spItemContent)
        {
            if (spItemContent != null)
            {
                spItemContent.Itemid = itemId;
            }
        }

        /// <summary>
        /// 获取自定义属性
        /// </summary>       
        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            IList<Sp_sellProperty> result = null;

            Session session = this.Session;
            if (session != null)
            {
                // Unlike ItemVDDao, this lookup applies no system id filter; rows are ordered by
                // id.
                result = session.GetEntityListByWhere<Sp_sellProperty>("itemId={0} order by id", itemId);
            }
            return result;
        }

        /// <summary>
        /// 清除店铺商品下的转换数据
        /// </summary>
        public void ClearTransData()
        {
            Session session = Session;
            if (session != null)
            {
                // The current user's WeiDian items are read before the transaction opens, and all
                // deletes below act on that list.
                IList<Sp_item> list = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}and sysId={1}", CurrentLoginUser.UserName, (int)ProductSysEnum.WeiDian);
                try
                {
                    session.BeginTransaction();
                    if (list != null && list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            // For each item, its pictures, sell properties and transfer records
                            // are deleted before the item row itself.
                            session.DeleteByWhere<VDSp_pictures>("itemId={0}", list[i].Id);
                            session.DeleteByWhere<Sp_sellProperty>("itemId={0}", list[i].Id);
                            session.DeleteByWhere<Sp_transferRecord>("targetItemId={0}", list[i].Id);
                            session.DeleteByKey<Sp_item>(list[i]);
                        }
                    }
                    session.Commit();
                }
                catch (Exception)
                {
                    // A failure rolls back all the deletions and is not rethrown, so callers
                    // cannot tell that the clear did not happen.
                    session.Rollback();
                }
            }
        }

        /// <summary>
        /// 获取宝贝商品属性列表
        /// </summary>
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            IList<Sp_property> result = null;

            Session session = Session;
            if (session != null)
            {
                result = session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
            }
            return result;
        }

        /// <summary>
        /// 获取宝贝商品属性（引用方式获取值）
        /// </summary>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            Session session = Session;
            // Rows are ordered by id in ascending order; the object array and the true flag are
            // passed straight to the session query.
            IList<Sp_property> properties = session.GetEntityListByWhere<Sp_property>("itemId={0} order by id asc", new object[]{itemId}, true);

            if (properties != null && properties.Count > 0)
            {
                foreach (var prop in properties)
                { 
                    // Each property gets its system definition, looked up by Propertyid from
                    // ToolServer.ProductData.
                    prop.SysProperty= ToolServer.ProductData.GetPropertyById(prop.Propertyid);
                }
            }

            return properties;
        }

        public void InsertPicture(VDSp_pictures picture)
        {
            Session session = this.Session;
            // A null picture is ignored and nothing is inserted.
            if (picture != null)
            {
                session.Insert<VDSp_pictures>(picture);
            }
        }

        public void InsertPictureCache(Sp_picturesCache picCache)
        {
            Session session = this.Session;
            // Both Sourceurl and Localpath must be non-empty; otherwise nothing is stored.
            if (picCache != null && !string.IsNullOrEmpty(picCache.Sourceurl) && !string.IsNullOrEmpty(picCache.Localpath))
            {
                Sp_picturesCache info = session.GetFristEntityByWhere<Sp_picturesCache>("sourceUrl={0} and  localPath={1}", new object[] { picCache.Sourceurl, picCache.Localpath });
                // An existing row with the same source URL and local path means the pair is
                // already cached, so a duplicate is not written.
                if (info == null)
                {
                    session.InsertOrUpdateByKey<Sp_picturesCache>(picCache);
                }
            }
        }

        public void ClearPictureCache()
        {
            Session session = this.Session;
            // The condition 1=1 matches every row, so the whole picture cache is emptied.
            session.DeleteByWhere<Sp_picturesCache>("1=1");
        }
    }
}
