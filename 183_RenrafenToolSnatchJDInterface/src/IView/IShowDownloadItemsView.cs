using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchJD.IView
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
        /// 显示抓取下来的商品
        /// </summary>
        void ShowItem(string downLoadMsg, IList<Sp_item> list, bool isExcludeHistoryData);
    }
}
