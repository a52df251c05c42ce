using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IService
{
    /// <summary>
    /// 抓取条件设置
    /// </summary>
    public interface IConditionsSettingService : IServiceBase
    {
        /// <summary>
        /// 当前用户的待抓取商品
        /// </summary>
        IList<Sp_waitDownloadItem> GetSpwaitDownloadItemList();

        /// <summary>
        /// 待抓取商品重新设为未下载
        /// </summary>
        void UpdateWaitDownloadItem();
    }
}
