using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// Data used when reporting errors: it uploads the error text and gathers context such as the
    /// most recently used tool and the local client tools.
    /// </summary>
    interface IExceptionDao : IDaoBase
    {
        /// <summary>
        /// 异常上报
        /// </summary>
        /// <param name="error"></param>
        void UploadErrInfo(string error);

        /// <summary>
        /// 获取最近一次使用的工具
        /// </summary>
        /// <returns></returns>
        Tool_latestUse GetLatestUseTool();

        /// <summary>
        /// 获取所有的已有的客户端本地工具
        /// </summary>
        /// <returns></returns>
        IList<Tool_productsInfo> GetAllClientTool();
    }
}
