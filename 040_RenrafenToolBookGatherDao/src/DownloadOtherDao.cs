/*
 * Reads and writes the book-gathering download data through the Session that each method takes
 * from the base class. Most rows are scoped to the logged-in user's name. The wait-download queue
 * uses downloadState 0 for pending rows and 1 for the rows counted as successful downloads.
 * SaveItemDetail inserts an item and then its pictures, content, sort and properties under the
 * item's new Id, all in one transaction. ClearDownloadData and ClearTransDetailData remove those
 * child rows together with their items inside a transaction. Many of the public methods return
 * null, zero or nothing when no session is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.DataUtil;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.BookGather.Dao
{
    /// <summary>
    /// Each method copies the inherited Session into a local once and then works only through that
    /// local.
    /// </summary>
    public class DownloadOtherDao : CommonBaseDao, IDownloadOtherDao
    {
        /// <summary>
        /// Returns every gather-message rule with no filter, or null when there is no session.
        /// </summary>
        public IList<Sp_gatherMessage> GetSpGatherMessageList()
        {
            Session session = Session;
            if (session != null)
            {
                return session.GetAllEntity<Sp_gatherMessage>();
            }
            return null;
        }


        /// <summary>
        /// 获取等待下载的的Item列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_waitDownloadItem> GetSpwaitDownloadItem()
        {
            Session session = Session;
            if (session != null)
            {
                // Only the logged-in user's rows with downloadState 0 are returned; rows set to 1
                // are counted by GetDownloadSuccessCount instead.
                return session.GetEntityListByWhere<Sp_waitDownloadItem>("renrafenUserName={0} and downloadState=0", CurrentLoginUser.UserName);
            }
            return null;
        }

        /// <summary>
        /// 清空等待下载区域
        /// </summary>
        public void ClearSpWaitDownloadItem()
        {
            Session session = Session;
            if (session != null)
            {
                // Removes all of this user's queue rows, whatever their downloadState, so pending
                // and finished entries both go.
                session.DeleteByWhere<Sp_waitDownloadItem>("renrafenUserName={0}", CurrentLoginUser.UserName);
            }
        }


        /// <summary>
        /// 获取采集信息规则
        /// </summary>
        /// <returns></returns>
        public IList<Sp_gatherMessage> GetSpGatherMessageByIsISBNList(bool isISBN)
        {
            Session session = Session;
            if (session != null)
            {
                // The flag is passed as a bound argument, so the result holds either only ISBN
                // rules or only non-ISBN rules.
                return session.GetEntityListByWhere<Sp_gatherMessage>("isISBN={0}", isISBN);
            }
            return null;
        }

        /// <summary>
        /// 获取采集源
        /// </summary>
        /// <returns></returns>
        public IList<Sp_gatherSourceSet> GetSpGatherSourceSetList()
        {
            Session session = Session;
            if (session != null)
            {
                // The always-true condition lets the ordering clause travel in the where text, and
                // no arguments are passed, so every source comes back sorted by sysIndex.
                return session.GetEntityListByWhere<Sp_gatherSourceSet>("1=1 order by sysIndex", null);
            }
            return null;
        }


        /// <summary>
        /// 批量添加等待下载
        /// </summary>
        /// <param name="spWaitDownloadItemList"></param>
        public void InsertSpWaitDownloadItemList(IList<Sp_waitDownloadItem> spWaitDownloadItemList)
        {
            Session session = Session;
            if (session != null)
            {
                // No transaction is opened here, so the list goes to the session in a single call
                // under whatever transaction state it already has.
                session.InsertList(spWaitDownloadItemList);
            }
        }

        /// <summary>
        /// 添加一条下载记录
        /// </summary>
        /// <param name="spDownloadRecord"></param>
        public void InsertSpDownloadRecord(Sp_DownloadRecord spDownloadRecord)
        {
            Session session = Session;
            if (session != null)
            {
                session.Insert(spDownloadRecord);
            }
        }


        /// <summary>
        /// 保存详细页面内容
        /// </summary>
        /// <param name="viewEntity"></param>
        public void SaveItemDetail(ItemDetailViewEntity viewEntity)
        {
            Session session = Session;
            // This method does not test the session for null before it opens the transaction.
            try
            {
                session.BeginTransaction();
                // The item must be inserted first, because the Id it receives becomes the foreign
                // key of every child. For example, if the item gets Id 42, every picture, content,
                // sort and property row is written with Itemid 42.
                int itemId = InsertSpItem(session, viewEntity.SpItem).Id;
                InsertSpPictures(session, itemId, viewEntity.SpPicturesList);
                InsertSpItemContent(session, itemId, viewEntity.SpItemContent);
                InsertSpSysSort(session, itemId, viewEntity.SpSysSort);
                InsertSpPropertyList(session, itemId, viewEntity.SpPropertyList);
                session.Commit();
            }
            catch (Exception ex)
            {
                // Failures are rolled back, logged and rethrown, so the caller can tell that
                // nothing was saved.
                session.Rollback();
                Log.WriteLog(ex);
                throw;
            }
        }

        private void InsertSpPropertyList(Session session, int itemId, IList<Sp_property> iList)
        {
            if (iList == null)
            {
                return;
            }
            foreach (Sp_property item in iList)
            {
                // Names longer than 100 characters keep only their first 100; a 130-character name
                // loses its last 30. Null names pass through unchanged.
                if (item.Name != null && item.Name.Length > 100)
                {
                    item.Name = item.Name.Substring(0, 100);
                }
                // Any Itemid already on the property is overwritten with the new item's Id.
                item.Itemid = itemId;
                session.Insert(item);
            }
        }

        private void InsertSpSysSort(Session session, int itemId, Sp_sysSort sp_sysSort)
        {
            // A missing sort, content, picture list or property list is skipped quietly, unlike a
            // missing item.
            if (sp_sysSort == null)
            {
                return;
            }
            sp_sysSort.Itemid = itemId;
            session.Insert(sp_sysSort);
        }

        private void InsertSpItemContent(Session session, int itemId, Sp_itemContent sp_itemContent)
        {
            if (sp_itemContent == null)
            {
                return;
            }
            sp_itemContent.Itemid = itemId;
            session.Insert(sp_itemContent);
        }

        private void InsertSpPictures(Session session, int itemId, IList<Sp_pictures> spPicturesList)
        {
            if (spPicturesList == null)
            {
                return;
            }
            foreach (Sp_pictures item in spPicturesList)
            {
                item.Itemid = itemId;
                session.Insert(item);
            }
        }

        private Sp_item InsertSpItem(Session session, Sp_item sp_item)
        {
            // A null item throws before anything is inserted, so SaveItemDetail's catch rolls back
            // and no child is written without its item.
            if (sp_item == null)
            {
                throw new Exception("系统错误");
            }
            // The entity that Insert returns is used by the caller for its Id.
            return session.Insert(sp_item);
        }



        /// <summary>
        /// Adds the whole list in one call, without opening a transaction.
        /// </summary>
        public void InsertSpDownloadRecordList(IList<Sp_DownloadRecord> spDownloadRecordList)
        {
            Session session = Session;
            if (session != null)
            {
                session.InsertList(spDownloadRecordList);
            }
        }

        /// <summary>
        /// 添加采集历史数据
        /// </summary>
        /// <param name="historyData"></param>
        public void InsertSpGatherHistoryData(Sp_gatherHistorydata historyData)
        {
            Session session = Session;
            if (session != null)
            {
                //插入采集历史数据之前，先判断是否有该数据
                IList<Sp_gatherHistorydata> historyDataList = session.GetEntityListByWhere<Sp_gatherHistorydata>("ISBN={0}", historyData.Isbn);
                // The record is inserted only when the ISBN lookup returns an empty list. A
                // non-empty result leaves the table unchanged, so a repeated ISBN is not added
                // again, and a null list also skips the insert.
                if (historyDataList != null && historyDataList.Count <= 0)
                {
                    session.Insert(historyData);
                }
            }
        }


        public IList<TransDetailItemEntity> GetTransDetailItemEntityList()
        {
            IList<TransDetailItemEntity> viewEntityList = null;
            Session session = Session;
            if (session != null)
            {
                viewEntityList = new List<TransDetailItemEntity>();
                // Items belong to the user through sszgusername, the same column that the clear
                // methods delete by.
                IList<Sp_item> itemList = session.GetEntityListByWhere<Sp_item>("sszgusername={0}", CurrentLoginUser.UserName);
                if (itemList != null && itemList.Count > 0)
                {
                    foreach (Sp_item item in itemList)
                    {
                        TransDetailItemEntity viewEntity = new TransDetailItemEntity();
                        // Each item costs three further queries, one each for its pictures, its
                        // properties and its first content row.
                        IList<Sp_pictures> spPicturesList = session.GetEntityListByWhere<Sp_pictures>("itemId={0}", item.Id);
                        IList<Sp_property> spPropertyList = session.GetEntityListByWhere<Sp_property>("itemId={0}", item.Id);
                        Sp_itemContent spItemContent = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id);

                        viewEntity.SpItem = item;
                        viewEntity.SpPicturesList = spPicturesList;
                        viewEntity.SpPropertyList = spPropertyList;
                        viewEntity.SpItemContent = spItemContent;
                        viewEntityList.Add(viewEntity);
                    }
                }
            }
            // Returns null when there is no session, and an empty list when the user has no items.
            return viewEntityList;
        }

        /// <summary>
        /// 等待下载的成功数量
        /// </summary>
        /// <returns></returns>
        public int GetDownloadSuccessCount()
        {
            Session session = Session;
            if (session != null)
            {
                // Counts the user's queue rows with downloadState 1; DataConvert.ToInt turns the
                // scalar into an int. Returns 0 when there is no session.
                return DataConvert.ToInt(session.ExecuteScalar("select count(*) from sp_waitDownloadItem where renrafenUserName={0} and downloadState=1", CurrentLoginUser.UserName));
            }
            return 0;
        }

        /// <summary>
        /// 更新等待下载ITEM信息
        /// </summary>
        /// <param name="spwaitDownloadItem"></param>
        public void UpdateSpwaitDownloadItem(Sp_waitDownloadItem spwaitDownloadItem)
        {
            Session session = Session;
            if (session != null)
            {
                // The row is found by its primary key, so the entity must carry the Id it was read
                // with.
                session.UpdateByKey(spwaitDownloadItem);
            }
        }

        /// <summary>
        /// 清空下载数据
        /// </summary>
        public void ClearDownloadData()
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                // Children of the current user's items are deleted before the items; download
                // records carry no user, so they are deleted for all users.
                session.DeleteByWhere<Sp_property>("itemId in (select id from sp_item where sszgusername={0})", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_sysSort>("itemId in (select id from sp_item where sszgusername={0})", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_pictures>("itemId in (select id from sp_item where sszgusername={0})", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_itemContent>("itemId in (select id from sp_item where sszgusername={0})", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_item>("sszgusername={0}", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_DownloadRecord>(null, null);

                // The user's transfer records are removed in the same transaction as the items.
                session.DeleteByWhere<Sp_transferRecord>("sszgusername={0}", CurrentLoginUser.UserName);
                // A single commit makes all the deletions take effect together; if any step fails,
                // the catch rolls back every one of them.
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 该书是否已经存在
        /// </summary>
        /// <param name="isbn"></param>
        public bool GetSpGatherHistorydata(string isbn)
        {
            Session session = Session;
            // Stays false when there is no session or when no history row has this ISBN.
            bool flag = false;
            if (session != null)
            {
                IList<Sp_gatherHistorydata> historyDataList = session.GetEntityListByWhere<Sp_gatherHistorydata>("ISBN={0}", isbn);
                if (historyDataList != null && historyDataList.Count > 0)
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// 更新登录成功后操作信息
        /// </summary>
        /// <param name="data"></param>
        public void UpdateOperationData(OperationData data)
        {
            Session session = Session;
            // The lookup uses the name from the passed data. Only ShopId and ShopName are copied
            // onto the loaded row, so its other columns keep their stored values.
            OperationData opData =
                session.GetFristEntityByWhere<OperationData>(
                    " RenrafenUserName={0}", data.RenrafenUserName);
            if (opData == null)
            {
                // A missing row ends the call with an exception and nothing is updated.
                throw new NullReferenceException("没有获取到任务信息！查询为空");
            }
            opData.ShopId = data.ShopId;
            opData.ShopName = data.ShopName;
            // The lookup uses data.RenrafenUserName but the update targets the current login user,
            // so both names must match to update the row that was read.
            session.UpdateByWhere(opData, "renrafenUserName={0}", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 清空上传任务数据
        /// </summary>
        public void ClearTransDetailData()
        {
            Session session = Session;
            try
            {
                // Only the user's items with sysId 1 or 2 are selected. The list is read before
                // anything is deleted so that their Ids are still known for the child deletes.
                IList<Sp_item> itemList = session.GetEntityListByWhere<Sp_item>("sszgusername={0} and sysId in (1,2)", CurrentLoginUser.UserName);

                // When the user has no such items, no transaction is opened and the transfer
                // records are left untouched as well.
                if (itemList != null && itemList.Count > 0)
                {
                    session.BeginTransaction();
                    // The item rows are deleted first, and the children are then removed by the
                    // Ids saved in itemList, all inside the same transaction.
                    session.DeleteByWhere<Sp_item>("sszgusername={0} and sysId in (1,2)", CurrentLoginUser.UserName);
                    foreach (Sp_item item in itemList)
                    {
                        // 属性
                        session.DeleteByWhere<Sp_property>("itemId ={0}", item.Id);
                        // 目录
                        session.DeleteByWhere<Sp_sysSort>("itemId ={0}", item.Id);
                        // 图片
                        session.DeleteByWhere<Sp_pictures>("itemId ={0}", item.Id);
                        // 详细说明
                        session.DeleteByWhere<Sp_itemContent>("itemId ={0}", item.Id);
                    }
                    session.DeleteByWhere<Sp_transferRecord>("sszgusername={0}", CurrentLoginUser.UserName);
                    session.Commit();
                }
            }

            catch (Exception ex)
            {
                session.Rollback();
                throw ex;
            }
        }


        /// <summary>
        /// 更新下载记录
        /// </summary>
        /// <param name="spDownloadRecord"></param>
        public void UpdateSpDownloadRecordList(Sp_DownloadRecord spDownloadRecord)
        {
            Session session = Session;
            if (session != null)
            {
                // Rows are matched by ISBN rather than by key, so every download record with this
                // ISBN receives the passed values.
                session.UpdateByWhere(spDownloadRecord, "ISBN={0}", spDownloadRecord.Isbn);
            }
        }

        /// <summary>
        ///  获取指定图书的下载记录
        /// </summary>
        /// <param name="ISBN"></param>
        /// <returns></returns>
        public IList<Sp_DownloadRecord> GetSp_DownloadRecordList(string ISBN)
        {
            Session session = Session;
            IList<Sp_DownloadRecord> list = null;
            if (session != null)
            {
                list = session.GetEntityListByWhere<Sp_DownloadRecord>("ISBN={0}", ISBN);
            }
            // Never returns null: a missing session, a null result or no match all give an empty
            // list.
            if (list == null || list.Count == 0)
            {
                return new List<Sp_DownloadRecord>();
            }
            return list;
        }
    }
}
