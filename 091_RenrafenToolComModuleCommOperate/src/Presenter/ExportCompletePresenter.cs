/*
 * Drives the last page of the export wizard. Start writes the last recorded operation step to
 * history, sets the step's option and shows the summary, and the back button hands control to the
 * export-package presenter. The view also calls helpers here to open the output folder, write name
 * and link pairs to a tab-separated file, and delete files in a media folder that wireless
 * descriptions no longer reference. To package an export, the CSV file, the image directory and,
 * in one overload, an exe are copied into a staging folder. That folder is then zipped recursively
 * with SharpZipLib and deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Checksums;
using ICSharpCode.SharpZipLib.Zip;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.Views.UserInfo;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class ExportCompletePresenter : CommonBasePresenter, IExportCompletePresenter
    {
        private IExportPackageService _exportPackageService;
        private ICommonService _commonService;
        private IExportCompleteView _exportCompleteView;
        public IOperateService _operationService;
        public ISpItemService _spItemService;
        private IExportPackagePresenter _exportPackagePresenter;

        public ExportCompletePresenter(IExportCompleteView exportCompleteView,
            IExportPackageService exportPackageService,
            ICommonService commonService,
            IOperateService operateService,
            ISpItemService spItemService)
        {
            _operationService = operateService;
            _exportPackageService = exportPackageService;
            _commonService = commonService;
            _exportCompleteView = exportCompleteView;
            // The view reaches this presenter's handlers through this back-reference.
            _exportCompleteView.Presenter = this;
            _spItemService = spItemService;

            RegisterService(_exportPackageService);
            RegisterService(_commonService);
            RegisterService(_operationService);
            RegisterService(_spItemService);
        }

        /// <summary>
        /// 设置上一步页面的presenter。
        /// </summary>
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                // Created through ObjectGetter on first access and given the ToolCode this
                // presenter holds at that moment; a later ToolCode change is not copied to an
                // instance that already exists, and an instance set through the setter is used as
                // is.
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = ToolCode;
                }
                return _exportPackagePresenter;
            }
            set
            {
                _exportPackagePresenter = value;
            }
        }

        /// <summary>
        /// 启动操作
        /// </summary>
        public void Start()
        {
            // GetLastStep may return null; the summary and default view are then not set.
            OperationData operationData = _operationService.GetLastStep();
            //准备插入历史数据
            if (operationData != null)
            {
                // Called with the step before its Option is replaced below.
                _commonService.InserntHistoryDataAndSendMsg(operationData);
                // Ali steps get ExportPackage as their option; every other system gets
                // ExportComplete.
                if (operationData.SysId == (int)SysEnum.Ali)
                {//阿里以后导出就是导出高级版excel
                    operationData.Option = (int)SysOption.ExportPackage;
                }
                else
                {
                    operationData.Option = (int)SysOption.ExportComplete;
                }

                // Records the step with its new Option through the operate service.
                _operationService.AddStep(operationData);
            }
            if (operationData != null)
            {
                _exportCompleteView.SetCompleteSummary(operationData);
                _exportCompleteView.SetDefaultShow(operationData.Action);
            }
            // The view is shown whether or not a step exists; without one, SetCompleteSummary and
            // SetDefaultShow are skipped.
            _exportCompleteView.ShowView();
        }

        /// <summary>
        /// 重启。
        /// </summary>
        public void OnReStart()
        {
            // Looks up the tool's operate object by ToolCode; when none is found, the restart
            // request does nothing.
            var toolOperate = ToolInfo.GetToolOperate(ToolCode);

            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        /// <summary>
        /// 打开文件夹。
        /// </summary>
        public void OnOpenFolder()
        {
            try
            {
                // A missing last step makes operationData null, and the exception on the next line
                // is caught and logged like the path error below.
                OperationData operationData = _operationService.GetLastStep();
                string path = operationData.FilePath;
                // The folder is everything before the last separator, so "/out/a.csv" opens
                // "/out". A path without a separator makes LastIndexOf return -1 and Substring
                // throw, and the exception is only logged.
                string floder = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));
                _exportCompleteView.OpenFolder(floder);
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }
        }


        #region IExportCompletePresenter 成员

        /// <summary>
        /// 上一步按钮点击事件。
        /// </summary>
        public void OnBeforeStep()
        {
            // Going back runs the previous page's Start again, which rebuilds its view from the
            // last recorded step.
            ExportPackagePresenter.Start();
        }

        #endregion


        public List<LinkInfo> GetLinkInfos()
        {
            // Links are fetched for the user name of the current login.
            string userName = CurrentLoginUser.UserName;
            return _commonService.GetLinkInfos(userName);
        }

        /// <summary>
        /// 清除媒体文件中删除的手机描述图片,规则为，先列出媒体库中当前商品的所有手机描述图片，然后遍历该文件路径下所有文件，如果文件不在刚才列出的手机描述信息里面，则删除之
        /// </summary>
        public void ClearMediaFileUselessPic()
        {
            try
            {
                //读取be或ait表中的所有无线描述信息
                List<string> descs = _commonService.GetAllItemWirelessInfo();
                //声明图片路径
                string imgFilePath = string.Empty;
                //声明手机描述的图片集合
                List<string> mobileDescImgs = null;
                // Captures the text between each <img> and </img> pair. (?is) ignores case and
                // lets the dot match line breaks, and the lazy .*? stops at the first closing tag,
                // so "<img>C:\m\1.jpg</img><img>C:\m\2.jpg</img>" gives two matches.
                string strRegex = "(?is)<img>(?<imgUrl>.*?)</img>";
                //遍历每条无线信息
                foreach(string mobileDesc in descs)
                {
                    // The list and folder are reset for each description, so each folder is
                    // checked only against the images of the description being processed.
                    mobileDescImgs = new List<string>();
                    imgFilePath = string.Empty;
                    Regex r = new Regex(strRegex);
                    MatchCollection mc = r.Matches(mobileDesc);
                    bool isFirst = false;
                    if(mc != null && mc.Count > 0)
                    {
                        foreach(Match m in mc)
                        {
                            // isFirst is set after the first match, so only the first image picks
                            // the folder: "C:\m\1.jpg" gives "C:\m". If that first value has no
                            // backslash after position 0, the folder stays empty and the
                            // description is skipped, even when later images are local paths.
                            if(!isFirst)
                            {
                                //获取媒体图片的存放路径
                                if(m.Groups["imgUrl"].Value.LastIndexOf('\\') > 0)//如果匹配的里面有\,以为着匹配的是本地图片路径
                                {
                                    imgFilePath = m.Groups["imgUrl"].Value.Substring(0, m.Groups["imgUrl"].Value.LastIndexOf('\\'));
                                }
                            }

                            //获取匹配到的手机描述图片路径，将其加入到集合中
                            mobileDescImgs.Add(m.Groups["imgUrl"].Value);
                            isFirst = true;
                        }


                        if(string.IsNullOrEmpty(imgFilePath))
                        {
                            continue;
                        }
                        //打开媒体图片存放文件夹
                        DirectoryInfo dirInfo = new DirectoryInfo(imgFilePath);
                        // Files are compared with FileInfo.FullName by exact string equality. For
                        // the example above, a folder "C:\m" holding 1.jpg, 2.jpg and 3.jpg yields
                        // only 3.jpg. A path written in the description with other casing or
                        // formatting counts as unreferenced.
                        List<FileInfo> fileInfos = new List<FileInfo>();
                        //遍历媒体文件存放文件夹
                        foreach(FileInfo tmpFileInfo in dirInfo.GetFiles())
                        {
                            //将媒体文件存放文件夹中，不存在手机描述信息里面的文件加入到fileInfos中
                            if(!mobileDescImgs.Contains(tmpFileInfo.FullName))
                            {
                                fileInfos.Add(tmpFileInfo);
                            }
                        }
                        //遍历刚刚添加到fileInfos中不存在手机描述图片信息的文件，删除，其中的并不存在的文件可能是包含主图等
                        for(int i = 0; i < fileInfos.Count; i++)
                        {
                            // Every collected file in the folder is deleted, whatever its type;
                            // subfolders are untouched because only GetFiles is listed.
                            File.Delete(fileInfos[i].FullName);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception ends the whole pass, so descriptions after the failing one are not
                // processed; the error is only logged.
                Log.WriteLog("清除数据包无用手机图片出错!" + ex);
            }
        }

        /// <summary>
        /// 导出商品链接
        /// </summary>
        /// <param name="filePathAndName"></param>
        /// <param name="listLinkInfo"></param>
        public void ExportDetailUrl(string filePathAndName, List<LinkInfo> listLinkInfo)
        {
            // Nothing is written for an empty path or for a null or empty list.
            if(string.IsNullOrEmpty(filePathAndName) || listLinkInfo == null || listLinkInfo.Count <= 0)
            {
                return;
            }
            // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, and false
            // overwrites any existing file.
            StreamWriter sw = new StreamWriter(filePathAndName, false, System.Text.Encoding.Unicode);
            // The header row is inserted into the caller's own list. After the call the list holds
            // one more entry at index 0, and a second call with the same list writes two header
            // rows.
            listLinkInfo.Insert(0, new LinkInfo() { LinkName = "商品名称", LinkUrl = "商品链接" });
            for(int i = 0; i < listLinkInfo.Count; i++)
            {
                // Each row is the name, a tab, then the URL.
                sw.WriteLine(listLinkInfo[i].LinkName + "\t" + listLinkInfo[i].LinkUrl);
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// 备击压缩
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="fileSourcePath"></param>
        /// <param name="fileDestPath"></param>
        /// <param name="directorySourcePath"></param>
        /// <param name="directoryDestPath"></param>
        /// <param name="strFile"></param>
        /// <param name="strZip"></param>
        public void Zip(string folderName, string fileSourcePath, string fileDestPath, string directorySourcePath, string directoryDestPath, string strFile, string strZip)
        {
            // Both destination arguments are folderName plus a backslash, so everything lands
            // directly in folderName. For folderName "D:\pkg", image folder "E:\out\images" and
            // CSV "E:\out\a.csv", the staging folder gets "D:\pkg\images" and "D:\pkg\a.csv". It
            // is then zipped into strZip and removed.
            CreateFolderAndMove(folderName, fileSourcePath, folderName + "\\", directorySourcePath, folderName + "\\");
            ZipFile(folderName, strZip);
        }

        /// <summary>
        /// 递归压缩文件夹的内部方法
        /// </summary>
        /// <param name="strFile">需要压缩的文件夹名</param>
        /// <param name="s">压缩输出流</param>
        /// <param name="staticFile"></param>
        private static void zip(string strFile, ZipOutputStream s, string staticFile)
        {
            if(strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
            {
                strFile += Path.DirectorySeparatorChar;
            }
            Crc32 crc = new Crc32();
            // Entries include files and subfolders; subfolders recurse with the same staticFile,
            // so entry names stay relative to the top folder.
            string[] filenames = Directory.GetFileSystemEntries(strFile);
            foreach(string file in filenames)
            {
                if(Directory.Exists(file))
                {
                    zip(file, s, staticFile);
                }
                else // 否则直接压缩文件
                {
                    //打开压缩文件
                    FileStream fs = File.OpenRead(file);

                    // Each file is read whole into memory before its entry is written.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    // Entry names are the part after the last backslash of staticFile, which ends
                    // with a separator. With staticFile "D:\pkg\" the cut is at index 7, so
                    // "D:\pkg\images\1.jpg" becomes "images\1.jpg".
                    string tempFile = file.Substring(staticFile.LastIndexOf("\\") + 1);
                    ZipEntry entry = new ZipEntry(tempFile);

                    entry.DateTime = DateTime.Now;
                    entry.Size = fs.Length;

                    fs.Close();

                    // The shared Crc32 is reset so each checksum covers only this file's bytes;
                    // size and CRC are set on the entry before PutNextEntry.
                    crc.Reset();
                    crc.Update(buffer);

                    entry.Crc = crc.Value;
                    s.PutNextEntry(entry);

                    s.Write(buffer, 0, buffer.Length);
                }

            }
        }

        /// <summary>
        /// 复制更改路径保存运行程序是执行的压缩
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="fileSourcePath"></param>
        /// <param name="fileDestPath"></param>
        /// <param name="directorySourcePath"></param>
        /// <param name="directoryDestPath"></param>
        public static void CreateFolderAndMove(string folderName, string fileSourcePath, string fileDestPath, string directorySourcePath, string directoryDestPath)
        {
            #region
            //创建压缩文件夹
            DirectoryInfo folderInfo = new DirectoryInfo(folderName);
            // DirectoryInfo.Create does nothing if the folder already exists.
            folderInfo.Create();

            //复制文件夹执行速度很快 
            DirectoryInfo directoryInfo = new DirectoryInfo(directorySourcePath);
            string destPathImage = directoryDestPath + directoryInfo.Name;

            // The copy keeps the source folder's own name under the destination.
            copyDirectory(directorySourcePath, destPathImage);

            //拷贝csv文件
            FileInfo fileInfo = new FileInfo(fileSourcePath);
            string csvName = fileDestPath + fileInfo.Name;
            // File.Copy without the overwrite flag throws if the destination already holds a file
            // with this name.
            File.Copy(fileSourcePath, csvName);
            #endregion
        }

        /// <summary>
        /// 文件夹内的文件递归复制到目标路径
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="destDirectory"></param>
        public static void copyDirectory(string sourceDirectory, string destDirectory)
        {
            #region
            // A missing source folder is created, so copying a folder that does not exist yields
            // an empty copy rather than an error.
            if(!Directory.Exists(sourceDirectory))
            {
                Directory.CreateDirectory(sourceDirectory);
            }

            if(!Directory.Exists(destDirectory))
            {
                Directory.CreateDirectory(destDirectory);
            }

            copyFile(sourceDirectory, destDirectory);

            string[] directories = Directory.GetDirectories(sourceDirectory);

            for(int i = 0; i < directories.Length; i++)
            {
                // The relative part is cut after sourceDirectory plus one separator: source
                // "E:\out\images" and child "E:\out\images\sub" give "sub". This expects
                // sourceDirectory without a trailing separator.
                string destPath = destDirectory + "\\" + directories[i].Substring(sourceDirectory.Length + 1);

                copyDirectory(directories[i], destPath);
            }
            #endregion
        }

        /// <summary>
        /// 文件夹内的文件拷贝
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="destDirectory"></param>
        public static void copyFile(string sourceDirectory, string destDirectory)
        {
            #region
            string[] files = Directory.GetFiles(sourceDirectory);
            for(int i = 0; i < files.Length; i++)
            {
                string destPath = destDirectory + "\\" + files[i].Substring(sourceDirectory.Length + 1);
                // Files already at the destination are overwritten; new ones are copied without
                // the overwrite flag.
                if(File.Exists(destPath))
                {
                    File.Copy(files[i], destPath, true);
                }
                else
                {
                    File.Copy(files[i], destPath);
                }
            }
            #endregion
        }


        /// <summary>
        /// 压缩文件夹
        /// </summary>
        public static void ZipFile(string strFile, string strZip)
        {
            if(strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
            { strFile += Path.DirectorySeparatorChar; }
            //创建一个名为“strZip”的文件路径
            ZipOutputStream s = new ZipOutputStream(File.Create(strZip));
            //设置压缩级别
            s.SetLevel(6);
            // The folder is passed twice: once as the tree to walk and once as the root that entry
            // names are made relative to.
            zip(strFile, s, strFile);
            //压缩后将这个文件流清空，并且将这个文件流关闭
            s.Finish();
            s.Close();
            //删除要压缩的文件夹
            DirectoryInfo directoryInfo = new DirectoryInfo(strFile);
            // The folder is deleted recursively only after the archive is finished and closed; if
            // zipping throws first, the folder is left in place.
            if(directoryInfo.Exists)
            {
                directoryInfo.Delete(true);
            }
        }

        public void NewZip(string folderName, string fileSourcePath, string fileDestPath, string directorySourcePath, string directoryDestPath, string strFile, string strZip, string exeName)
        {
            // Works like Zip, but exeName is also copied into the staging folder and packed beside
            // the CSV.
            CreateFolderAndMove(folderName, fileSourcePath, folderName + "\\", directorySourcePath, folderName + "\\", exeName);
            ZipFile(folderName, strZip);
        }

        /// <summary>
        /// 复制更改路径保存运行程序是执行的压缩
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="fileSourcePath"></param>
        /// <param name="fileDestPath"></param>
        /// <param name="directorySourcePath"></param>
        /// <param name="directoryDestPath"></param>
        public static void CreateFolderAndMove(string folderName, string fileSourcePath, string fileDestPath, string directorySourcePath, string directoryDestPath,string exeName)
        {
            #region
            //创建压缩文件夹
            DirectoryInfo folderInfo = new DirectoryInfo(folderName);
            folderInfo.Create();

            //复制文件夹执行速度很快 
            DirectoryInfo directoryInfo = new DirectoryInfo(directorySourcePath);
            string destPathImage = directoryDestPath + directoryInfo.Name;

            copyDirectory(directorySourcePath, destPathImage);

            //拷贝csv文件
            FileInfo fileInfo = new FileInfo(fileSourcePath);
            string csvName = fileDestPath + fileInfo.Name;
            File.Copy(fileSourcePath, csvName);
            //拷贝上传csv到淘宝的exe文件
            FileInfo exeFileInfo = new FileInfo(exeName);
            string exeFileName = fileDestPath + exeFileInfo.Name;
            // Like the CSV copy, this throws if the staging folder already has a file with the
            // exe's name.
            File.Copy(exeName, exeFileName);
            #endregion
        }
    }
}
