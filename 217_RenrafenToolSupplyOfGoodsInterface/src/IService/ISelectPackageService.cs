using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.SupplyOfGoods.IService
{
    /// <summary>
    /// 选择数据包
    /// </summary>
    public interface ISelectPackageService : IServiceBase
    {
        /// <summary>
        /// 导入时存放临时图片的文件夹
        /// </summary>
        string TempFolder { get; }

        /// <summary>
        /// 清空上次操作的数据
        /// </summary>
        void Clear();

        /// <summary>
        /// 检查数据包文件，得出它的来源系统
        /// </summary>
        bool CheckFile(string fileName, out string msg, out SysEnum sysEnum);

        /// <summary>
        /// 数据包可以转换到的目标系统
        /// </summary>
        IList<Sys_sysInfo> GetAimSysList(SysEnum sysEnum);

        /// <summary>
        /// 图片文件夹中的图片数
        /// </summary>
        int GetPhotoCnt(string photoPath);
    }
}
