/*
 * View contract for the export-finished screen, with a single parameterless ShowView beyond
 * IViewBase.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 导出完成
    /// </summary>
    public interface IExportFinishView : IViewBase
    {
        void ShowView();
    }
}
