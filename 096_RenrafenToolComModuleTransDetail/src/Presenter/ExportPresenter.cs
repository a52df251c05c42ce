/*
 * Runs the export dialog for transfer items. Start shows the list, and OnExprot locks the buttons,
 * resets progress and starts the export through a package service obtained on first use. That
 * service reports back through two events. Progress updates pass to the view, while completion
 * re-enables the buttons, fills the bar and shows a success/failure count box that can close the
 * form. ToolCode reaches the export service only when the service is first created, since it is
 * not registered with the base class.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    /// <summary>
    /// 转载列表导出Presenter
    /// </summary>
    public class ExportPresenter : CommonBasePresenter, IExportPresenter
    {
        private IExportPackageService _exportPackageService;
        private IExportView _exportView;

        public IExportPackageService ExportPackageService
        {
            get
            {
                // Created on first use, so its ToolCode is whatever this presenter holds at that
                // moment. Events are hooked only here, so a service assigned through the setter
                // gets no handlers.
                if (null == _exportPackageService)
                {
                    _exportPackageService = ObjectGetter.GetService<IExportPackageService>();
                    _exportPackageService.ToolCode = ToolCode;
                    _exportPackageService.ProgressChanged += new ProgressChangedEventHandler(_exportPackageService_ProgressChanged);
                    _exportPackageService.IExportCompleted += new ImportCompletedEventHandler(_exportPackageService_IExportCompleted);
                }
                return _exportPackageService;
            }
            set
            {
                _exportPackageService = value;
            }
        }

        /// <summary>
        /// 初始化ExportPresenter
        /// </summary>
        /// <param name="exportView">关联的ExportView</param>
        public ExportPresenter(IExportView exportView)
        {
            _exportView = exportView;
            _exportView.Presenter = this;
        }

        #region IExportPresenter 成员

        /// <summary>
        /// 显示,并加载相关数据
        /// </summary>
        /// <param name="exportViewEntityList">导出实体List</param>
        public void Start(IList<ExportViewEntity> exportViewEntityList)
        {
            _exportView.ShowView(exportViewEntityList);
        }

        /// <summary>
        /// 导出按钮
        /// </summary>
        /// <param name="exportEnum">导出类型</param>
        /// <param name="itemIdList">导出商品列表</param>
        /// <param name="fileName">导出文件名字</param>
        public void OnExprot(Export.ViewEntity.SysEnum exportEnum, IList<int> itemIdList, string fileName, string photoPath, bool taobao5CSV)
        {
            _exportView.SetBtnEnable(false);
            // Progress starts at 0 of 1 until the first ProgressChanged event supplies the real
            // bounds.
            _exportView.InitialProgressView("正在导出数据，请稍候...", 1, 0);
            // The buttons stay disabled until the completion event re-enables them.
            ExportPackageService.StartExport(exportEnum, itemIdList, fileName, photoPath, taobao5CSV);
        }
        #endregion

        #region IExportPresenter 成员

        /// <summary>
        /// Explicit implementation, reachable only through an IExportPresenter reference.
        /// </summary>
        UserControl IExportPresenter.ExportView
        {
            get { return _exportView as UserControl; }
        }

        #endregion

        private void _exportPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _exportView.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }
        private void _exportPackageService_IExportCompleted(int successCount, int failureCount)
        {
            // For 8 successes and 2 failures, the bar is set to 10 of 10 and the box shows both
            // counts.
            int totalCount = successCount + failureCount;
            _exportView.SetBtnEnable(true);
            _exportView.SetCurrentProgress(totalCount, totalCount, string.Empty, "导出完成");
            DialogResult result= XtraMessageBox.Show(string.Format("成功了{0}条,失败了{1}条", DataConvert.ToString(successCount), DataConvert.ToString(failureCount)), "导出商品");
            // The form closes only if the message box returns OK. Any other result leaves it open.
            if (result==DialogResult.OK)
            {
                _exportView.CloseForm();
            }
        }
    }
}
