/*
 * Clears the stored history through an injected DAO, then deletes this tool's picture and
 * video-picture folders on disk; it can also delete goods by online-shop key. ClearAll picks its
 * path from InvokeLabel.InvokeRequired. When the call comes from a thread other than the label's
 * UI thread, it clears directly. Otherwise it runs the same work under a progress bar, passing the
 * flag boxed in an object array that ClearAllFactDeleget unpacks.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.IDao;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.Tool.SnatchPicture.Common;

namespace Renrafen.Tool.SnatchPicture.Service
{
    public class DataManagerService : IDataManagerService, IServiceBase
    {
        private IDataManagerDao _dataManagerDao;
        public DataManagerService(IDataManagerDao dataManagerDao)
        {
            _dataManagerDao = dataManagerDao;
        }
        /// <summary>
        /// 清空所有数据
        /// </summary>
        /// <param name="isClearSpWaitDownload">是否清空待下载项</param>
        public void ClearAll(bool isClearSpWaitDownload)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                this.ClearAllFact(isClearSpWaitDownload);
                return;
            }
            ExcuteUseProgessBar.Excute("清除历史记录", new ExcuteDelegate(this.ClearAllFactDeleget), new object[] { isClearSpWaitDownload });

        }
        private object ClearAllFactDeleget(params object[] parms)
        {
            bool isClearSpWaitDownload = false;
            // A null or empty parameter array leaves the flag false, so items waiting for download
            // are kept.
            if (parms != null && parms.Length > 0)
            {

                isClearSpWaitDownload = DataConvert.ToBoolean(parms[0]);
            }
            this.ClearAllFact(isClearSpWaitDownload);
            return null;
        }
        private void ClearAllFact(bool isClearSpWaitDownload)
        {

            // Any exception from the DAO or from deleting folders is logged and swallowed, so
            // callers get no failure signal; a DAO failure also skips deleting the folders.
            try
            {
                _dataManagerDao.ClearAll(isClearSpWaitDownload);
                string toolCode = CommonData.ToolCode;
                // Only the current tool's subfolder is removed, for example pic/<toolCode> under the
                // application directory.
                string picPath = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", toolCode);
                // The existence check stops a missing folder from throwing, and the recursive
                // delete also removes its files and subfolders.
                if (Directory.Exists(picPath))
                {
                    Directory.Delete(picPath, true);
                }

                string videoPicPath = Path.Combine(AppConfig.CurrentDomainDirectory, "videoPic", toolCode);
                if (Directory.Exists(videoPicPath))
                {
                    Directory.Delete(videoPicPath, true);
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 删除指定网店中的商品
        /// </summary>
        /// <param name="keys"></param>
        public void DeleteByOnlineKey(string keys)
        {
            // The keys string is passed on unchanged, so its format is up to the DAO.
            _dataManagerDao.DeleteByOnlineKey(keys);
        }

    }
}
