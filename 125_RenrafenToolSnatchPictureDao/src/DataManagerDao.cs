/*
 * Wipes the current login user's scraped item data and resets this tool's picture folders on disk.
 * ClearAll deletes the user's rows in one transaction on a single Session, sweeps orphaned child
 * rows, commits, and only then clears folders. DeleteSpAlibabaItem and DeleteByOnlineKey each run
 * one delete on a fresh Session, outside any transaction.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    public class DataManagerDao:BaseDao,IDataManagerDao,IDaoBase
    {
       

        /// <summary>
        /// There is one folder per tool code under the app directory; ClearAll empties and
        /// recreates it.
        /// </summary>
        public string WaterPicPath
        {
            get { return Path.Combine(AppConfig.CurrentDomainDirectory, "WaterPic", CommonData.ToolCode); }
        }
        /// <summary>
        /// isClearSpWaitDownload decides whether the user's wait-download rows survive; the user's
        /// other rows are deleted either way.
        /// </summary>
        public void ClearAll(bool isClearSpWaitDownload)
        {
            // Every delete below must share this instance, so that Commit or Rollback covers all
            // of them.
            Session _session = this.Session;

            try
            {
                _session.BeginTransaction();
                string _renrafenUserName = CurrentLoginUser.UserName;
                _session.DeleteByWhere<Sp_item>("renrafenUserName={0}", _renrafenUserName);
                // Only the first transfer record is checked. It has to be read before the transfer
                // records are deleted a few steps later.
                Sp_transferRecord transferRecord = _session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}", _renrafenUserName);
                if (transferRecord != null&&transferRecord.Targetsysid==7)//淘宝数据中有所属供应商的概念，需要删除无用的
                {
                    // This runs on the same session inside the open transaction, so it sees the
                    // uncommitted item deletes and is rolled back with them.
                    _session.DeleteByWhere<Sp_alibabaItem>("itemId not in (select id from sp_item)", null);
                }
                _session.DeleteByWhere<Sp_transferRecord>("renrafenUserName={0}", _renrafenUserName);
                _session.DeleteByWhere<Sp_uploadTaskDetail>("renrafenUserName={0}", _renrafenUserName);
                if (isClearSpWaitDownload)
                {
                    _session.DeleteByWhere<Sp_waitDownloadItem>("renrafenUserName={0}", _renrafenUserName);
                }
                // This runs after the user's sp_item rows are gone, so children of those items are
                // now orphans and go too.
                ClearAllChildNoUse(_session);
                _session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // Nothing is committed and the exception propagates, so the folder cleanup below
                // is skipped.
                _session.Rollback();
                throw ex;
            }
            // Disk cleanup errors are logged rather than thrown, so they don't undo the committed
            // wipe.
            ClearTempFolder(WaterPicPath);
            ClearTempFolder(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "MoblePic", CommonData.ToolCode));
            string _picBasePath = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", CommonData.ToolCode);
            try
            {
                if (Directory.Exists(_picBasePath))
                {
                    DirectoryInfo _directory = new DirectoryInfo(_picBasePath);
                    // Deleting subfolders one at a time means a failure on one is logged and the
                    // rest still go. The failed folder then makes the final Delete throw, which
                    // the outer handler logs.
                    DirectoryInfo[] _driArray = _directory.GetDirectories();
                    if (_driArray != null && _driArray.Length > 0)
                    {
                        for (int i = 0; i < _driArray.Length; i++)
                        {
                            try
                            {
                                _driArray[i].Delete(true);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("删除图片文件夹" + _driArray[i].FullName + "出现异常", ex);
                            }
                        }
                    }
                    _directory.Delete(true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除图片文件夹" + _picBasePath + "出现异常", ex);
            }
  
        }
        /// <summary>
        /// 删除淘宝项目中无用的sp_alibabaitem
        /// </summary>
        public void DeleteSpAlibabaItem()
        {
            // With no transaction, the delete stands alone; errors are logged and rethrown.
            try
            {
                string _sql_sp_item = "select id from sp_item";
                this.Session.DeleteByWhere<Sp_alibabaItem>("itemId not in (" + _sql_sp_item + ")", null);
              
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw;
            }
        }
        //严格的来说ClearAllChildNoUse删除与Sp_item相关的非Sp_item表的记录
        //为了便于操作也就将这些表的无用数据也一同删除
        private void ClearAllChildNoUse(Renrafen.DataUtil.Session session)
        {
            // A null session is a silent no-op.
            if (session == null)
            {
                return;
            }
            //查询在sp_item中的id
            string _sql_sp_item = "select id from sp_item";

            session.DeleteByWhere<Sp_newpictures>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_foodSecurity>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_itemContent>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_property>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_sellProperty>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_shopSort>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_sysSort>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_pictures>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_customProperty>("itemId not in (" + _sql_sp_item + ")", null);
            session.DeleteByWhere<Sp_customPropertyValue>("itemId not in (" + _sql_sp_item + ")", null);
        }

        /// <summary>
        /// When a delete fails, it is logged and creation is still attempted, so the folder can
        /// remain partly filled.
        /// </summary>
        private void ClearTempFolder(string tempFolder)
        {
            #region MyRegion
            try
            {
                if (System.IO.Directory.Exists(tempFolder))
                {
                    DeleteFolder(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            try
            {
                if (!System.IO.Directory.Exists(tempFolder))
                {
                    System.IO.Directory.CreateDirectory(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            #endregion
        }
        /// <summary>
        /// Files and subfolders are removed depth-first because the final Directory.Delete is
        /// non-recursive and needs the folder empty.
        /// </summary>
        private void DeleteFolder(string directoryPath)
        {

            foreach (string filePath in Directory.GetFileSystemEntries(directoryPath))
            {
                if (File.Exists(filePath))
                {
                    FileInfo fi = new FileInfo(filePath);
                    // This matches any flag set containing ReadOnly, e.g. "ReadOnly, Archive"; all
                    // flags are then replaced with Normal.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fi.Attributes = FileAttributes.Normal;
                    File.Delete(filePath);
                    //filePath为要删除的文件路径
                }
                else
                {
                    // Any entry that is not a file is treated as a folder and recursed into.
                    DeleteFolder(filePath);
                }
            }
            Directory.Delete(directoryPath);
            //directoryPath为文件夹路径，这时文件夹里的文件已经删除完毕，可直接删除文件夹
        }

        /// <summary>
        /// keys is matched as one onlinekey value. Child rows of the deleted items stay until
        /// ClearAllChildNoUse runs.
        /// </summary>
        public void DeleteByOnlineKey(string keys)
        {
            Renrafen.DataUtil.Session session = this.Session;
            session.DeleteByWhere<Sp_item>("onlinekey={0}", keys);
        }
      
    }
}
