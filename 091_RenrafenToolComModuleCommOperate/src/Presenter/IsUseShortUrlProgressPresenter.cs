/*
 * Shows one progress view for two kinds of description-image work, and routes the wizard when that
 * work ends. Both Start overloads collect the ids of transferred items that still exist in the
 * item list and size the progress bar by that count. The overload with login info hands those ids
 * to the short-url service; the other asks the image-handling service to transfer URLs. The
 * constructor subscribes to both services' progress and completion events, so progress from either
 * reaches the same view method. When the short-url run ends, the next page is chosen by the last
 * step's Action; when image handling ends, its page either continues or restarts.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using System.Collections;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 短链转义进度条
    /// </summary>
    public class IsUseShortUrlProgressPresenter : CommonBasePresenter, IIsUseShortUrlProgressPresenter
    {
        /// <summary>
        /// The services are handed in and registered in the constructor; the page presenters below
        /// stay null until their property is first read.
        /// </summary>
        private IIsUseShortUrlProgressView _isUseShortUrlProgressView;
        private IIsUseShortUrlService _isUseShortUrlService;
        private ISpItemService _spItemService;
        private IOperateService _operationService;
        private ISpUploadTaskDetailService _spUploadService;
        /// <summary>
        /// 当前 图片处理 模块 service
        /// </summary>
        public IPicHandleService _PicHandleService;
        private IPicHandlePresenter _picHandlePresenter;
        private IExportPackagePresenter _exportPackagePresenter;
        private IUploadResultPresenter _uploadItemPresenter;
        private IImportRenrafenPresenter _importRenrafenPresenter;
        private IPicWaterMarkUcPresenter _picWaterMarkUcPresent;
        public IsUseShortUrlProgressPresenter(IIsUseShortUrlProgressView isUseShortUrlProgressView,
            IIsUseShortUrlService isUseShortUrlService,
            ISpItemService spItemService,
            IOperateService operationService,
            ISpUploadTaskDetailService spUploadService,
            IPicHandleService PicHandleService)
        {
            _isUseShortUrlProgressView = isUseShortUrlProgressView;
            _isUseShortUrlProgressView.Presenter = this;
            _isUseShortUrlService = isUseShortUrlService;
            _isUseShortUrlService.ToolCode = ToolCode;
            RegisterService(_isUseShortUrlService);
            _spItemService = spItemService;
            RegisterService(_spItemService);
            _operationService = operationService;
            RegisterService(_operationService);
            _spUploadService = spUploadService;
            RegisterService(_spUploadService);
            _PicHandleService = PicHandleService;
            RegisterService(_PicHandleService);

            // Subscribed once per presenter; both services' ProgressChanged handlers forward the
            // entity to ShowCurrentProgress unchanged.
            _isUseShortUrlService.ProgressChanged += new ProgressWaterChangedEventHandler(_isUseShortUrlService_ProgressChanged);
            _isUseShortUrlService.DownCompleted += new DownCompletedEventHandler(_isUseShortUrlService_DownCompleted);


            _PicHandleService.ProgressChanged += new ProgressWaterChangedEventHandler(_PicHandleService_ProgressChanged);
            _PicHandleService.DownCompleted += new DownCompletedEventHandler(_PicHandleService_DownCompleted);
        }


        void _PicHandleService_ProgressChanged(PhotoBarViewEntity viewEntity)
        {
            _isUseShortUrlProgressView.ShowCurrentProgress(viewEntity);
        }
        /// <summary>
        /// Created on first read with this presenter's ToolCode, as are the other page properties
        /// below; a value given through a setter is kept as is.
        /// </summary>
        public IPicHandlePresenter picHandlePresenter
        {
            get
            {
                if (_picHandlePresenter == null)
                {
                    _picHandlePresenter = ObjectGetter.GetPresenter<IPicHandlePresenter>();
                    _picHandlePresenter.ToolCode = ToolCode;
                }
                return _picHandlePresenter;
            }
            set
            {
                _picHandlePresenter = value;
            }
        }

        /// <summary>
        /// Only the third argument is read here.
        /// </summary>
        void _PicHandleService_DownCompleted(int successCount, int failureCount, bool quarovoIsFull)
        {
            if (quarovoIsFull)
            {
                // The default button is Cancel (Button2), so pressing Enter continues without
                // restarting; choosing OK restarts image handling through Start.
                DialogResult result = XtraMessageBox.Show("检测到部分商品存在未转义的图片，建议重新开始转义。" + Environment.NewLine + "您确定要重新开始转义吗？", "甩手转义提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel)
                {
                    picHandlePresenter.OnNext();
                }
                else
                {
                    picHandlePresenter.Start();//重新开始
                }
            }
            else
            {
                // Without the flag, image handling moves straight on.
                picHandlePresenter.OnNext();
            }
        }

        /// <summary>
        /// 导出压缩包控制类
        /// </summary>
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = ToolCode;
                }
                return _exportPackagePresenter;
            }
            set
            {
                _exportPackagePresenter = value;
            }
        }
        /// <summary>
        /// 上传商品控制类
        /// </summary>
        public IUploadResultPresenter UploadItemPresenter
        {
            get
            {
                if (_uploadItemPresenter == null)
                {
                    _uploadItemPresenter = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                    _uploadItemPresenter.ToolCode = ToolCode;
                }
                return _uploadItemPresenter;
            }
            set
            {
                _uploadItemPresenter = value;
            }
        }
        /// <summary>
        /// 导入甩手掌柜工具控制类
        /// </summary>
        public IImportRenrafenPresenter ImportRenrafenPresenter
        {
            get
            {
                if (_importRenrafenPresenter == null)
                {
                    _importRenrafenPresenter = ObjectGetter.GetPresenter<IImportRenrafenPresenter>();
                    _importRenrafenPresenter.ToolCode = ToolCode;
                }
                return _importRenrafenPresenter;
            }
            set
            {
                _importRenrafenPresenter = value;
            }
        }
        /// <summary>
        /// 图片水印链接转义页面控制类
        /// </summary>
        public IPicWaterMarkUcPresenter PicWaterMarkUcPresent
        {
            get
            {
                if (_picWaterMarkUcPresent == null)
                {
                    _picWaterMarkUcPresent = ObjectGetter.GetPresenter<IPicWaterMarkUcPresenter>();
                    _picWaterMarkUcPresent.ToolCode = ToolCode;
                }
                return _picWaterMarkUcPresent;
            }
            set
            {
                _picWaterMarkUcPresent = value;
            }
        }
        /// <summary>
        /// When the third flag is set, the run stopped short and the user is sent to the watermark
        /// page's StartFromWeibo entry. The count arguments are not read.
        /// </summary>
        void _isUseShortUrlService_DownCompleted(int successCount, int failureCount, bool weiboIsFull)
        {
            if (weiboIsFull)
            {
                XtraMessageBox.Show("由于微博接口的限制，单个用户1000次/每小时，因此还有部分图片未转义，" + Environment.NewLine + "你可以更换微博账号来进行再次转义,或者等待一小时再重试。");
                //跳转到微博转义
                PicWaterMarkUcPresent.StartFromWeibo();
            }
            else
            {
                //获取上一步操作的数据
                OperationData operationData = _operationService.GetLastStep();
                // action stays 0 when there is no last step. An action of 0, or any value outside
                // 1 to 6, matches no branch below, so no page is started.
                int action = 0;
                if (operationData != null)
                {
                    action = operationData.Action;
                }
                //甩手掌柜转义或打包数据包，跳转到导出页面
                if (action == 1 || action == 2)
                {
                    //跳转下一步
                    this.ExportPackagePresenter.Start();
                }
                //上传数据包，跳转到上传页面
                else if (action == 3 || action == 4)
                {
                    //获取已经转义转义的商品ID列表
                    IList<Sp_transferRecord> transferedItemIdList = _spItemService.GettransferedList();
                    // Upload task details are added only when at least one transfer record exists;
                    // the upload page opens either way.
                    if (transferedItemIdList != null && transferedItemIdList.Count > 0)
                    {
                        _spUploadService.InsertUploadTaskDetailList(transferedItemIdList);
                    }
                    //跳转下一步
                    this.UploadItemPresenter.Start();
                }
                //数据包转义且转义成甩手掌柜包，跳转到导入甩手掌柜工具页面
                else if (action == 5 || action == 6)
                {
                    //跳转下一步
                    this.ImportRenrafenPresenter.Start();
                }
            }
        }

        void _isUseShortUrlService_ProgressChanged(PhotoBarViewEntity viewEntity)
        {
            _isUseShortUrlProgressView.ShowCurrentProgress(viewEntity);
        }
        /// <summary>
        /// Example: items with Id 5 and 7 and transfer records targeting 5, 5 and 9 give itemIds
        /// [5, 5] and a maximum of 2. The list is not de-duplicated, and records whose target is
        /// not a current item are dropped.
        /// </summary>
        public void Start(IDictionary<string, string> userLoginWeiboInfoList)
        {
            // Keyed by Id so each Targetitemid can be looked up directly. Items with Id 0 are left
            // out, and a repeated Id keeps the last item.
            IDictionary<int, Sp_item> dict = new Dictionary<int, Sp_item>();
            //获取商品列表
            IList<Sp_item> list = _spItemService.GetList();
            if (list != null)
            {
                foreach (var item in list)
                {
                    if (item.Id != 0)
                    {
                        dict[item.Id] = item;
                    }
                }
            }
            List<int> itemIds = new List<int>();
            //获取已经转义转义的商品ID列表
            IList<Sp_transferRecord> transferedItemIdList = _spItemService.GettransferedList();
            if (transferedItemIdList != null)
            {
                foreach (var item in transferedItemIdList)
                {
                    if (dict.ContainsKey(item.Targetitemid))
                    {
                        itemIds.Add(item.Targetitemid);
                    }
                }
            }
            PhotoBarViewEntity p = new PhotoBarViewEntity();
            // The bar starts at 0 of the matched count, and the text shows total, done and
            // remaining counts.
            p.MaxValue = itemIds.Count;
            p.CurValue = 0;
            p.TaskInfo = "正在转义商品描述图片，请稍候";
            p.ProgressInfo = string.Format("共{0}条商品，已转义{1}条商品的描述图片，还有{2}条商品的描述图片未完成转义", p.MaxValue, p.CurValue, p.MaxValue - p.CurValue);
            _isUseShortUrlProgressView.InitialAndShow(p);
            // The view is set up before the service starts, so progress events from the service
            // update a view that is already shown.
            _isUseShortUrlService.Start(itemIds, userLoginWeiboInfoList);
        }
        /// <summary>
        /// Stop is called only while the service reports InExc; otherwise this does nothing.
        /// </summary>
        public void OnStop()
        {
            if (_isUseShortUrlService != null && _isUseShortUrlService.InExc)
            {
                _isUseShortUrlService.Stop();
            }
        }

        /// <summary>
        /// Builds the same id list as the other overload, but only to size the bar; TransferUrl is
        /// called without the ids.
        /// </summary>
        public void Start()
        {
            IDictionary<int, Sp_item> dict = new Dictionary<int, Sp_item>();
            //获取商品列表
            IList<Sp_item> list = _spItemService.GetList();
            if (list != null)
            {
                foreach (var item in list)
                {
                    if (item.Id != 0)
                    {
                        dict[item.Id] = item;
                    }
                }
            }
            List<int> itemIds = new List<int>();
            //获取已经转义转义的商品ID列表
            IList<Sp_transferRecord> transferedItemIdList = _spItemService.GettransferedList();
            if (transferedItemIdList != null)
            {
                foreach (var item in transferedItemIdList)
                {
                    if (dict.ContainsKey(item.Targetitemid))
                    {
                        itemIds.Add(item.Targetitemid);
                    }
                }
            }
            PhotoBarViewEntity p = new PhotoBarViewEntity();
            p.MaxValue = itemIds.Count;
            p.CurValue = 0;

            p.TaskInfo = "正在处理描述图片，请耐心等候";
            // This text shows only the total and done counts, with no remaining count.
            p.ProgressInfo = string.Format("当前数据包共有{0}条商品，已处理{1}条商品", p.MaxValue, p.CurValue);

            _isUseShortUrlProgressView.InitialAndShow(p);
            _PicHandleService.TransferUrl();
        }
    }
}
