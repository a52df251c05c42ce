using System.Collections.Generic;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IView
{
    /// <summary>
    /// 查找无流量商品
    /// </summary>
    public interface IMainNoFlowDeleteView : IViewBase
    {
        /// <summary>
        /// Presenter
        /// </summary>
        IMainNoFlowDeletePresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();
    }
}
