/*
 * Writes the current user's products to a Taobao Assistant 5 package file. ExportData reads the
 * product list from the dao, builds full details for each product through GetItemDetail,
 * optionally copies pictures into a folder, and asks IExportParseTaobao5Service for the header
 * lines and each row. The cells are joined with tabs after ToArray. Each product runs in its own
 * try block, so one bad item is logged and counted as a failure while the rest continue. Progress
 * is reported after every item, marshalled onto the UI thread when needed, and the completion
 * event fires only after the file has been closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.Tool.SupplyOfGoods.IDao;
using Renrafen.Tool.SupplyOfGoods.IService;
using Renrafen.Tool.SupplyOfGoods.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.Service
{
    /// <summary>
    /// 把当前用户采集到的商品导出为淘宝助理5数据包（制表符分隔的Unicode文本：版本行、英文列名、中文列名，
    /// 每个商品一行），图片放到与数据包同名的文件夹（.tbi）
    /// </summary>
    public class ExportPackageService : IExportPackageService, IServiceBase
    {
        /// <summary>
        /// Supplies the product list and, per product id, its pictures, category, properties, sell
        /// properties and food data.
        /// </summary>
        private IExportPackageDao _exportPackageDao;
        /// <summary>
        /// Supplies the English and Chinese header rows and converts each item into cells in the
        /// same column order.
        /// </summary>
        private IExportParseTaobao5Service _exportParseService;

        public ExportPackageService(IExportPackageDao exportPackageDao, IExportParseTaobao5Service exportParseService)
        {
            _exportPackageDao = exportPackageDao;
            _exportParseService = exportParseService;
        }

        public event ProgressChangedEventHandler ProgressChanged;

        public event ImportCompletedEventHandler IExportCompleted;

        /// <summary>
        /// Synchronous: it returns only after every product has been written and IExportCompleted
        /// has fired. Exceptions raised before the loop, such as a photo folder or file that cannot
        /// be created, propagate to the caller, and then no completion event is raised.
        /// </summary>
        public void ExportData(ExportFileInfo info)
        {
            int successCount = 0;
            int failureCount = 0;
            // The dao is called with 1 and the current login user's name. Count is read below, so
            // the returned list must not be null. An empty list still produces a file with the
            // three header lines.
            List<ProductItemExport> itemList = _exportPackageDao.GetProductList(1, CurrentLoginUser.UserName);
            // With no photo path, or one equal to the package file name, pictures go to a folder
            // beside the package named after it without its extension. For example,
            // D:\out\goods.csv gives D:\out\goods. Otherwise the given photo path is used as is.
            string photoFolder = string.IsNullOrEmpty(info.photoPath) || info.photoPath == info.fileName
                ? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(info.fileName)), Path.GetFileNameWithoutExtension(info.fileName))
                : info.photoPath;
            // Does nothing if the folder already exists. The folder is created even when
            // PicOpeType does not ask for pictures.
            Directory.CreateDirectory(photoFolder);

            // A single progress object is reused and updated for every item. MaxValue is the
            // product count, so CurValue reaches it whether items succeed or fail.
            ProgressBarViewEntity progress = new ProgressBarViewEntity();
            progress.TaskInfo = "导出数据";
            progress.MaxValue = itemList.Count;
            progress.CurValue = 0;

            // append is false, so an existing file is overwritten. Encoding.Unicode writes UTF-16
            // little-endian text with a byte order mark. The using block closes the file before
            // FireExportCompleted runs.
            using (StreamWriter writer = new StreamWriter(info.fileName, false, Encoding.Unicode))
            {
                // Line endings are fixed to CRLF instead of Environment.NewLine.
                writer.NewLine = "\r\n";
                writer.WriteLine("version 1.00");
                // Header cells are written without quoting; the field names and titles come from a
                // fixed table.
                writer.WriteLine(string.Join("\t", ToArray(_exportParseService.GetFieldNames(), false)));
                writer.WriteLine(string.Join("\t", ToArray(_exportParseService.GetTitleNames(), false)));
                // The try sits inside the loop, so a failure while loading details, copying
                // pictures or converting one product skips only that row.
                foreach (ProductItemExport product in itemList)
                {
                    try
                    {
                        ItemDetailTaobaoViewEntity item = GetItemDetail(product);
                        // Only PicOpeType 1 copies pictures and fills the new-picture column. Any
                        // other value leaves that column empty.
                        string pictures = info.PicOpeType == 1 ? CopyPictures(item.SpPicturesList, photoFolder) : string.Empty;
                        // quote is true here, so a description containing a tab or line break is
                        // wrapped in quotes and does not break the row into extra cells or lines.
                        writer.WriteLine(string.Join("\t", ToArray(_exportParseService.ConvertToRow(item, pictures), true)));
                        successCount++;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("导出商品" + product.Name + "出错", ex);
                        failureCount++;
                    }
                    // Updated after every item, success or failure. For example, with 10 products
                    // and the third failing, the third update shows CurValue 3, 2 exported and 1
                    // failed.
                    progress.CurValue = successCount + failureCount;
                    progress.ProgressInfo = string.Format("共{0}条商品，已导出{1}条，失败{2}条", progress.MaxValue, successCount, failureCount);
                    FireProgressChanged(progress);
                }
            }
            // Raised on the thread that called ExportData, without the InvokeLabel marshalling
            // used for progress.
            FireExportCompleted(successCount, failureCount);
        }

        /// <summary>
        /// 一个商品的全部信息
        /// </summary>
        private ItemDetailTaobaoViewEntity GetItemDetail(ProductItemExport product)
        {
            // Copies the product's columns into an Sp_item, the shape that ConvertToRow reads.
            // SubStock and ItemWeight are text here and are converted with DataConvert.
            Sp_item spItem = new Sp_item();
            spItem.Id = product.Id;
            spItem.Name = product.Name;
            spItem.Code = product.Code;
            spItem.Price = product.Price;
            spItem.Pricerise = product.PriceRise;
            spItem.Nums = product.Nums;
            spItem.Validdate = product.validDate;
            spItem.Selltype = product.SellType;
            spItem.Neworold = product.NewOrOld;
            spItem.Province = product.Province;
            spItem.City = product.City;
            spItem.Onsell = product.OnSell;
            spItem.Onselldate = product.OnSellDate;
            spItem.Onsellhour = product.OnSellHour;
            spItem.Onsellmin = product.OnSellMin;
            spItem.Isrmd = product.IsRmd;
            spItem.Discount = product.Discount;
            spItem.Isticket = product.IsTicket;
            spItem.Isrepair = product.IsRepair;
            spItem.Isautopub = product.IsAutoPub;
            spItem.Shipway = product.ShipWay;
            spItem.Shipslow = product.ShipSlow;
            spItem.Shipems = product.ShipEMS;
            spItem.Shipfast = product.ShipFast;
            spItem.Shiptplid = product.ShipTplId;
            spItem.Useshiptpl = product.UseShipTpl;
            spItem.Shopsortids = product.ShopSortIds;
            spItem.Operatetypes = product.OperateTypes;
            spItem.Substock = DataConvert.ToInt(product.SubStock);
            spItem.Size = product.ItemSize;
            spItem.Weight = DataConvert.ToDecimal(product.ItemWeight);
            spItem.Barcode = product.Barcode;
            spItem.SellPoint = product.SellPoint;

            // Each product costs five more dao lookups by its id. The sell property lookup also
            // passes 1, and the food lookup passes the id as a string.
            ItemDetailTaobaoViewEntity item = new ItemDetailTaobaoViewEntity();
            item.SpItem = spItem;
            item.SpItemContent = new Sp_itemContent();
            item.SpItemContent.Content = product.Content;
            item.SpItemContent.Wirelessdesc = product.Wirelessdesc;
            item.SpPicturesList = _exportPackageDao.GetPhotos(product.Id);
            item.SpSysSort = _exportPackageDao.GetSpSysSort(product.Id);
            item.SpPropertyList = _exportPackageDao.GetPropertyListByItemId(product.Id);
            item.SpSellPropertyList = _exportPackageDao.GetSellProperty(product.Id, 1);
            item.SpFodSecurity = _exportPackageDao.GetFoodSecurityByItemId(DataConvert.ToString(product.Id));
            return item;
        }

        /// <summary>
        /// 把商品图片（本地文件或网址）复制到图片文件夹，返回“新图片”列：图片名:1:位置:|;
        /// </summary>
        private static string CopyPictures(IList<Sp_pictures> pictureList, string photoFolder)
        {
            // Returns the value for the new-picture column. A null list gives an empty string.
            StringBuilder pictures = new StringBuilder();
            if (pictureList == null)
            {
                return string.Empty;
            }
            int position = 0;
            foreach (Sp_pictures picture in pictureList)
            {
                // Each copied picture gets a fresh GUID name in "N" form (32 hex digits) with a
                // .tbi extension, so repeated exports into the same folder never overwrite earlier
                // files.
                string pictureName = Guid.NewGuid().ToString("N");
                string target = Path.Combine(photoFolder, pictureName + ".tbi");
                try
                {
                    // Backslashes are turned into the platform separator. A relative path is then
                    // resolved against AppConfig.CurrentDomainDirectory.
                    string localPath = string.IsNullOrEmpty(picture.Localpath) ? null : picture.Localpath.Replace('\\', Path.DirectorySeparatorChar);
                    if (localPath != null && !Path.IsPathRooted(localPath))
                    {
                        localPath = Path.Combine(AppConfig.CurrentDomainDirectory, localPath);
                    }
                    // A local file that exists wins. Otherwise the picture URL is downloaded. A
                    // picture with neither is skipped without a column entry.
                    if (localPath != null && File.Exists(localPath))
                    {
                        File.Copy(localPath, target, true);
                    }
                    else if (!string.IsNullOrEmpty(picture.Url))
                    {
                        // A new WebClient is used for each picture and disposed after its single
                        // download.
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFile(picture.Url, target);
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    // A failed copy or download is logged and the picture is left out. The product
                    // itself still counts as exported.
                    Log.WriteLog("复制图片出错", ex);
                    continue;
                }
                // position counts only the pictures that were written, so entries stay numbered 0,
                // 1, 2 with no gaps. For example, with three pictures where the second has neither
                // a path nor a URL, the result is "a:1:0:|;c:1:1:|;" for names a and c.
                pictures.Append(pictureName).Append(":1:").Append(position).Append(":|;");
                position++;
            }
            return pictures.ToString();
        }

        /// <summary>
        /// 单元格：含制表符、引号或换行的加引号（引号写两次）
        /// </summary>
        private static string[] ToArray(IList<string> values, bool quote)
        {
            // Always returns one cell per value, with null values written as empty strings.
            string[] cells = new string[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                string value = values[i] ?? string.Empty;
                // Only when quote is set, a cell containing a tab, a double quote, CR or LF is
                // wrapped in quotes and its inner quotes are doubled. For example, say "hi"
                // becomes "say ""hi""" with surrounding quotes.
                if (quote && value.IndexOfAny(new char[] { '\t', '"', '\r', '\n' }) >= 0)
                {
                    value = "\"" + value.Replace("\"", "\"\"") + "\"";
                }
                cells[i] = value;
            }
            return cells;
        }

        /// <summary>
        /// When ToolServer.InvokeLabel exists and the caller is not on its thread, the method
        /// re-invokes itself on that thread and returns. The second call finds InvokeRequired false
        /// and raises the event. Invoke waits for the handler to finish, which matters because the
        /// same progress object is changed again for the next item. Without a label, the event is
        /// raised on the current thread.
        /// </summary>
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new ProgressChangedEventHandler(FireProgressChanged), viewEntity);
                return;
            }
            if (ProgressChanged != null)
            {
                ProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// Subscribers are checked for null, so exporting with no completion listener is allowed.
        /// </summary>
        private void FireExportCompleted(int successCount, int failureCount)
        {
            if (IExportCompleted != null)
            {
                IExportCompleted(successCount, failureCount);
            }
        }
    }
}
