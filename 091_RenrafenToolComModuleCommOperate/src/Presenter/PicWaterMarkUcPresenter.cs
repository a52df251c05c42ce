/*
 * Runs the picture step that can download description images or turn links into short URLs, then
 * moves on according to the last recorded operation. Start and StartFromWeibo show the same view
 * and differ only in the short URL flag; both read the ThisIsWaterPic and IsCreateMobileDesc user
 * settings to decide whether the watermark option is shown. The OnNext overloads either start the
 * picture download progress, start the short URL progress, or route by action code to export,
 * upload or import. The download and short URL branches also write user settings, and the next
 * Start call reads ThisIsWaterPic back. Next-step presenters are created through ObjectGetter and
 * carry this presenter's ToolCode.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.ObjectBuilder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.TransRenrafenData.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 描述图片带水印上传
    /// </summary>
    public class PicWaterMarkUcPresenter : CommonBasePresenter, IPicWaterMarkUcPresenter
    {
         //表示层接口
        public IPicWaterMarkUcView _picWaterMarkUcView;
        public IPicWaterMarkUcService _picWaterMarkUcService;
        public IOperateService _operationService;
        //业务层接口
        private IIsUseShortUrlService _isUseShortService;
        public ISpItemService _spItemService;
        public ISpUploadTaskDetailService _spUploadService;

        /// <summary>
        /// Only ever assigned true, by Start or StartFromWeibo, for last-step action codes 1, 3 and
        /// 6; it is passed to ShowView as it stands.
        /// </summary>
        public bool _isPaipai;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="picWaterMarkUcView"></param>
        /// <param name="spItemService"></param>
        /// <param name="picWaterMarkUcService"></param>
        /// <param name="operationService">安装操作记录</param>
        public PicWaterMarkUcPresenter(IPicWaterMarkUcView picWaterMarkUcView,
               ISpUploadTaskDetailService uploadService, ISpItemService spItemService,
            IPicWaterMarkUcService picWaterMarkUcService, IOperateService operationService,IIsUseShortUrlService isUseShortService)
        {
            _picWaterMarkUcView = picWaterMarkUcView;//视图
            _picWaterMarkUcView.Present = this;
            _picWaterMarkUcService = picWaterMarkUcService;
            // The service gets the ToolCode value this presenter holds at construction time; the
            // same applies to the short URL service below.
            _picWaterMarkUcService.ToolCode = this.ToolCode;
            _operationService = operationService;
            _spItemService = spItemService;
            _spUploadService = uploadService;
            RegisterService(_spItemService);
            RegisterService(_spUploadService);
            RegisterService(_operationService);

            RegisterService(_picWaterMarkUcService);

            _isUseShortService = isUseShortService;
            _isUseShortService.ToolCode = this.ToolCode;
            RegisterService(_isUseShortService);
        }

        public void Start()
        {
            OperationData lastStep = _operationService.GetLastStep();
            int action =0;
            if (lastStep != null)
            {
                // With no recorded step, action stays 0 and _isPaipai is left unchanged.
                action = lastStep.Action;
            }
            switch (action)
            {
                case 1:
                case 3:
                case 6:
                    _isPaipai = true; break;
            }
            bool isWater = false;
            // Read per tool code with an empty default; the empty check comes first, so
            // DataConvert only parses a non-empty string here.
            string isWaterConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "ThisIsWaterPic", ToolCode, "");
            if (!string.IsNullOrEmpty(isWaterConfig) && DataConvert.ToBoolean(isWaterConfig))
            {
                isWater = true;
            }
            // Here the empty default goes straight to DataConvert.ToBoolean. When the mobile
            // description setting converts to true, the watermark option is shown even if
            // ThisIsWaterPic is false or missing.
            bool isCreateMobileDesc = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsCreateMobileDesc", ToolCode, ""));
            if (isCreateMobileDesc)
            {
                isWater = true;
            }
            // The third argument is false here and true in StartFromWeibo; apart from that, the
            // two methods compute the same values.
            _picWaterMarkUcView.ShowView(_isPaipai, isWater,false);
        }
        public void StartFromWeibo()
        {
            bool isUseShortService = true;
            OperationData lastStep = _operationService.GetLastStep();
            int action = 0;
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
            bool isWater = false;
            string isWaterConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "ThisIsWaterPic", ToolCode, "");
            if (!string.IsNullOrEmpty(isWaterConfig) && DataConvert.ToBoolean(isWaterConfig))
            {
                isWater = true;
            }
            bool isCreateMobileDesc = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsCreateMobileDesc", ToolCode, ""));
            if (isCreateMobileDesc)
            {
                isWater = true;
            }
            // Same checks as Start, but the view is told to show the short URL option.
            _picWaterMarkUcView.ShowView(_isPaipai, isWater, isUseShortService);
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
        /// <summary>
        /// Like the other step properties, created on first read with the current ToolCode and
        /// replaced on the next read after null is assigned.
        /// </summary>
        private IUploadResultPresenter _uploadItemPresenter;
        public IUploadResultPresenter UploadItemPresenter
        {
            get
            {
                if (_uploadItemPresenter == null)
                {
                    _uploadItemPresenter = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                    _uploadItemPresenter.ToolCode = this.ToolCode;
                }
                return _uploadItemPresenter;
            }
            set { _uploadItemPresenter = value; }
        }

        private IImportRenrafenPresenter _importRenrafenPresenter;
        private ITransDetailPresenter _transDetailPresenter;
        public IImportRenrafenPresenter ImportRenrafenPresenter
        {
            get
            {
                if (_importRenrafenPresenter == null)
                {
                    _importRenrafenPresenter = ObjectGetter.GetPresenter<IImportRenrafenPresenter>();
                    _importRenrafenPresenter.ToolCode = this.ToolCode;
                }
                return _importRenrafenPresenter;
            }
            set { _importRenrafenPresenter = value; }
        }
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
        private IIsUseShortUrlProgressPresenter _isUseShortUrlProgressPresenter;

        private IIsUseShortUrlProgressPresenter IsUseShortUrlProgressPresenter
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

        public void OnRestart()
        {
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        public void OnBeforeStep()
        {
            TransDetailPresenter.Start();
        }

        public void OnNext(bool isDownLoadPic, string photoPath, bool isFangBaohu, bool isPicAddWater, AddWaterMarkEntity addWaterMarkEntity, bool isProtectPic)
        {
            // When isDownLoadPic is false, every other argument is ignored and the call falls
            // through to the parameterless OnNext, which routes by action code.
            if (isDownLoadPic)
            {

                // A fresh download progress presenter is requested on each call; unlike the step
                // properties, it is not cached.
                IDownPicProgressPresenter picProPresenter = ObjectGetter.GetPresenter<IDownPicProgressPresenter>();
                picProPresenter.ToolCode = this.ToolCode;
                picProPresenter.Start(photoPath, isFangBaohu, isPicAddWater, addWaterMarkEntity, isProtectPic);
                // Written right after the download step is started, so the next Start or
                // StartFromWeibo for this tool shows the watermark option.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ThisIsWaterPic", ToolCode, "true");

            }
            else
            {
                OnNext();
            }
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
            // Routes by the last recorded action: 1 or 2 exports a package, 3 or 4 uploads, 5 or 6
            // imports. The pairs do not overlap, so at most one branch runs, and 0 or any other
            // code starts nothing.
            if (action == 1 || action == 2)
            {
                ExportPackagePresenter.Start();
            }
            if (action == 3 || action == 4)
            {
                // Transferred records are copied into upload task details before the upload result
                // step starts. With a null or empty list nothing is inserted, but that step still
                // starts.
                IList<Sp_transferRecord> spItems = _spItemService.GettransferedList();
                if (spItems!=null&&spItems.Count>0)
                {
                    _spUploadService.InsertUploadTaskDetailList(spItems);
                }
                UploadItemPresenter.Start();
            }

            if (action == 5 || action == 6)
            {
                ImportRenrafenPresenter.Start();
            }
        }

        public bool NeedOrderHighVer()
        {
            // A tool code containing SNATCHJD or SNATCHOTHER anywhere in it returns false without
            // asking RenrafenData.
            if (ToolCode.IndexOf("SNATCHJD") >= 0 || this.ToolCode.IndexOf("SNATCHOTHER") >= 0 )
            {
                return false;
            }
            // All other tool codes defer to RenrafenData.NeedOrderHighVer with this tool code and
            // fixed arguments, and its answer is returned unchanged.
            return ToolServer.RenrafenData.NeedOrderHighVer(this.ToolCode, "描述图片转义和下载图片", 2, "专业版", true);

        }

        public string GetDefaultWaterPath()
        {
            string today;

            // One folder per tool per day, for example WaterPic/<ToolCode>/20240115 under the
            // application directory.
            today = DateTime.Now.ToString("yyyyMMdd");

            // Only builds the path and does not create the folder; the date is taken on each call,
            // so a call after midnight points to the next day's folder.
            return System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "WaterPic", ToolCode, today);
        }
        //验证在微博登录状态下，用户输入的用户名或者密码是否正确
        public bool VerifyUserNameAndToken(string weiboUsername,string weiboToken)
        {
            // Both values go unchanged to the short URL service, which alone decides whether they
            // are valid.
            return _isUseShortService.VerifyUserNameAndToken(weiboUsername, weiboToken);
        }


        public void OnNext(IDictionary<string, string> userLoginWeiboInfoList)
        {
            // The flag is stored before the progress step starts, so it is set however that step
            // ends; the login map is handed over unchanged.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ThisIsShortUrl", ToolCode, "true");
            IsUseShortUrlProgressPresenter.Start(userLoginWeiboInfoList);
        }

        public string GetUserTokenFromCode(string code)
        {
            // A null or empty code returns null without calling the service.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            return _picWaterMarkUcService.GetTokenToCode(code);

        }
    }
}
