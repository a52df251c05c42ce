using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 图片搬家页面接口
    /// </summary>
    public interface IVDPicMoveView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IVDPicMovePresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView(IList<UploadTaskDetail> uploadTaskDetailList);

        /// <summary>
        /// 显示页面，isCloseFlag为关闭标记
        /// </summary>
        void ShowView(IList<UploadTaskDetail> uploadTaskDetailList, bool isCloseFlag);

        /// <summary>
        /// 刷新一个宝贝的搬家信息
        /// </summary>
        void RefreshMoveInfo(VDPicMoveItemViewEntity picMoveItem);

        /// <summary>
        /// 全部搬完
        /// </summary>
        void CompleteMoveTast();

        /// <summary>
        /// 初始化进度
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// 当前进度
        /// </summary>
        void SetCurrentProgress(int currentCount, string progressInfo);
    }
}
