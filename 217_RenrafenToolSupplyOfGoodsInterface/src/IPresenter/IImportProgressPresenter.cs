/*
 * Presenter contract for the progress page used while importing, collecting and exporting. Its
 * methods match those of IImportProgressView: each takes a ProgressBarViewEntity, or a title for
 * SetTitle, and Start takes a file name and a photo path.
 */
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IPresenter
{
    /// <summary>
    /// 导入、采集和导出的进度
    /// </summary>
    public interface IImportProgressPresenter : IPresenterBase
    {
        void Start(string fileName, string photoPath);

        void Intitial(ProgressBarViewEntity viewEntity);

        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);

        void InitialAndShow(ProgressBarViewEntity viewEntity);

        void SetTitle(string title);
    }
}
