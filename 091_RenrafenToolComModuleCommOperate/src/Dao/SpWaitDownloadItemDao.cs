/*
 * Manages the queue of items waiting to be downloaded, keyed by user name and online key. Items
 * are added singly, in bulk or as upserts, listed by user or by download state, and have their
 * download state changed. Detail URLs are cut to 254 characters before writing, and Add also cuts
 * names. Delete and DeleteSpWaitDownLoadItems only reset Downloadstate to 0, while RealDetele and
 * DeleteAll remove rows. Every lookup by online key uses the current login user, while GetList,
 * GetUnDownLoadList and UpdateByUserName take the user name as a parameter.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    public class SpWaitDownloadItemDao : BaseDao, ISpWaitDownloadItemDao
    {
        //查询所有等待下载商品;
        public IList<Sp_waitDownloadItem> GetList(string renrafenUserName)
        {
            IList<Sp_waitDownloadItem> downloadList = null;
            var session = Session;
            // A null or empty user name gives null, not an empty list.
            if (!string.IsNullOrEmpty(renrafenUserName))
            {
                downloadList = session.GetEntityListByWhere<Sp_waitDownloadItem>("renrafenUserName={0}", renrafenUserName);
            }
            return downloadList;
        }
        //添加待下载商品;        
        public void Add(Sp_waitDownloadItem downloadItem)
        {
            var session = Session;
            if (downloadItem != null)
            {
                // A Detailurl of 300 characters is cut to its first 254, and the caller's object
                // is changed in place.
                if (!string.IsNullOrEmpty(downloadItem.Detailurl) && downloadItem.Detailurl.Length >= 254)
                {
                    downloadItem.Detailurl = downloadItem.Detailurl.Substring(0, 254);
                }
                if (!string.IsNullOrEmpty(downloadItem.Name) && downloadItem.Name.Length >= 254)
                {
                    downloadItem.Name = downloadItem.Name.Substring(0, 254);
                }
                session.Insert(downloadItem);
            }
        }
        //添加待下载商品;
        public void AddOrUpdate(Sp_waitDownloadItem downloadItem)
        {
            var session = Session;
            if (downloadItem != null)
            {
                if (!string.IsNullOrEmpty(downloadItem.Detailurl) && downloadItem.Detailurl.Length >= 254)
                {
                    downloadItem.Detailurl = downloadItem.Detailurl.Substring(0, 254);
                }
                // The id of the current user's row with this Onlinekey is assigned to the item, so
                // InsertOrUpdateByKey works against that row's key. The item's own user name plays
                // no part in the lookup, and Name is not truncated here.
                downloadItem.Id = session.GetFirstIdByWhere<Sp_waitDownloadItem>("renrafenUserName={0} and Onlinekey={1}", CurrentLoginUser.UserName, downloadItem.Onlinekey);
                session.InsertOrUpdateByKey(downloadItem);
            }
        }

        /// <summary>
        /// 批量添加下载
        /// </summary>
        /// <param name="downloadItemList"></param>
        public IList<Sp_waitDownloadItem> AddList(IList<Sp_waitDownloadItem> downloadItemList)
        {
            // A null or empty input list gives null instead of an insert result.
            if (downloadItemList == null || downloadItemList.Count <= 0)
            {
                return null;
            }

            for (int i = 0; i < downloadItemList.Count; i++)
            {
                // Null entries are skipped here but are still passed to InsertList, whose result
                // is returned.
                if (downloadItemList[i] != null && !string.IsNullOrEmpty(downloadItemList[i].Detailurl) && downloadItemList[i].Detailurl.Length >= 254)
                {
                    downloadItemList[i].Detailurl = downloadItemList[i].Detailurl.Substring(0, 254);
                }
            }
            var session = Session;
            return session.InsertList(downloadItemList);
        }

        //检查是否已经存在待下载商品
        public bool GetHasWaitDownLoad(string onlinekey)
        {
            var session = Session;
            var count = session.GetCount<Sp_waitDownloadItem>("renrafenUserName={0} and onlineKey={1}", CurrentLoginUser.UserName, onlinekey);
            if (count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 删除待下载数据
        /// </summary>
        /// <param name="onlinekey"></param>
        public void Delete(string onlinekey)
        {
            var session = Session;
            if (!string.IsNullOrEmpty(onlinekey))
            {
                try
                {
                    session.BeginTransaction();
                    var model = session.GetFristEntityByWhere<Sp_waitDownloadItem>("renrafenUserName={0} and onlineKey={1}", CurrentLoginUser.UserName, onlinekey);
                    // Despite the method name, no row is removed. The matching row's Downloadstate
                    // is set to 0, and the update runs only when the state is not already 0.
                    if (model != null && model.Downloadstate != 0)
                    {
                        model.Downloadstate = 0;
                        session.UpdateByKey(model);
                    }
                    session.Commit();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    // Errors are logged and rolled back but not rethrown, so the caller gets no
                    // sign that anything failed.
                    session.Rollback();
                }
            }
        }
        
        /// <summary>
        /// 删除列表里的待下载数据
        /// </summary>
        /// <param name="onlinekeys"></param>
        public void DeleteSpWaitDownLoadItems(IList<string> onlinekeys)
        {
            var session = Session;
            if (onlinekeys != null)
            {
                try
                {
                    session.BeginTransaction();
                    // All keys share one transaction, so a failure on any key undoes the resets
                    // already made for earlier keys. A null list does nothing, and an empty list
                    // commits an empty transaction.
                    foreach (var onlinekey in onlinekeys)
                    {
                        var model = session.GetFristEntityByWhere<Sp_waitDownloadItem>("renrafenUserName={0} and onlineKey={1}", CurrentLoginUser.UserName, onlinekey);
                        if (model != null && model.Downloadstate != 0)
                        {
                            model.Downloadstate = 0;
                            session.UpdateByKey(model);
                        }
                    }


                    session.Commit();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    session.Rollback();
                }
            }
        }
        //删除待下载数据
        public void RealDetele(string onlineKey)
        {
            var session = Session;
            if (!string.IsNullOrEmpty(onlineKey))
            {
                try
                {
                    // This method really deletes the row, outside any transaction; failures are
                    // only logged.
                    session.DeleteByWhere<Sp_waitDownloadItem>("renrafenUserName={0} and onlineKey={1}", CurrentLoginUser.UserName, onlineKey);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }
        /// <summary>
        /// 删除所有待下载数据
        /// </summary>
        public void DeleteAll()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                // Removes every queued item of the current user; unlike Delete, it rethrows
                // failures after rolling back and logging them.
                session.DeleteByWhere<Sp_waitDownloadItem>("renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        //按下载状态查询待下载商品集合
        public IList<Sp_waitDownloadItem> GetUnDownLoadList(string renrafenUserName, int downloadState)
        {
            IList<Sp_waitDownloadItem> downloadList = null;
            var session = Session;
            if (!string.IsNullOrEmpty(renrafenUserName))
            {
                // Matches the exact Downloadstate; a null or empty user name gives null.
                downloadList = session.GetEntityListByWhere<Sp_waitDownloadItem>("renrafenUserName={0} and Downloadstate={1}", renrafenUserName, downloadState);
            }
            return downloadList;
        }
        /// <summary>
        /// 修改下载状态；
        /// </summary>
        /// <param name="downloadItem"></param>
        public void Update(Sp_waitDownloadItem downloadItem)
        {
            var session = Session;
            // Writes the whole entity by its key; a null item is ignored.
            if (downloadItem != null)
                session.UpdateByKey(downloadItem);
        }

        /// <summary>
        /// 下载后，改成“已下载”状态
        /// </summary>
        /// <param name="renrafenUserName"></param>
        /// <param name="downloadstate"></param>
        public void UpdateByUserName(string renrafenUserName, int downloadstate)
        {
            var session = Session;
            if (!string.IsNullOrEmpty(renrafenUserName))
            {
                // Sets the same state on every queued row of the given user, whatever state each
                // row had before.
                session.ExecuteNonQuery("Update Sp_waitDownloadItem set Downloadstate={0} where renrafenUsername={1}", downloadstate, renrafenUserName);
            }
        }
    }
}
