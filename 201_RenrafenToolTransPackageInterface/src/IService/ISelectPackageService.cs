using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.TransPackage.IService
{
    /// <summary>
    /// 选择转货对象的业务接口
    /// </summary>
    public interface ISelectPackageService : IServiceBase
    {
        /// <summary>
        /// 清除转货配置
        /// </summary>
        void Clear();

        /// <summary>
        /// 检查Csv数据包，得出它的格式（淘宝或阿里）
        /// </summary>
        bool CheckFile(string fileName, out string errMsg, out SysEnum sysEnum);

        /// <summary>
        /// 获取可对拷的系统
        /// </summary>
        IList<Sys_sysInfo> GetAimSysList(SysEnum sysEnum);

        /// <summary>
        /// 获取对应的图片数量
        /// </summary>
        int GetPhotoCnt(string photoPath);

        /// <summary>
        /// 图片临时文件夹
        /// </summary>
        string TempFolder { get; }

        /// <summary>
        /// 水印文件路径
        /// </summary>
        string WaterPicPath { get; }

        /// <summary>
        /// 当前路径
        /// </summary>
        string CurrentDomainDirectory { get; }
    }
}
