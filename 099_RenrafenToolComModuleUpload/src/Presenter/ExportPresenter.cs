/*
 * Presents the export screen. It binds itself to an IExportView, starts the export service when
 * the user exports, and relays the service's progress and completion events back to the view. The
 * service is created lazily on first use of ExportPackageService, which then copies ToolCode and
 * subscribes both handlers, so OnExprot reaches the service through that property. On completion
 * the button is re-enabled, the bar is filled and a message box reports the counts.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    /// <summary>
    /// 数据导出处理类
    /// </summary>
    public class ExportPresenter : CommonBasePresenter, IExportPresenter
    {
        IExportPackageService _exportPackageService;

        public IExportPackageService ExportPackageService
        {
            get
            {
                // Creation happens once. ToolCode is copied only here, and the service is not
                // registered with the base class, so later ToolCode changes do not reach it.
                if (_exportPackageService == null)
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
                // A service assigned here gets no event handlers or ToolCode, so its progress and
                // completion are not relayed to the view.
                _exportPackageService = value;
            }
        }
        IExportView _exportView;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="exportView"></param>
        public ExportPresenter(IExportView exportView)
        {
            _exportView = exportView;
            _exportView.Presenter = this;
        }

        /// <summary>
        /// 启动进度提示(依赖BaseForm基类运行)
        /// </summary>
        public void Start(IList<ExportViewEntity> exportViewEntityList)
        {
            _exportView.ShowView(exportViewEntityList);
        }

        /// <summary>
        /// 执行导出数据动作（页面UI：数据操作模式点击 导出 按钮时触发的事件）
        /// </summary>
        /// <param name="exportEnum"></param>
        /// <param name="itemIdList">商品Id集合</param>
        /// <param name="fileName">文件名称</param>
        /// <param name="photoPath">图片路径</param>
        /// <param name="taobao5CSV">导出淘宝5.0CSV格式</param>
        public void OnExprot(SysEnum exportEnum, IList<int> itemIdList, string fileName, string photoPath, bool taobao5CSV)
        {
            // The export button stays disabled until the completion handler enables it again; the
            // progress view starts with a range of 0 to 1.
            _exportView.SetBtnEnable(false);
            _exportView.InitialProgressView("正在导出数据，请稍候...", 1, 0);
            //异步进行
            ExportPackageService.StartExport(exportEnum, itemIdList, fileName, photoPath, taobao5CSV);
        }
        UserControl IExportPresenter.ExportView
        {
            // The as cast returns null if the view is not a UserControl.
            get { return _exportView as UserControl; }
        }

        /// <summary>
        /// 进度处理
        /// </summary>
        /// <param name="viewEntity"></param>
        void _exportPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _exportView.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// 处理数据导出完成的事件
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failureCount"></param>
        void _exportPackageService_IExportCompleted(int successCount, int failureCount)
        {
            // For example, 8 successes and 2 failures give a total of 10, so the bar is set to 10
            // of 10 with the task text marking completion.
            var totleCount = successCount + failureCount;
            _exportView.SetBtnEnable(true);
            _exportView.SetCurrentProgress(totleCount, totleCount, string.Empty, "导出完成");
            DialogResult result = XtraMessageBox.Show(string.Format("成功了{0}条,失败了{1}条", DataConvert.ToString(successCount), DataConvert.ToString(failureCount)), "导出商品");
            if (result == DialogResult.OK)
            {
                _exportView.CloseForm();
            }
        }
    }
}
