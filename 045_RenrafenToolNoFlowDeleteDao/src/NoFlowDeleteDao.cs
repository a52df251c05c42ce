/*
 * Data access for the quick delisting tool: it keeps the sysid=1 item lists and their status,
 * updates items, stores one downloaded-shop record and wipes a user's data. Methods that take
 * comma-separated ids pass them through GetNewItemIds, which turns them into a quoted list for an
 * onlinekey in (...) clause. ClearAll runs its row deletes in one transaction, and only after the
 * commit clears the tool's image folders with ClearTempFolder and DeleteFolder. ClearAllChildNoUse
 * depends on the Sp_item rows being deleted first, because it removes child rows whose itemId no
 * longer matches any sp_item id.
 */
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.NoFlowDelete.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.NoFlowDelete.Dao
{
    /// <summary>
    /// 快捷下架的DAO
    /// </summary>
    public class NoFlowDeleteDao :BaseDao, INoFlowDeleteDao
    {
        #region 方法

        #region 宝贝集合
        /// <summary>
        /// 添加宝贝集合
        /// </summary>
        /// <param name="itemList">宝贝集合</param>
        public void AddSpItemList(IList<Sp_itemList> itemList)
        {
            Session session = this.Session;
            if (itemList != null && itemList.Count > 0)
            {
                session.InsertList(itemList);
            }
        }

        public IList<Sp_itemList> GetSpItemList()
        {
            Session session = this.Session;
            // sysid=1 selects this tool's lists, so the sysid=2 picture-space rows are never
            // returned here.
            return session.GetEntityListByWhere<Sp_itemList>("sysid=1");
        }

        /// <summary>
        /// 删除宝贝集合
        /// </summary>
        public void DeleteSpItemList()
        {
            Session session = this.Session;
            session.DeleteByWhere<Sp_itemList>("sysid=1");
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
                // Example: itemIds "1, 2" gives the clause onlinekey in('1','2'), and only rows
                // with sysid=1 are removed.
                session.DeleteByWhere<Sp_itemList>("sysid=1 and onlinekey in(" + GetNewItemIds(itemIds) + ")", new object[1]);
            }
        }
        #endregion

        #region 修改宝贝集合
        /// <summary>
        /// 修改宝贝集合的状态
        /// </summary>
        /// <param name="state">状态</param>
        public void UpdateStateSpItemList(string itemIds, int state)
        {
            Session session = this.Session;
            if (!string.IsNullOrEmpty(itemIds))
            {
                // state is an int and goes in as a bare number; for example, state 2 and ids "x,y"
                // give update Sp_itemList set status=2 where sysid=1 and onlinekey in ('x','y').
                session.ExecuteNonQuery("update Sp_itemList set status=" + state + " where sysid=1 and onlinekey in (" + GetNewItemIds(itemIds) + ")");
            }
        }
        #endregion

        #region 修改宝贝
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

        /// <summary>
        /// 得到淘宝店铺保存实体
        /// </summary>
        /// <returns>淘宝店铺保存实体</returns>
        public Sp_downloadShop GetDownloadShop()
        {
            Session session = this.Session;
            // The 1=1 filter matches every row, so this returns the first downloaded-shop row and
            // treats the table as holding a single record.
            return session.GetFristEntityByWhere<Sp_downloadShop>("1=1");
        }

        /// <summary>
        /// 保存淘宝店铺实体
        /// </summary>
        /// <param name="downShop">淘宝店铺实体</param>
        public void SaveDownloadShop(Sp_downloadShop downShop)
        {
            Session session = this.Session;
            if (downShop != null)
            {
                session.InsertOrUpdateByKey(downShop);
            }
        }

        public void DeleteDownloadShop()
        {
            Session session = this.Session;
            // Deletes every row, which removes whatever SaveDownloadShop stored.
            session.DeleteByWhere<Sp_downloadShop>("1=1");
        }

        /// <summary>
        /// 清理数据
        /// </summary>
        public void ClearAll()
        {
            Session session = this.Session;
            try
            {
                // All the row deletes below share one transaction. Any failure rolls them all back
                // and rethrows, so the folder cleanup after the try never runs.
                session.BeginTransaction();
                // Only the logged-in user's rows are removed here; the user name fills the {0}
                // placeholder.
                string renrafenUserName = CurrentLoginUser.UserName;
                session.DeleteByWhere<Sp_item>("renrafenUserName={0}", renrafenUserName);

                // The transfer record must be read before it is deleted below, because its
                // Targetsysid decides whether Alibaba rows are cleaned.
                Sp_transferRecord model = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}", renrafenUserName);
                if (model!=null &&model.Targetsysid == 7)
                {
                    // Runs on this session inside the transaction, so it sees the deletes above
                    // and is rolled back with them.
                    session.DeleteByWhere<Sp_alibabaItem>("itemId not in (select id from sp_item)", null);
                }
                session.DeleteByWhere<Sp_transferRecord>("renrafenUserName={0}", renrafenUserName);
                session.DeleteByWhere<Sp_uploadTaskDetail>("renrafenUserName={0}", renrafenUserName);
                session.DeleteByWhere<Sp_waitDownloadItem>("renrafenUserName={0}", renrafenUserName);
                // Runs after the Sp_item deletes, so the user's child rows now fail the not in
                // (select id from sp_item) test and are removed.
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
            // Both temp folders are emptied and then recreated, so they exist and are empty
            // afterwards, even if they were missing before.
            this.ClearTempFolder(System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "MoblePic", "NOFLOWDELETE"));

            #region 删除保存图片文件夹 没有影像操作
            // Unlike the temp folders above, this folder is removed and not recreated.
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
                                // Each subfolder is deleted on its own, so one failure is logged
                                // and the remaining subfolders are still tried.
                                directoryInfoLst[i].Delete(true);
                            }
                            catch(Exception exc)
                            {
                                Log.WriteLog("删除图片文件夹" + directoryInfoLst[i].FullName + "出现异常",exc);
                            }
                        }
                    }
                    // Removes the folder itself along with any files left in it. If a subfolder
                    // could not be deleted this may throw, and the outer catch logs the error
                    // without rethrowing.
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
                // Runs on a new session outside any transaction, and any exception is swallowed,
                // so callers get no sign of failure.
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
                // Deletion and creation sit in separate try blocks, so a failed delete is logged
                // and creation is still attempted; if the folder survived, the Exists check skips
                // the create.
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
            // Each delete keeps only child rows whose itemId still matches an sp_item id. They run
            // on the caller's session, so inside ClearAll they share its transaction.
            session.DeleteByWhere<Sp_foodSecurity>("itemId not in (select id from sp_item)", null);
            // itemId!=2 protects the picture-space content that DeletePictureSpaceDao stores under
            // itemId=2.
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
            // Files are deleted and subfolders recursed into first, so each directory is empty
            // when the non-recursive Directory.Delete at the end runs.
            foreach (string d in System.IO.Directory.GetFileSystemEntries(directoryPath))
            {
                if (System.IO.File.Exists(d))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(d);
                    // Attributes.ToString gives text such as "ReadOnly, Archive". The read-only
                    // flag is cleared first because File.Delete refuses read-only files.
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
        /// Builds the quoted list for SQL in (...) clauses by splitting on commas, trimming spaces
        /// and then single quotes from each end, doubling any inner quote and wrapping each piece
        /// in quotes. Example: " a ,'b',c'd" becomes 'a','b','c''d', and an empty piece, as in
        /// "a,,b", becomes ''.
        /// </summary>
        private string GetNewItemIds(string itemIds)
        {
            string newItemIds = string.Empty;
            if (!string.IsNullOrEmpty(itemIds))
            {
                string[] arrItemIds = itemIds.Split(',');
                foreach (string itemId in arrItemIds)
                {
                    string id = itemId.Trim().Trim('\'');
                    newItemIds += "'" + id.Replace("'", "''") + "',";
                }
                newItemIds = newItemIds.TrimEnd(',');
            }
            return newItemIds;
        }
        #endregion

        #endregion
    }
}
