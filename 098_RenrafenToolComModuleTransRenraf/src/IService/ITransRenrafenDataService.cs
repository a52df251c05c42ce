using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransRenrafenData.DbEntity;

namespace Renrafen.Tool.ComModule.TransRenrafenData.IService
{
    /// <summary>
    /// 专门用于传销总管数据的公用方法接口
    /// </summary>
    public interface ITransRenrafenDataService : ICommonServiceBase
    {
        /// <summary>
        /// 开始传销总管数据导入
        /// </summary>
        /// <param name="dbPathStr"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        string StartImportRenrafen(string dbPathStr,int shopId);

    }
}
