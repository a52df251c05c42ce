/*
 * Thin presenter for the download-detail window. Each getList overload returns the service's
 * download records, the second one filtered by a state value passed through unchanged, and each
 * OnShow overload opens the view with or without that state. Both collaborators are public fields
 * set once in the constructor.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Presenter
{
    /// <summary>
    /// 下载明细窗口的
    /// </summary>
    public class ExportDetailPresenter : IExportDetailPresenter
    {
        public IExportDetailService _ExportDetailService;
        public IExportDetailView _ExportDetailView;

        public ExportDetailPresenter(IExportDetailService ExportDetailService, IExportDetailView ExportDetailView)
        {
            _ExportDetailService = ExportDetailService;
            _ExportDetailView = ExportDetailView;
        }

        public IList<Sp_DownloadRecord> getList()
        {
            return _ExportDetailService.getList();
        }
    
        /// <summary>
        /// The state value is not checked here; what it selects is left to the service.
        /// </summary>
        public IList<Sp_DownloadRecord> getList(int state)
        {
            return _ExportDetailService.getList(state);
        }

        /// <summary>
        /// 显示下载明细视图
        /// </summary>
        public void OnShow()
        {
            _ExportDetailView.ShowView();
        }

        /// <summary>
        /// 显示失败的下载范围
        /// </summary>
        /// <param name="state"></param>
        public void OnShow(int state)
        {
            _ExportDetailView.ShowView(state);
        }
    }
}
