/*
 * Handles the video-settings step. Start shows the settings view with this presenter and records
 * the step as option 4 in the shared operation log. OnNextStep hands a non-empty item list to
 * CreateVideoDetailsPresenter, and LastStep returns to EditPicAndAddAudioPresenter, whose Start
 * records option 3 again. The constructor takes nothing: the view, the service and the
 * neighbouring presenters are all resolved through ObjectGetter on first access and reused
 * afterwards. GetSp_ItemList reads the items from the settings service.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.CreateVideo.IView;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.CreateVideo.Common;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    public class VideoSettingPresenter : IVideoSettingPresenter
    {
        private IVideoSettingView _createVideoView;
        private IVideoSettingService _createVideoService;
        private ICreateVideoDetailsPresenter _createVideoDetailsPresenter;
        private IChooseItemPresenter _chooseItemPresenter;
        private IEditPicAndAddAudioPresenter _editPicAndAddAudioPresenter;
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService _operateService;

        #region IVideoSettingPresenter 成员

        public IVideoSettingView CreateVideoView
        {
            get 
            {
                if (_createVideoView == null)
                {
                    // The view is fetched here rather than injected, and Start passes this
                    // presenter to it through ShowView.
                    _createVideoView = ObjectGetter.GetView<IVideoSettingView>();
                }
                return _createVideoView;
            }
        }

        public IVideoSettingService CreateVideoService
        {
            get 
            {
                if (_createVideoService == null)
                {
                    _createVideoService = ObjectGetter.GetService<IVideoSettingService>();
                }
                return _createVideoService;
            }
        }

        #endregion
        public VideoSettingPresenter()
        {
        }

        public ICreateVideoDetailsPresenter CreateVideoDetailsPresenter
        {
            get
            {
                if (_createVideoDetailsPresenter == null)
                {
                    _createVideoDetailsPresenter = ObjectGetter.GetPresenter<ICreateVideoDetailsPresenter>();
                }
                return _createVideoDetailsPresenter;
            }
        }
        public IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                if (_chooseItemPresenter == null)
                {
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
        }

        public IEditPicAndAddAudioPresenter EditPicAndAddAudioPresenter
        {
            get
            {
                if (_editPicAndAddAudioPresenter == null)
                {
                    _editPicAndAddAudioPresenter = ObjectGetter.GetPresenter<IEditPicAndAddAudioPresenter>();
                }
                return _editPicAndAddAudioPresenter;
            }
        } 
         

        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService OperateService
        {
            get
            {
                if (_operateService == null)
                {
                    _operateService = ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.IOperateService>();
                    // Stamped with CommonData.ToolCode, not with this presenter's ToolCode
                    // property. A value set through the setter is used unchanged.
                    _operateService.ToolCode = CommonData.ToolCode;
                }
                return _operateService;
            }
            set
            {
                _operateService = value;
            }
        }

        #region IVideoSettingPresenter 成员

        public void Start()
        {
            CreateVideoView.ShowView(this);
            RecordOperationData();
        }

        private void RecordOperationData()
        {
            // Reuses the last recorded step when one exists and overwrites it with option 4, the
            // current time and the login user; otherwise a new entry is saved.
            // EditPicAndAddAudioPresenter writes option 3 the same way.
            Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData data = OperateService.GetLastStep();
            if (data == null)
            {
                data = new Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData();
            }
            data.Option = 4;
            data.ModifyTime = DateTime.Now;
            data.RenrafenUserName = CurrentLoginUser.UserName;
            OperateService.AddStep(data);
        }
        public void OnNextStep(IList<Renrafen.Tool.ComModule.DbEntity.Sp_item> listSpItem) 
        {
            // A null or empty list does nothing and leaves the user on the settings view.
            if (listSpItem != null && listSpItem.Count > 0)
            {
                CreateVideoDetailsPresenter.Start(listSpItem);
            }
        }

        /// <summary>
        /// 获取商品结合
        /// </summary>
        /// <returns></returns>
        public IList<ComModule.DbEntity.Sp_item> GetSp_ItemList()
        {
            return CreateVideoService.GetSp_ItemList();
        }
        #endregion

        #region ICommonPresenterBase 成员

        /// <summary>
        /// Assigned by EditPicAndAddAudioPresenter.NextStep after Start has run; nothing in this
        /// class reads it.
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }

        #endregion

        #region IVideoSettingPresenter 成员


        public void LastStep()
        {
            // Restarts the previous step, which reloads its item list and records option 3 in the
            // operation log.
            EditPicAndAddAudioPresenter.Start();
        }

        #endregion
    }
}
