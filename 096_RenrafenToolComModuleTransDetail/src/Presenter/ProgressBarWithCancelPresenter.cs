/*
 * Drives mobile description generation behind a cancellable progress bar. Start stores the item
 * ids, row indexes and edit types, asks the calling create presenter to embed this progress
 * control, sets the bar's range from the item ids and starts the service. The service reports back
 * through two events subscribed in the constructor. Progress updates go straight to the view, and
 * completion records a user config flag, closes the create dialog and opens the show presenter
 * with the stored lists. Stop only forwards to the service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Autofac;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    internal class ProgressBarWithCancelPresenter : CommonBasePresenter, IProgressBarWithCancelPresenter
    {
        private List<int> _itemIdList;
        private List<int> _rowIndexList;

        private IList<int> _batchEditTypeList;
        private IProgressBarWithCancelView _progressBarWithCancelView;
        private ICreateMobileDescPresenter _createMobileDescPresenter;
        private IProgressBarWithCancelService _progressBarWithCancelService;
        private IShowMobileDescPresenter _showMobileDescPresenter;

        public ProgressBarWithCancelPresenter(IProgressBarWithCancelView progressBarWithCancelView, IProgressBarWithCancelService progressBarWithCancelService)
            : base()
        {
            _progressBarWithCancelView = progressBarWithCancelView;
            _progressBarWithCancelView.ProgressBarWithCancelPresenter = this;
            _progressBarWithCancelService = progressBarWithCancelService;
            RegisterService(_progressBarWithCancelService);
            _progressBarWithCancelService.ProgressChangedEvent += new MobileDescChangedEventHandler(_progressBarWithCancelService_ProgressChangedEvent);
            _progressBarWithCancelService.CompletedEvent += new MoblieCompletedEventHandler(_progressBarWithCancelService_CompletedEvent);
        }

        private IShowMobileDescPresenter ShowMobileDescPresenter
        {
            get
            {
                // Resolved only on first use, and ToolCode is copied at that moment.
                if (_showMobileDescPresenter == null)
                {
                    _showMobileDescPresenter = ObjectGetter.GetPresenter<IShowMobileDescPresenter>();
                    _showMobileDescPresenter.ToolCode = ToolCode;
                }
                return _showMobileDescPresenter;
            }
            set
            {
                _showMobileDescPresenter = value;
            }
        }
        /// <summary>
        /// Relies on Start having run, because it uses the create presenter and the lists stored
        /// there.
        /// </summary>
        void _progressBarWithCancelService_CompletedEvent()
        {
            // The flag is written before the dialog closes and the show view opens, so it is
            // already set when the results appear.
            ConfigData.SetUserConfig("AppConfig", "IsCreateMobileDesc", ToolCode, "true");
            _createMobileDescPresenter.CloseView();
            ShowMobileDescPresenter.ShowView(_itemIdList, _rowIndexList, _batchEditTypeList,null);
        }

        void _progressBarWithCancelService_ProgressChangedEvent(int maxValue, int currentValue, string currentProgressInfo, string taskinfo)
        {
            _progressBarWithCancelView.SetCurrentProgress(maxValue, currentValue, currentProgressInfo, taskinfo);
        }

        public void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList,ICreateMobileDescPresenter createMobileDescPresenter)
        {
            _itemIdList = itemIdList;
            _rowIndexList = rowIndexList;
            _batchEditTypeList = batchEditTypeList;

            _createMobileDescPresenter = createMobileDescPresenter;
            _createMobileDescPresenter.LoadProgress(ProgressBarWithCancelView);

            // The bar runs from 0 to the number of item ids, e.g. five ids give a maximum of 5,
            // matching one step per item.
            _progressBarWithCancelView.InitialView("正在生成手机详情，请耐心等候", itemIdList.Count, 0);
            _progressBarWithCancelService.Start( itemIdList, rowIndexList, batchEditTypeList);
        }

        public UserControl ProgressBarWithCancelView
        {
            get
            {
                return _progressBarWithCancelView as UserControl;
            }
        }

        public void Stop()
        {
            // Cancellation is left entirely to the service; this presenter keeps its stored lists
            // and the create dialog stays open.
            _progressBarWithCancelService.Stop();
        }
    }
}
