/*
 * Runs the video details step of the tool. Each collaborator (view, services and the neighbouring
 * presenters) is resolved through ObjectGetter on first access and cached in its field for later
 * calls. Start reads the details list, shows the view with it, calls UpdateSpitem and then records
 * the step through the operation service, in that order. LastStep and NextStep pass control to the
 * video setting presenter and the export progress presenter. Deletes and name searches go straight
 * to the details service, and search results refresh the view without recording a step.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 货品准备表现层
    /// </summary>
    public class VideoDetailsPresenter : IVideoDetailsPresenter
    {
        private IVideoDetailsView _videoDetailsView;
        private IVideoSettingPresenter _createVideoPresenter;
        private IVideoDetailsService _videoDetailsService;
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService _operateService;

        private IExprotVideoPresenter _exprotVideoPresenter;
        private IExprotProgressPresenter _exprotDetailsPresenter;

        public IVideoDetailsView VideoDetailsView
        {
            get
            {
                if (_videoDetailsView == null)
                {
                    _videoDetailsView = ObjectGetter.GetView<IVideoDetailsView>();
                }
                return _videoDetailsView;
            }
        }

        public IVideoSettingPresenter CreateVideoPresenter
        {
            get
            {
                if (_createVideoPresenter == null)
                {
                    _createVideoPresenter = ObjectGetter.GetPresenter<IVideoSettingPresenter>();
                }
                return _createVideoPresenter;
            }
        }

        public IVideoDetailsService VideoDetailsService
        {
            get
            {
                if (_videoDetailsService == null)
                {
                    _videoDetailsService = ObjectGetter.GetService<IVideoDetailsService>();
                }
                return _videoDetailsService;
            }
        }

        /// <summary>
        /// The first read resolves the service and sets its ToolCode from CommonData, not from this
        /// class's ToolCode property. An instance assigned through the setter skips that step.
        /// </summary>
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService OperateService
        {
            get
            {
                if (_operateService == null)
                {
                    _operateService = ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.IOperateService>();
                    _operateService.ToolCode = Renrafen.Tool.CreateVideo.Common.CommonData.ToolCode;
                }
                return _operateService;
            }
            set
            {
                _operateService = value;
            }
        }

        public IExprotVideoPresenter ExprotVideoPresenter
        {
            get 
            {
                if (_exprotVideoPresenter == null)
                {
                    _exprotVideoPresenter = ObjectGetter.GetPresenter<IExprotVideoPresenter>();
                }
                return _exprotVideoPresenter; 
            }
        }

        public IExprotProgressPresenter ExprotDetailsPresenter
        {
            get 
            {
                if (_exprotDetailsPresenter == null)
                {
                    _exprotDetailsPresenter = ObjectGetter.GetPresenter<IExprotProgressPresenter>();
                }
                return _exprotDetailsPresenter; 
            }
        }



        /// <summary>
        /// The entity may be null, since the export step's back action passes null; it is handed to
        /// the view unchanged.
        /// </summary>
        public void Start(CreateVideoEndViewEntity viewEntiy)
        {
            IList<VideoDetails> detailList = VideoDetailsService.GetVideoDetailsList();
            VideoDetailsView.ShowView(this, detailList, viewEntiy);
            // This runs after the list was read and passed to the view, so the list given to
            // ShowView is read before this update.
            VideoDetailsService.UpdateSpitem();
            //记录操作步骤
            this.RecordOperationData();
        }

        /// <summary>
        /// Reuses the last stored step when one exists, otherwise starts a new record, so fields
        /// not set here keep their previous values. Option is set to 5, and the time and current
        /// user are stamped before AddStep stores it.
        /// </summary>
        private void RecordOperationData()
        {
            Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData data = OperateService.GetLastStep();
            if (data == null)
            {
                data = new Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData();
            }
            data.Option = 5;
            data.ModifyTime = DateTime.Now;
            data.RenrafenUserName = CurrentLoginUser.UserName;
            OperateService.AddStep(data);
        }

        public void LastStep()
        {
            this.CreateVideoPresenter.Start();
        }

        public void NextStep()
        {
            this.ExprotDetailsPresenter.Start();
        }

        public void OnRestart()
        {
            IChooseSourcesShopPresenter chooseSourcesShopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
            chooseSourcesShopPresenter.ReStart();
        }
        public void OnDeleteItem(int itemId)
        {
            VideoDetailsService.OnDeleteItem(itemId);
        }

        /// <summary>
        /// A null or empty list does nothing. Otherwise each id is deleted by its own service call,
        /// so an id listed twice is deleted twice.
        /// </summary>
        public void OnDeleteItem(List<int> itemIdList)
        {
            if (itemIdList != null && itemIdList.Count > 0)
            {
                foreach (int itemId in itemIdList)
                {
                    VideoDetailsService.OnDeleteItem(itemId);
                }
            }
        }



        /// <summary>
        /// Only replaces the shown results; unlike Start it neither calls UpdateSpitem nor records
        /// an operation step.
        /// </summary>
        public void OnQueryVideoDetails(string searchName)
        {
            IList<VideoDetails> detailList = VideoDetailsService.GetVideoDetails(searchName);
            VideoDetailsView.ShowDetailsResult(detailList);
        }

        /// <summary>
        /// Not read by this class; the operation service takes its tool code from CommonData
        /// instead.
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }
    }
}
