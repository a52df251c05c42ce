/*
 * Reads, flags and deletes downloaded item rows and the child tables keyed by itemId, going
 * through the Session, CurrentLoginUser and ToolCode that come from BaseDao. Most deleting
 * methods, and UpdateElseItems, open a transaction on one local session, commit after the last
 * statement, and on failure roll back and rethrow, so the tables change together or not at all.
 * Items and transfer records are matched by user name, while child rows are matched by itemId
 * alone. ClearAll also sweeps child rows left without any item and resets the per-tool picture
 * folders on disk. Several reads replace a null or empty result with a new empty list.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using System.IO;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// Data access for the logged-in user's downloaded items and their child rows (descriptions,
    /// properties, categories, pictures, transfer records); every public query or delete is scoped
    /// by renrafenUserName except where noted.
    /// </summary>
    public class SpItemDao : BaseDao, ISpItemDao
    {
        /// <summary>
        /// 获取 所有 商品表 中的 商品 
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetList()
        {
            Session session = Session;

            // Only rows whose renrafenUserName equals the logged-in user's name are read; a null
            // or empty result becomes a new empty list so callers can loop without a null check.
            IList<Sp_item> list = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}", CurrentLoginUser.UserName);
            if (list == null || list.Count == 0)
            {
                return new List<Sp_item>();
            }
            return list;
        }

        /// <summary>
        /// 获取转换记录集合
        /// </summary>
        public IList<Sp_transferRecord> GettransferedList()
        {
           Session session = Session;
        
            // Records whose targetItemId is 0 are left out, so only records pointing at a target
            // item come back; the user filter and the empty-list fallback match GetList.
            IList<Sp_transferRecord> list = session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} and targetItemId != 0", CurrentLoginUser.UserName);
            if (list == null || list.Count == 0)
            {
                return new List<Sp_transferRecord>();
            }
            return list;
        }

        /// <summary>
        /// 清空 商品表 中的 商品 及其 子内容
        /// </summary>
        /// <returns></returns>
        private void ClearAllChild(Session session, string itemIdSeq)
        {
            // itemIdSeq is a comma-separated id list spliced straight into each in (...) clause; a
            // null session or an empty sequence returns without deleting anything.
            if (session == null || string.IsNullOrEmpty(itemIdSeq))
                return;
            // Only the first id's item is looked up (for "12,15", item 12), and its Sysid alone
            // decides whether Sp_alibabaItem rows are deleted for the whole list.
            Sp_item item=session.GetFristEntityByWhere<Sp_item>("id = {0}", itemIdSeq.Split(',')[0]);
            if (item.Sysid==7)
                session.DeleteByWhere<Sp_alibabaItem>("itemId in (" + itemIdSeq + ")");//1688


            // The child tables are cleared one after another through the passed session; any
            // transaction around them belongs to the caller.
            session.DeleteByWhere<Sp_foodSecurity>("itemId in (" + itemIdSeq + ")");

         
            session.DeleteByWhere<Sp_itemContent>("itemId in (" + itemIdSeq + ")");
            session.DeleteByWhere<Sp_property>("itemId in (" + itemIdSeq + ")");
            session.DeleteByWhere<Sp_sellProperty>("itemId in (" + itemIdSeq + ")");
            session.DeleteByWhere<Sp_shopSort>("itemId in (" + itemIdSeq + ")");
            session.DeleteByWhere<Sp_sysSort>("itemId in (" + itemIdSeq + ")");
            session.DeleteByWhere<Sp_pictures>("itemId in (" + itemIdSeq + ")");
            session.DeleteByWhere<Sp_customProperty>("itemId in (" + itemIdSeq + ")");
            session.DeleteByWhere<Sp_customPropertyValue>("itemId in (" + itemIdSeq + ")");
        }

        //清空无用的属性
        private void ClearAllChildNoUse(Session session)
        {
            if (session == null)
                return;

            // The subquery lists item ids of every user, so a child row is removed only when no
            // item row at all carries its itemId, not merely none of the current user's.
            string strItem = "select id from sp_item";

            // Sp_alibabaItem is swept only under the TRANSPACKAGE tool code, and an error there is
            // swallowed so the remaining sweeps still run in the caller's transaction.
            if (ToolCode == "TRANSPACKAGE")
            {
                try
                {
                    session.DeleteByWhere<Sp_alibabaItem>("itemId not in (" + strItem + ")");//1688
                }
                catch
                {
                }
            }
            session.DeleteByWhere<Sp_foodSecurity>("itemId not in (" + strItem + ")");
            session.DeleteByWhere<Sp_itemContent>("itemId not in (" + strItem + ")");
            session.DeleteByWhere<Sp_property>("itemId not in (" + strItem + ")");
            session.DeleteByWhere<Sp_sellProperty>("itemId not in (" + strItem + ")");
            session.DeleteByWhere<Sp_shopSort>("itemId not in (" + strItem + ")");
            session.DeleteByWhere<Sp_sysSort>("itemId not in (" + strItem + ")");
            session.DeleteByWhere<Sp_pictures>("itemId not in (" + strItem + ")");
            session.DeleteByWhere<Sp_customProperty>("itemId not in (" + strItem + ")");
            session.DeleteByWhere<Sp_customPropertyValue>("itemId not in (" + strItem + ")");
        }


        /// <summary>
        /// Removes Sp_alibabaItem rows whose itemId matches no sp_item row, outside any
        /// transaction; any exception is discarded, so the caller cannot tell whether rows were
        /// removed.
        /// </summary>
        public void DeleteSpAlibabaItem()
        {
            try
            {
                string strItem = "select id from sp_item";

                Session.DeleteByWhere<Sp_alibabaItem>("itemId not in (" + strItem + ")");//1688

            }
            catch (Exception)
            {
            }

         
        }

        /// <summary>
        /// 清空 商品表 中的 所有记录
        /// </summary>
        /// <returns></returns>
        public void ClearAll()
        {
            Session session = Session;
            try
            {
                #region 清空数据

                session.BeginTransaction();

                string userName = CurrentLoginUser.UserName;
                // Items go first so that ClearAllChildNoUse, run later in the same transaction,
                // sees their children as orphans and removes them.
                session.DeleteByWhere<Sp_item>("renrafenUserName={0}", userName);
                // One transfer record of the user is read before the transfer records are deleted;
                // if its Targetsysid is 7, orphaned Sp_alibabaItem rows are removed. This check
                // must stay ahead of the delete below, which would leave nothing to read.
                Sp_transferRecord tf = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}", userName);
                if (tf != null && tf.Targetsysid == 7)
                {
                    session.DeleteByWhere<Sp_alibabaItem>("itemId not in (select id from sp_item)", null);
                }
                session.DeleteByWhere<Sp_transferRecord>("renrafenUserName={0}", userName);

                // Upload task details and waiting downloads of the user are cleared in the same
                // transaction.
                session.DeleteByWhere<Sp_uploadTaskDetail>("renrafenUserName={0}", userName);
                session.DeleteByWhere<Sp_waitDownloadItem>("renrafenUserName={0}", userName);

                ClearAllChildNoUse(session);

                session.Commit();

                #endregion
            }
            catch (Exception ex)
            {
                // The database part logs, rolls back and rethrows on failure, so the folders below
                // are only touched after a successful commit.
                Renrafen.CommonUtil.Log.WriteLog(ex);

                session.Rollback();
                throw ex;
            }


            //清空临时文件夹
            string waterPicTempFolder = WaterPicPath;

            // The watermark folder is emptied and recreated outside the transaction;
            // ClearTempFolder logs its own errors instead of throwing.
            ClearTempFolder(waterPicTempFolder);

            // Mobile picture temp files live under pic/MoblePic/<ToolCode>; this folder is
            // likewise left existing and empty.
            string tempPath = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "MoblePic", ToolCode);
            //清空临时文件。
            ClearTempFolder(tempPath);

            #region 清空淘宝图片附件
            // Unlike the two folders above, pic/<ToolCode> is deleted outright and not recreated.
            string tempPath1 = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode);
            try
            {
                if (System.IO.Directory.Exists(tempPath1))
                {
                    System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(tempPath1);

                    //删除这个目录下的所有子目录
                    DirectoryInfo[] directoryInfoArray = directoryInfo.GetDirectories();
                    if (directoryInfoArray != null && directoryInfoArray.Length > 0)
                    {
                        // Each subdirectory is deleted in its own try, so a folder that fails is
                        // logged and the loop moves on to the rest.
                        for (int n = 0; n < directoryInfoArray.Length; n++)
                        {
                            try
                            {
                                directoryInfoArray[n].Delete(true);
                            }
                            catch (System.Exception ex)
                            {
                                Log.WriteLog("删除图片文件夹" + directoryInfoArray[n].FullName + "出现异常", ex);
                            }
                        }
                    }

                    // If this recursive delete fails, the outer catch only logs it and ClearAll
                    // still returns normally.
                    directoryInfo.Delete(true);//把包含自己的这个文件夹也删除
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("删除图片文件夹" + tempPath1 + "出现异常", ex);
            }
            #endregion
        }

        public string WaterPicPath
        {
            // Example: with CurrentDomainDirectory C:\App and ToolCode T, the path is
            // C:\App\WaterPic\T.
            get { return Path.Combine(AppConfig.CurrentDomainDirectory, "WaterPic", ToolCode); }
        }

        /// <summary>
        /// Leaves tempFolder existing: an existing folder is deleted with DeleteFolder, then
        /// created again if it is gone. If deletion stops partway, the error is logged and the
        /// folder with whatever survived is kept, since creation only runs when the folder no
        /// longer exists.
        /// </summary>
        private void ClearTempFolder(string tempFolder)
        {
            if (System.IO.Directory.Exists(tempFolder))
            {
                try
                {
                    DeleteFolder(tempFolder);
                }
                catch (System.Exception exp)
                {
                    Log.WriteLog(exp);
                }

            }

            if (!System.IO.Directory.Exists(tempFolder))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(tempFolder);
                }
                catch (System.Exception exp)
                {
                    Log.WriteLog(exp);
                }
            }

        }

        private void DeleteFolder(string directoryPath)
        {
            // Depth-first delete: files are removed, subdirectories recursed into, and the
            // directory itself deleted last, because Directory.Delete without the recursive flag
            // needs it empty. Exceptions propagate to ClearTempFolder.
            string[] infoArray = System.IO.Directory.GetFileSystemEntries(directoryPath);

            foreach (string info in infoArray)
            {
                if (System.IO.File.Exists(info))
                {

                    FileInfo fInfo = new FileInfo(info);
                    // The attribute flags print as a comma list such as "ReadOnly, Archive"; a
                    // read-only file is reset to Normal first because File.Delete refuses
                    // read-only files.
                    if (fInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fInfo.Attributes = FileAttributes.Normal;

                    System.IO.File.Delete(info);
                }
                else
                {
                    DeleteFolder((info));
                }

            }

            System.IO.Directory.Delete(directoryPath);


        }

        /// <summary>
        /// 通过商品的ID来删除商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public void DeleteItem(int itemId)
        {
            Session session = Session;
            try
            {
                string userName = CurrentLoginUser.UserName;

                session.BeginTransaction();

                // The item row must belong to the current user, but the child tables below are
                // matched by itemId alone, so their rows for this id go even if no item row was
                // deleted.
                session.DeleteByWhere<Sp_item>("renrafenUserName={0} and Id={1}", userName, itemId); ;

                // Sp_foodSecurity rows are not in this list; only ClearAllChild and the orphan
                // sweep in ClearAllChildNoUse delete them.
                session.DeleteByWhere<Sp_itemContent>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_property>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_sellProperty>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_shopSort>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_sysSort>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_pictures>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_customProperty>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_customPropertyValue>("itemId={0}", itemId);

                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                session.Rollback();

                throw ex;
            }
        }

        /// <summary>
        /// 通过商品的ID来删除一批商品
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public void DeleteItems(IList<int> itemIds)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();

                string userName = CurrentLoginUser.UserName;
                // The ids are joined by ValuesConnectUtil and spliced into every in (...) clause;
                // one transaction covers the item delete and all eight child-table deletes.
                string connectedIds = ValuesConnectUtil.ConnectValuesWithComma(itemIds);

                session.DeleteByWhere<Sp_item>("Id in (" + connectedIds + ") and renrafenUserName={0}", userName);

                session.DeleteByWhere<Sp_itemContent>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_property>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_sellProperty>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_shopSort>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_sysSort>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_pictures>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_customProperty>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_customPropertyValue>("itemId in (" + connectedIds + ")");

                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                session.Rollback();

                throw ex;
            }
        }

        /// <summary>
        /// 通过商品的ID来删除一批商品,如果是1688的，删除关联数据
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public void DeleteAliItems(IList<int> itemIds)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();

                string userName = CurrentLoginUser.UserName;
                string connectedIds = ValuesConnectUtil.ConnectValuesWithComma(itemIds);

                session.DeleteByWhere<Sp_item>("Id in (" + connectedIds + ") and renrafenUserName={0}", userName);

                session.DeleteByWhere<Sp_itemContent>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_property>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_sellProperty>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_shopSort>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_sysSort>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_pictures>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_customProperty>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_customPropertyValue>("itemId in (" + connectedIds + ")");
            
                // Beyond what DeleteItems removes, Sp_alibabaItem rows and the transfer records
                // whose targetItemId is in the list are deleted too, all in the same transaction.
                session.DeleteByWhere<Sp_alibabaItem>("itemId in (" + connectedIds + ")");


                session.DeleteByWhere<Sp_transferRecord>("targetItemId in (" + connectedIds + ")");



                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                session.Rollback();

                throw ex;
            }
        }

        /// <summary>
        /// 通过商品的ID来删除一批商品
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public void DeleteElseItems(IList<int> itemIds)
        {
            // A null or empty list returns before any SQL is built, so it never produces a not in
            // () clause.
            if (itemIds == null || itemIds.Count == 0)
                return;

            string connectedIds = ValuesConnectUtil.ConnectValuesWithComma(itemIds);

            Session session = Session;
            try
            {
                session.BeginTransaction();
                // Every item of the user whose id is not listed is deleted; with items 1, 2, 3 and
                // itemIds [2], items 1 and 3 go. Child rows stay until ClearAll's orphan sweep.
                session.DeleteByWhere<Sp_item>("Id not in (" + connectedIds + ") and renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                session.Rollback();

                throw ex;
            }
        }

        /// <summary>
        /// 获取 商品表 中的 商品 
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetListBySysId(int sysId)
        {
            Session session = Session;

            // Unlike GetList, the result is returned as the session gives it, without replacing
            // null with an empty list.
            return session.GetEntityListByWhere<Sp_item>("sysId={0} and  renrafenUserName={1}", sysId, CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 通过OnlineKey 删除 对应商品
        /// </summary>
        /// <param name="onlineKey"></param>
        public void DeleteByOnlineKey(string onlineKey)
        {
            Session session = Session;
            // Matches onlinekey across all users and runs outside a transaction, with no logging
            // or rollback.
            session.DeleteByWhere<Sp_item>("onlinekey={0}", onlineKey);
        }

        /// <summary>
        /// 通过商品Id获取商品
        /// </summary>
        /// <param name="sourceItemId"></param>
        /// <returns></returns>
        public Sp_item GetSpItemById(int sourceItemId)
        {
            Session session = Session;

            // Reads by id alone, not by user, and returns the first matching row.
            return session.GetFristEntityByWhere<Sp_item>("id={0}",sourceItemId);
        }

        /// <summary>
        /// 通过商品的ID来
        /// 更新某批商品为存在状态
        /// 更新非这批商品外的商品为不存在状态
        /// Del=0，存在的商品
        /// Del=1，不存在的商品
        /// </summary>
        /// <param name="itemIds"></param>
        public void UpdateElseItems(IList<int> itemIds)
        {
            if (itemIds == null || itemIds.Count == 0)
                return;

            string connectedIds = ValuesConnectUtil.ConnectValuesWithComma(itemIds);

            // One session for the whole transaction: each read of Session is a new one, whose
            // Commit would leave this transaction open and the database locked for other threads.
            Session session = Session;
            try
            {
                session.BeginTransaction();

                // Example: items 1, 2, 3 of the user and itemIds [2, 3] end with items 2 and 3 at
                // Del=0 and item 1 at Del=1; both updates share one transaction, so the flags
                // never end up half-applied.
                Sp_item yesItem = new Sp_item();
                yesItem.Del = 0;

                Sp_item noItem = new Sp_item();
                noItem.Del = 1;
                //1,将传入此函数中的商品应用更新为Del=0
                session.UpdateByWhere<Sp_item>(yesItem, "Id in (" + connectedIds + ") and renrafenUserName={0}", CurrentLoginUser.UserName);
                //2,将除此外的数据更新为Del=1
                session.UpdateByWhere<Sp_item>(noItem, "Id not in (" + connectedIds + ") and renrafenUserName={0}", CurrentLoginUser.UserName);

                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                session.Rollback();

                throw ex;
            }
        }

        /// <summary>
        /// 更新所有的商品Del为0
        /// </summary>
        public void UpdateAllSpItemDel0()
        {
            Sp_item yesItem = new Sp_item();
            yesItem.Del = 0;

            // Runs as one update outside a transaction; items of other users keep their Del value.
            Session.UpdateByWhere<Sp_item>(yesItem, "renrafenUserName={0}", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 获取Del不为1的商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListNotDel()
        {
            Session session = Session;

            // del!=1 keeps every row whose Del is anything but 1, the mark UpdateElseItems puts on
            // unlisted items.
            IList<Sp_item> list = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0} and del!=1", CurrentLoginUser.UserName);
            if (list == null || list.Count == 0)
            {
                return new List<Sp_item>();
            }
            return list;
        }

        /// <summary>
        /// 获取成人用品数量
        /// </summary>
        /// <returns></returns>
        public int GetChengRenItemCount()
        {
            // Counts Sp_sysSort rows, not items, that have sysid 1 and a syssortpath containing
            // the category text; the count is not filtered by user.
            return Session.GetCount<Sp_sysSort>("sysid=1 and syssortpath like '%成人用品%'");
        }

        /// <summary>
        /// 获取所有商品的数量
        /// </summary>
        /// <returns></returns>
        public int GetSpItemCount()
        {
            // Counts all of the user's items, whatever their Del value.
            return Session.GetCount<Sp_item>("renrafenUserName={0}", CurrentLoginUser.UserName);
        }



        /// <summary>
        /// 删除筛选 转换表换记录及相关联数据
        /// </summary>
        /// <param name="targetItemIds"></param>
        public void DeleteFilterTransferRecordAndItems(IList<int> targetItemIds)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();

                string userName = CurrentLoginUser.UserName;
                // Transfer records are filtered by user, but the child rows and Sp_item rows below
                // are matched by id alone.
                string connectedIds = ValuesConnectUtil.ConnectValuesWithComma(targetItemIds);
              

                session.DeleteByWhere<Sp_transferRecord>("targetItemId in (" + connectedIds + ") and RenrafenUserName={0}", userName);

                // Children are deleted before the Sp_item rows themselves; everything commits
                // together or is rolled back and rethrown.
                session.DeleteByWhere<Sp_itemContent>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_pictures>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_sysSort>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_shopSort>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_customPropertyValue>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_customProperty>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_sellProperty>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_property>("itemId in (" + connectedIds + ")");
                session.DeleteByWhere<Sp_item>("id in (" + connectedIds + ")");
              
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();

                throw ex;
            }
        }
        /// <summary>
        /// 获取商品描述集合
        /// </summary>
        /// <returns></returns>
        public IList<Sp_itemContent> GetSpItemConList()
        {

            Session session = Session;
            // Collects one content row per non-deleted item of the user, in the order the items
            // come back, with one extra query per item.
            IList<Sp_itemContent> conList = new List<Sp_itemContent>();

            try
            {
                IList<Sp_item> list = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0} and del!=1", CurrentLoginUser.UserName);
                if (list != null && list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        conList.Add(Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id));
                    }
                }
                return conList;
            }
            catch (Exception ex)
            {
                // On any error the message is logged and the rows gathered so far are returned
                // instead of throwing.
                Renrafen.CommonUtil.Log.WriteLog("获取商品描述出错！" + ex);
            }
            return conList;
        }



    }
}
