/*
 * Exports the saved pictures of every item to a folder tree on a background thread and reports
 * progress through events. ExportPicture works out the export folder on the calling thread and
 * hands it to ExportData. ExportData walks every saved item and counts an item as a success when
 * ExportItem copied at least one file. ExportItem copies each picture's local file into a folder
 * for its type, numbering files per type. Pictures whose file is missing, or that the size filter
 * removes and that were not kept by the user, are left out. Events are marshalled onto the thread
 * that owns ToolServer.InvokeLabel, as in the download service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Tool;
using IServiceBase = Renrafen.ToolBox.Common.IServiceBase;

namespace Renrafen.Tool.SnatchPicture.Service
{
    /// <summary>
    /// 把抓到的商品图片导出到文件夹：导出文件夹（用户设置 AppConfig/&lt;工具编码&gt;/ExportPath，
    /// 没有设置时为程序目录下的 ExportPicture）下每个商品一个文件夹，按图片类型分为
    /// 主图、描述图、手机描述图、颜色图、角标图，图片按序号命名。尺寸过滤掉的图片（没有放正的）不导出。
    /// </summary>
    public class ExportPictureService : IExportPictureService, IServiceBase
    {
        #region 定义事件
        /// <summary>
        /// 导出进度变化
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// 导出结束
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd;

        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(viewEntity);
            }
        }

        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel mydele = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(mydele, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }

        private void FireDownloadEnd(ProgressBarViewEntity viewEntity)
        {
            if (DownloadEnd != null)
            {
                DownloadEnd(viewEntity);
            }
        }

        private void FireDownloadEndThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel mydele = new FireDownloadEndDel(FireDownloadEnd);
                ToolServer.InvokeLabel.Invoke(mydele, new object[] { viewEntity });
            }
            else
            {
                FireDownloadEnd(viewEntity);
            }
        }
        #endregion

        /// <summary>
        /// 各类图片的文件夹名，下标为图片类型
        /// </summary>
        private static readonly string[] PicTypeFolders = { "其它图", "主图", "描述图", "手机描述图", "颜色图", "角标图" };

        private IExportPictureDao _exportPictureDao;

        public ExportPictureService(IExportPictureDao exportPictureDao)
        {
            _exportPictureDao = exportPictureDao;
        }

        /// <summary>
        /// 导出文件夹
        /// </summary>
        public static string GetExportPath()
        {
            string defaultPath = Path.Combine(AppConfig.CurrentDomainDirectory, "ExportPicture");
            string exportPath = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "ExportPath", defaultPath);
            // An empty stored setting also falls back to the default folder.
            return string.IsNullOrEmpty(exportPath) ? defaultPath : exportPath;
        }

        public IList<Sp_item> GetSpitemList()
        {
            return _exportPictureDao.GetSpitemList();
        }

        /// <summary>
        /// 开始导出：在后台线程中逐个商品导出
        /// </summary>
        public void ExportPicture()
        {
            Thread thread = new Thread(ExportData) { IsBackground = true };
            // The path is read here on the caller's thread and passed as the thread's start
            // argument.
            thread.Start(GetExportPath());
        }

        private void ExportData(object obj)
        {
            string exportPath = (string)obj;
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.TaskInfo = "正在导出商品图片";
            try
            {
                IList<Sp_item> itemList = _exportPictureDao.GetSpitemList();
                // Every item counts toward the total, but the bar advances only on successes, so a
                // run with failures ends short of MaxValue.
                viewEntity.MaxValue = itemList.Count;
                foreach (Sp_item item in itemList)
                {
                    try
                    {
                        if (ExportItem(item, exportPath) > 0)
                        {
                            viewEntity.SuccessCount++;
                        }
                        else
                        {
                            // An item whose pictures were all skipped counts as a failure, just
                            // like one that threw.
                            viewEntity.FailCount++;
                        }
                    }
                    catch (Exception ex)
                    {
                        viewEntity.FailCount++;
                        Log.WriteLog("导出商品" + item.Id + "的图片出错", ex);
                    }
                    // CurValue 为已导出成功的商品数
                    viewEntity.CurValue = viewEntity.SuccessCount;
                    FireProgressChangedThreadSafe(viewEntity);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // The end event always fires, including when reading the item list itself fails.
                FireDownloadEndThreadSafe(viewEntity);
            }
        }

        /// <summary>
        /// 导出一个商品的图片，返回导出的图片数
        /// </summary>
        private int ExportItem(Sp_item item, string exportPath)
        {
            string itemFolder = Path.Combine(exportPath, GetItemFolderName(item));
            Dictionary<int, int> picIndexOfType = new Dictionary<int, int>();
            int count = 0;
            foreach (Sp_newpictures picture in _exportPictureDao.GetSpnewpictureList(item.Id))
            {
                // Localpath is relative to the program directory unless it was stored as absolute,
                // in which case Path.Combine returns it unchanged.
                string source = Path.Combine(AppConfig.CurrentDomainDirectory, picture.Localpath);
                if (!File.Exists(source))
                {
                    continue;
                }
                // 尺寸过滤掉、又没有放正（IsFilter=1）的图片不导出
                if (picture.IsFilter == 0 && CommonEditPictureInfo.PicIfNeedFilter(source, picture.PicType))
                {
                    continue;
                }
                int picType = picture.PicType > 0 && picture.PicType < PicTypeFolders.Length ? picture.PicType : 0;
                int picIndex;
                picIndexOfType.TryGetValue(picType, out picIndex);
                // The number counts only copied files in each type, so numbering has no gaps: of
                // three main pictures whose second file is missing, the first and third become 1
                // and 2.
                picIndexOfType[picType] = ++picIndex;
                string typeFolder = Path.Combine(itemFolder, PicTypeFolders[picType]);
                if (!Directory.Exists(typeFolder))
                {
                    Directory.CreateDirectory(typeFolder);
                }
                string extension = Path.GetExtension(source.Replace('\\', '/'));
                // Existing files are overwritten, so exporting again replaces earlier copies with
                // the same number; a source without an extension is saved as .jpg.
                File.Copy(source, Path.Combine(typeFolder, picIndex + (string.IsNullOrEmpty(extension) ? ".jpg" : extension)), true);
                count++;
            }
            return count;
        }

        /// <summary>
        /// 商品文件夹名：商品名称（去掉文件名中不能用的字符）加商品编号
        /// </summary>
        private static string GetItemFolderName(Sp_item item)
        {
            string name = item.Name ?? string.Empty;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c.ToString(), string.Empty);
            }
            name = name.Replace("\\", string.Empty).Trim();
            // Example: name "a:b" with online key "123" gives folder "ab_123"; names are cut to 50
            // characters, and an empty name leaves just the key.
            if (name.Length > 50)
            {
                name = name.Substring(0, 50);
            }
            // Items without an online key use their database id, so two items with the same name
            // still get different folders.
            string key = string.IsNullOrEmpty(item.Onlinekey) ? item.Id.ToString() : item.Onlinekey;
            return string.IsNullOrEmpty(name) ? key : name + "_" + key;
        }
    }
}
