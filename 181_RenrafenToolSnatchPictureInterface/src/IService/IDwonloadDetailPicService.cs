using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IService
{
    /// <summary>
    /// 下载一个网站的商品详情：保存商品和它的图片地址（各网站一个实现，按名称取）
    /// </summary>
    public interface IDwonloadDetailPicService : IServiceBase
    {
        /// <summary>
        /// 下载进度变化
        /// </summary>
        event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        /// <summary>
        /// 下载结束
        /// </summary>
        event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 开始下载（在后台线程中进行，事件在界面线程上触发）
        /// </summary>
        /// <param name="spwaitItemList">待抓取商品</param>
        /// <param name="dicOnlineyKeyAndContent">商品编号和浏览器取得的商品页面（没有时为null）</param>
        /// <param name="sysId">网站编号</param>
        void StartDowndload(IList<Sp_waitDownloadItem> spwaitItemList, Dictionary<string, string> dicOnlineyKeyAndContent, int sysId);
    }
}
