/*
 * Presenter contract for the download-record list. getList and OnShow each come with and without a
 * state filter, matching the two IExportDetailDao reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.IPresenter
{
    /// <summary>
    /// 展示器：ExportDetailPresenter
    /// </summary>
    public interface IExportDetailPresenter : IPresenterBase
    {
        IList<Sp_DownloadRecord> getList();

        IList<Sp_DownloadRecord> getList(int state);

        void OnShow();

        void OnShow(int state);
    }
}
