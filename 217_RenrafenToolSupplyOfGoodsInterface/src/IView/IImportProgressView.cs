/*
 * View contract for the progress page. It holds its presenter and offers the same initialise,
 * show-progress, combined initialise-and-show and title methods as IImportProgressPresenter.
 */
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IView
{
    /// <summary>
    /// 进度页面
    /// </summary>
    public interface IImportProgressView : IViewBase
    {
        IImportProgressPresenter Presenter { get; set; }

        void Intitial(ProgressBarViewEntity viewEntity);

        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);

        void InitialAndShow(ProgressBarViewEntity viewEntity);

        void SetTitle(string title);
    }
}
