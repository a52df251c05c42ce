using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadToTB.IService
{
    /// <summary>
    /// 选择数据包服务
    /// </summary>
    public interface ISelectPackageService
    {
        /// <summary>
        /// 清除流程信息
        /// </summary>
        void Clear();

        /// <summary>
        /// 检查数据包文件
        /// </summary>
        /// <param name="fileName">数据包文件</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="sysEnum">数据包所属系统</param>
        /// <returns>是否可用</returns>
        bool CheckFile(string fileName, out string errMsg, out SysEnum sysEnum);

        /// <summary>
        /// 获取可转换的目标系统
        /// </summary>
        IList<Sys_sysInfo> GetAimSysList(SysEnum sysEnum);

        /// <summary>
        /// 获取图片文件夹中的图片数
        /// </summary>
        int GetPhotoCnt(string photoPath);

        /// <summary>
        /// 临时文件夹
        /// </summary>
        string TempFolder { get; }

        /// <summary>
        /// 水印图片文件夹
        /// </summary>
        string WaterPicPath { get; }

        /// <summary>
        /// 程序所在文件夹
        /// </summary>
        string CurrentDomainDirectory { get; }
    }
}
