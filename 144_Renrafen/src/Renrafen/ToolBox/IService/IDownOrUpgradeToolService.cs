/*
 * Declares tool download and upgrade on IServiceBase: version and tool lookups by code, a check
 * that yields the file list and start file, a start call that takes that list, and finish and
 * progress events. The using alias pins Tool_productsInfo to the DbEntity namespace.
 */
#region

using Renrafen.ApiClient.Upgrade;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;

#endregion

namespace Renrafen.ToolBox.IService
{
    // 定义工具在线下载更新功能
    internal interface IDownOrUpgradeToolService : IServiceBase
    {
        Tool_version GetToolVer(string toolCode);
        Tool_productsInfo GetToolByCode(string toolCode);
        bool NeedDownloadOrUpdate(string toolCode, out IList<FileBean> files, out string startFile);
        void StartDownOrUpdate(string toolCode, string toolName, IList<FileBean> files);
        event DownOrUpgradeFinishEventHandler DownOrUpgradeFinish;
        event DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged;
    }
}
