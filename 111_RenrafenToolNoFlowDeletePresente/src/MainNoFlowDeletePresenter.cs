/*
 * Presenter for the main no-flow-delete window. It shows the view and passes item-list,
 * item-state, download-shop and clear-all requests straight to the no-flow-delete service, while
 * the wait-download table is cleared through its own service. Two other presenters, one reopened
 * when switching shop and one that shows result lists, are resolved lazily through ObjectGetter
 * the first time they are needed and cached. The constructor sets the shared tool code on every
 * injected service before any call, so all data calls run under the same tool code.
 */
using System.Collections.Generic;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.Tool.NoFlowDelete.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.NoFlowDelete.Presenter
{
    public class MainNoFlowDeletePresenter : IMainNoFlowDeletePresenter
    {
        private IMainNoFlowDeleteView _mainNoFlowDeleteView;
        private ISpWaitDownloadItemService _downloadItemService;
        private INoFlowDeleteService _noFlowDeleteService;
        private Queue<KeyValuePair<int, List<string>>> _taskQueue;
        private ISpWaitDownloadItemService _waitDownService;
        private IDownloadDetailService _downloadDetailService;
        private IExportPackageService _exportPackageService;
        private ISpItemService _spItemService;
        private IList<Sp_waitDownloadItem> _selectItemList;
        private int _exportCount;//导出次数
        private int _maxPackageCount = 5000;//最大导出数量
        /// <summary>
        /// downloadItemService and waitDownService share one interface type and both receive the
        /// tool code; DeleteWaitDown works through waitDownService.
        /// </summary>
        public MainNoFlowDeletePresenter(IMainNoFlowDeleteView mainNoFlowDeleteView, INoFlowDeleteService noFlowDeleteService,
            ISpWaitDownloadItemService downloadItemService, ISpWaitDownloadItemService waitDownService,
            IExportPackageService exportPackageService, ISpItemService spItemService)
        {
            _mainNoFlowDeleteView = mainNoFlowDeleteView;
            // The view keeps this presenter as its Presenter so that its user actions can call the
            // methods below.
            _mainNoFlowDeleteView.Presenter = this;
            _noFlowDeleteService = noFlowDeleteService;
            _noFlowDeleteService.ToolCode = CommonData.ToolCode;
            _downloadItemService = downloadItemService;
            _downloadItemService.ToolCode = CommonData.ToolCode;
            _waitDownService = waitDownService;
            _waitDownService.ToolCode = CommonData.ToolCode;
            _exportPackageService = exportPackageService;
            _exportPackageService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }
        private IStartNoFlowPresenter _startNoFlowPresenter;
        /// <summary>
        /// Resolved once through ObjectGetter and cached; the setter lets another instance be
        /// supplied, and assigning null makes the next read resolve it again.
        /// </summary>
        public IStartNoFlowPresenter StartNoFlowPresenter
        {
            get
            {
                if (_startNoFlowPresenter == null)
                {
                    _startNoFlowPresenter = ObjectGetter.GetPresenter<IStartNoFlowPresenter>();
                }
                return _startNoFlowPresenter;
            }
            set
            {
                _startNoFlowPresenter = value;
            }
        }
        private INoFlowResultPresenter _noFlowResultPresenter;
        public INoFlowResultPresenter NoFlowResultPresenter
        {
            get
            {
                if (_noFlowResultPresenter == null)
                {
                    _noFlowResultPresenter = ObjectGetter.GetPresenter<INoFlowResultPresenter>();
                }
                return _noFlowResultPresenter;
            }
            set
            {
                _noFlowResultPresenter = value;
            }
        }
        public void Start()
        {
            _mainNoFlowDeleteView.ShowView();
        }

        public void AddSpItemList(IList<Sp_itemList> itemList)
        {
            _noFlowDeleteService.AddSpItemList(itemList);
        }

        public IList<Sp_itemList> GetSpItemList()
        {
            return _noFlowDeleteService.GetSpItemList();
        }

        public void DeleteSpItemList()
        {
            _noFlowDeleteService.DeleteSpItemList();
        }

        /// <summary>
        /// itemIds is handed over as one string without parsing here; its format is whatever the
        /// service reads.
        /// </summary>
        public void DeleteSpItenListByIds(string itemIds)
        {
            _noFlowDeleteService.DeleteSpItenListByIds(itemIds);
        }

        /// <summary>
        /// Applies the numeric state to the items named in itemIds; neither value is checked before
        /// it reaches the service.
        /// </summary>
        public void UpdateStateSpItemList(string itemIds, int state)
        {
            _noFlowDeleteService.UpdateStateSpItemList(itemIds, state);
        }

        /// <summary>
        /// Clears through ClearAll on the no-flow-delete service; the wait-download table is
        /// cleared separately by DeleteWaitDown.
        /// </summary>
        public void DeleteAll()
        {
            _noFlowDeleteService.ClearAll();
        }

        public void DeleteWaitDown()
        {
            _waitDownService.DeleteAll();
        }

        /// <summary>
        /// Switching shop reopens the start presenter's main view, resolving that presenter first
        /// if it has not been used yet.
        /// </summary>
        public void ToggleShop()
        {
            StartNoFlowPresenter.ShowMainView();
        }

        /// <summary>
        /// The result presenter receives the list as given and shows its own view with it.
        /// </summary>
        public void BindItemList(List<ItemSycmViewEntity> sycmItemList)
        {
            NoFlowResultPresenter.ShowView(sycmItemList);
        }

        /// <summary>
        /// Getting, saving and deleting the download-shop record all go through the no-flow-delete
        /// service.
        /// </summary>
        public Sp_downloadShop GetDownloadShop()
        {
            return _noFlowDeleteService.GetDownloadShop();
        }

        public void SaveDownloadShop(Sp_downloadShop downShop)
        {
            _noFlowDeleteService.SaveDownloadShop(downShop);
        }

        public void DeleteDownloadShop()
        {
            _noFlowDeleteService.DeleteDownloadShop();
        }
    }
}
