/*
 * Builds a tab-separated product package in one pass on the calling thread. The package holds a
 * version line, the English and then the Chinese header rows from Columns, and one row per product
 * loaded through the DAO; it is written with Encoding.Unicode. For each product, GetCells copies
 * its local pictures into the photo folder under fresh GUID names and builds the picture and
 * property cells, while Text normalises each free-text cell. Progress is reported after every
 * product. IExportCompleted fires exactly once, from the finally block, even when the list is
 * empty or the whole export fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 导出淘宝助理数据包：第一行 version 1.00，第二、三行为英文和中文列名，每个商品一行，
    /// 制表符分隔，Unicode编码；商品的图片复制到图片文件夹（*.tbi），在“新图片”列中写作 名称:1:序号:|;
    /// </summary>
    public class ExportTaobaoService : IExportTaobaoService, IServiceBase
    {
        /// <summary>
        /// 英文列名和中文列名
        /// </summary>
        private static readonly string[][] Columns =
        {
            new[] { "title", "宝贝名称" }, new[] { "cid", "宝贝类目" }, new[] { "seller_cids", "店铺类目" },
            new[] { "stuff_status", "新旧程度" }, new[] { "location_state", "省" }, new[] { "location_city", "城市" },
            new[] { "item_type", "出售方式" }, new[] { "price", "宝贝价格" }, new[] { "auction_increment", "加价幅度" },
            new[] { "num", "宝贝数量" }, new[] { "valid_thru", "有效期" }, new[] { "freight_payer", "运费承担" },
            new[] { "post_fee", "平邮" }, new[] { "ems_fee", "EMS" }, new[] { "express_fee", "快递" },
            new[] { "has_invoice", "发票" }, new[] { "has_warranty", "保修" }, new[] { "approve_status", "放入仓库" },
            new[] { "has_showcase", "橱窗推荐" }, new[] { "list_time", "开始时间" }, new[] { "description", "宝贝描述" },
            new[] { "cateProps", "宝贝属性" }, new[] { "postage_id", "邮费模版ID" }, new[] { "has_discount", "会员打折" },
            new[] { "modified", "修改时间" }, new[] { "picture", "新图片" }, new[] { "outer_id", "商家编码" },
            new[] { "wireless_desc", "无线详情" }, new[] { "barcode", "条形码" }
        };

        private IExportTaobaoDao _exportTaobaoDao;

        public event ImportCompletedEventHandler IExportCompleted;

        public event ProgressChangedEventHandler ProgressChanged;

        public event ProgressChangedInitialization progressChangedInitialization;

        public ExportTaobaoService(IExportTaobaoDao exportTaobaoDao)
        {
            _exportTaobaoDao = exportTaobaoDao;
            _exportTaobaoDao.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 转换好的淘宝商品
        /// </summary>
        public IList<Sp_item> GetList()
        {
            return _exportTaobaoDao.GetList();
        }

        /// <summary>
        /// 导出商品（在调用的线程中进行），结束时触发 IExportCompleted
        /// </summary>
        public void StartExport(SysEnum sysType, IList<Sp_item> itemList, string fileName, string photoPath, int photoIndexStart)
        {
            int successCount = 0;
            int failureCount = 0;
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            // A null list gives MaxValue 0 instead of throwing, so the initialization event still
            // fires before the early return below.
            viewEntity.MaxValue = itemList == null ? 0 : itemList.Count;
            viewEntity.TaskInfo = "正在导出淘宝助理数据包";
            viewEntity.ProgressInfo = string.Empty;
            if (progressChangedInitialization != null)
            {
                progressChangedInitialization(viewEntity);
            }
            try
            {
                if (itemList == null || itemList.Count <= 0)
                {
                    // Returning inside the try still runs the finally block, so an empty export
                    // reports IExportCompleted(0, 0).
                    return;
                }
                // The photo folder must exist before GetCells copies pictures into it.
                // CreateDirectory does nothing when the folder is already there.
                Directory.CreateDirectory(photoPath);
                StringBuilder package = new StringBuilder();
                package.Append("version 1.00\r\n");
                // Index 0 writes the English names and index 1 the Chinese ones. Every data row
                // must follow the same column order as Columns.
                AppendRow(package, 0);
                AppendRow(package, 1);
                // Items for which the DAO returns no product are counted as failures up front. For
                // example, 10 items that yield 8 products start with failureCount 2.
                List<ProductItem> productList = _exportTaobaoDao.GetProductList(1, CurrentLoginUser.UserName, itemList);
                failureCount = itemList.Count - productList.Count;
                foreach (ProductItem product in productList)
                {
                    // A failure in one product, such as a picture copy, is logged and counted
                    // without stopping the rest. Because GetCells throws before Append, no partial
                    // row is added.
                    try
                    {
                        package.Append(string.Join("\t", GetCells(product, photoPath, photoIndexStart))).Append("\r\n");
                        successCount++;
                    }
                    catch (Exception ex)
                    {
                        failureCount++;
                        Log.WriteLog("导出淘宝商品" + product.Id + "出错", ex);
                    }
                    // failureCount already holds the items with no product, so CurValue starts
                    // ahead and reaches MaxValue at the last product. For 10 items and 8 products
                    // it goes 3, 4, … 10.
                    viewEntity.CurValue = successCount + failureCount;
                    viewEntity.ProgressInfo = "共" + viewEntity.MaxValue + "个商品，已导出" + successCount + "个";
                    if (ProgressChanged != null)
                    {
                        ProgressChanged(viewEntity);
                    }
                }
                // The file is written only after every row is built. Encoding.Unicode produces
                // UTF-16 little-endian with a byte-order mark.
                File.WriteAllText(fileName, package.ToString(), Encoding.Unicode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("导出淘宝助理数据包出错", ex);
                // When the whole export fails, rows already built are also reported as failures,
                // because no file holds them.
                failureCount += successCount;
                successCount = 0;
            }
            finally
            {
                if (IExportCompleted != null)
                {
                    IExportCompleted(successCount, failureCount);
                }
            }
        }

        private static void AppendRow(StringBuilder package, int index)
        {
            // Writes one header row: the chosen name of each column joined by tabs, ending with
            // CRLF.
            for (int i = 0; i < Columns.Length; i++)
            {
                package.Append(i > 0 ? "\t" : string.Empty).Append(Columns[i][index]);
            }
            package.Append("\r\n");
        }

        /// <summary>
        /// 一个商品的各列；图片复制到 photoPath
        /// </summary>
        private string[] GetCells(ProductItem product, string photoPath, int photoIndexStart)
        {
            StringBuilder pictures = new StringBuilder();
            // Picture numbering starts at photoIndexStart minus one, or at 0 when photoIndexStart
            // is not positive. For example, a start of 3 numbers three pictures 2, 3, 4.
            int picIndex = photoIndexStart > 0 ? photoIndexStart - 1 : 0;
            foreach (Sp_pictures picture in _exportTaobaoDao.GetPhotos(product.Id))
            {
                string source = string.IsNullOrEmpty(picture.Localpath) ? string.Empty : Path.Combine(AppConfig.CurrentDomainDirectory, picture.Localpath);
                // Pictures with no local path or a missing file are skipped and take no number, so
                // the numbers of copied pictures stay consecutive.
                if (!File.Exists(source))
                {
                    continue;
                }
                string name = Guid.NewGuid().ToString("N");
                // Each copy gets a fresh GUID name, so pictures from different products cannot
                // collide in the shared folder.
                File.Copy(source, Path.Combine(photoPath, name + ".tbi"), true);
                // Each entry ends with its own "|;" and entries are concatenated directly, e.g.
                // name:1:2:|;name:1:3:|; for two pictures.
                pictures.Append(name).Append(":1:").Append(picIndex++).Append(":|;");
            }
            StringBuilder cateProps = new StringBuilder();
            foreach (Sp_property property in _exportTaobaoDao.GetPropertyListByItemId(product.Id))
            {
                // Properties without a mapped key are left out. Each kept property is written as
                // key:value; in the order the DAO returns them.
                if (property.SysProperty != null && !string.IsNullOrEmpty(property.SysProperty.Keys))
                {
                    cateProps.Append(property.SysProperty.Keys).Append(':').Append(property.Value).Append(';');
                }
            }
            // The cell order here must match Columns exactly. The modified column is stamped with
            // the export time in yyyy-MM-dd HH:mm:ss.
            return new[]
            {
                Text(product.Name), product.SortKey, Text(product.ShopSortIds), "1", Text(product.ProvinceName), Text(product.CityName),
                "1", product.Price.ToString("0.00"), string.Empty, product.Nums.ToString(), "7", Text(product.ShipWay),
                product.ShipSlow.ToString("0.00"), product.ShipEMS.ToString("0.00"), product.ShipFast.ToString("0.00"),
                "0", "0", "1", "0", string.Empty, Text(product.Content), cateProps.ToString(), product.ShipTplId.ToString(), "0",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pictures.ToString(), Text(product.Code), Text(product.Wirelessdesc), Text(product.Barcode)
            };
        }

        /// <summary>
        /// 一格文字：去掉换行和制表符，有引号或分隔符时加引号
        /// </summary>
        private static string Text(string value)
        {
            // CR and LF are dropped and tabs become spaces, so a cell cannot break the row or the
            // column layout.
            string text = (value ?? string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", " ");
            // A cell containing a quote or a comma is wrapped in quotes with inner quotes doubled.
            // For example, a"b becomes "a""b".
            if (text.Contains("\"") || text.Contains(","))
            {
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            }
            return text;
        }
    }
}
