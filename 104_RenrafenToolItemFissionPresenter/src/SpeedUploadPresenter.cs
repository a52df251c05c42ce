/*
 * Drives the speed-upload page: it loads a product from a URL or from a tab-separated data
 * package, stores the brand list, and starts an export through IExportPackageService. Loading and
 * saving go through ISpeedUploadService, and each successful load calls Start to redraw the view
 * with the current product, its system category name and the brands. Export progress and
 * completion come in as events subscribed in the constructor and are passed on to the view.
 * _exportFileName carries the file name from StartExport to the completion handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.IPresenter;
using Renrafen.Tool.ItemFission.IService;
using Renrafen.Tool.ItemFission.IView;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.Presenter
{
    /// <summary>
    /// 极速上传（宝贝裂变）：取得宝贝（宝贝地址或淘宝助理5数据包），填写品牌，
    /// 每个宝贝按每个品牌裂变为一个新宝贝，导出为淘宝助理5数据包
    /// </summary>
    public class SpeedUploadPresenter : ISpeedUploadPresenter, IPresenterBase
    {
        private ISpeedUploadService _speedUploadService;
        private IExportPackageService _exportPackageService;
        private ISpeedUploadView _speedUploadView;
        private string _exportFileName;

        public SpeedUploadPresenter(ISpeedUploadService speedUploadService, IExportPackageService exportPackageService, ISpeedUploadView speedUploadView)
        {
            _speedUploadService = speedUploadService;
            _exportPackageService = exportPackageService;
            // Both handlers are subscribed once per presenter, and each one only forwards its
            // event to the view.
            _exportPackageService.ProgressChanged += _exportPackageService_ProgressChanged;
            _exportPackageService.ExportCompleted += _exportPackageService_ExportCompleted;
            _speedUploadView = speedUploadView;
            _speedUploadView.Presenter = this;
        }

        /// <summary>
        /// 显示页面（当前的宝贝和品牌）
        /// </summary>
        public void Start()
        {
            // item is null before anything is loaded; the view then gets null and an empty
            // category name.
            Sp_item item = _speedUploadService.GetSpItem();
            string sysSortName = string.Empty;
            if (item != null)
            {
                Sp_sysSort sysSort = _speedUploadService.GetSysSortByItemId(item.Id);
                sysSortName = sysSort != null ? sysSort.Syssortname : string.Empty;
            }
            List<string> brands = new List<string>();
            foreach (Sp_shopSort brand in _speedUploadService.GetShopSortList())
            {
                brands.Add(brand.Shopsort);
            }
            _speedUploadView.ShowView(item, sysSortName, brands);
        }

        /// <summary>
        /// 根据宝贝地址下载宝贝
        /// </summary>
        public bool DownloadItem(string url, out string errorInfo)
        {
            errorInfo = string.Empty;
            // The URL must be non-empty and recognised by CommonService.GetPrdInfo before any
            // download is tried; the trimmed URL is used for both calls.
            if (string.IsNullOrEmpty(url) || CommonService.GetPrdInfo(url.Trim()) == null)
            {
                errorInfo = "请输入正确的淘宝宝贝地址";
                return false;
            }
            // A result of zero or less counts as failure, and the view isn't redrawn.
            if (_speedUploadService.DownloadItem(url.Trim()) <= 0)
            {
                errorInfo = "没有获取到宝贝，请检查宝贝地址";
                return false;
            }
            Start();
            return true;
        }

        /// <summary>
        /// 导入淘宝助理5数据包的宝贝（图片在数据包同名的文件夹中）
        /// </summary>
        public bool ImportPackage(string fileName, out string errorInfo)
        {
            errorInfo = string.Empty;
            List<Dictionary<string, string>> rows;
            try
            {
                // Any read or parse exception is logged and returned through errorInfo instead of
                // being thrown.
                rows = ReadPackage(fileName);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                errorInfo = "读取数据包出错：" + ex.Message;
                return false;
            }
            // The first row must have a 宝贝名称 column, which rejects files whose header row isn't a
            // package header.
            if (rows.Count == 0 || !rows[0].ContainsKey("宝贝名称"))
            {
                errorInfo = "不是淘宝助理数据包，或数据包中没有宝贝";
                return false;
            }

            // Example: for pkg\shop.csv, images are looked for in the folder pkg\shop next to it.
            string sourcePhotoFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName));
            // Converted images go under pic\ plus the upper-cased ToolCode, inside the application
            // directory.
            string tempPhotoFolder = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", CommonData.ToolCode.ToUpper());
            // One map is passed to every ConvertAndSavePhoto call, so its entries build up across
            // all rows of the package.
            Dictionary<string, string> dicSourceAndNewPic = new Dictionary<string, string>();
            // Existing data is cleared before any row is imported, even if every row then fails.
            _speedUploadService.ClearAll();
            int importCount = 0;
            foreach (Dictionary<string, string> row in rows)
            {
                ProductItemImport product = _speedUploadService.ConvertDicToProduct(row, sourcePhotoFolder);
                int productId;
                // A row that can't be added is skipped, and its categories, images and properties
                // aren't saved.
                if (!_speedUploadService.AddProductAndDesc(product, out productId))
                {
                    continue;
                }
                _speedUploadService.ConvertAndSaveSort(productId, row);
                _speedUploadService.ConvertAndSavePhoto(row, productId, sourcePhotoFolder, tempPhotoFolder, dicSourceAndNewPic);
                _speedUploadService.ConvertAndSaveProperty(row, productId, sourcePhotoFolder);
                importCount++;
            }
            // The import fails if every row was skipped, even though the clear has already run.
            if (importCount == 0)
            {
                errorInfo = "没有导入宝贝";
                return false;
            }
            Start();
            return true;
        }

        /// <summary>
        /// 读出数据包的宝贝行（列名-值）：第一行为“version …”时，第二行为英文列名，第三行为中文列名
        /// </summary>
        private static List<Dictionary<string, string>> ReadPackage(string fileName)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            // The detected encoding is reused when the reader is reopened, so both reads decode
            // the file the same way.
            Encoding encoding = new TxtFileEncoding().GetEncoding(fileName);
            StreamReader reader = new StreamReader(fileName, encoding);
            string firstLine = reader.ReadLine();
            if (firstLine == null)
            {
                reader.Dispose();
                return rows;
            }
            // With a version line, one more line (the English column names) is skipped, so
            // CsvReader takes the following line (the Chinese names) as its header.
            if (firstLine.StartsWith("version", StringComparison.OrdinalIgnoreCase))
            {
                reader.ReadLine();
            }
            else
            {
                // Without a version line, the first line has already been read, so the file is
                // reopened to let CsvReader read that line as the header.
                reader.Dispose();
                reader = new StreamReader(fileName, encoding);
            }
            using (CsvReader csv = new CsvReader(reader, true, '\t'))
            {
                // Records with fewer fields get empty strings for the missing ones instead of
                // raising an error.
                csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                string[] headers = csv.GetFieldHeaders();
                while (csv.ReadNextRecord())
                {
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    for (int i = 0; i < headers.Length; i++)
                    {
                        // Header names are trimmed so lookups such as 宝贝名称 match despite spaces;
                        // if two headers are the same after trimming, the later column's value
                        // wins.
                        row[headers[i].Trim()] = csv[i];
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// 保存品牌（去掉空白和重复的）
        /// </summary>
        public void SaveBrands(IList<string> brands)
        {
            List<Sp_shopSort> shopSortList = new List<Sp_shopSort>();
            List<string> added = new List<string>();
            foreach (string brand in brands)
            {
                string name = (brand ?? string.Empty).Trim();
                // Example: [" A ", "B", "A", ""] saves A with id 1 and B with id 2; the blank and
                // the repeat are dropped.
                if (name.Length == 0 || added.Contains(name))
                {
                    continue;
                }
                added.Add(name);
                Sp_shopSort shopSort = new Sp_shopSort();
                shopSort.Shopsort = name;
                // Ids run 1, 2, 3 in the order kept, because each comes from the count of names
                // kept so far.
                shopSort.Shopsortid = added.Count;
                shopSort.Modifytime = DateTime.Now;
                shopSortList.Add(shopSort);
            }
            // Old brands are cleared before saving, so the list passed in replaces them entirely,
            // and an empty list leaves none.
            _speedUploadService.ClearBand();
            _speedUploadService.Save(shopSortList);
        }

        /// <summary>
        /// 开始裂变导出
        /// </summary>
        public bool StartExport(string fileName, out string errorInfo)
        {
            errorInfo = string.Empty;
            // Only one export may run at a time; a second request is refused with a message.
            if (_exportPackageService.InExc)
            {
                errorInfo = "正在导出，请稍候";
                return false;
            }
            if (_speedUploadService.GetSpItem() == null)
            {
                errorInfo = "请先获取宝贝或导入数据包";
                return false;
            }
            if (_speedUploadService.GetShopSortList().Count == 0)
            {
                errorInfo = "请先填写品牌";
                return false;
            }
            // The file name is kept for the completion handler, because the ExportCompleted event
            // doesn't carry it.
            _exportFileName = fileName;
            _exportPackageService.StartExport(fileName);
            return true;
        }

        /// <summary>
        /// 停止导出
        /// </summary>
        public void StopExport()
        {
            if (_exportPackageService.InExc)
            {
                _exportPackageService.Stop();
            }
        }

        private void _exportPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _speedUploadView.ShowCurrentProgress(viewEntity);
        }

        private void _exportPackageService_ExportCompleted(int exportCount, string errorInfo)
        {
            // Passes the file name from the last StartExport call along with the service's count
            // and error text.
            _speedUploadView.ExportCompleted(exportCount, _exportFileName, errorInfo);
        }
    }
}
