/*
 * Writes an Amazon upload file from a prepared list of AmazonItem rows and reports progress and
 * completion through events. StartExport raises the initialization event, then builds the whole
 * file in memory row by row, raising ProgressChanged per book. It writes the file once at the end
 * and records its name in the user config. The Get methods only forward to the injected DAO,
 * reading items and, per item id, their pictures, content, sorts and properties.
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
    /// 导出亚马逊图书上传文件：导出文件夹（用户设置 DownloadSet/filePath）下的
    /// 亚马逊上传文件yyyyMMddHHmm.txt，第一行为列名，每本图书一行，制表符分隔，UTF-8；文件名记在 DownloadSet/AmazonfileName
    /// </summary>
    public class ExportAmazonService : IExportAmazonService, IServiceBase
    {
        /// <summary>
        /// Header names in file order. The cells built for each row in StartExport must list the
        /// matching AmazonItem fields at the same positions, 26 in all.
        /// </summary>
        private static readonly string[] Columns =
        {
            "item_sku", "external_product_id", "external_product_id_type", "item_name", "brand_name", "manufacturer",
            "product_description", "part_number", "edition", "binding", "publication_date", "author", "update_delete",
            "standard_price", "currency", "quantity", "condition_type", "condition_note", "recommended_browse_nodes1",
            "recommended_browse_nodes2", "main_image_url", "other_image_url1", "other_image_url2", "other_image_url3",
            "other_image_url4", "country_of_origin"
        };

        private IExportAmazonDao _exportAmazonDao;

        public event ImportCompletedEventHandler IExportCompleted;

        public event ProgressChangedEventHandler ProgressChanged;

        public event ProgressChangedInitialization progressChangedInitialization;

        public ExportAmazonService(IExportAmazonDao exportAmazonDao)
        {
            _exportAmazonDao = exportAmazonDao;
        }

        public IList<Sp_item> GetitemList()
        {
            return _exportAmazonDao.GetitemList();
        }

        public IList<Sp_pictures> GetpicturesList(int itemid)
        {
            return _exportAmazonDao.GetpicturesList(itemid);
        }

        public IList<Sp_itemContent> GetitemContentList(int itemid)
        {
            return _exportAmazonDao.GetitemContentList(itemid);
        }

        public IList<Sp_sysSort> GetsysSortList(int itemid)
        {
            return _exportAmazonDao.GetsysSortList(itemid);
        }

        public IList<Sp_property> GetpropertyList(int itemid)
        {
            return _exportAmazonDao.GetpropertyList(itemid);
        }

        /// <summary>
        /// 导出（在调用的线程中进行），结束时触发 IExportCompleted
        /// </summary>
        public void StartExport(IList<AmazonItem> amazonItemList)
        {
            int successCount = 0;
            int failureCount = 0;
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            // A null list gives a maximum of 0, so the initialization event still fires before the
            // empty check.
            viewEntity.MaxValue = amazonItemList == null ? 0 : amazonItemList.Count;
            viewEntity.TaskInfo = "正在导出亚马逊上传文件";
            viewEntity.ProgressInfo = string.Empty;
            if (progressChangedInitialization != null)
            {
                progressChangedInitialization(viewEntity);
            }
            try
            {
                if (amazonItemList == null || amazonItemList.Count <= 0)
                {
                    // Returning inside the try still runs finally, so an empty or null list
                    // reports 0 successes and 0 failures.
                    return;
                }
                string exportPath = ToolServer.ConfigData.GetUserConfig("AppConfig", "DownloadSet", "filePath", "");
                if (string.IsNullOrEmpty(exportPath))
                {
                    // With no configured folder, the file goes to ExportPackage under the program
                    // directory; CreateDirectory does nothing if the folder already exists.
                    exportPath = Path.Combine(AppConfig.CurrentDomainDirectory, "ExportPackage");
                }
                Directory.CreateDirectory(exportPath);
                // The name has minute precision, so a second export in the same minute replaces
                // the first, because WriteAllText overwrites an existing file.
                string fileName = Path.Combine(exportPath, "亚马逊上传文件" + DateTime.Now.ToString("yyyyMMddHHmm") + ".txt");
                StringBuilder content = new StringBuilder();
                content.Append(string.Join("\t", Columns)).Append("\r\n");
                foreach (AmazonItem item in amazonItemList)
                {
                    // Dates are written as yyyy-MM-dd and prices with two decimals, so a price of
                    // 39.8 is written as 39.80.
                    string[] cells =
                    {
                        item.item_sku, item.external_product_id, item.external_product_id_type, item.item_name, item.brand_name,
                        item.manufacturer, item.product_description, item.part_number, item.edition, item.binding,
                        item.publication_date.ToString("yyyy-MM-dd"), item.author, item.update_delete, item.standard_price.ToString("0.00"),
                        item.currency, item.quantity.ToString(), item.condition_type, item.condition_note, item.recommended_browse_nodes1,
                        item.recommended_browse_nodes2, item.main_image_url, item.other_image_url1, item.other_image_url2,
                        item.other_image_url3, item.other_image_url4, item.country_of_origin
                    };
                    for (int i = 0; i < cells.Length; i++)
                    {
                        // Null cells become empty. Tabs become spaces and line breaks are removed,
                        // so each book stays on one line with exactly 26 fields.
                        cells[i] = (cells[i] ?? string.Empty).Replace("\t", " ").Replace("\r", string.Empty).Replace("\n", string.Empty);
                    }
                    content.Append(string.Join("\t", cells)).Append("\r\n");
                    // Progress counts rows built in memory; nothing reaches the disk until the
                    // loop ends.
                    successCount++;
                    viewEntity.CurValue = successCount;
                    viewEntity.ProgressInfo = "共" + viewEntity.MaxValue + "本图书，已导出" + successCount + "本";
                    if (ProgressChanged != null)
                    {
                        ProgressChanged(viewEntity);
                    }
                }
                // UTF8Encoding(true) writes a byte-order mark at the start of the file.
                File.WriteAllText(fileName, content.ToString(), new UTF8Encoding(true));
                // The config keeps only the latest file name, and it is set only after the write
                // succeeds.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "AmazonfileName", fileName);
            }
            catch (Exception ex)
            {
                Log.WriteLog("导出亚马逊上传文件出错", ex);
                // Any error counts every book as failed and none as succeeded, even rows already
                // built, since the file is written in one step.
                failureCount = viewEntity.MaxValue;
                successCount = 0;
            }
            finally
            {
                if (IExportCompleted != null)
                {
                    // The completion event always fires from finally with the final pair of
                    // counts.
                    IExportCompleted(successCount, failureCount);
                }
            }
        }
    }
}
