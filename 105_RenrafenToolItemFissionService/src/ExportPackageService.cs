/*
 * Builds the brand-fission export. Every stored item is written once per distinct brand, as a new
 * item whose title starts with that brand and whose brand property is replaced by a user-entered
 * brand value. StartExport sets the running flag and runs ExportData on a background thread.
 * Export streams rows into a Unicode, tab-separated Taobao Assistant 5 file through the parse
 * service, and copies each item's pictures once into a folder named after the file. Stop only
 * clears the shared _inExc flag, which the row loop checks before each row; progress and
 * completion events are passed to the UI thread through ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.IDao;
using Renrafen.Tool.ItemFission.IService;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ItemFission.Service
{
    /// <summary>
    /// 裂变导出：每个宝贝按每个品牌生成一个新宝贝（标题以品牌开头，品牌属性为该品牌），
    /// 导出为淘宝助理5数据包（制表符分隔的Unicode文本：版本行、英文列名、中文列名，每个宝贝一行），
    /// 图片复制到与数据包同名的文件夹（.tbi）
    /// </summary>
    public class ExportPackageService : IExportPackageService, IServiceBase
    {
        /// <summary>
        /// 淘宝的品牌属性
        /// </summary>
        private const string BrandPropertyId = "20000";

        private IExportPackageDao _exportPackageDao;
        private IExportParseTaobao5Service _exportParseService;
        /// <summary>
        /// Shared between the UI thread (StartExport, Stop, InExc) and the worker thread. It is
        /// true while an export runs, and clearing it ends the row loop at the next row.
        /// </summary>
        private bool _inExc = false;

        public ExportPackageService(IExportPackageDao exportPackageDao, IExportParseTaobao5Service exportParseService)
        {
            _exportPackageDao = exportPackageDao;
            _exportParseService = exportParseService;
        }

        public event ExportProgressChangedEventHandler ProgressChanged;

        public event ExportCompletedEventHandler ExportCompleted;

        public bool InExc
        {
            get { return _inExc; }
        }

        public void StartExport(string fileName)
        {
            _inExc = true;
            // A background thread does not keep the process alive, so exiting the application ends
            // an unfinished export.
            Thread thread = new Thread(new ParameterizedThreadStart(ExportData));
            thread.IsBackground = true;
            thread.Start(fileName);
        }

        public void Stop()
        {
            _inExc = false;
        }

        private void ExportData(object fileNameObj)
        {
            int exportCount = 0;
            string errorInfo = string.Empty;
            try
            {
                errorInfo = Export((string)fileNameObj, ref exportCount);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                errorInfo = "导出数据包出错：" + ex.Message;
            }
            // The flag is cleared before the completed event fires, so a handler that checks InExc
            // already sees the export as finished.
            _inExc = false;
            FireExportCompleted(exportCount, errorInfo);
        }

        /// <summary>
        /// 导出，返回出错说明（成功时为空）
        /// </summary>
        private string Export(string fileName, ref int exportCount)
        {
            // Only the current user's items are read; an empty list ends the export before any
            // file or folder is created.
            IList<Sp_item> itemList = _exportPackageDao.GetItemList(CurrentLoginUser.UserName);
            if (itemList == null || itemList.Count == 0)
            {
                return "没有要裂变的宝贝";
            }
            List<string> brands = new List<string>();
            foreach (Sp_shopSort brand in _exportPackageDao.GetBrandList())
            {
                // Brand names are trimmed, blank ones dropped and exact duplicates skipped, so
                // each remaining brand yields exactly one row per item.
                string name = (brand.Shopsort ?? string.Empty).Trim();
                if (name.Length > 0 && !brands.Contains(name))
                {
                    brands.Add(name);
                }
            }
            if (brands.Count == 0)
            {
                return "请先填写品牌";
            }

            // The picture folder sits next to the package and takes its name without the
            // extension, so out\pkg.csv gives the folder out\pkg.
            string photoFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName));
            Directory.CreateDirectory(photoFolder);

            ProgressBarViewEntity progress = new ProgressBarViewEntity();
            progress.TaskInfo = "正在生成裂变宝贝数据包，请稍候...";
            // There is one step per generated row, so 3 items and 4 brands give a maximum of 12.
            progress.MaxValue = itemList.Count * brands.Count;
            progress.CurValue = 0;
            FireProgressChanged(progress);

            IList<string> fieldNames = _exportParseService.GetFieldNames();
            IList<string> titleNames = _exportParseService.GetTitleNames();
            // The file is overwritten. If the loop returns early because of Stop, disposing the
            // writer still flushes the rows already written, so a partial package stays on disk.
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.Unicode))
            {
                writer.NewLine = "\r\n";
                writer.WriteLine("version 1.00");
                writer.WriteLine(string.Join("\t", ToArray(fieldNames)));
                writer.WriteLine(string.Join("\t", ToArray(titleNames)));
                foreach (Sp_item spItem in itemList)
                {
                    // Details are loaded and pictures copied once per item, then reused for all
                    // its brand rows, so every fission row points at the same picture files.
                    ItemDetailTaobaoViewEntity item = GetItemDetail(_exportPackageDao, spItem);
                    string pictures = CopyPictures(item.SpPicturesList, photoFolder);
                    // The original title is kept aside because spItem.Name is overwritten for each
                    // brand; building every title from this copy stops brand prefixes from piling
                    // up.
                    string name = spItem.Name ?? string.Empty;
                    foreach (string brand in brands)
                    {
                        if (!_inExc)
                        {
                            return "导出已停止";
                        }
                        spItem.Name = GetFissionName(brand, name);
                        // ConvertToRow reads the title from item.SpItem, which is the same object
                        // as spItem, so the brand title set just above is the one written.
                        IList<string> row = _exportParseService.ConvertToRow(item, pictures);
                        SetBrand(row, titleNames, brand);
                        // Data rows are quoted where needed, while the header lines above are
                        // joined without quoting.
                        writer.WriteLine(string.Join("\t", ToArray(row, true)));
                        exportCount++;

                        progress.CurValue = exportCount;
                        progress.ProgressInfo = string.Format("共{0}个宝贝，已生成{1}个，剩余{2}个", progress.MaxValue, progress.CurValue, progress.MaxValue - progress.CurValue);
                        FireProgressChanged(progress);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 裂变宝贝的标题：品牌加原标题（原标题已以该品牌开头时不变）
        /// </summary>
        private static string GetFissionName(string brand, string name)
        {
            // The comparison ignores case, so brand nike with title Nike Air keeps the title,
            // while nike with Air gives nike Air. The check uses the untrimmed title; only the
            // prefixed result is trimmed.
            if (name.StartsWith(brand, StringComparison.OrdinalIgnoreCase))
            {
                return name;
            }
            return brand + " " + name.Trim();
        }

        /// <summary>
        /// 品牌属性：宝贝属性中去掉原品牌，品牌作为用户输入的属性值
        /// </summary>
        private static void SetBrand(IList<string> row, IList<string> titleNames, string brand)
        {
            // Column positions come from the title names, so they rely on Columns containing 宝贝属性,
            // 用户输入ID串 and 用户输入名-值对.
            int propsIndex = titleNames.IndexOf("宝贝属性");
            StringBuilder props = new StringBuilder();
            foreach (string prop in row[propsIndex].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Every pair of the brand property is removed, so 20000:123;1:2; becomes 1:2;. The
                // brand is then given only through the user-input columns.
                if (!prop.StartsWith(BrandPropertyId + ":"))
                {
                    props.Append(prop).Append(';');
                }
            }
            row[propsIndex] = props.ToString();
            row[titleNames.IndexOf("用户输入ID串")] = BrandPropertyId;
            row[titleNames.IndexOf("用户输入名-值对")] = brand;
        }

        internal static ItemDetailTaobaoViewEntity GetItemDetail(IExportPackageDao exportPackageDao, Sp_item spItem)
        {
            ItemDetailTaobaoViewEntity item = new ItemDetailTaobaoViewEntity();
            item.SpItem = spItem;
            // Every related record is loaded by item id; a null picture list is handled later by
            // CopyPictures.
            item.SpItemContent = exportPackageDao.GetItemContent(spItem.Id);
            item.SpPicturesList = exportPackageDao.GetPhotos(spItem.Id);
            item.SpSysSort = exportPackageDao.GetSpSysSort(spItem.Id);
            item.SpPropertyList = exportPackageDao.GetPropertyListByItemId(spItem.Id);
            item.SpSellPropertyList = exportPackageDao.GetSellProperty(spItem.Id);
            item.SpFodSecurity = exportPackageDao.GetFoodSecurityByItemId(spItem.Id);
            return item;
        }

        /// <summary>
        /// 把宝贝图片复制到图片文件夹，返回“新图片”列：图片名:1:位置:|;
        /// </summary>
        internal static string CopyPictures(IList<Sp_pictures> pictureList, string photoFolder)
        {
            StringBuilder pictures = new StringBuilder();
            if (pictureList == null)
            {
                return string.Empty;
            }
            int position = 0;
            foreach (Sp_pictures picture in pictureList)
            {
                // Each copy gets a new GUID name without dashes, so the same source copied for
                // several items never collides in the folder.
                string pictureName = Guid.NewGuid().ToString("N");
                string target = Path.Combine(photoFolder, pictureName + ".tbi");
                try
                {
                    // An existing local file wins; otherwise the remote URL is downloaded, and a
                    // picture with neither is skipped.
                    string localPath = GetLocalPath(picture.Localpath);
                    if (localPath != null)
                    {
                        File.Copy(localPath, target, true);
                    }
                    else if (!string.IsNullOrEmpty(picture.Url))
                    {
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
                    Log.WriteLog("复制图片出错", ex);
                    // A failed copy is logged and left out of the column without advancing
                    // position.
                    continue;
                }
                // Positions count only pictures that were copied, so with three pictures where the
                // second fails the column is a:1:0:|;c:1:1:|;.
                pictures.Append(pictureName).Append(":1:").Append(position).Append(":|;");
                position++;
            }
            return pictures.ToString();
        }

        /// <summary>
        /// 本地图片的完整路径（相对程序目录，分隔符为“\”时换成本机的），不存在时为null
        /// </summary>
        private static string GetLocalPath(string localPath)
        {
            if (string.IsNullOrEmpty(localPath))
            {
                return null;
            }
            // Stored paths use backslashes. They are switched to the local separator, and relative
            // ones are resolved against the program directory, which matches what DownloadPicture
            // returns.
            string path = localPath.Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(AppConfig.CurrentDomainDirectory, path);
            }
            return File.Exists(path) ? path : null;
        }

        internal static string[] ToArray(IList<string> values)
        {
            return ToArray(values, false);
        }

        /// <summary>
        /// 单元格：含制表符、引号或换行的加引号（引号写两次）
        /// </summary>
        internal static string[] ToArray(IList<string> values, bool quote)
        {
            string[] cells = new string[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                string value = values[i] ?? string.Empty;
                // Only cells containing a tab, quote, CR or LF are wrapped, with inner quotes
                // doubled, so a"b is written as "a""b"; null cells become empty.
                if (quote && value.IndexOfAny(new char[] { '\t', '"', '\r', '\n' }) >= 0)
                {
                    value = "\"" + value.Replace("\"", "\"\"") + "\"";
                }
                cells[i] = value;
            }
            return cells;
        }

        private delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // When raised from the worker thread, this re-enters itself on the UI thread through
            // InvokeLabel. Invoke waits for the handler, so the worker does not change the shared
            // progress object until the handler has run.
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new FireProgressChangedDel(FireProgressChanged), viewEntity);
                return;
            }
            if (ProgressChanged != null)
            {
                ProgressChanged(viewEntity);
            }
        }

        private delegate void FireExportCompletedDel(int exportCount, string errorInfo);

        private void FireExportCompleted(int exportCount, string errorInfo)
        {
            // Passed to the UI thread the same way as progress; without an InvokeLabel the event
            // is raised on the worker thread.
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new FireExportCompletedDel(FireExportCompleted), exportCount, errorInfo);
                return;
            }
            if (ExportCompleted != null)
            {
                ExportCompleted(exportCount, errorInfo);
            }
        }
    }
}
