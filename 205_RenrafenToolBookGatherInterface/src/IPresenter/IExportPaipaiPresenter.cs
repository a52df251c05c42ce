/*
 * Presenter contract for the ExportPaipai step with one entry point, Start, which receives the
 * download-details UserControl like the other export presenters.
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
    /// 展示器：ExportPaipaiPresenter
    /// </summary>
    public interface IExportPaipaiPresenter : IPresenterBase
    {
        void Start(UserControl downloadDetailsView);
    }
}
