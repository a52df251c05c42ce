/*
 * Downloads product description images for transferred items and then moves on to the next step.
 * Start collects the ids of transferred items that still exist in the item list, shows the
 * progress view and asks the watermark service to download. The service's progress events go
 * straight to the view. Its completion event reads the last recorded operation step and starts the
 * package export, batch upload or import presenter. These three follow-on presenters are created
 * on first use with this presenter's ToolCode, and OnStop halts the service only while it reports
 * it is running.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 图片水印设置Presenter
    /// </summary>
    public class DownPicProgressPresenter : CommonBasePresenter, IDownPicProgressPresenter
    {
        #region 属性定义

        private ISpItemService _spItemService;

        private IExportProPhotoView _exportProPhotoView;

        private IOperateService _operationService;

        private IPicWaterMarkUcService _picWaterMarkUcService;

        private ISpUploadTaskDetailService _spUploadService;

        #region 导出包

        private IExportPackagePresenter _exportPackagePresenter;

        /// <summary>
        /// Created on first read through ObjectGetter, using the ToolCode at that moment. A value
        /// given to the setter is kept as is, without copying ToolCode. The two presenter
        /// properties below follow the same pattern.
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
            set { _exportPackagePresenter = value; }
        }
        #endregion

        #region 批量上架
        private IUploadResultPresenter _uploadItemPresenter;
        /// <summary>
        /// 批量上架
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
            set { _uploadItemPresenter = value; }
        }
        #endregion

        #region 淘宝助理4导入
        private IImportRenrafenPresenter _importRenrafenPresenter;
        /// <summary>
        /// 淘宝助理4导入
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
            set { _importRenrafenPresenter = value; }
        }
        #endregion
        #endregion

        #region 构造
        /// <summary>
        /// Links the view back to this presenter and registers the four services with the base
        /// class. The two event subscriptions are made once here, so every download started by
        /// Start reports to the same handlers.
        /// </summary>
        public DownPicProgressPresenter(ISpItemService spItemService, ISpUploadTaskDetailService uploadService,
            IPicWaterMarkUcService picWaterMarkUcService, IExportProPhotoView exportProPhotoView,
            IOperateService operationService)
        {
            _spItemService = spItemService;
            _exportProPhotoView = exportProPhotoView;
            _operationService = operationService;
            _exportProPhotoView.Presenter = this;
            _picWaterMarkUcService = picWaterMarkUcService;
            _picWaterMarkUcService.ToolCode = ToolCode;
            _spUploadService = uploadService;
            RegisterService(_spUploadService);
            RegisterService(_spItemService);
            RegisterService(_operationService);
            RegisterService(_picWaterMarkUcService);
            _picWaterMarkUcService.ProgressChanged += _picWaterMarkUcService_ProgressChanged;
            _picWaterMarkUcService.DownCompleted += _picWaterMarkUcService_IExportCompleted;

        }
        #endregion

        #region 事件定义
        /// <summary>
        /// 下载图片结束
        /// </summary>
        /// <param name="successCount">成功数</param>
        /// <param name="failureCount">失败数</param>
        private void _picWaterMarkUcService_IExportCompleted(int successCount, int failureCount, bool weiboIsFull)
        {
            // The last step's Action decides what follows the download. 1 or 2 starts the package
            // export, 3 or 4 starts batch upload, and 5 or 6 starts the import. Any other value,
            // or no recorded step (sysId stays 0), ends here with nothing started.
            OperationData operationData = _operationService.GetLastStep();
            int sysId = 0;
            if (operationData != null)
            {
                sysId = operationData.Action;
            }
            if (sysId == 1 || sysId == 2)
            {
                this.ExportPackagePresenter.Start();
                return;
            }
            if (sysId == 3 || sysId == 4)
            {

                // Before batch upload, the transferred records are copied into the upload task
                // details. A null or empty list skips the insert, but the upload presenter still
                // starts.
                IList<Sp_transferRecord> spTransferRecord = _spItemService.GettransferedList();
                if (spTransferRecord != null && spTransferRecord.Count > 0)
                {
                    _spUploadService.InsertUploadTaskDetailList(spTransferRecord);
                }
                this.UploadItemPresenter.Start();
                return;
            }
            if (sysId == 5 || sysId == 6)
            {
                this.ImportRenrafenPresenter.Start();
                return;
            }

        }

        /// <summary>
        /// 刷新进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        void _picWaterMarkUcService_ProgressChanged(Renrafen.Tool.ComModule.CommOperate.ViewEntity.PhotoBarViewEntity viewEntity)
        {
            // Each progress report from the service is passed unchanged to the view.
            _exportProPhotoView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void OnStop()
        {
            // The InExc check makes a stop request do nothing when no download is running.
            if (_picWaterMarkUcService != null && _picWaterMarkUcService.InExc)
            {
                _picWaterMarkUcService.Stop();
            }
        }
        #endregion

        #region 外部方法

        public void Start(string photoPath, bool isFangBaohu, bool isPicAddWater,AddWaterMarkEntity addWaterMarkEntity,bool isProtectPic)
        {
            // Items are keyed by Id, with Id 0 skipped; a repeated Id keeps the last item. The map
            // is only a lookup for the filter below.
            Dictionary<int, Sp_item> dictSpItem = new Dictionary<int, Sp_item>();
            IList<Sp_item> spItemList = _spItemService.GetList();
            if (spItemList != null)
            {
                foreach (Sp_item item in spItemList)
                {
                    if (item.Id != 0)
                    {
                        dictSpItem[item.Id] = item;
                    }
                }
            }
            List<int> spItemIdList = new List<int>();

            // Only transfer records whose target item is still in the item list are downloaded.
            // Example: records targeting 5, 8 and 9 with items 5 and 8 give [5, 8]. A target that
            // appears in two records is added twice.
            IList<Sp_transferRecord> boughtRecords = _spItemService.GettransferedList();
            if (boughtRecords != null)
            {
                foreach (Sp_transferRecord col in boughtRecords)
                {
                    if (dictSpItem.ContainsKey(col.Targetitemid))
                    {
                        spItemIdList.Add(col.Targetitemid);
                    }

                }
            }

            PhotoBarViewEntity photoBarViewEntity = new PhotoBarViewEntity();
            // The bar starts at zero out of the id count. With two ids, the message reads 2 in
            // total, 0 done, 2 remaining.
            photoBarViewEntity.MaxValue = spItemIdList.Count;
            photoBarViewEntity.CurValue = 0;
            photoBarViewEntity.TaskInfo = "正在下载商品描述图片，请稍候";
            photoBarViewEntity.ProgressInfo = string.Format("共{0}条商品，已下载{1}条商品的描述图片，还有{2}条商品的描述图片未完成下载", photoBarViewEntity.MaxValue, photoBarViewEntity.CurValue, photoBarViewEntity.MaxValue - photoBarViewEntity.CurValue);
            _exportProPhotoView.InitialAndShow(photoBarViewEntity);
            // The view is initialised and shown before the download starts, so the first progress
            // event updates a bar that is already visible.
            _picWaterMarkUcService.StartDownPhoto(spItemIdList, photoPath, isFangBaohu, isPicAddWater, addWaterMarkEntity, isProtectPic);
        }
        #endregion
    }
}
