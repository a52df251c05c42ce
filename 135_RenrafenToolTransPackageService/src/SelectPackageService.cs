/*
 * Validates a chosen CSV data package and supports the selection step of a transfer. It detects
 * which source system produced the file, lists the other systems the data can be copied to, counts
 * images in a photo folder and resolves working paths. CheckFile runs ordered checks that stop at
 * the first failure and give a message in errMsg. It calls GetFileSysEnum, which detects the
 * file's text encoding, stores it in _fileEncoding and reads the header lines. FileHasRecord then
 * reopens the file to confirm it has data. Clear removes saved step info through the shared DAO.
 */
using Renrafen.Tool.TransPackage.IService;
using Renrafen.Tool.TransPackage.IDao;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using System.IO;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Commom;
using System.Text;
using Renrafen.CommonUtil;
using System;
using System.Reflection;
using Renrafen.Tool.TransPackage.DbEntity;
using Renrafen.Tool.TransPackage.Common;

namespace Renrafen.Tool.TransPackage.Service
{
    /// <summary>
    /// 选择转货对象的业务实现
    /// </summary>
    public class SelectPackageService : ISelectPackageService, IServiceBase
    {
        private ICommonDao _commonDao;
        /// <summary>
        /// Holds the encoding found by the latest GetFileSysEnum call; until then it is
        /// Encoding.Default.
        /// </summary>
        private Encoding _fileEncoding = Encoding.Default;

        public SelectPackageService(ICommonDao commonDao)
        {
            _commonDao = commonDao;
        }

        #region 清除转货配置
        /// <summary>
        /// 清除转货配置
        /// </summary>
        public void Clear()
        {
            _commonDao.DeleteStepInfo();
        }
        #endregion

        #region 检查Csv文件
        /// <summary>
        /// 检查Csv文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="errMsg"></param>
        /// <param name="sysEnum"></param>
        /// <returns></returns>
        public bool CheckFile(string fileName, out string errMsg, out SysEnum sysEnum)
        {
            // Both outputs are set first, so every early return leaves them defined as
            // SysEnum.NULL and an empty message.
            sysEnum = SysEnum.NULL;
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

            // ToLower makes the extension check case-insensitive, so a .CSV file also passes.
            string ext = Path.GetExtension(fileName).ToLower();
            if (ext != ".csv")
            {
                errMsg = "数据包必须为CSV格式";
                return false;
            }

            //获取导入文件格式
            sysEnum = GetFileSysEnum(fileName);
            // NULL means the header matched no known layout. None, tested next, comes from an
            // exception while reading, which the message puts down to the file being open
            // elsewhere.
            if (sysEnum == SysEnum.NULL)
            {
                errMsg = "请选择格式正确的淘宝或阿里数据包";
                return false;
            }

            if (sysEnum == SysEnum.None)
            {
                errMsg = "当前文件已打开，请关闭后重新导入";
                return false;
            }

            //判断导入文件是否为空
            bool fileHasRecord = FileHasRecord(fileName);
            // Runs only after format detection has succeeded.
            if (!fileHasRecord)
            {
                errMsg = "数据包不能为空，请重新选择";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 验证数据包是否为空
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool FileHasRecord(string fileName)
        {
            // Returns false only when the first or second line is empty or missing, so a file
            // needs a header and at least one row. The file is read with Encoding.Default rather
            // than _fileEncoding. A read error is logged and the method still returns true.
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileName, Encoding.Default);
                string firstLine = sr.ReadLine();
                if (string.IsNullOrEmpty(firstLine))
                {
                    return false;
                }

                string secondLine = sr.ReadLine();
                if (string.IsNullOrEmpty(secondLine))
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// 获取导入文件格式
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private SysEnum GetFileSysEnum(string fileName)
        {
            StreamReader sr = null;
            try
            {
                // The encoding is detected before the file is opened so that the header text
                // compares correctly. The result is also kept in the field.
                _fileEncoding = GetFileEncoding(fileName);

                sr = new StreamReader(fileName, _fileEncoding);
                string firstLine = sr.ReadLine();
                if (string.IsNullOrEmpty(firstLine))
                {
                    return SysEnum.NULL;
                }

                // Header fields may be separated by a pipe, a tab or a comma.
                string[] firstNameArray = firstLine.Split('|', '\t', ',');

                /*第一行：第一列为version1.00或者version:5.2.4.4059,判断文件是否打开状态，第二行 判断淘宝 阿里 格式*/
                if (firstNameArray == null || firstNameArray.Length == 1 || firstNameArray[0].IndexOf("version 1.00") != -1)
                {
                    // A single-column first line, or a "version 1.00" marker, means a version line
                    // comes before the header. Two reads skip to the third line, and its first
                    // three fields are checked for 宝贝. If they don't match, the fallback checks
                    // below test the same fields again.
                    firstLine = sr.ReadLine();
                    firstLine = sr.ReadLine();
                    firstNameArray = firstLine.Split('|', '\t', ',');
                    if (firstNameArray == null)
                    {
                        return SysEnum.NULL;
                    }
                    if (firstNameArray[0].IndexOf("宝贝") != -1 || firstNameArray[1].IndexOf("宝贝") != -1 || firstNameArray[2].IndexOf("宝贝") != -1)
                    {
                        return SysEnum.Taobao;
                    }
                }
                else
                {
                    // Otherwise, a first line that contains all six named columns is taken as
                    // SysEnum.Taobao straight away.
                    if (firstLine.Contains("宝贝名称") && firstLine.Contains("宝贝类目") && firstLine.Contains("出售方式") &&
                        firstLine.Contains("宝贝价格") && firstLine.Contains("宝贝数量") && firstLine.Contains("宝贝描述"))
                    {
                        return SysEnum.Taobao;
                    }
                    else if (firstNameArray[0].IndexOf("version:5.2.4.4059") != -1)
                    {
                        // A "version:5.2.4.4059" first field gets the same two-line skip. Fields
                        // 0, 3 and 7 of the third line are then checked for 产品, which means
                        // SysEnum.Ali.
                        firstLine = sr.ReadLine();
                        firstLine = sr.ReadLine();
                        firstNameArray = firstLine.Split('|', '\t', ',');
                        if (firstNameArray == null)
                        {
                            return SysEnum.NULL;
                        }
                        if (firstNameArray[0].IndexOf("产品") != -1 || firstNameArray[3].IndexOf("产品") != -1 || firstNameArray[7].IndexOf("产品") != -1)
                        {
                            return SysEnum.Ali;
                        }
                    }
                    else
                    {
                        // A multi-column first line that has neither the six columns nor this
                        // version marker is rejected.
                        return SysEnum.NULL;
                    }
                }

                //不属于以上格式则判定为null
                if (firstNameArray == null)
                {
                    return SysEnum.NULL;
                }
                // The fallback checks run on whichever line was split last: 宝贝 in fields 0 to 2
                // gives Taobao, 产品 in fields 0, 3 or 7 gives Ali, and the Jd markers in fields 0
                // to 2 give Jd.
                if (firstNameArray[0].IndexOf("宝贝") != -1 || firstNameArray[1].IndexOf("宝贝") != -1 || firstNameArray[2].IndexOf("宝贝") != -1)
                {
                    return SysEnum.Taobao;
                }
                else if (firstNameArray[0].IndexOf("产品") != -1 || firstNameArray[3].IndexOf("产品") != -1 || firstNameArray[7].IndexOf("产品") != -1)
                {
                    return SysEnum.Ali;
                }
                else if (firstNameArray[0].IndexOf("商品") != -1 || firstNameArray[1].IndexOf("商品") != -1 || firstNameArray[2].IndexOf("京东") != -1)
                {
                    return SysEnum.Jd;
                }
                
            }
            catch (System.Exception ex)
            {
                // Any exception while reading or indexing fields returns None, and CheckFile
                // reports None as the file being open.
                Log.WriteLog(ex);
                //可能是因为文件正在使用
                return SysEnum.None;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }

            // Reached when none of the fallback markers match.
            return SysEnum.NULL;
        }

        /// <summary>
        /// Asks TxtFileEncoding for the file's encoding and gets it again by BodyName through
        /// Encoding.GetEncoding. An empty file name or an empty BodyName gives Encoding.Default.
        /// </summary>
        private Encoding GetFileEncoding(string fileName)
        {
            Encoding _encoding;
            string _filecode = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                TxtFileEncoding txtEncoding = new TxtFileEncoding();
                System.Text.Encoding original = txtEncoding.GetEncoding(fileName);
                _filecode = original.BodyName.ToString();
            }

            if (!string.IsNullOrEmpty(_filecode))
            {
                _encoding = System.Text.Encoding.GetEncoding(_filecode);
            }
            else
            {
                _encoding = System.Text.Encoding.Default;
            }

            return _encoding;
        }
        #endregion

        /// <summary>
        /// 获取可对拷的系统
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.ToolBox.DbEntity.Sys_sysInfo> GetAimSysList(SysEnum sysEnum)
        {
            IList<Sys_sysInfo> list = new List<Sys_sysInfo>();
            IList<Sys_sysInfo> sysList = ToolServer.SysData.GetSysInfos();
            foreach (Sys_sysInfo info in sysList)
            {
                // Only the SysEnum Taobao, Ali and Jd systems are candidates, and the source
                // system itself is left out. For example, a SysEnum.Ali file yields the Taobao and
                // Jd entries when both are in the system data.
                if (info.Id == (int)SysEnum.Taobao || info.Id == (int)SysEnum.Ali || info.Id == (int)SysEnum.Jd)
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
        /// 获取对应的图片数量
        /// </summary>
        /// <returns></returns>
        public int GetPhotoCnt(string photoPath)
        {
            // A missing or empty path counts as zero images rather than throwing.
            if (string.IsNullOrEmpty(photoPath) || !Directory.Exists(photoPath))
            {
                return 0;
            }

            // Adds up the files matching eight extension patterns in the top folder only;
            // subfolders are not searched.
            int cnt = Directory.GetFiles(photoPath, "*.jpg").Length + Directory.GetFiles(photoPath, "*.gif").Length +
                Directory.GetFiles(photoPath, "*.png").Length + Directory.GetFiles(photoPath, "*.tif").Length +
                Directory.GetFiles(photoPath, "*.jpeg").Length + Directory.GetFiles(photoPath, "*.bmp").Length +
                Directory.GetFiles(photoPath, "*.ali").Length + Directory.GetFiles(photoPath, "*.tbi").Length;

            return cnt;
        }

        #region 清空临时文件夹
        /// <summary>
        /// 清空临时文件夹
        /// </summary>
        private void ClearTempFolder(string tempFolder)
        {
            // 清除临时文件夹
            try
            {
                // Deletes and then recreates the folder so that it ends up existing and empty.
                // Each phase logs its own failure, so a failed delete still lets creation be
                // tried.
                if (Directory.Exists(tempFolder))
                {
                    DeleteFolder(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            // 创建临时文件夹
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

        private void DeleteFolder(string directoryPath)
        {
            foreach (string d in Directory.GetFileSystemEntries(directoryPath))
            {
                if (File.Exists(d))
                {
                    FileInfo fi = new FileInfo(d);
                    // Read-only files are set back to Normal first, because File.Delete throws on
                    // a read-only file.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fi.Attributes = FileAttributes.Normal;
                    File.Delete(d);
                }
                else
                {
                    // Entries that are not files are directories, and the recursion empties them
                    // before their own Directory.Delete.
                    DeleteFolder(d);
                }
            }

            // Directory.Delete without the recursive flag needs an empty folder, which the loop
            // above arranges.
            Directory.Delete(directoryPath);
        }
        #endregion

        /// <summary>
        /// 图片临时文件夹
        /// </summary>
        public string TempFolder
        {
            get
            {
                // Built on each read from the app domain base directory plus "pic" and
                // "TRANSPACKAGE".
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pic", "TRANSPACKAGE");
            }
        }

        /// <summary>
        /// 水印文件路径
        /// </summary>
        public string WaterPicPath
        {
            get
            {
                // Uses AppConfig's directory, not this class's CurrentDomainDirectory, with the
                // tool code as the last folder.
                return Path.Combine(AppConfig.CurrentDomainDirectory, "WaterPic", CommonData.ToolCode);
            }
        }

        /// <summary>
        /// 当前路径
        /// </summary>
        public string CurrentDomainDirectory
        {
            get
            {
                // Takes the directory of the executing assembly's first module and adds a trailing
                // backslash, so callers can append a file name directly.
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!path.EndsWith(@"\"))
                {
                    path += @"\";
                }
                return path;
            }
        }
    }
}
