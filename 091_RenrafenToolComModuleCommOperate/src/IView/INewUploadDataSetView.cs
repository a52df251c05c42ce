/*
 * Upload data-settings view: ShowView plus a presenter property named DataSetPresenter.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface INewUploadDataSetView :  IViewBase
    {
        void ShowView();
        INewUploadDataSetPresenter DataSetPresenter { get; set; }
    }
}
