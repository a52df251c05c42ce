using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// MogujieProgressBarPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IMogujieProgressBarPresenter : IPresenterBase
    {
        void ShowView();

        /// <summary>
        /// maxCount sets the bar's upper bound; later progress updates are measured against it.
        /// </summary>
        void InitialProgressBar(int maxCount, string progressInfo);

        void ShowCurrentProgress(MogujieProgressBarViewEntity viewEntity);
    }
}
