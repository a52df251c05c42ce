/*
 * View for the rule input page, shown by ShowView and linked to its presenter through
 * DataSetPresenter.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 输入规则页面
    /// </summary>
    public interface IDataSetView : IViewBase
    {
        IDataSetPresenter DataSetPresenter { get; set; }

        void ShowView();
    }
}
