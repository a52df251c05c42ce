/*
 * Manages the gather sources: the books to collect, whether entered by ISBN or imported from
 * Excel, and the default values imported with them. Almost every method forwards straight to the
 * injected source DAO. The service itself adds only two things: modify-time stamps and empty book
 * names on saves, and removal of a tool's picture folder from disk. Clearing stored rows and
 * deleting picture files are separate calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 资料来源：要采集的图书（按ISBN、Excel导入）和Excel导入的默认值
    /// </summary>
    public class ChooseSourcesShopService : IChooseSourcesShopService, IServiceBase
    {
        private IChooseSourcesShopDao _chooseSourcesShopDao;

        public ChooseSourcesShopService(IChooseSourcesShopDao chooseSourcesShopDao)
        {
            _chooseSourcesShopDao = chooseSourcesShopDao;
        }

        /// <summary>
        /// 清空下载、转换的数据；isNotAllDate 为 true 时也清空要采集的图书和导入的默认值
        /// </summary>
        public void ClearAllData(bool isNotAllDate)
        {
            _chooseSourcesShopDao.ClearAllData(isNotAllDate);
        }

        public void ClearGatheMessage()
        {
            _chooseSourcesShopDao.ClearGatheMessage();
        }

        public void ClearImDeSaveItem()
        {
            _chooseSourcesShopDao.ClearSpImpDeValueItem();
        }

        /// <summary>
        /// 删除工具的图片文件夹（程序目录下的 pic\工具编码）
        /// </summary>
        public void ClearPhotoFolder(string toolCode)
        {
            // An empty or null code returns early. Path.Combine skips an empty segment, so the
            // target would become the whole pic folder, and a null segment would throw.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            string picPath = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", toolCode);
            try
            {
                if (Directory.Exists(picPath))
                {
                    // The delete is recursive, so every file and subfolder under this tool's
                    // folder goes with it.
                    Directory.Delete(picPath, true);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers never get an exception from this
                // method.
                Log.WriteLog("删除图片文件夹" + picPath + "出错", ex);
            }
        }

        public void DeleteGatherMessage(string isbn)
        {
            _chooseSourcesShopDao.DeleteGatherMessage(isbn);
        }

        public IList<Sp_importDefaultValueItem> GetAllImDeValueItem()
        {
            return _chooseSourcesShopDao.GetAllSpImDeValueItem();
        }

        public int GetGatherMessageCount()
        {
            return _chooseSourcesShopDao.GetGatherMessageCount();
        }

        public IList<Sp_gatherMessage> GetSpGatherMessage()
        {
            return _chooseSourcesShopDao.GetSpGatherMessage();
        }

        public void InsertDeImportData(IList<Sp_importDefaultValueItem> listImpDefValueItem)
        {
            _chooseSourcesShopDao.InsertSpImpDefaultValueItem(listImpDefValueItem);
        }

        /// <summary>
        /// 保存Excel导入（或地址采集）的要采集的图书
        /// </summary>
        public void SavaExcelImGatherData(IList<Sp_gatherMessage> listSpGatherMessage)
        {
            // Before the batch insert, each row gets an empty string in place of a null book name
            // and the current time as its modify time.
            foreach (Sp_gatherMessage item in listSpGatherMessage)
            {
                if (item.Bookname == null)
                {
                    item.Bookname = string.Empty;
                }
                item.Modifytime = DateTime.Now;
            }
            _chooseSourcesShopDao.BatchInsertGatherMessage(listSpGatherMessage);
        }

        public void SaveGatheMessage(Sp_gatherMessage spGatherMessage)
        {
            // A single saved row is stamped with the current time, the same way as the batch path.
            spGatherMessage.Modifytime = DateTime.Now;
            _chooseSourcesShopDao.SaveGatheMessage(spGatherMessage);
        }
    }
}
