/*
 * Validates a user-selected CSV data package and supplies helper paths and counts for the upload
 * tool. CheckFile runs its checks in a fixed order: name, existence, extension, header recognition
 * through GetFileSysEnum, then at least one data row through FileHasRecord. It stops at the first
 * failure and returns an error message. GetFileSysEnum also detects the file's encoding and stores
 * it in _fileEncoding. The remaining members filter target systems, count image files, clear the
 * temp folder, and build folder paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.Tool.UploadToTB.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using System.IO;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadToTB.IDao;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadToTB.Common;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadToTB.Service
{
    public class SelectPackageService : ISelectPackageService, IServiceBase
    {
        private ICommonDao _commonDao;
        /// <summary>
        /// Starts as Encoding.Default and is replaced on each GetFileSysEnum call by the encoding
        /// detected for that file.
        /// </summary>
        private Encoding _fileEncoding = Encoding.Default;

        public SelectPackageService(ICommonDao commonDao)
        {
            _commonDao = commonDao;
        }

        /// <summary>
        /// Removes the stored step info through the DAO, the same record CommonService converts.
        /// </summary>
        public void Clear()
        {
            _commonDao.DeleteStepInfo();
        }

        /// <summary>
        /// sysEnum stays SysEnum.无 when an earlier check fails. It is set only once header
        /// detection runs, so callers should read it only after a true result or a header-related
        /// error.
        /// </summary>
        public bool CheckFile(string fileName, out string errMsg, out SysEnum sysEnum)
        {
            sysEnum = SysEnum.无;
            errMsg = string.Empty;

            if (string.IsNullOrEmpty(fileName))
            {
                errMsg = "请选择数据包文件";
                return false;
            }

            if (!File.Exists(fileName))
            {
                errMsg = "选择的文件不存在，请重新选择";
                return false;
            }

            // The extension is lowercased, so ".CSV" also passes.
            string strExtension = Path.GetExtension(fileName).ToLower();
            if (strExtension != ".csv")
            {
                errMsg = "数据包必须为CSV格式";
                return false;
            }

            sysEnum = GetFileSysEnum(fileName);
            if (sysEnum == SysEnum.无)
            {
                errMsg = "请选择格式正确的淘宝数据包";
                return false;
            }

            // Header detection returns SysEnum.系统错误 for any read exception, and this check reports
            // it to the user as the file being open.
            if (sysEnum == SysEnum.系统错误)
            {
                errMsg = "当前文件已打开，请关闭后重新导入";
                return false;
            }

            bool hasRecord = FileHasRecord(fileName);
            if (!hasRecord)
            {
                errMsg = "数据包不能为空，请重新选择";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false only when the first line or the second line is missing or empty. It reads
        /// with Encoding.Default rather than _fileEncoding. An exception is logged, and the method
        /// then falls through to true.
        /// </summary>
        private bool FileHasRecord(string fileName)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(fileName, Encoding.Default);
                string titleline = reader.ReadLine();
                if (string.IsNullOrEmpty(titleline))
                {
                    return false;
                }

                string contentLine = reader.ReadLine();//至少2行，第1行为标题，第2行为数据
                if (string.IsNullOrEmpty(contentLine))
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// Recognises two header layouts. If the first line splits into one field, or its first
        /// field contains "version 1.00", the first two lines are treated as a preamble. In that
        /// case the third line must have at least three fields, and one of the first three must
        /// contain "宝贝". Otherwise the first line itself must contain all six listed column titles.
        /// </summary>
        private SysEnum GetFileSysEnum(string fileName)
        {
            StreamReader reader = null;
            try
            {
                _fileEncoding = GetFileEncoding(fileName);
                reader = new StreamReader(fileName, _fileEncoding);
                string titleline = reader.ReadLine();

                if (string.IsNullOrEmpty(titleline))
                {
                    return SysEnum.无;
                }
                // The line is split on pipe, tab and comma together, so "a,b\tc" yields three
                // fields.
                string[] title = titleline.Split(new char[] { '|', '\t', ',' });
                if (title == null||title.Length == 1 || title[0].IndexOf("version 1.00") != -1)
                {
                    // Both reads are needed: the first is discarded and the second supplies the
                    // file's third line as the header.
                    titleline = reader.ReadLine();
                    titleline = reader.ReadLine();
                    if (titleline == null)
                    {
                        return SysEnum.无;
                    }
                    title = titleline.Split(new char[] { '|', '\t', ',' });
                    if (title == null || title.Length < 3)
                    {
                        return SysEnum.无;
                    }
                    if (title[0].IndexOf("宝贝") != -1 || title[1].IndexOf("宝贝") != -1 || title[2].IndexOf("宝贝") != -1)
                    {
                        return SysEnum.淘宝;
                    }
                }
                else
                {
                    if (titleline.Contains("宝贝名称") && titleline.Contains("宝贝类目")
                        && titleline.Contains("出售方式") && titleline.Contains("宝贝价格") && titleline.Contains("宝贝数量") && titleline.Contains("宝贝描述"))
                    {
                        return SysEnum.淘宝;
                    }
                    else
                    {
                        return SysEnum.无;
                    }
                }

                if (title == null)
                {
                    return SysEnum.无;
                }

                if (title[0].IndexOf("宝贝") != -1 || title[1].IndexOf("宝贝") != -1 || title[2].IndexOf("宝贝") != -1)
                {
                    return SysEnum.淘宝;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as the file being unreadable, is logged and returned as
                // SysEnum.系统错误, which CheckFile reports to the user.
                Log.WriteLog(ex);
                return SysEnum.系统错误;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            // Reached when the preamble layout's third line has no "宝贝" in its first three fields.
            return SysEnum.无;
        }

        /// <summary>
        /// Looks up an Encoding by the BodyName of the encoding detected by TxtFileEncoding. If the
        /// file name is empty, no detection runs, and Encoding.Default is used.
        /// </summary>
        private Encoding GetFileEncoding(string fileName)
        {
            Encoding encoding;
            string aimEncoding = String.Empty;
            if (!String.IsNullOrEmpty(fileName))
            {
                TxtFileEncoding txtFileEncoding = new TxtFileEncoding();
                Encoding encType = txtFileEncoding.GetEncoding(fileName);
                aimEncoding = encType.BodyName.ToString();
            }

            if (!String.IsNullOrEmpty(aimEncoding))
            {
                encoding = Encoding.GetEncoding(aimEncoding);
            }
            else
            {
                encoding = Encoding.Default;
            }
            return encoding;
        }

        /// <summary>
        /// Keeps only systems with Id 1, 7 or 9, leaving out the one whose Id equals sysEnum's
        /// numeric value. A sysEnum worth 1 returns the entries with Id 7 and 9 that exist.
        /// </summary>
        public IList<Sys_sysInfo> GetAimSysList(SysEnum sysEnum)
        {
            IList<Sys_sysInfo> list = new List<Sys_sysInfo>();
            IList<Sys_sysInfo> sysList = ToolServer.SysData.GetSysInfos();
            foreach (Sys_sysInfo info in sysList)
            {
                if (info.Id == 1 || info.Id == 7 || info.Id == 9)
                {
                    if (info.Id != (int)sysEnum)
                    {
                        list.Add(info);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Counts files matching each image extension in the top directory only, and sums the
        /// counts. A null, empty or missing path gives 0.
        /// </summary>
        public int GetPhotoCnt(string photoPath)
        {
            if (string.IsNullOrEmpty(photoPath) || !Directory.Exists(photoPath))
            {
                return 0;
            }
            return Directory.GetFiles(photoPath, "*.jpg").Length + Directory.GetFiles(photoPath, "*.gif").Length + Directory.GetFiles(photoPath, "*.png").Length + Directory.GetFiles(photoPath, "*.tif").Length + Directory.GetFiles(photoPath, "*.jpeg").Length + Directory.GetFiles(photoPath, "*.bmp").Length + Directory.GetFiles(photoPath, "*.ali").Length + Directory.GetFiles(photoPath, "*.tbi").Length;
        }

        /// <summary>
        /// Deleting and recreating are wrapped separately, so a failed delete is logged and
        /// creation is still attempted. The folder may then keep old files.
        /// </summary>
        private void ClearTempFolder(string tempFolder)
        {
            try
            {
                if (Directory.Exists(tempFolder))
                {
                    DeleteFolder(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            try
            {
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Removes contents depth-first, then the directory itself. Read-only files are reset to
        /// Normal first, because File.Delete fails on read-only files. Exceptions propagate to the
        /// caller.
        /// </summary>
        private void DeleteFolder(string directoryPath)
        {
            foreach (string d in Directory.GetFileSystemEntries(directoryPath))
            {
                if (File.Exists(d))
                {
                    FileInfo file = new FileInfo(d);
                    if (file.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        file.Attributes = FileAttributes.Normal;
                    File.Delete(d);
                }
                else
                {
                    DeleteFolder(d);
                }
            }
            Directory.Delete(directoryPath);
        }

        /// <summary>
        /// Recomputed on each read from the application base directory. The folder is not created
        /// here.
        /// </summary>
        public string TempFolder
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pic", "UPLOADTOTB");
            }
        }

        public string WaterPicPath
        {
            get
            {
                return Path.Combine(AppConfig.CurrentDomainDirectory, "WaterPic", CommonData.ToolCode);
            }
        }

        /// <summary>
        /// Uses the directory of the executing assembly's first module, always ending in a
        /// backslash. For example, "C:\App" becomes "C:\App\".
        /// </summary>
        public string CurrentDomainDirectory
        {
            get
            {
                string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!path.EndsWith("\\"))
                {
                    path += "\\";
                }
                return path;
            }
        }
    }
}
