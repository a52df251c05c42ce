/*
 * View contract for download records, shown either unfiltered or for one int state, matching the
 * two getList overloads of the detail service.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 下载明细
    /// </summary>
    public interface IExportDetailView : IViewBase
    {
        void ShowView();

        void ShowView(int state);
    }
}
