/*
 * Hosts the upload module's result page inside this tool's step flow. The upload presenter and
 * service are fetched lazily through ObjectGetter and receive this presenter's ToolCode on first
 * use; DeleteUpload and InsertUploadTaskDetail are passed on to them. Start records a BeginUpload
 * step, shows the upload view and then starts uploading. ResultStart does only the first two
 * steps.
 */
using System;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 新上传结果页面控制器：页面中放上传模块（Upload）的新上传结果控件，由它生成任务明细并上传
    /// </summary>
    public class NewUploadResultPresenter : CommonBasePresenter, CommOperate.IPresenter.INewUploadResultPresenter
    {
        private INewUploadResultView _newUploadResultView;
        private IOperateService _operateService;
        private Upload.IPresenter.INewUploadResultPresenter _uploadPresenter;
        private Upload.IService.INewUploadResultService _uploadService;

        public NewUploadResultPresenter(INewUploadResultView newUploadResultView, IOperateService operateService)
        {
            _newUploadResultView = newUploadResultView;
            // The view is given a back-reference in the constructor, so it can call this presenter
            // from the start.
            _newUploadResultView.NewUploadResultPresenter = this;
            _operateService = operateService;
            RegisterService(_operateService);
        }

        /// <summary>
        /// 上传模块的新上传结果控件的控制器，第一次用时取得并给出工具编码
        /// </summary>
        public Upload.IPresenter.INewUploadResultPresenter UploadPresenter
        {
            get
            {
                if (_uploadPresenter == null)
                {
                    _uploadPresenter = ObjectGetter.GetPresenter<Upload.IPresenter.INewUploadResultPresenter>();
                    // ToolCode is copied only at creation, so a ToolCode set on this presenter
                    // later does not reach the upload presenter.
                    _uploadPresenter.ToolCode = this.ToolCode;
                }
                return _uploadPresenter;
            }
        }

        private Upload.IService.INewUploadResultService UploadService
        {
            get
            {
                if (_uploadService == null)
                {
                    _uploadService = ObjectGetter.GetService<Upload.IService.INewUploadResultService>();
                    // The same rule applies here: the service receives ToolCode once, when it is
                    // created.
                    _uploadService.ToolCode = this.ToolCode;
                }
                return _uploadService;
            }
        }

        public void DeleteUpload()
        {
            UploadService.DeleteUpload();
        }

        public void InsertUploadTaskDetail()
        {
            UploadPresenter.InsertUploadTaskDetail(null);
        }

        /// <summary>
        /// 记录“上传结果”步骤，显示页面并开始上传
        /// </summary>
        public void Start()
        {
            // The step is recorded and the view shown before the upload starts.
            ResultStart();
            UploadPresenter.StartUpload();
        }

        /// <summary>
        /// 记录“上传结果”步骤并显示页面（不重新上传）
        /// </summary>
        public void ResultStart()
        {
            OperationData step = _operateService.GetLastStep();
            // With no earlier step nothing is recorded, but the view is still shown. An existing
            // step is stamped with BeginUpload and saved again.
            if (step != null)
            {
                step.Option = ToolDataOption.BeginUpload;
                step.ModifyTime = DateTime.Now;
                _operateService.AddStep(step);
            }
            // The upload view is first placed into this page's view, and only then does the upload
            // presenter show it.
            _newUploadResultView.ShowView(UploadPresenter.UploadView);
            UploadPresenter.ShowView();
        }
    }
}
