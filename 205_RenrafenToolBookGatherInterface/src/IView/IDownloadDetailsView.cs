/*
 * View contract for download progress: the bar is initialised either from a ProgressBarViewEntity
 * or from a bare maximum, then updated with further entities.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 下载图书详情的进度
    /// </summary>
    public interface IDownloadDetailsView : IViewBase
    {
        void ShowView();

        void InitialProgressBar(ProgressBarViewEntity viewEntity);

        void InitialProgressBar(int maxValue);

        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);
    }
}
