/*
 * Declares the public batch edit view and a delegate type for handlers that receive a
 * BatchEditViewEntity.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public delegate void ClickBatchEditEventHandle(BatchEditViewEntity viewEntity);

    /// <summary>
    /// 批量编辑模块 视图接口
    /// </summary>
    public interface IBatchEditView : IViewBase
    {
        IBatchEditPresenter BatchEditPresenter { get; set; }

        /// <summary>
        /// Enabled state is driven by the given SysEnum value.
        /// </summary>
        void ChangeViewEnabled(SysEnum sysEnum);

        void ChangeViewVisible(bool visible);

        /// <summary>
        /// Takes a WinForms ContextMenuStrip to load as the dropdown.
        /// </summary>
        void LoadDropDown(ContextMenuStrip contextMenuStrip);
    }
}
