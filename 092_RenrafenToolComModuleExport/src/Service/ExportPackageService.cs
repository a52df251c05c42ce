/*
 * Builds an export package on a background thread. A per-platform IExportParseService supplies the
 * title lines. Each product read through IExportPackageDao then becomes one tab-joined line, and
 * the whole text is saved as UTF-8. StartExport refuses overlapping runs through _inExc, copies
 * the id list and captures the caller's SynchronizationContext before the worker starts. Stop sets
 * the volatile _stop flag, which the product loop checks before each item. Progress is raised on
 * the worker thread after every product. The completion event is posted back to the captured
 * context when there is one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.Service
{
    /// <summary>
    /// 导出数据包：一个文本文件，先是列名行，每个商品一行，单元格以制表符分隔(UTF-8)；
    /// 列名行与每行的单元格由平台的导出服务生成，图片等文件由其复制到图片目录。
    /// 本模块有拍拍与阿里巴巴两种格式，淘宝格式取注册的导出解析。
    /// </summary>
    internal class ExportPackageService : CommonBaseService, IExportPackageService
    {
        /// <summary>
        /// 单元格分隔符
        /// </summary>
        private const char Separator = '\t';

        /// <summary>
        /// The same DAO instance is passed to the parse services created in Export, so reading
        /// products and converting them share one data access object.
        /// </summary>
        private IExportPackageDao _exportPackageDao;

        /// <summary>
        /// Set by StartExport on the calling thread and cleared in Export's finally on the worker;
        /// while it is true another StartExport returns at once.
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// volatile so that a Stop() called from the UI thread is seen by the worker at its next
        /// per-product check.
        /// </summary>
        private volatile bool _stop;

        public ExportPackageService(IExportPackageDao exportPackageDao)
        {
            _exportPackageDao = exportPackageDao;
            RegisterDao(_exportPackageDao);
        }

        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Raised exactly once per started export with the success and failure counts, including
        /// when no format exists or the export throws.
        /// </summary>
        public event ImportCompletedEventHandler IExportCompleted;

        public bool InExc
        {
            get { return _inExc; }
        }

        /// <summary>
        /// Overload for callers with a picture option; it forwards with isTaobao5 false, just as
        /// the next overload forwards with picOpeType 0.
        /// </summary>
        public void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, int picOpeType)
        {
            StartExport(sysEnum, itemIdList, fileName, photoPath, false, picOpeType);
        }

        public void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5)
        {
            StartExport(sysEnum, itemIdList, fileName, photoPath, isTaobao5, 0);
        }

        /// <summary>
        /// 在后台线程导出；本模块的两种格式都复制全部图片，不区分picOpeType与isTaobao5
        /// </summary>
        public void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5, int picOpeType)
        {
            // A call made while an export runs is ignored, and that call gets no completion event
            // of its own.
            if (_inExc)
            {
                return;
            }
            _inExc = true;
            _stop = false;
            // The ids are copied so later changes to the caller's list cannot reach the worker; a
            // null list is treated as empty.
            List<int> itemIds = new List<int>(itemIdList ?? new List<int>());
            // The end is raised on the thread that started the export (the tool's UI thread), where the next page is made.
            SynchronizationContext context = SynchronizationContext.Current;
            Thread thread = new Thread(delegate()
            {
                Export(sysEnum, itemIds, fileName, photoPath, context);
            });
            // A background thread does not keep the process alive if the tool exits mid-export.
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _stop = true;
        }

        /// <summary>
        /// The result is &lt;application directory&gt;\ExportPackage\&lt;platform folder&gt;; any
        /// platform not listed shares the fallback folder.
        /// </summary>
        public string GetDefaultExportPath(SysEnum sysEnum)
        {
            string folder;
            switch (sysEnum)
            {
                case SysEnum.Taobao:
                    folder = "淘宝";
                    break;
                case SysEnum.PaiPai:
                    folder = "拍拍";
                    break;
                case SysEnum.Alibaba:
                    folder = "阿里巴巴";
                    break;
                default:
                    folder = "其它";
                    break;
            }
            return Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "ExportPackage"), folder);
        }

        /// <summary>
        /// Accepts either an existing folder or a file path, whose parent folder is created if it
        /// is missing. Writability is proven by creating and deleting a uniquely named .tmp file;
        /// any exception turns into false plus a message.
        /// </summary>
        public bool CheckPath(string path, out string message)
        {
            message = string.Empty;
            // The Trim check also rejects a path made only of spaces.
            if (string.IsNullOrEmpty(path) || path.Trim().Length == 0)
            {
                message = "请选择导出路径";
                return false;
            }
            try
            {
                // A relative file path is resolved against the current directory before its folder
                // is taken.
                string folder = Directory.Exists(path) ? path : Path.GetDirectoryName(Path.GetFullPath(path));
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                string testFile = Path.Combine(folder, Guid.NewGuid().ToString() + ".tmp");
                File.WriteAllText(testFile, string.Empty);
                File.Delete(testFile);
                return true;
            }
            catch (Exception ex)
            {
                message = "导出路径不可用：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 逐个商品转换，结束(或停止)后写入数据包
        /// </summary>
        private void Export(SysEnum sysEnum, List<int> itemIds, string fileName, string photoPath, SynchronizationContext context)
        {
            // Declared outside the try so the finally block can report whatever counts were
            // reached.
            int successCount = 0;
            int failureCount = 0;
            try
            {
                // Platforms not named in the switch leave parseService null and end up in the
                // no-format branch.
                IExportParseService parseService = null;
                switch (sysEnum)
                {
                    case SysEnum.PaiPai:
                        parseService = new ExportParsePaipaiService(_exportPackageDao);
                        break;
                    case SysEnum.Alibaba:
                        parseService = new ExportParseAlibabaService(_exportPackageDao);
                        break;
                    case SysEnum.Taobao:
                        // 淘宝助理数据包由宝贝裂变的淘宝助理5导出解析（ExportParseTaobao5Service）转换
                        parseService = ObjectGetter.GetService<IExportParseService>();
                        break;
                }
                if (parseService == null)
                {
                    Log.WriteLog("没有" + sysEnum + "平台的导出格式");
                    // With no format, every requested id counts as a failure and no file is
                    // written; the finally block still reports.
                    failureCount = itemIds.Count;
                    return;
                }
                // The parse service is given this service's ToolCode before any title or product
                // is converted.
                parseService.ToolCode = ToolCode;

                // The export services put "<photoPath><name>": a folder without a closing separator
                // gets the system's separator here.
                if (!string.IsNullOrEmpty(photoPath) && !photoPath.EndsWith("\\") && !photoPath.EndsWith("/"))
                {
                    // The parse services build file paths as photoPath plus a name, so "D:\pics"
                    // becomes "D:\pics\" here. A null or empty path is passed on unchanged.
                    photoPath = photoPath + Path.DirectorySeparatorChar;
                }
                StringBuilder package = new StringBuilder();
                foreach (string titleLine in parseService.GetTitleLines())
                {
                    package.Append(titleLine).Append("\r\n");
                }

                // Ids the DAO does not return start out as failures: 10 requested and 8 found
                // gives failureCount 2 before the loop.
                List<ProductItem> productList = _exportPackageDao.GetProductList(itemIds);
                failureCount = itemIds.Count - productList.Count;
                for (int i = 0; i < productList.Count; i++)
                {
                    // Stopping is honoured only between products; the lines converted so far are
                    // still written to the file below.
                    if (_stop)
                    {
                        break;
                    }
                    try
                    {
                        // A product that throws is logged and counted as a failure, and the loop
                        // goes on with the next one.
                        string[] cells = parseService.ConvertProductToDic(productList[i], photoPath);
                        package.Append(string.Join(Separator.ToString(), cells)).Append("\r\n");
                        successCount++;
                    }
                    catch (Exception ex)
                    {
                        failureCount++;
                        Log.WriteLog("导出商品" + productList[i].Id + "出错", ex);
                    }
                    // The maximum is the requested count, not the found count, so with 10
                    // requested and 8 found the last report is 8 of 10.
                    OnProgressChanged(itemIds.Count, i + 1);
                }

                // The target folder is created here as well, so the export does not depend on
                // CheckPath having run first.
                string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // UTF8Encoding(true) writes a byte order mark; every line, titles included, ends
                // with CRLF.
                File.WriteAllText(fileName, package.ToString(), new UTF8Encoding(true));
            }
            catch (Exception ex)
            {
                Log.WriteLog("导出数据包出错", ex);
                // A failure outside the per-product handling, such as writing the file, turns
                // every success into a failure: 5 successes and 1 failure are reported as 0 and 6.
                failureCount += successCount;
                successCount = 0;
            }
            finally
            {
                // Cleared before the event is raised, so a handler can start the next export
                // straight away.
                _inExc = false;
                if (IExportCompleted != null && context != null)
                {
                    // Post runs the handler asynchronously on the captured context with the final
                    // counts. Without a context, the event is raised directly on the worker
                    // thread.
                    context.Post(state => IExportCompleted(successCount, failureCount), null);
                }
                else if (IExportCompleted != null)
                {
                    IExportCompleted(successCount, failureCount);
                }
            }
        }

        /// <summary>
        /// Raised synchronously on the worker thread, so a handler that touches controls must
        /// marshal the call itself. The remaining count is maxValue minus curValue.
        /// </summary>
        private void OnProgressChanged(int maxValue, int curValue)
        {
            if (ProgressChanged != null)
            {
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                viewEntity.MaxValue = maxValue;
                viewEntity.CurValue = curValue;
                viewEntity.TaskInfo = "正在导出数据，请稍候";
                viewEntity.ProgressInfo = string.Format("共{0}条商品，已导出{1}条，剩余{2}条", maxValue, curValue, maxValue - curValue);
                ProgressChanged(viewEntity);
            }
        }
    }
}
