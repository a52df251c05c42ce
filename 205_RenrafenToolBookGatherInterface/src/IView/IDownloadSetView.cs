/*
 * View contract for download and export settings, adding only a parameterless ShowView to
 * IViewBase; no presenter property is declared.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 下载和导出设置
    /// </summary>
    public interface IDownloadSetView : IViewBase
    {
        void ShowView();
    }
}
