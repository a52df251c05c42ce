using System.Collections.Generic;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IView
{
    /// <summary>
    /// 使用须知
    /// </summary>
    public interface IWarningInfoView : IViewBase
    {
        /// <summary>
        /// Presenter
        /// </summary>
        IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();
    }
}
