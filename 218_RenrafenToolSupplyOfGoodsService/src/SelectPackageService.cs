/*
 * Checks a chosen data package before import, works out which system produced it and which systems
 * it can be converted to, counts picture files and clears the previous run's data. CheckFile is
 * the gate. It returns false with a message for every rejection, and the sysEnum it yields feeds
 * GetAimSysList. GetPhotoCnt and TempFolder only look at paths and write nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.IDao;
using Renrafen.Tool.SupplyOfGoods.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.Service
{
    /// <summary>
    /// 选择数据包：检查数据包文件、目标系统、图片数，清空上次的数据
    /// </summary>
    public class SelectPackageService : ISelectPackageService, IServiceBase
    {
        private ICommonDao _commonDao;

        public SelectPackageService(ICommonDao commonDao)
        {
            _commonDao = commonDao;
        }

        /// <summary>
        /// 清空当前用户上次操作的商品和流程信息
        /// </summary>
        public void Clear()
        {
            _commonDao.DeleteAllData();
        }

        /// <summary>
        /// 数据包须为存在的CSV文件；第一行为“version 1.00”的是淘宝助理数据包（淘宝），
        /// 其余有标题行和至少一行数据的按阿里巴巴数据包处理
        /// </summary>
        public bool CheckFile(string fileName, out string msg, out SysEnum sysEnum)
        {
            // Both out values are set first so that every return path leaves them defined;
            // rejections before the file is read keep sysEnum at 无.
            sysEnum = SysEnum.无;
            msg = string.Empty;
            if (string.IsNullOrEmpty(fileName))
            {
                msg = "请选择数据包文件";
                return false;
            }
            if (!File.Exists(fileName))
            {
                msg = "选择的文件不存在，请重新选择";
                return false;
            }
            // The extension check ignores case, so "DATA.CSV" passes.
            if (Path.GetExtension(fileName).ToLower() != ".csv")
            {
                msg = "数据包必须为CSV格式";
                return false;
            }
            string[] lines;
            try
            {
                // Encoding.Default reads the file with the system's ANSI code page.
                lines = File.ReadAllLines(fileName, Encoding.Default);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // A read failure is reported as 系统错误, so callers can tell it apart from a bad
                // package.
                sysEnum = SysEnum.系统错误;
                msg = "读取数据包出错：" + ex.Message;
                return false;
            }
            if (lines.Length > 0 && lines[0].Trim().TrimStart('\uFEFF').StartsWith("version"))
            {
                sysEnum = SysEnum.Taobao;
                // A Taobao package with fewer than four lines, e.g. three, is rejected as empty
                // while sysEnum already says Taobao.
                if (lines.Length < 4)
                {
                    msg = "数据包中没有商品";
                    return false;
                }
                return true;
            }
            // Any other CSV counts as Alibaba if it has a header and at least one data line; an
            // empty file ends here too and keeps sysEnum at 无.
            if (lines.Length < 2)
            {
                msg = "数据包中没有商品";
                return false;
            }
            sysEnum = SysEnum.Alibaba;
            return true;
        }

        /// <summary>
        /// 可转换到的目标系统：淘宝、阿里巴巴、京东中数据包本身的系统以外的
        /// </summary>
        public IList<Sys_sysInfo> GetAimSysList(SysEnum sysEnum)
        {
            IList<Sys_sysInfo> list = new List<Sys_sysInfo>();
            foreach (Sys_sysInfo info in ToolServer.SysData.GetSysInfos())
            {
                // Keeps only the entries with ids 1, 7 and 9, and drops the one whose id equals
                // the package's enum value.
                if ((info.Id == 1 || info.Id == 7 || info.Id == 9) && info.Id != (int)sysEnum)
                {
                    list.Add(info);
                }
            }
            return list;
        }

        public int GetPhotoCnt(string photoPath)
        {
            // A null, empty or missing path counts as zero pictures instead of throwing.
            if (string.IsNullOrEmpty(photoPath) || !Directory.Exists(photoPath))
            {
                return 0;
            }
            int fileCnt = 0;
            // Only the top folder is scanned; files in subfolders are not counted.
            foreach (string file in Directory.GetFiles(photoPath))
            {
                string extension = Path.GetExtension(file).ToLower();
                // Extensions are lower-cased first, so ".JPG" counts; .tbi and .ali files are
                // counted alongside the common image types.
                if (extension == ".jpg" || extension == ".jpeg" || extension == ".gif" || extension == ".png" || extension == ".bmp" || extension == ".tbi" || extension == ".ali")
                {
                    fileCnt++;
                }
            }
            return fileCnt;
        }

        /// <summary>
        /// 导入时存放临时图片的文件夹：程序目录下 pic/工具代码
        /// </summary>
        public string TempFolder
        {
            get
            {
                // Built on every read from the app directory, "pic" and the tool code; the folder
                // is not created here.
                return Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "pic"), CommonData.ToolCode);
            }
        }
    }
}
