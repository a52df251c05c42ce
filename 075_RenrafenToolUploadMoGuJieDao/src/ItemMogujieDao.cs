/*
 * Reads and writes item data through the Session inherited from BaseDao: items, pictures,
 * properties, sale properties, system sorts, shop sorts, transfer records and upload details. Many
 * queries add the logged-in user's name and a literal sysId of 20. Most single-step methods do
 * nothing, or return null, when Session is null. The multi-table writes (CreateTestItem,
 * DeleteTestItem, UpdateItem, UpdateSpPictures, ClearTransInfo) open a transaction, pass the same
 * session to private helpers, and commit; on any exception they log, roll back and rethrow. A test
 * item is inserted with Del set to 1 by CreateTestItem, switched to 0 by UpdateTestItem, or
 * removed by DeleteTestItem.
 */
using System;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.DataUtil;

using Renrafen.ToolBox.Common;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;

using Renrafen.Tool.UploadMoGuJie.IDao;

namespace Renrafen.Tool.UploadMoGuJie.Dao
{
    /// <summary>
    /// Every method reads this.Session afresh rather than caching it, and the user-scoped queries
    /// read CurrentLoginUser.UserName at call time, both from BaseDao.
    /// </summary>
    public class ItemMogujieDao : BaseDao, IItemMogujieDao
    {
        /// <summary>
        /// 获得所有宝贝列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            // Stays null when there is no session, so callers get null rather than an empty list
            // and must check for it.
            IList<Sp_item> itemList = null;
            Session session = this.Session;
            if (session != null)
            {
                // 获得宝贝信息
                itemList = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}and sysId={1}", CurrentLoginUser.UserName, 20);
            }
            return itemList;
        }

        /// <summary>
        /// 获得宝贝信息
        /// </summary>
        /// <returns></returns>
        public Sp_item GetSpItem(int itemId)
        {
            // The id condition is combined with the user name and sysId, so an id that belongs to
            // another user or system returns null just like a missing one.
            Sp_item itemList = null;
            Session session = this.Session;
            if (session != null)
            {
                // 获得宝贝信息
                itemList = session.GetFristEntityByWhere<Sp_item>("renrafenUserName={0}and sysId={1} and id={2}", CurrentLoginUser.UserName, 20, itemId);
            }
            return itemList;
        }

        /// <summary>
        /// 获得宝贝图片信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_pictures> GetSppicturesList(int itemId)
        {
            // Filters only on itemid, with no user or sysId condition, and orders by picindex so
            // pictures come back in their stored sequence.
            IList<Sp_pictures> sppicturesList = null;
            Session session = this.Session;
            if (session != null)
            {
                // 获得宝贝图片信息
                sppicturesList = session.GetEntityListByWhere<Sp_pictures>("itemid={0} order by picindex ", itemId);
            }
            return sppicturesList;
        }

        /// <summary>
        /// 获得销售属性信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            // Unlike the picture query, this one also requires sysId 20, so sale property rows for
            // the same item under another sysId are not returned.
            IList<Sp_sellProperty> sppicturesList = null;
            Session session = this.Session;
            if (session != null)
            {
                // 获得销售属性信息
                sppicturesList = session.GetEntityListByWhere<Sp_sellProperty>("itemid={0} and sysId={1}", itemId, 20);
            }
            return sppicturesList;
        }

        /// <summary>
        /// 更新宝贝信息
        /// </summary>
        public void UpdateSpItem(Sp_item spitem)
        {
            // UpdateByKey locates the row by the key carried in spitem itself, so the entity must
            // already hold its database id.
            Session session = this.Session;
            if (session != null)
            {
                // 更新宝贝信息
                session.UpdateByKey<Sp_item>(spitem);
            } 
        }

        /// <summary>
        /// 更新宝贝图片
        /// </summary> 
        public void UpdateSpPictures(IList<Sp_pictures> spPicturesList, int itemId)
        {
            // Delete-then-insert replaces the whole picture set inside one transaction. Errors are
            // logged, rolled back and rethrown.
            Session session = this.Session;
            // Session is used here without the null check the simpler methods make.
            try
            {
                // Only negative ids return early; an itemId of 0 still runs the delete and the
                // inserts. The return happens before BeginTransaction, so nothing needs rolling
                // back.
                if (itemId < 0)
                {
                    return;
                }
                // The delete and every insert share one transaction, so a failing insert also
                // undoes the delete and the old picture set survives.
                session.BeginTransaction();
                // 删除图片信息
                session.DeleteByWhere<Sp_pictures>(@"ItemId={0}", itemId);

                // 添加最新的数据信息
                foreach (Sp_pictures item in spPicturesList)
                {
                    // Each picture is inserted as given; nothing here sets its Itemid, so the
                    // caller must fill it in to match itemId.
                    session.Insert<Sp_pictures>(item);
                }
                session.Commit();
            }
            catch (Exception exc)
            {
                Log.WriteLog("删除更新图片信息出错！" + exc);
                session.Rollback();
                throw exc;
            }
        }

        /// <summary>
        /// 更新销售属性信息
        /// </summary>
        public void UpdateSpsellProperty(Sp_sellProperty spsellProperty)
        {
            // Updates the row matching the key held in spsellProperty; when there is no session it
            // silently does nothing.
            Session session = this.Session;
            if (session != null)
            {
                // 更新销售属性信息
                session.UpdateByKey<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 删除销售属性信息 
        /// </summary>
        public void DeleteSpsellProperty(Sp_sellProperty spsellProperty)
        {
            // Removes the row identified by the key inside the passed entity, not by its item id.
            Session session = this.Session;
            if (session != null)
            {
                // 删除销售属性信息
                session.DeleteByKey<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 删除销售属性信息 
        /// </summary>
        public void DeleteSpsellProperty(int id)
        {
            // Matches only on the id column, so it removes that single sale property whatever item
            // or sysId it belongs to.
            Session session = this.Session;
            if (session != null)
            {
                // 删除销售属性信息
                session.DeleteByWhere<Sp_sellProperty>(" id={0}", id);
            }
        }

        /// <summary>
        /// 插入销售属性信息
        /// </summary>
        public void InsertSpsellProperty(Sp_sellProperty spsellProperty)
        {
            Session session = this.Session;
            if (session != null)
            {
                // 插入销售属性信息
                session.Insert<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 获得传输记录
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            // itemId is matched against targetItemId, not the source item, and the record must
            // also belong to the current user with targetsysId 20; the first match is returned.
            Sp_transferRecord transferRecord = null;
            Session session = this.Session;
            if (session != null)
            {
                // 根据目标宝贝id获得传送记录
                transferRecord = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}and targetsysId={1} and targetItemId={2}"
                    , CurrentLoginUser.UserName, 20, itemId);
            }
            return transferRecord;
        }

        /// <summary>
        /// 获得传输记录列表
        /// </summary>
        public IList<Sp_transferRecord> GetSptransferRecordList()
        {
            // Passes no where clause, so there is no user or sysId filter here, unlike
            // GetSptransferRecord.
            IList<Sp_transferRecord> transRecord = null;
            Session session = this.Session;
            if (session != null)
            {
                // 获得所有传送记录
                transRecord = session.GetEntityListByWhere<Sp_transferRecord>(null);
            }
            return transRecord;
        }

        /// <summary>
        /// 更新传送记录
        /// </summary>
        /// <param name="trans"></param>
        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            // Writes back a record whose key is already set, as in UpdateItem after setting
            // Integrity.
            Session session = this.Session;
            if (session != null)
            {
                // 更新传送记录
                session.UpdateByKey<Sp_transferRecord>(trans);
            }
        }

        /// <summary>
        /// 清空已完成的上传信息
        /// </summary>
        public void ClearTransInfo()
        {
            // Gathers the ids of items that appear as targetItemId in any transfer record, then
            // deletes those items and their child rows in batches inside one transaction. No
            // session null check is made.
            Session session = this.Session;
            IList<int> targetItemIdList = session.GetIdListByWhere<Sp_item>("id IN (SELECT  targetItemId FROM sp_transferRecord )");
            // With a null or empty id list no transaction is opened and nothing is deleted.
            if (targetItemIdList != null && targetItemIdList.Count > 0)
            {
                try
                {
                    session.BeginTransaction();
                    string list = String.Empty;
                    // Builds a comma-separated id list and flushes it at every index that is a
                    // multiple of 500 and at the last index. With 1200 ids, index 0 flushes 1 id,
                    // index 500 flushes ids 1 to 500, index 1000 flushes 501 to 1000, and index
                    // 1199 flushes the remaining 199, for 1200 in total.
                    for (int i = 0; i < targetItemIdList.Count; i++)
                        //剩余不足500条时
                        if (i == targetItemIdList.Count - 1)
                        {
                            // The last index is checked first, so a one-element list flushes here
                            // at index 0 rather than in the multiple-of-500 branch.
                            if (string.IsNullOrEmpty(list))
                            {
                                list = targetItemIdList[i].ToString();
                            }
                            else
                            {
                                list += "," + targetItemIdList[i].ToString();
                            }
                            // The same id list is applied to the item table by Id and to five
                            // child tables by ItemId; the ids are integers turned into strings, so
                            // the concatenated IN clause holds only digits and commas.
                            session.DeleteByWhere<Sp_item>("Id in (" + list + ")");
                            session.DeleteByWhere<Sp_pictures>("ItemId in (" + list + ")");
                            session.DeleteByWhere<Sp_property>("ItemId in (" + list + ")");
                            session.DeleteByWhere<Sp_itemContent>("ItemId in (" + list + ")");
                            session.DeleteByWhere<Sp_sellProperty>("ItemId in (" + list + ")");
                            session.DeleteByWhere<Sp_sysSort>("ItemId in (" + list + ")");
                            // Resetting the list lets the next batch start without a leading
                            // comma.
                            list = string.Empty;
                        }
                        else if (i % 500 == 0)
                        {
                            // Index 0 also lands here, so the first batch holds one id; each later
                            // flush carries the ids gathered since the previous flush plus the
                            // current one.
                            if (string.IsNullOrEmpty(list))
                            {
                                list = targetItemIdList[i].ToString();
                            }
                            else
                            {
                                list += "," + targetItemIdList[i].ToString();
                            }
                            session.DeleteByWhere<Sp_item>("Id in (" + list + ")");
                            session.DeleteByWhere<Sp_pictures>("ItemId in (" + list + ")");
                            session.DeleteByWhere<Sp_property>("ItemId in (" + list + ")");
                            session.DeleteByWhere<Sp_itemContent>("ItemId in (" + list + ")");
                            session.DeleteByWhere<Sp_sellProperty>("ItemId in (" + list + ")");
                            session.DeleteByWhere<Sp_sysSort>("ItemId in (" + list + ")");
                            list = string.Empty;
                        }
                        else
                        {
                            // Ordinary indexes only append to the pending list; nothing is deleted
                            // until the next flush point.
                            if (string.IsNullOrEmpty(list))
                            {
                                list = targetItemIdList[i].ToString();
                            }
                            else
                            {
                                list += "," + targetItemIdList[i].ToString();
                            }
                        }

                    // A single commit covers every batch, so a failure in any batch rolls back all
                    // earlier deletions too.
                    session.Commit();
                }
                catch (Exception exc)
                {
                    Log.WriteLog(exc);
                    session.Rollback();
                    throw exc;
                }
            }
        }

        /// <summary>
        /// Inserts with no session null check; callers rebuild the shop sorts by calling
        /// DeleteShopSort first and then this method for each entry.
        /// </summary>
        public void InsertShopSort(Sp_shopSort shopSort)
        {
            Session session = this.Session;
            session.Insert<Sp_shopSort>(shopSort);
        }

        /// <summary>
        /// A null where clause is passed, so every shop sort row is removed, whichever user it
        /// belongs to.
        /// </summary>
        public void DeleteShopSort()
        {
            Session session = this.Session;
            //删除所有店铺分类数据
            session.DeleteByWhere<Sp_shopSort>(null);
        }

        /// <summary>
        /// 获得店铺分类列表
        /// </summary> 
        public IList<Sp_shopSort> GetShopSortList()
        {
            // Unlike the other getters, this returns an empty list rather than null when there is
            // no session.
            IList<Sp_shopSort> localShopSortList = new List<Sp_shopSort>();

            Session session = this.Session;
            if (session != null)
            {
                return session.GetEntityListByWhere<Sp_shopSort>(null);
            }

            return localShopSortList;
        }

        /// <summary>
        /// 获得宝贝图片信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_pictures> GetSppicturesList(int itemId, int picType)
        {
            IList<Sp_pictures> sppicturesList = null;
            Session session = this.Session;
            if (session != null)
            {
                // picType 0 selects rows whose keys column is 'main' and 1 selects 'desc'; any
                // other value leaves the result null. Both are ordered by picindex.
                if (picType == 0)
                {
                    // 获得宝贝主图信息
                    sppicturesList = session.GetEntityListByWhere<Sp_pictures>("itemid={0} and keys='main' order by picindex ", itemId);
                }
                else if (picType == 1)
                {
                    sppicturesList = session.GetEntityListByWhere<Sp_pictures>("itemid={0} and keys='desc' order by picindex ", itemId);
                }
            }
            return sppicturesList;
        }

        /// <summary>
        /// 获得宝贝对应的系统分类
        /// </summary>
        /// <returns></returns>
        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            // sysId 20 is written into the SQL text here rather than passed as a parameter;
            // returns the first matching row, or null without a session.
            Session session = this.Session;
            if (session != null)
            {
                // 获得宝贝分类信息
                return session.GetFristEntityByWhere<Sp_sysSort>("itemid={0} and sysId = 20 ", itemId);
            }
            return null;
        }

        /// <summary>
        /// 获得系统分类
        /// </summary>
        /// <returns></returns>
        public Sp_sysSort GetSysSort(int sysSortId)
        {
            // Looks up a system sort row by its own id, still restricted to sysId 20.
            Session session = this.Session;
            if (session != null)
            {
                // 获得分类信息
                return session.GetFristEntityByWhere<Sp_sysSort>("id={0} and sysId = 20 ", sysSortId);
            }
            return null;
        }

        /// <summary>
        /// 获得系统属性信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            // Returns property rows for the item restricted to sysId 20; null when there is no
            // session.
            IList<Sp_property> sppicturesList = null;
            Session session = this.Session;
            if (session != null)
            {
                // 获得属性信息
                sppicturesList = session.GetEntityListByWhere<Sp_property>("itemid={0} and sysId={1}", itemId, 20);
            }
            return sppicturesList;
        }

        /// <summary>
        /// 生成测试的宝贝
        /// </summary>
        public int CreateTestItem(TransDetailViewInfo viewInfo)
        {
            // Returns 0 as the "nothing created" value; InsertSpItem uses the same value for a
            // null item.
            if (viewInfo == null || viewInfo.SpItem == null)
            {
                return 0;
            }
            Session session = this.Session;

            int testItemId = 0;

            try
            {
                // The new item id from InsertSpItem is passed to every helper. Each helper returns
                // without inserting when its input is null or empty or the id is not positive, so
                // absent parts are skipped rather than failing.
                session.BeginTransaction();

                // 新增宝贝信息
                testItemId = this.InsertSpItem(session, viewInfo.SpItem);

                // 新增宝贝 图片信息 
                this.InsertSpPicturesList(session, viewInfo.SpPicList, testItemId);

                // 新增宝贝分类 
                this.InsertSpSysSort(session, viewInfo.SpSysSort, testItemId);

                // 新增宝贝属性列表 
                this.InsertSpPropertyList(session, viewInfo.SpPropertyList, testItemId);

                // 新增销售属性列表
                this.InsertSpSellPropertyList(session, viewInfo.SpSellProList, testItemId);

                session.Commit();
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);

                session.Rollback();

                throw exc;
            }
            // The id is returned only after a successful commit; on failure the exception
            // propagates instead.
            return testItemId;
        }

        /// <summary>
        /// 删除测试数据
        /// </summary>
        public void DeleteTestItem(int testItemId)
        {
            // Deletes the item by key, then every child table by itemId, all in one transaction,
            // so a partial delete is rolled back. No session null check is made.
            Session session = this.Session;

            try
            {
                session.BeginTransaction();

                // 删除宝贝信息
                session.DeleteByKey<Sp_item>(testItemId);

                // 删除宝贝 详情信息
                session.DeleteByWhere<Sp_itemContent>(@"itemId={0}", testItemId);

                // 删除销售属性列表 
                session.DeleteByWhere<Sp_sellProperty>(@"itemId={0}", testItemId);

                // 删除宝贝属性列表 
                session.DeleteByWhere<Sp_property>(@"itemId={0}", testItemId);

                // 删除宝贝分类 
                session.DeleteByWhere<Sp_sysSort>(@"itemId={0}", testItemId);

                // 删除宝贝 图片信息 
                session.DeleteByWhere<Sp_pictures>(@"itemId={0}", testItemId);

                session.Commit();
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);

                session.Rollback();

                throw exc;
            }
        }

        private int InsertSpItem(Session session, Sp_item spItem)
        {
            if (session == null || spItem == null)
            {
                return 0;
            }

            // The fields below are set on the object Clone returns, and that object is what gets
            // inserted.
            spItem = spItem.Clone();

            spItem.Crtdate = DateTime.Now;
            spItem.Modifydate = DateTime.Now;
            // Del 1 marks the test item as unusable until UpdateTestItem sets it to 0.
            spItem.Del = 1; // 不可用的

            // The Id of the entity that Insert returns becomes the test item id passed to the
            // child inserts.
            return session.Insert<Sp_item>(spItem).Id;
        }

        private void InsertSpItemContent(Session session, Sp_itemContent spItemContent, int itemId)
        {
            if (session == null || spItemContent == null || itemId <= 0)
            {
                return;
            }

            // Overwrites the content's Itemid in place, so the caller's object now points at
            // itemId.
            spItemContent.Itemid = itemId;
            spItemContent.Modifydate = DateTime.Now;
            session.Insert<Sp_itemContent>(spItemContent);
        }

        private void InsertSpPicturesList(Session session, IList<Sp_pictures> spPicturesList, int itemId)
        {
            if (session == null || spPicturesList == null || spPicturesList.Count <= 0 || itemId <= 0)
            {
                return;
            }

            foreach (Sp_pictures picture in spPicturesList)
            {
                // The caller's picture objects are changed in place: each Itemid is replaced with
                // the new item id before the insert.
                picture.Itemid = itemId;
                session.Insert<Sp_pictures>(picture);
            }
        }

        private void InsertSpSysSort(Session session, Sp_sysSort spSysSort, int itemId)
        {
            if (session == null || spSysSort == null || itemId <= 0)
            {
                return;
            }

            // Overwrites the sort's Itemid and Modifytime on the caller's object before inserting
            // it as a new row.
            spSysSort.Itemid = itemId;
            spSysSort.Modifytime = DateTime.Now;
            session.Insert<Sp_sysSort>(spSysSort);
        }

        private void InsertSpPropertyList(Session session, IList<Sp_property> spPropertyList, int itemId)
        {
            if (session == null || spPropertyList == null || spPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }

            foreach (Sp_property property in spPropertyList)
            {
                // Each property is re-pointed at itemId and stamped with the current time,
                // changing the caller's objects.
                property.Itemid = itemId;
                property.Modifytime = DateTime.Now;
                session.Insert<Sp_property>(property);
            }
        }

        private void InsertSpSellPropertyList(Session session, IList<Sp_sellProperty> spSellPropertyList, int itemId)
        {
            if (session == null || spSellPropertyList == null || spSellPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }

            foreach (Sp_sellProperty sellProperty in spSellPropertyList)
            {
                // Each sale property is re-pointed at itemId and stamped with the current time,
                // changing the caller's objects.
                sellProperty.Itemid = itemId;
                sellProperty.Modifytime = DateTime.Now;
                session.Insert<Sp_sellProperty>(sellProperty);
            }
        }

        public void UpdateTestItem(int testItemId)
        {
            // Non-positive ids are ignored. Otherwise the item is loaded by key and, if found,
            // written back with Del 0, making the test item usable. No transaction is used.
            if (testItemId <= 0)
            {
                return;
            }

            Session session = this.Session;

            // 获得宝贝基本信息
            Sp_item spItem = session.GetEntityByKey<Sp_item>(testItemId);
            if (spItem != null)
            {
                spItem.Del = 0;
                // 更新宝贝信息
                session.UpdateByKey<Sp_item>(spItem);
            }
        }

        /// <summary>
        /// Rewrites an existing item and its child rows from viewInfo inside one transaction, then
        /// sets Integrity to 1 on the transfer record whose targetItemId matches itemId.
        /// </summary>
        public void UpdateItem(TransDetailViewInfo viewInfo, int itemId)
        {
            if (viewInfo == null || viewInfo.SpItem == null || itemId <= 0)
            {
                return;
            }

            Session session = this.Session;

            try
            {
                session.BeginTransaction();

                // 更新宝贝信息
                this.UpdateSpItem(session, viewInfo.SpItem, itemId);

                // 更新宝贝 图片信息 
                this.UpdateSpPicturesList(session, viewInfo.SpPicList, itemId);

                // 更新宝贝分类 
                this.UpdateSpSysSort(session, viewInfo.SpSysSort, itemId);

                // 更新宝贝属性列表 
                this.UpdateSpPropertyList(session, viewInfo.SpPropertyList, itemId);

                // 更新销售属性列表
                this.UpdateSpSellPropertyList(session, viewInfo.SpSellProList, itemId);

                // 获得传输记录
                Sp_transferRecord spTransferRecord = this.GetSptransferRecord(itemId);
                // The lookup and update go through the public methods, which read this.Session
                // again. If no record matches, the item data is still committed.
                if(spTransferRecord != null)
                {
                    spTransferRecord.Integrity = 1;
                    this.UpdateSptransferRecord(spTransferRecord);
                }

                session.Commit();
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);

                session.Rollback();

                throw exc;
            }
        }

        private void UpdateSpItem(Session session, Sp_item spItem, int itemId)
        {
            if (session == null || spItem == null || itemId <= 0)
            {
                return;
            }
            
            spItem.Modifydate = DateTime.Now;
            // The key is passed explicitly as itemId, so the row updated is the one for itemId,
            // not whatever Id spItem carries.
            session.UpdateByKey<Sp_item>(spItem, itemId);
        }

        private void UpdateSpItemContent(Session session, Sp_itemContent spItemContent, int itemId)
        {
            if (session == null || spItemContent == null || itemId <= 0)
            {
                return;
            }

            // Copies the id of the item's existing content row into the entity, so
            // InsertOrUpdateByKey targets that row instead of adding a second one.
            spItemContent.Id = session.GetFirstIdByWhere<Sp_itemContent>(@"itemId={0}", itemId);
            spItemContent.Modifydate = DateTime.Now;
            
            session.InsertOrUpdateByKey<Sp_itemContent>(spItemContent);
        }

        /// <summary>
        /// The delete runs before the argument checks, so a null or empty list still clears every
        /// picture of the item.
        /// </summary>
        private void UpdateSpPicturesList(Session session, IList<Sp_pictures> spPicturesList, int itemId)
        {
            // 删除图片信息
            session.DeleteByWhere<Sp_pictures>(@"itemId={0}", itemId);

            if (session == null || spPicturesList == null || spPicturesList.Count <= 0 || itemId <= 0)
            {
                return;
            }

            foreach (Sp_pictures picture in spPicturesList)
            {
                picture.Itemid = itemId;
                session.Insert<Sp_pictures>(picture);
            }
        }

        private void UpdateSpSysSort(Session session, Sp_sysSort spSysSort, int itemId)
        {
            if (session == null || spSysSort == null || itemId <= 0)
            {
                return;
            }

            // The existing sort row's id is copied in so InsertOrUpdateByKey rewrites that row;
            // Itemid is then set to itemId.
            spSysSort.Id = session.GetFirstIdByWhere<Sp_sysSort>(@"itemId={0}", itemId);
            spSysSort.Itemid = itemId;
            spSysSort.Modifytime = DateTime.Now;
            session.InsertOrUpdateByKey<Sp_sysSort>(spSysSort);
        }

        /// <summary>
        /// The delete runs before the checks, so an empty or null list leaves the item with no
        /// properties.
        /// </summary>
        private void UpdateSpPropertyList(Session session, IList<Sp_property> spPropertyList, int itemId)
        {
            // 删除属性信息
            session.DeleteByWhere<Sp_property>(@"itemId={0}", itemId);

            if (session == null || spPropertyList == null || spPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }

            foreach (Sp_property property in spPropertyList)
            {
                property.Itemid = itemId;
                property.Modifytime = DateTime.Now;
                session.Insert<Sp_property>(property);
            }
        }

        /// <summary>
        /// As with pictures and properties, the delete comes first, so an empty list clears all
        /// sale properties of the item.
        /// </summary>
        private void UpdateSpSellPropertyList(Session session, IList<Sp_sellProperty> spSellPropertyList, int itemId)
        {
            // 删除销售属性信息
            session.DeleteByWhere<Sp_sellProperty>(@"itemId={0}", itemId);

            if (session == null || spSellPropertyList == null || spSellPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }

            foreach (Sp_sellProperty sellProperty in spSellPropertyList)
            {
                sellProperty.Itemid = itemId;
                sellProperty.Modifytime = DateTime.Now;
                session.Insert<Sp_sellProperty>(sellProperty);
            }
        }
        
        /// <summary>
        /// 批量插入图片信息到数据库
        /// </summary>
        public void InsertPicture(IList<Sp_pictures> spPictureList)
        {
            // A null or empty list is skipped. Otherwise all pictures go in one InsertList call,
            // inserted as given, with no transaction opened here.
            if (spPictureList != null && spPictureList.Count > 0)
            {
                Session session = this.Session;
                session.InsertList<Sp_pictures>(spPictureList);
            }
        }

        /// <summary>
        /// 根据宝贝id获得上传信息
        /// </summary>
        public Sp_uploadTaskDetail GetUploadDetail(int itemId)
        {
            // A non-positive itemId returns null without querying. Otherwise the first upload
            // detail whose uploadEntityId equals itemId is returned.
            Sp_uploadTaskDetail uploadTaskDetail = null;
            if (itemId > 0)
            {
                Session session = this.Session;
                uploadTaskDetail = session.GetFristEntityByWhere<Sp_uploadTaskDetail>("uploadEntityId={0}", itemId);
            }
            return uploadTaskDetail;
        }
    }
}
