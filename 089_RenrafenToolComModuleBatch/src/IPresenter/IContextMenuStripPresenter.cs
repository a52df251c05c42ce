/*
 * Presenter behind a ContextMenuStrip view whose items are built from the list of batch edit type
 * ids handed to OnInitializeItems.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

using Renrafen.Tool.ComModule.Batch.IView;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// ContextMenuStrip的 presenter
    /// </summary>
    interface IContextMenuStripPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 获取视图
        /// </summary>
        ContextMenuStrip ContextMenuStripView { get; }
        /// <summary>
        /// Lets the owner of this presenter react when a batch edit entry is chosen.
        /// </summary>
        event ClickBatchEditEventHandle ClickBatchEdit;
        void OnInitializeItems(IList<int> batchEditTypeList);
        /// <summary>
        /// A chosen menu entry arrives here as a BatchEditViewEntity.
        /// </summary>
        void OnClickBatchEdit(BatchEditViewEntity viewEntity);
    }
}
