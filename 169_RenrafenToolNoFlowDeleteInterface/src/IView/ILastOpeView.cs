using System.Collections.Generic;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IView
{
    /// <summary>
    /// 上次操作
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        /// <summary>
        /// Presenter
        /// </summary>
        ILastOpePresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();
    }
}
