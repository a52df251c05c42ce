/*
 * Drives the picture-export step of the snatch-picture tool. Start records the ExportPic step in
 * the operation log and shows the export view. ExportPicture sets up the progress bar and asks the
 * export service to run. The service then reports back through the two events wired in the
 * constructor: each ProgressChanged updates the bar, and DownloadEnd writes the success and total
 * counts into the last logged step before handing over to the export-complete presenter. The
 * presenters for progress, completion and the previous step are each fetched from ObjectGetter on
 * first use and then cached.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    /// <summary>
    /// 类名：ExportPicturePresenter
    /// 作用：导出商品图片控制类
    /// </summary>
    public class ExportPicturePresenter : IExportPicturePresenter
    {
        #region 私有变量
        IExportPictureView _exportPictureView;
        IExportPictureService _exportPictureService;
        public IOperateService _operationService;
        /// <summary>
        /// _ExportPicCompletePresenter, _pictureHandlePresenter and _progressBarPresenter stay null
        /// until their properties are first read, which fills them from ObjectGetter.
        /// </summary>
        IExportPicCompletePresenter _ExportPicCompletePresenter;
        IPictureHandlePresenter _pictureHandlePresenter;
        IProgressBarPresenter _progressBarPresenter;
        #endregion

        #region 构造函数
        public ExportPicturePresenter(IExportPictureView exportPictureView, IExportPictureService exportPictureService,IOperateService operationService)
        {
            this._exportPictureView = exportPictureView;
            // Gives the view a back-reference so its buttons can call OnRestart, OnBeforeStep and
            // ExportPicture on this instance.
            _exportPictureView.exportPicturePresenter = this;

            this._exportPictureService = exportPictureService;
            // Both handlers are subscribed once, here, so any export started later through
            // ExportPicture reports its progress and its end to this presenter.
            _exportPictureService.ProgressChanged += new ProgressChangedEventHandler(_exportPictureService_ProgressChanged);
            _exportPictureService.DownloadEnd += new DownloadEndEventHandler(_exportPictureService_DownloadEnd);

            this._operationService = operationService;
            this._operationService.ToolCode = CommonData.ToolCode;
        }
        #endregion

        #region IProgressBarPresenter 成员

        public void _exportPictureService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // With MaxValue 20 and CurValue 5, the bar moves to 5 and shows
            // "共有20条商品图片,已成功导出5条商品图片".
            this.ProgressBarPresenter.SetCurrentProgress(viewEntity.CurValue, "共有" + viewEntity.MaxValue + "条商品图片,已成功导出" + viewEntity.CurValue + "条商品图片");
        }

        public void _exportPictureService_DownloadEnd(ProgressBarViewEntity viewEntity)
        {
            // The counts are added to whatever step was logged last, normally the ExportPic step
            // written by Start. If nothing was logged, a new record is made that carries only the
            // user name and the two counts.
            OperationData curOperation = _operationService.GetLastStep();
            if (curOperation == null)
            {
                curOperation = new OperationData();
                curOperation.RenrafenUserName = CurrentLoginUser.UserName;
            }
            curOperation.ExportSuccessCnt = viewEntity.CurValue;
            curOperation.SourceFileRecordCnt = viewEntity.MaxValue;
            _operationService.AddStep(curOperation);
            // The completion panel opens only after the counts have been saved with AddStep.
            ExportPicCompletePresenter.Start();
        }
        #endregion

        #region IExportPicturePresenter 成员
        public void Start()
        {
            // Reuses the last logged step, or creates one for the current user, and changes its
            // Option to ExportPic before logging it again.
            OperationData curOperation = _operationService.GetLastStep();
            if (curOperation != null)
            {
                curOperation.Option = (int)StepEnum.ExportPic;
            }
            else
            {
                curOperation = new OperationData();
                curOperation.Option = (int)StepEnum.ExportPic;
                curOperation.RenrafenUserName = CurrentLoginUser.UserName;
            }
            _operationService.AddStep(curOperation);
            _exportPictureView.ShowView();
        }

        /// <summary>
        /// 操作员重新理单
        /// </summary>
        public void OnRestart()
        {
            ToolOperate toolOperate = ToolInfo.GetToolOperate(CommonData.ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        /// <summary>
        /// 前往导完成面板
        /// </summary>
        public IExportPicCompletePresenter ExportPicCompletePresenter
        {
            get
            {
                if (_ExportPicCompletePresenter == null)
                {
                    _ExportPicCompletePresenter = ObjectGetter.GetPresenter<IExportPicCompletePresenter>();
                }
                return _ExportPicCompletePresenter;
            }
            set { _ExportPicCompletePresenter = value; }
        }


        public IPictureHandlePresenter pictureHandlePresenter
        {
            get
            {
                if (_pictureHandlePresenter == null)
                {
                    _pictureHandlePresenter = ObjectGetter.GetPresenter<IPictureHandlePresenter>();
                }
                return _pictureHandlePresenter;
            }
            set { _pictureHandlePresenter = value; }
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        public void OnBeforeStep()
        {
            pictureHandlePresenter.Start();
        }

        /// <summary>
        /// 控制进度条
        /// </summary>
        public IProgressBarPresenter ProgressBarPresenter
        {
            get
            {
                if (_progressBarPresenter == null)
                {
                    _progressBarPresenter = ObjectGetter.GetPresenter<IProgressBarPresenter>();
                }
                return _progressBarPresenter;
            }
        }

        public void ExportPicture()
        {
            // The item count becomes the bar's maximum. A null list from the service throws here,
            // before the bar is set up or any export begins.
            IList<Sp_item> spaItemList = _exportPictureService.GetSpitemList();
            int count = spaItemList.Count;
            // The bar is set up before the export starts, so the first ProgressChanged event finds
            // it already scaled to the item count.
            ProgressBarPresenter.InitialView("正在初始化导出商品图片",count, 0);
            _exportPictureService.ExportPicture();
        }
        #endregion
    }
}
