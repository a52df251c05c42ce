/*
 * Declares the Paipai context menu view. Item visibility is set from a list of batch edit type
 * ids, and several menu groups are each filled from their own enum item list.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：右键菜单的视图：要弹出的功能范围
    /// </summary>
    internal interface IContextMenuStripPaipaiView : IViewBase
    {
        IContextMenuStripPresenter ContextMenuStripPresenter { get; set; }

        void InitializeItemsVisible(IList<int> batchEditTypeList);

        /// <summary>
        /// Each Initialize method from here on takes the Sys_sysEnumItem list for the group named
        /// by its suffix; Paipai adds AutoPub and XN groups.
        /// </summary>
        void InitializeFP(IList<Sys_sysEnumItem> enumItemList);

        void InitializeBX(IList<Sys_sysEnumItem> enumItemList);

        void InitializeTJ(IList<Sys_sysEnumItem> enumItemList);

        void InitializeAutoPub(IList<Sys_sysEnumItem> enumItemList);

        void InitializeReturn(IList<Sys_sysEnumItem> enumItemList);

        void InitializeXN(IList<Sys_sysEnumItem> enumItemList);
    }
}
