/*
 * Finishes an export run. It can clear the queue of books to gather, list the current items, and
 * write the records that failed to download into a tab-separated UTF-8 file. FailExcel reads
 * failed records through the detail DAO and takes the folder from user config, falling back to
 * ExportPackage under the application directory. It stores the written file's full path in
 * DownloadSet/FailFileName and blanks that setting when nothing failed. The default-value DAO is
 * given the tool code in the constructor, so every later ClearList and SpitemList call reaches a
 * DAO that already carries it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 导出完成：清空要采集的图书，把没有下载成功的图书写到导出文件夹的一个文件中
    /// </summary>
    public class ExportFinishService : IExportFinishService, IServiceBase
    {
        private IExportDefaultValueDao _exportDefaultValueDao;

        private IExportDetailDao _exportDetailDao;

        public ExportFinishService(IExportDefaultValueDao exportDefaultValueDao, IExportDetailDao exportDetailDao)
        {
            _exportDefaultValueDao = exportDefaultValueDao;
            _exportDefaultValueDao.ToolCode = Renrafen.Tool.BookGather.Common.CommonData.ToolCode;
            _exportDetailDao = exportDetailDao;
        }

        /// <summary>
        /// 清空要采集的图书
        /// </summary>
        public void ClearList()
        {
            _exportDefaultValueDao.ClearList();
        }

        /// <summary>
        /// 没有下载成功（state=0）的图书写到导出文件夹（用户设置 DownloadSet/filePath）下的
        /// 失败记录yyyyMMddHHmm.csv：ISBN、书名、原因，制表符分隔；文件名记在 DownloadSet/FailFileName。没有失败的图书时不写。
        /// </summary>
        public void FailExcel()
        {
            IList<Sp_DownloadRecord> failList = _exportDetailDao.getList(0);
            if (failList == null || failList.Count <= 0)
            {
                // Blanking the setting means a later reader never sees the file name from an
                // earlier run when this run had no failures.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "FailFileName", string.Empty);
                return;
            }
            string exportPath = ToolServer.ConfigData.GetUserConfig("AppConfig", "DownloadSet", "filePath", "");
            if (string.IsNullOrEmpty(exportPath))
            {
                exportPath = Path.Combine(AppConfig.CurrentDomainDirectory, "ExportPackage");
            }
            try
            {
                Directory.CreateDirectory(exportPath);
                // The yyyyMMddHHmm stamp has minute precision, so two runs in the same minute
                // build the same path. WriteAllText then replaces the earlier file.
                string fileName = Path.Combine(exportPath, "失败记录" + DateTime.Now.ToString("yyyyMMddHHmm") + ".csv");
                StringBuilder content = new StringBuilder();
                content.Append("ISBN\t书名\t原因\r\n");
                foreach (Sp_DownloadRecord record in failList)
                {
                    // Isbn is written as is. Only the name and the reason pass through Clean, so a
                    // tab or line break in them cannot split a row or shift a column.
                    content.Append(record.Isbn).Append('\t').Append(Clean(record.Bookname)).Append('\t').Append(Clean(record.Tdescribe)).Append("\r\n");
                }
                File.WriteAllText(fileName, content.ToString(), Encoding.UTF8);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "FailFileName", fileName);
            }
            catch (Exception ex)
            {
                // An IO failure is only logged. The FailFileName setting is not updated and keeps
                // whatever value it had before this call.
                Log.WriteLog("写失败记录出错", ex);
            }
        }

        /// <summary>
        /// 当前的商品
        /// </summary>
        public IList<Sp_item> SpitemList()
        {
            return _exportDefaultValueDao.SpitemList();
        }

        private static string Clean(string value)
        {
            // Null becomes empty, and each tab, CR or LF is replaced by one space, so the text
            // keeps its length and stays on one line.
            return (value ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
