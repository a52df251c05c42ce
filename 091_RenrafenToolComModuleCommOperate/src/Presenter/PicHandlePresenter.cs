/*
 * Drives one step of a tool's wizard that works with pictures, using the last recorded operation
 * from the operate service to decide how the view is shown and where the next step leads. Start
 * and OnNext both read an action code from that last step, and use 0 when no step is recorded. The
 * transfer details, package export and short URL progress steps are reached through properties
 * that create their presenters on first use, give them this presenter's ToolCode and reuse that
 * same instance on later calls.
 */
using System;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Tool.ObjectBuilder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using NetDimension.Weibo;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.ComModule.CommOperate.Interface;
using System.Web;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class PicHandlePresenter : CommonBasePresenter, IPicHandlePresenter
    {
          //表示层接口
        public IPicHandleView _picHandleView;
        public IPicWaterMarkUcService _picWaterMarkUcService;
        public IOperateService _operationService;
        public IPicHandleService _PicHandleService;
        /// <summary>
        /// Only ever assigned true, in Start, for last-step action codes 1, 3 and 6; ShowView
        /// receives this field, so it keeps any value set by an earlier call.
        /// </summary>
        public bool _isPaipai;

        private ITransDetailPresenter _transDetailPresenter;
        /// <summary>
        /// Created on first read through ObjectGetter and given the ToolCode current at that
        /// moment; assigning null makes the next read create a fresh presenter.
        /// </summary>
        public ITransDetailPresenter TransDetailPresenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = this.ToolCode;
                }
                return _transDetailPresenter;
            }
            set { _transDetailPresenter = value; }
        }
        private IExportPackagePresenter _exportPackagePresenter;
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = this.ToolCode;
                }
                return _exportPackagePresenter;
            }
            set { _exportPackagePresenter = value; }
        }
        private IIsUseShortUrlProgressPresenter _isUseShortUrlProgressPresenter;

        /// <summary>
        /// Private and lazily created like the public step properties, so only TransferUrl reaches
        /// the short URL progress step from here.
        /// </summary>
        private IIsUseShortUrlProgressPresenter isUseShortUrlProgressPresenter
        {
            get
            {
                if (_isUseShortUrlProgressPresenter == null)
                {
                    _isUseShortUrlProgressPresenter = ObjectGetter.GetPresenter<IIsUseShortUrlProgressPresenter>();
                    _isUseShortUrlProgressPresenter.ToolCode = this.ToolCode;
                }
                return _isUseShortUrlProgressPresenter;
            }
            set { _isUseShortUrlProgressPresenter = value; }
        }
        public PicHandlePresenter(IPicHandleView picHandleView,  IOperateService operationService, IIsUseShortUrlService isUseShortUrlService, IIsUseShortUrlProgressView isUseShortUrlProgressView)
        {
            _picHandleView = picHandleView;
            // Gives the view a back-reference so its user actions call into this presenter.
            _picHandleView.Present = this;
            _operationService = operationService;
            RegisterService(_operationService);
            _isUseShortUrlProgressView = isUseShortUrlProgressView;
        }

        private IIsUseShortUrlService _isUseShortUrlService;
        private IIsUseShortUrlProgressView _isUseShortUrlProgressView;
        /// <summary>
        /// Forwards each progress update unchanged to the short URL progress view passed to the
        /// constructor.
        /// </summary>
        private void _PicHandleService_ProgressChanged(PhotoBarViewEntity viewEntity)
        {
            _isUseShortUrlProgressView.ShowCurrentProgress(viewEntity);
        }
        private void _PicHandleService_DownCompleted(int successCount, int failureCount, bool weiboIsFull)
        {
        }

        public void Start()
        {
            OperationData lastStep = _operationService.GetLastStep();
            int action = 0;
            // With no recorded step, action stays 0, which matches no case, so the view gets
            // _isPaipai as it already stands.
            if (lastStep != null)
            {
                action = lastStep.Action;
            }
            switch (action)
            {
                case 1:
                case 3:
                case 6:
                    _isPaipai = true; break;
            }
            _picHandleView.ShowView(_isPaipai);
        }
        public void OnRestart()
        {
            // When no operation object is registered for this ToolCode, the restart is skipped
            // without any message.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }
        public void OnBeforeStep()
        {
            // Going back re-enters the transfer details step through its lazily created presenter.
            TransDetailPresenter.Start();
        }

        /// <summary>
        /// 图片下载成功，导出安装包
        /// </summary>
        public void OnNext()
        {
            OperationData lastStep = _operationService.GetLastStep();
            int action = 0;
            if (lastStep != null)
            {
                action = lastStep.Action;
            }
            // Action codes 1, 2, 11 and 12 all lead to package export; any other code, including 0
            // when no step is recorded, starts nothing.
            if (action == 1 || action == 2)
            {
                ExportPackagePresenter.Start();
            }
            if (action == 12 || action == 11)
            {
                ExportPackagePresenter.Start();
            }
            
        }


        public void TransferUrl()
        {
            // Hands control to the short URL progress step, created on first use with this
            // ToolCode.
            isUseShortUrlProgressPresenter.Start();
        }
    }
}
