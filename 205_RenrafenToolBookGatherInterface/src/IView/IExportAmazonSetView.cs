/*
 * View contract for Amazon export settings; ShowView receives the Sp_exportDefaultValueItem to
 * display, so the caller loads it first.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 亚马逊导出设置
    /// </summary>
    public interface IExportAmazonSetView : IViewBase
    {
        void ShowView(Sp_exportDefaultValueItem spExportDefault);
    }
}
