/*
 * View contract for the rule-input page, holding its presenter and able to show itself.
 */
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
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
