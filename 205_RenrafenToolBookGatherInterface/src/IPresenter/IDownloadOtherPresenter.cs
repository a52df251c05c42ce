/*
 * Presenter contract for the download step. Start and ResStart begin or restart it,
 * UpdateOperationData saves step state and FinishExport ends the export. The four properties
 * expose the conversion, export, import and finish presenters.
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
    /// 展示器：DownloadOtherPresenter
    /// </summary>
    public interface IDownloadOtherPresenter : IPresenterBase
    {
        void Start();

        void ResStart();

        void FinishExport();

        void UpdateOperationData(OperationData data);

        ITransDetailResultSysPresenter TransDetailResultSysPresenter { get; }

        IExportDataPresenter ExportDataPresenter { get; }

        IImportEzhangguiPresenter ImportEzhangguiPresenter { get; }

        IExportFinishPresenter ExportFinishPresenter { get; }
    }
}
