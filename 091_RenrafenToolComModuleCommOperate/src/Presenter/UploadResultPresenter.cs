/*
 * Drives the upload-result step of a tool. The upload presenter is fetched from ObjectGetter on
 * first use, gets this tool's ToolCode, reports UploadEnd back here, and has its view embedded in
 * the result view. Start and Reupload hide the Reupload and Restart buttons while an upload runs,
 * and the UploadEnd handler shows them again. Start also looks up the last recorded operation
 * step, flags the Paipai case, writes history, and then records the same operation again as the
 * UploadResult step.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IView;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.Upload.View;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class UploadResultPresenter : CommonBasePresenter, CommOperate.IPresenter.IUploadResultPresenter
    {
        /// <summary>
        /// Only Start sets this, to true for action codes 1, 3 and 6; nothing shown here sets it
        /// back to false.
        /// </summary>
        bool _isPaipai = false;
        IUploadResultView _uploadResultView;
        private bool btnVisible = false;
        private IOperateService _operateService;
        private ISpItemService _spItemService;
        private ICommonService _commonService;
        private IUploadPresenter _uploadPresenter;
        public UserControl UploadResultView
        {
            get
            {
                return _uploadResultView as UserControl;
            }
        }

        /// <summary>
        /// Only the getter creates, subscribes and embeds the upload presenter. A presenter
        /// assigned through the setter is neither subscribed to UploadEnd nor shown in the result
        /// view.
        /// </summary>
        public IUploadPresenter UploadPresenter
        {
            get
            {
                if (_uploadPresenter == null)
                {
                    _uploadPresenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                    _uploadPresenter.ToolCode = ToolCode;
                    _uploadPresenter.UploadEnd += new UploadEndEventHandler(UploadEnd_ChangeBtnEnabled);
                    var uploadView = _uploadPresenter.UploadView;
                    _uploadResultView.ShowView(uploadView);
                }
                return _uploadPresenter;
            }
            set
            {
                _uploadPresenter = value;
            }
        }

        public UploadResultPresenter(IUploadResultView uploadResultView, IOperateService operateService,
            ISpItemService spItemService, ICommonService commonService)
        {
            _uploadResultView = uploadResultView;
            _uploadResultView.Presenter = this;

            _operateService = operateService;
            _spItemService = spItemService;
            _commonService = commonService;

            RegisterService(_commonService);
            RegisterService(_operateService);
            RegisterService(_spItemService);
        }

        public void Start()
        {
            // Both buttons are hidden before the upload begins, so they only come back through
            // UploadEnd_ChangeBtnEnabled.
            _uploadResultView.SetReuploadVisible(false);
            _uploadResultView.SetRestartVisible(false);
            // The first read of UploadPresenter here creates the upload presenter and places its
            // view before the upload starts.
            UploadPresenter.Start(null, true);
            OperationData operate = _operateService.GetLastStep();
            // With no recorded last step, the Paipai flag, history and step recording are all
            // skipped.
            if (operate != null)
            {
                switch (operate.Action)
                {
                    case 1:
                    case 3:
                    case 6:
                        _isPaipai = true;
                        break;
                }

                _uploadResultView.IsPaipaiChange(_isPaipai);

                _commonService.InserntHistoryDataAndSendMsg(operate);

                // The history entry is written with the step's previous Option. The same object is
                // then changed to UploadResult and added as a new step.
                operate.Option = (int)StepEnum.UploadResult;
                _operateService.AddStep(operate);
            }

        }

        public void Reupload()
        {
            _uploadResultView.SetReuploadVisible(false);
            _uploadResultView.SetRestartVisible(false);
            // Reupload goes through the same upload presenter, so its UploadEnd is handled by the
            // same button logic as Start.
            UploadPresenter.Reupload(null, true);
        }

        public void Restart()
        {
            ToolOperate to = ToolInfo.GetToolOperate(ToolCode);
            // When no ToolOperate is found for this ToolCode, Restart does nothing.
            if (to != null)
            {
                to.ReStart();
            }
        }

        public void OnStop()
        {
            // Reads the field rather than the property, so no upload presenter is created here. It
            // depends on Start, Reupload or the setter having set the field first.
            _uploadPresenter.OnStop();
        }

        void UploadEnd_ChangeBtnEnabled(UploadEndEventArgs e)
        {
            _uploadResultView.SetReuploadVisible(true);
            _uploadResultView.SetRestartVisible(true);
            // Both buttons are shown; Reupload is enabled only when some items failed. For
            // example, FailCount 3 enables it, and FailCount 0 leaves it visible but disabled.
            if (e.FailCount > 0)
            {
                _uploadResultView.SetReuploadEnabled(true);
            }
            else
            {
                _uploadResultView.SetReuploadEnabled(false);
            }
        }
    }
}
