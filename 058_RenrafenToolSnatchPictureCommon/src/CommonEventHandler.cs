using Renrafen.Tool.SnatchPicture.ViewEntity;

namespace Renrafen.Tool.SnatchPicture.Common
{
    /// <summary>
    /// 公共使用的委托
    /// </summary>
    public delegate void InitialViewPicHander(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="viewEntity"></param>
    public delegate void InitialViewPicDel(ProgressBarViewEntity viewEntity);
    /// <summary>
    /// 进度条改变 委托
    /// </summary>
    /// <param name="viewEntity"></param>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);
    /// <summary>
    /// 进度条改变 提交至主线程的消息队列
    /// </summary>
    /// <param name="viewEntity"></param>
    public delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// Passes the progress entity when a download finishes.
    /// </summary>
    public delegate void FireDownloadEndDel(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// Event signature for download completion, matching FireDownloadEndDel.
    /// </summary>
    public delegate void DownloadEndEventHandler(ProgressBarViewEntity viewEntity);
}
