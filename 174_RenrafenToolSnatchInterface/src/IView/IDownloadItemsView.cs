using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.IView
{
    /// <summary>
    /// 抓取进度视图接口
    /// </summary>
    public interface IDownloadItemsView : IViewBase
    {
        /// <summary>
        /// 呈现器
        /// </summary>
        IDownloadItemsPresrnter Presenter { get; set; }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="maxCount">商品总数</param>
        void InitialProgressBar(int maxCount);

        /// <summary>
        /// 显示视图
        /// </summary>
        void ShowView();

        /// <summary>
        /// 开始一批商品的下载
        /// </summary>
        /// <param name="count">本批商品数</param>
        void AddBatchCount(int count);

        /// <summary>
        /// 一批商品下载结束
        /// </summary>
        void SetMinCount();

        /// <summary>
        /// 显示当前进度
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);
    }
}
