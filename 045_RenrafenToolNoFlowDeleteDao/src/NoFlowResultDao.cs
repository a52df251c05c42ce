/*
 * Data access for delisting results: it reads the sysid=1 item lists, optionally filtered by
 * status, changes their status, updates items, deletes lists by onlinekey and wipes the logged-in
 * user's data. GetNewItemIds turns id strings into a quoted in (...) list, keeping each piece as
 * given except that inner quotes are doubled. ClearAll deletes the user's rows and then orphaned
 * child rows in one transaction, and after the commit empties the tool's image folders on disk.
 */
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.NoFlowDelete.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.Dao
{
    public class NoFlowResultDao : BaseDao, INoFlowResultDao
    {
        #region 方法

        #region 宝贝集合

        /// <summary>
        /// 获取下架中的宝贝
        /// </summary>
        /// <returns>下架中的宝贝</returns>
        public IList<Sp_itemList> GetSpItemList(int status)
        {
            Session session = this.Session;
            // A status of 0 means no filter, so every sysid=1 list is returned; any other value,
            // such as 3, adds status=3 through the {0} argument.
            if (status == 0)
            {
                return session.GetEntityListByWhere<Sp_itemList>("sysid=1");
            }
            else
            {
                return session.GetEntityListByWhere<Sp_itemList>("sysid=1 and status={0}", status);
            }
        }

        /// <summary>
        /// 修改宝贝集合的状态
        /// </summary>
        /// <param name="state">状态</param>
        public void UpdateStateSpItemList(string itemIds, int state)
        {
            Session session = this.Session;
            if (!string.IsNullOrEmpty(itemIds))
            {
                // With state 1 and ids "x, y" the statement ends status=1 where sysid=1 and
                // onlinekey in ('x',' y'). The space stays because this GetNewItemIds does not
                // trim.
                session.ExecuteNonQuery("update Sp_itemList set status=" + state + " where sysid=1 and onlinekey in (" + GetNewItemIds(itemIds) + ")");
            }
        }
        #endregion

        #region 宝贝

        /// <summary>
        /// 修改宝贝
        /// </summary>
        /// <param name="item">宝贝实体类</param>
        public void UpdateSpItem(Sp_item item)
        {
            Session session = this.Session;
            if (item != null)
            {
                session.UpdateByKey(item);
            }
        }
        #endregion

        #region 删除宝贝集合

        /// <summary>
        /// 删除宝贝集合
        /// </summary>
        /// <param name="itemIds">宝贝集合ids</param>
        public void DeleteSpItenListByIds(string itemIds)
        {
            Session session = this.Session;
            if (!string.IsNullOrEmpty(itemIds))
            {
                // Only sysid=1 rows whose onlinekey is in the built list are removed, and a null
                // or empty itemIds skips the call.
                session.DeleteByWhere<Sp_itemList>("sysid=1 and onlinekey in(" + GetNewItemIds(itemIds) + ")", new object[1]);
            }
        }

        /// <summary>
        /// 删除宝贝列表
        /// </summary>
        public void DeleteSpItemList()
        {

            Session session = this.Session;
            // Clears every sysid=1 list whatever its status and leaves the sysid=2 picture-space
            // rows.
            session.DeleteByWhere<Sp_itemList>("sysid=1");
        }
        #endregion

        /// <summary>
        /// 清理所有数据
        /// </summary>
        public void ClearAll()
        {
            Session session = this.Session;

            try
            {
                // The deletes up to Commit are all-or-nothing: on an error they are rolled back,
                // the exception is logged and rethrown, and no folder is touched.
                session.BeginTransaction();
                string renrafenUserName = CurrentLoginUser.UserName;
                session.DeleteByWhere<Sp_item>("renrafenUserName={0}", renrafenUserName);

                // Read before the transfer records are deleted below, because a Targetsysid of 7
                // decides whether orphaned Alibaba rows are cleared.
                Sp_transferRecord model = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}", renrafenUserName);
                if (model != null && model.Targetsysid == 7)
                {
                    // This runs on this session inside the open transaction, so it sees the deletes
                    // above and is rolled back with them.
                    session.DeleteByWhere<Sp_alibabaItem>("itemId not in (select id from sp_item)", null);
                }
                session.DeleteByWhere<Sp_transferRecord>("renrafenUserName={0}", renrafenUserName);
                session.DeleteByWhere<Sp_uploadTaskDetail>("renrafenUserName={0}", renrafenUserName);
                session.DeleteByWhere<Sp_waitDownloadItem>("renrafenUserName={0}", renrafenUserName);
                // Must follow the Sp_item delete, because child rows are picked by itemId not in
                // (select id from sp_item) and the user's item children only qualify once their
                // items are gone.
                this.ClearAllChildNoUse(session);

                session.Commit();
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
                session.Rollback();
                throw exc;
            }

            #region 清理下载的水印图和手机详情图

            //清理下载的水印图和手机详情图
            this.ClearTempFolder(System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "WaterPic", "NOFLOWDELETE"));
            // Each temp folder is deleted and then created again, empty.
            this.ClearTempFolder(System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "MoblePic", "NOFLOWDELETE"));

            #region 删除保存图片文件夹 没有影像操作
            // This image folder is removed outright and not recreated.
            string markPicSaveFolder = System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "NOFLOWDELETE");
            try
            {
                if (System.IO.Directory.Exists(markPicSaveFolder))
                {
                    System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(markPicSaveFolder);
                    System.IO.DirectoryInfo[] directoryInfoLst = directoryInfo.GetDirectories();                   
                    if (directoryInfoLst != null && directoryInfoLst.Length > 0)
                    {
                        for (int i = 0; i < directoryInfoLst.Length; i++)
                        {
                            try
                            {
                                // A subfolder that fails to delete is logged and skipped, and the
                                // loop moves on to the rest.
                                directoryInfoLst[i].Delete(true);
                            }
                            catch (Exception exc)
                            {
                                Log.WriteLog("删除图片文件夹" + directoryInfoLst[i].FullName + "出现异常", exc);
                            }
                        }
                    }
                    // Recursive delete of whatever is left. An exception here is logged by the
                    // outer catch and not rethrown, since the data is already committed.
                    directoryInfo.Delete(true);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("删除图片文件夹" + markPicSaveFolder + "出现异常", exc);
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// 删除没有对应宝贝的阿里巴巴宝贝记录
        /// </summary>
        public void DeleteSpAlibabaItem()
        {
            try
            {
                Session session = this.Session;
                string _sql = "select id from sp_item";
                // Any exception from this standalone delete is discarded, so callers cannot tell
                // whether it ran.
                session.DeleteByWhere<Sp_alibabaItem>("itemId not in (" + _sql + ")", null);              
            }
            catch (Exception)
            {
            }
        }

        #region 清理文件夹

        /// <summary>
        /// 清理文件夹
        /// </summary>
        /// <param name="tempFolder">临时文件夹</param>
        private void ClearTempFolder(string tempFolder)
        {
            //清理文件
            try
            {
                // Delete and create are guarded separately, so a failed delete is logged and
                // creation is still tried, and skipped if the folder remains.
                if (System.IO.Directory.Exists(tempFolder))
                {
                    this.DeleteFolder(tempFolder);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
            }

            //创建文件夹
            try
            {
                if (!System.IO.Directory.Exists(tempFolder))
                {
                    System.IO.Directory.CreateDirectory(tempFolder);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
            }
        }

        #endregion

        #region 清理所有与宝贝相关的子记录
        /// <summary>
        /// 清理所有与宝贝相关的子记录
        /// </summary>
        /// <param name="session">数据库会话</param>
        private void ClearAllChildNoUse(Session session)
        {
            if (session == null)
            {
                return;
            }
            string toolCoe = "NOFLOWDELETE";
            //宝贝交易包转换工具
            if (toolCoe == "TRANSPACKAGE")
            {
                try
                {
                    string _sql = "select id from sp_item";
                    session.DeleteByWhere<Sp_alibabaItem>("itemId not in (" + _sql + ")", null);
                }
                catch
                {

                }
            }
            // Runs on the caller's session, so inside ClearAll these orphan deletes belong to its
            // transaction and roll back with it.
            session.DeleteByWhere<Sp_foodSecurity>("itemId not in (select id from sp_item)", null);
            // Content rows with itemId=2 are excluded because they are the picture-space content
            // kept by DeletePictureSpaceDao.
            session.DeleteByWhere<Sp_itemContent>("itemId!=2 and itemId not in (select id from sp_item)", null);
            session.DeleteByWhere<Sp_property>("itemId not in (select id from sp_item)", null);
            session.DeleteByWhere<Sp_sellProperty>("itemId not in (select id from sp_item)", null);
            session.DeleteByWhere<Sp_shopSort>("itemId not in (select id from sp_item)", null);
            session.DeleteByWhere<Sp_sysSort>("itemId not in (select id from sp_item)", null);
            session.DeleteByWhere<Sp_pictures>("itemId not in (select id from sp_item)", null);
            session.DeleteByWhere<Sp_customProperty>("itemId not in (select id from sp_item)", null);
            session.DeleteByWhere<Sp_customPropertyValue>("itemId not in (select id from sp_item)", null);
        }
        #endregion

        #region DeleteFolder 删除文件夹
        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="directoryPath">文件夹的全路径</param>
        private void DeleteFolder(string directoryPath)
        {
            // Files are deleted and subfolders recursed into first, so the final Directory.Delete,
            // which is not recursive, finds an empty folder.
            foreach (string d in System.IO.Directory.GetFileSystemEntries(directoryPath))
            {
                if (System.IO.File.Exists(d))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(d);
                    // The flag test works on the attribute text, such as "ReadOnly, Archive".
                    // Resetting to Normal lets File.Delete remove the file.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    {
                        fi.Attributes = System.IO.FileAttributes.Normal;
                    }
                    System.IO.File.Delete(d);
                }
                else
                {
                    this.DeleteFolder(d);
                }
            }
            System.IO.Directory.Delete(directoryPath);
        }
        #endregion

        #region 获取宝贝ids
        /// <summary>
        /// Quotes each comma-separated id and doubles inner single quotes without trimming, so "a,
        /// b'c" gives 'a',' b''c'. A null or empty input returns an empty string.
        /// </summary>
        private string GetNewItemIds(string itemIds)
        {
            string newItemIds = string.Empty;
            if (!string.IsNullOrEmpty(itemIds))
            {
                string[] arrItemIds = itemIds.Split(',');
                if (arrItemIds != null && arrItemIds.Length > 0)
                {
                    foreach (string itemId in arrItemIds)
                    {
                        newItemIds += "'" + itemId.Replace("'", "''") + "',";
                    }
                }
                // Strips only the trailing comma left by the loop.
                if (!string.IsNullOrEmpty(newItemIds))
                {
                    newItemIds = newItemIds.TrimEnd(',');
                }
            }
            return newItemIds;
        }
        #endregion
        #endregion
    }
}
