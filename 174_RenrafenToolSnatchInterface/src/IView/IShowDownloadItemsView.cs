using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.IView
{
    /// <summary>
    /// 抓取结果视图接口
    /// </summary>
    public interface IShowDownloadItemsView : IViewBase
    {
        /// <summary>
        /// 呈现器
        /// </summary>
        IShowDownloadItemsPresenter Presenter { get; set; }

        /// <summary>
        /// 显示抓取到的商品
        /// </summary>
        /// <param name="downloadMsg">抓取结果信息</param>
        /// <param name="itemList">商品列表</param>
        /// <param name="isExcludeHistoryData">是否排除历史数据</param>
        void ShowItem(string downloadMsg, IList<Sp_item> itemList, bool isExcludeHistoryData);
    }
}
