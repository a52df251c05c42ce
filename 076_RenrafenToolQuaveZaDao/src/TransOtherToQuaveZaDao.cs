/*
 * Stores a product converted from another source into the item tables and reads back the current
 * user's converted items. Save is the main path: in one transaction it inserts the item, then uses
 * the new item Id to insert the description, pictures and sell properties. It then points the
 * matching transfer record at the new item and adds a sort row. Private helpers write that Id into
 * the child lists in place before those lists are inserted. ClearTransData removes the current
 * user's sysId 22 items together with their pictures, sell properties and transfer records.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;


namespace Renrafen.Tool.QuaveZa.Dao
{
    public class TransOtherToQuaveZaDao : BaseDao, ITransOtherToQuaveZaDao
    {
        #region 成员方法

        /// <summary>
        /// 获取当前用户的商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            var session = Session;
            IList<Sp_item> list = null;
            if (session != null)
            {
                // Items are filtered by the logged-in user's name only. Without a session the
                // method returns null, not an empty list.
                list = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}", CurrentLoginUser.UserName);
            }
            return list;
        }

        /// <summary>
        /// 查询商品单品图
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPicturesList(int itemId)
        {
            var session = Session;
            IList<Sp_pictures> list = null;
            if (session != null)
            {
                // No id check or ordering is applied here, unlike the picture reader that sorts by
                // picindex.
                list = session.GetEntityListByWhere<Sp_pictures>("itemId={0}", itemId);
            }
            return list;
        }

        public Sp_itemContent GetContent(int itemId)
        {
            var session = Session;
            if (session != null)
            {
                // Callers always get an object back: with no session or no stored description, a
                // new empty Sp_itemContent is returned.
                var content= session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
                if (content != null)
                {
                    return content;
                }
            }
            return new Sp_itemContent();
            
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="viewInfo"></param>
        public void Save(TransDetailViewInfo viewInfo)
        {
            var session = Session;
            try
            {
                // A null viewInfo does nothing and opens no transaction.
                if (viewInfo != null)
                {
                    session.BeginTransaction();

                    #region 保存Sp_item表
                    // The item must be inserted first because its returned Id is the item id for
                    // every row saved after it.
                    Sp_item item = session.Insert<Sp_item>(viewInfo.SpItem);
                    #endregion

                    #region 保存Sp_itemContent表
                    Sp_itemContent itemContent = viewInfo.ItemContent;
                    // This sets Itemid on the object held by viewInfo, so the caller's description
                    // is changed as well.
                    itemContent.Itemid = item.Id;
                    session.Insert<Sp_itemContent>(itemContent);
                    #endregion                    

                    #region 转换Sp_pictures表
                    // The new id is written into each picture in place, and then that same list is
                    // inserted.
                    TransSpPictures(item.Id, viewInfo.SpPicList);
                    session.InsertList<Sp_pictures>(viewInfo.SpPicList);
                    #endregion

                    #region 转换Sp_sellProperty表
                    TransSpSellProperty(item.Id, viewInfo.SpSellProList);
                    session.InsertList<Sp_sellProperty>(viewInfo.SpSellProList);
                    #endregion

                    #region 转换Sp_sysSort表                    
                    // The transfer record is found by the incoming item's Kcitemid, used as the
                    // current user's source item id. If no record matches, the update below throws
                    // on the null record, and the catch rolls back the whole save.
                    Sp_transferRecord trans = GetSptransferRecord(viewInfo.SpItem.Kcitemid);
                    UpdateSptransferRecord(trans, item.Id);
                    // Targetsortid is passed as the sort id and Targetshopid as the shop id. An unknown sort
                    // makes TransProductSort return null, which is then passed to Insert.
                    Sp_sysSort sort = TransProductSort(trans.Targetsortid,trans.Targetshopid, item.Id);
                    session.Insert<Sp_sysSort>(sort);
                    #endregion

                    // The commit runs only after every insert and the record update have
                    // succeeded.
                    session.Commit();
                }
            }
            catch (Exception)
            {
                // Any failure undoes every insert in this save, and the original exception is
                // rethrown to the caller.
                session.Rollback();
                throw;
            }

        }

        /// <summary>
        /// 转换店铺展示分类
        /// </summary>
        /// <param name="toSortId"></param>
        /// <param name="toShopId"></param>
        /// <param name="itemId"></param>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId, int itemId)
        {
            // The sort is looked up through ToolServer.ProductData. Its Sysid, Name and Path are
            // copied into the new row, while the stored sort id is the toSortId argument.
            var sort = ToolServer.ProductData.GetSortById(toSortId);
            if (sort == null)
            {
                return null;
            }
            var sysSort = new Sp_sysSort();
            sysSort.Shopid = toShopId;
            sysSort.Itemid = itemId;
            sysSort.Sysid = sort.Sysid;
            sysSort.Syssortid = toSortId;
            sysSort.Syssortname = sort.Name;
            sysSort.Syssortpath = sort.Path;
            // The modify time is local server time taken when the row is built, not when it is
            // committed.
            sysSort.Modifytime = DateTime.Now;
            return sysSort;
        }
        /// <summary>
        /// 根据itemId取得Sptransferrecord
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            Sp_transferRecord model = null;
            var session = Session;
            if (session != null)
            {
                // This lookup matches on the source item id, not the target item id, and returns
                // the first match for the current user.
                return session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}and Sourceitemid={1} ", CurrentLoginUser.UserName, itemId);
            }
            return model;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="targetItemId"></param>
        public void UpdateSptransferRecord(Sp_transferRecord trans, int targetItemId)
        {
            // The caller's object is changed before the save, so trans keeps the new target id
            // even when no session exists and nothing is written.
            trans.Targetitemid = targetItemId;
            var session = Session;
            if (session != null)
            {
                session.UpdateByKey<Sp_transferRecord>(trans);
            }

        }
        /// <summary>
        /// Builds an unsaved record linking a source item to a target item. The user name comes
        /// from the source item's Sszgusername. If either item is null, the record keeps all
        /// default values.
        /// </summary>
        private Sp_transferRecord GetSpTransferRecord(Sp_item spItem, Sp_item toSpItem)
        {
            var spTransferRecord = new Sp_transferRecord();
            if (spItem != null && toSpItem != null)
            {
                spTransferRecord.Sourceitemid = spItem.Id;
                spTransferRecord.Sourceitemname = spItem.Name;
                spTransferRecord.Sourceitemshowurl = spItem.Showurl;
                spTransferRecord.RenrafenUserName = spItem.Sszgusername;
                spTransferRecord.Targetitemid = toSpItem.Id;
                spTransferRecord.Targetshopid = toSpItem.Shopid;
                spTransferRecord.Targetsysid = toSpItem.Sysid;
            }
            return spTransferRecord;
        }

        /// <summary>
        /// Writes the new item id into every picture in place, so the list that is inserted next
        /// carries it. A null or empty list is left as it is.
        /// </summary>
        private void TransSpPictures(int itemId, IList<Sp_pictures> spPicList)
        {
            if (spPicList != null && spPicList.Count > 0)
            {
                foreach (var pic in spPicList)
                {
                    pic.Itemid = itemId;
                }
            }
        }

        /// <summary>
        /// Works like the picture helper, but for sell properties: each entry gets the new item id
        /// before the list is inserted.
        /// </summary>
        private void TransSpSellProperty(int itemId, IList<Sp_sellProperty> sellProList)
        {
            if (sellProList != null && sellProList.Count > 0)
            {
                foreach (var spSell in sellProList)
                {
                    spSell.Itemid = itemId;
                }
            }
        }
        /// <summary>
        /// get product sell property by itemId
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            // Without a session this returns null rather than an empty list.
            Session session = Session;
            if (session != null)
                return session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
            else return null;
        }

        public void ClearTransData()
        {
            Session session = Session;
            if (session != null)
            {
                // The items are selected before the transaction starts. Only the current user's
                // items with sysId 22 are removed.
                IList<Sp_item> items = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}and sysId={1}", CurrentLoginUser.UserName, 22);
                try
                {
                    session.BeginTransaction();
                    if (items != null && items.Count > 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            // For each item, pictures, sell properties and transfer records
                            // pointing at it are deleted first, and then the item itself by key.
                            // Description and sort rows are not deleted here.
                            session.DeleteByWhere<Sp_pictures>("itemId={0}", items[i].Id);
                            session.DeleteByWhere<Sp_sellProperty>("itemId={0}", items[i].Id);
                            session.DeleteByWhere<Sp_transferRecord>("targetItemId={0}", items[i].Id);
                            session.DeleteByKey<Sp_item>(items[i]);
                        }

                    }

                    session.Commit();
                }
                catch (Exception)
                {
                    // A failure rolls back every deletion and is not rethrown, so the caller
                    // cannot tell that nothing was cleared.
                    session.Rollback();
                }
            }

        }

        /// <summary>
        /// 根据itemId取得单个商品描述
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetSpItemContentByItemId(int itemId)
        {
            Sp_itemContent model = null;
            var session = Session;
            try
            {

                if (session != null)
                {
                    model = new Sp_itemContent();
                }
                // When a session exists, an id of zero or less returns an empty description.
                // Without a session it returns null. A failed query is logged and gives null.
                if (itemId <= 0)
                {
                    return model;
                }
                model = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取单个商品描述出现异常！" + ex);
            }
            return model;
        }

        /// <summary>
        /// get product property list by itemId
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <returns></returns>
        public IList<Sp_property> GetSpProList(int itemId, bool isSell)
        {
            Session session = Session;
            if (session != null)
                return session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro={1}", itemId, isSell);
            else return null;
        }



        /// <summary>
        /// get sortinfo
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            Sp_sysSort model = null;
            var session = Session;
            if (session != null)
            {
                // Returns the first sort row stored for the item, or null when there is no
                // session.
                model = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
            }
            return model;
        }


        #endregion 成员方法
    }
}
