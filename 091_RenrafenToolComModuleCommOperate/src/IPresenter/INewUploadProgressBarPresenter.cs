/*
 * Declares an upload progress presenter with a settable isStop flag. It sets up the bar with a
 * maximum and text, pushes OneKeyProgressBarViewEntity updates, and stops.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 上传进度条Presenter接口
    /// </summary>
    public interface INewUploadProgressBarPresenter : ICommonPresenterBase
    {
        bool isStop { get; set; }

        void ShowView();

        void InitialProgressBar(int maxCount, string progressInfo);

        void ShowCurrentProgress(OneKeyProgressBarViewEntity viewEntity);

        void StopUpload();
    }
}
