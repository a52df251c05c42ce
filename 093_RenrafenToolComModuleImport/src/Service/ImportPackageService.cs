using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Import.IDao;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.Service
{
    /// <summary>
    /// 导入数据包：读出数据包(首行为列名，制表符或逗号分隔的文本；首行为版本行时第三行为列名)的每一行，
    /// 由平台的导入服务转换成商品并保存商品、分类、属性与图片。本模块有阿里巴巴与京东两种格式，淘宝格式取注册的导入解析。
    /// </summary>
    internal class ImportPackageService : CommonBaseService, IImportPackageService
    {
        private IImportPackageDao _importPackageDao;

        private bool _inExc;

        private volatile bool _stop;

        public ImportPackageService(IImportPackageDao importPackageDao)
        {
            _importPackageDao = importPackageDao;
            RegisterDao(_importPackageDao);
        }

        public event ProgressChangedEventHandler ProgressChanged;

        public event ImportCompletedEventHandler ImportCompleted;

        public bool InExc
        {
            get { return _inExc; }
        }

        /// <summary>
        /// 在后台线程导入
        /// </summary>
        public void StartImport(SysEnum sysEnum, string sourcefileName, string sourcePhotoFolder, string tempPhotoFolder)
        {
            if (_inExc)
            {
                return;
            }
            _inExc = true;
            _stop = false;
            Thread thread = new Thread(delegate()
            {
                Import(sysEnum, sourcefileName, sourcePhotoFolder, tempPhotoFolder);
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _stop = true;
        }

        private void Import(SysEnum sysEnum, string sourcefileName, string sourcePhotoFolder, string tempPhotoFolder)
        {
            int successCount = 0;
            int failureCount = 0;
            try
            {
                List<Dictionary<string, string>> rows = ReadPackage(sourcefileName);
                IImportParseService parseService = null;
                switch (sysEnum)
                {
                    case SysEnum.Alibaba:
                        parseService = new ImportParseAlibabaService(_importPackageDao);
                        break;
                    case SysEnum.Jingdong:
                        parseService = new ImportParseJingdongService(_importPackageDao);
                        break;
                    case SysEnum.Taobao:
                        // 淘宝助理数据包由宝贝裂变的淘宝助理导入解析（ImportParseTaobao5Service）转换
                        parseService = ObjectGetter.GetService<IImportParseService>();
                        break;
                }
                if (parseService == null)
                {
                    Log.WriteLog("没有" + sysEnum + "平台的导入格式");
                    failureCount = rows.Count;
                    return;
                }
                parseService.ToolCode = ToolCode;

                Dictionary<string, string> dicSourceAndNewPic = new Dictionary<string, string>();
                for (int i = 0; i < rows.Count; i++)
                {
                    if (_stop)
                    {
                        break;
                    }
                    try
                    {
                        Dictionary<string, string> row = rows[i];
                        ProductItem productItem = parseService.ConvertDicToProduct(sysEnum, row, sourcePhotoFolder);
                        int newItemId = _importPackageDao.SaveProduct(productItem);
                        parseService.ConvertAndSaveSort(newItemId, row, sysEnum);
                        // 图片先于属性：属性图片由属性一步从图片一步读出的属性图片中取
                        parseService.ConvertAndSavePhoto(row, newItemId, sourcePhotoFolder, tempPhotoFolder, dicSourceAndNewPic);
                        parseService.ConvertAndSaveProperty(sysEnum, row, newItemId, sourcePhotoFolder);
                        successCount++;
                    }
                    catch (Exception ex)
                    {
                        failureCount++;
                        Log.WriteLog("导入第" + (i + 1) + "条商品出错", ex);
                    }
                    OnProgressChanged(rows.Count, i + 1);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("导入数据包出错", ex);
            }
            finally
            {
                _inExc = false;
                if (ImportCompleted != null)
                {
                    ImportCompleted(successCount, failureCount);
                }
            }
        }

        /// <summary>
        /// 读出数据包的每一行，键为列名；先按制表符分隔读，列名只有一列时改按逗号读
        /// </summary>
        private List<Dictionary<string, string>> ReadPackage(string fileName)
        {
            Encoding encoding = new TxtFileEncoding().GetEncoding(fileName);
            List<Dictionary<string, string>> rows = ReadPackage(fileName, encoding, '\t');
            if (rows == null)
            {
                rows = ReadPackage(fileName, encoding, ',');
            }
            return rows ?? new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// 按指定分隔符读出数据包；列名不到两列时返回null。首行为版本行（“version …”或只有一列）时，
        /// 第二行为英文列名，第三行才是列名
        /// </summary>
        private List<Dictionary<string, string>> ReadPackage(string fileName, Encoding encoding, char delimiter)
        {
            StreamReader reader = new StreamReader(fileName, encoding);
            string firstLine = reader.ReadLine() ?? string.Empty;
            if (firstLine.StartsWith("version", StringComparison.OrdinalIgnoreCase) || firstLine.Split('|', '\t', ',').Length == 1)
            {
                reader.ReadLine();
            }
            else
            {
                reader.Dispose();
                reader = new StreamReader(fileName, encoding);
            }
            using (CsvReader csv = new CsvReader(reader, true, delimiter))
            {
                csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                if (csv.FieldCount <= 1)
                {
                    return null;
                }
                string[] headers = csv.GetFieldHeaders();
                List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
                while (csv.ReadNextRecord())
                {
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    for (int i = 0; i < headers.Length; i++)
                    {
                        row[headers[i].Trim()] = csv[i];
                    }
                    rows.Add(row);
                }
                return rows;
            }
        }

        private void OnProgressChanged(int maxValue, int curValue)
        {
            if (ProgressChanged != null)
            {
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                viewEntity.MaxValue = maxValue;
                viewEntity.CurValue = curValue;
                viewEntity.TaskInfo = "正在导入数据，请稍候";
                viewEntity.ProgressInfo = string.Format("{0}/{1}", curValue, maxValue);
                ProgressChanged(viewEntity);
            }
        }
    }
}
