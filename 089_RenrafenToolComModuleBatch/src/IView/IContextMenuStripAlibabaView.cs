/*
 * Declares the Alibaba context menu view, which receives the batch edit type ids that decide which
 * menu items are visible.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    ///  阿里巴巴：右键菜单的视图：要弹出的功能范围
    /// </summary>
    internal interface IContextMenuStripAlibabaView : IViewBase
    {
        IContextMenuStripPresenter ContextMenuStripPresenter { get; set; }

        void InitializeItemsVisible(IList<int> batchEditTypeList);
    }
}
