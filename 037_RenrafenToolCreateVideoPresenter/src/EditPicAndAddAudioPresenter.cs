/*
 * Shows the item list for editing pictures and audio and routes the flow from there. Start shows
 * the items from the service and records this step as option 3 in the shared operation log.
 * NextStep moves to VideoSettingPresenter, LastStep returns to ChooseItemPresenter, and OnRestart
 * sends the user back through ChooseSourcesShopPresenter.ReStart. Neighbouring presenters are
 * resolved lazily through ObjectGetter on first use and then reused. Search, delete, picture
 * replacement and batch audio changes pass straight through to the edit service, and replacement
 * results go to SetVideoPicAndAudioPresenter for display.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.CreateVideo.Common;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    public class EditPicAndAddAudioPresenter : IEditPicAndAddAudioPresenter
    {
        private IEditPicAndAddAudioService _editPicAndAddAudioService;
        public IEditPicAndAddAudioView _editPicAndAddAudioView;
        private IChooseItemPresenter _chooseItemPresenter;
        private IVideoSettingPresenter _videoSettingPresenter;
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService _operateService;
        private ISetVideoPicAndAudioPresenter _setVideoPicAndAudioPresenter;
        public EditPicAndAddAudioPresenter(IEditPicAndAddAudioService editPicAndAddAudioService, IEditPicAndAddAudioView editPicAndAddAudioView) 
        {
            _editPicAndAddAudioService = editPicAndAddAudioService;
            _editPicAndAddAudioView = editPicAndAddAudioView;
            // Gives the view a back-reference so it can call this presenter.
            _editPicAndAddAudioView.EditPicAndAddAudioPresenter=this; 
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

        public IVideoSettingPresenter VideoSettingPresenter
        {
            get
            {
                if (_videoSettingPresenter == null)
                {
                    _videoSettingPresenter = ObjectGetter.GetPresenter<IVideoSettingPresenter>();
                }
                return _videoSettingPresenter;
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

        #region IEditPicAndAddAudioPresenter 成员

        public void Start()
        {
            IList<ComModule.DbEntity.Sp_item> spItemList = _editPicAndAddAudioService.GetSpItemList();
            _editPicAndAddAudioView.ShowView(spItemList);
            RecordOperationData();
        }

        private void RecordOperationData()
        {
            // Reuses the last recorded step when there is one and overwrites it as option 3 with
            // the current time and login user; with no prior record, a fresh entry is made.
            // VideoSettingPresenter writes option 4 the same way, so the stored option follows the
            // user's position in the flow.
            Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData data = OperateService.GetLastStep();
            if (data == null)
            {
                data = new Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData();
            }
            data.Option = 3;
            data.ModifyTime = DateTime.Now;
            data.RenrafenUserName = CurrentLoginUser.UserName;
            OperateService.AddStep(data);
        }
        /// <summary>
        /// 下一步
        /// </summary>
        public void NextStep()
        {
            // Start runs before ToolCode is copied, so during VideoSettingPresenter.Start its
            // ToolCode still holds the earlier value. VideoSettingPresenter uses
            // CommonData.ToolCode for its own operation log.
            VideoSettingPresenter.Start();
            VideoSettingPresenter.ToolCode = this.ToolCode;
        }

        /// <summary>
        /// 上一步
        /// </summary>
        public void LastStep()
        {
            // Calls the parameterless Start, which reopens item choosing without passing a shop or
            // categories.
            ChooseItemPresenter.Start();
        }

        public void OnRestart()
        {
            // Fetched from ObjectGetter on each call rather than kept in a field. ReStart clears
            // items, data and photos before showing the shop view again.
            IChooseSourcesShopPresenter p = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
            p.ReStart();
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        public void DeleteSpitemById(int id)
        {
            _editPicAndAddAudioService.DeleteSp_itemById(id);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IList<ComModule.DbEntity.Sp_item> SearchSpitemLikeName(string name)
        {
            return _editPicAndAddAudioService.GetSerachLikeNameSpitem(name);
        }

        /// <summary>
        /// 批量替换主图处理
        /// </summary>
        /// <returns></returns>
        public IDictionary<int, ComModule.TransDetail.ViewEntity.ItemPicViewEntity> OnReplacePic() 
        {
            // The returned dictionary has the same type that OnShowReplacePicView passes on,
            // together with an item id, to SetVideoPicAndAudioPresenter.
            return _editPicAndAddAudioService.ReplacePic();
        }

        public ISetVideoPicAndAudioPresenter SetVideoPicAndAudioPresenter
        {
            get
            {
                if (_setVideoPicAndAudioPresenter == null)
                {
                    _setVideoPicAndAudioPresenter = ObjectGetter.GetPresenter<ISetVideoPicAndAudioPresenter>();
                }
                return _setVideoPicAndAudioPresenter;
            }
        }

        public void OnShowReplacePicView(IDictionary<int, ComModule.TransDetail.ViewEntity.ItemPicViewEntity> resultList, int itemId)
        {
            SetVideoPicAndAudioPresenter.Start(resultList,itemId);
        }
        #endregion

        #region ICommonPresenterBase 成员

        /// <summary>
        /// Within this class, only NextStep reads it, to copy it to VideoSettingPresenter.
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }

        #endregion

        #region IEditPicAndAddAudioPresenter 成员


        public IList<ComModule.DbEntity.Sp_item> GetSpItemList()
        {
            return _editPicAndAddAudioService.GetSpItemList();
        }

        #endregion
        /// <summary>
        /// 批量修改音频
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="audioPath"></param>
        public void BatchUpdateAudio(int itemId, string audioPath)
        {
            // Passes the item id and audio path to the service unchanged; this presenter does no
            // checking.
            _editPicAndAddAudioService.BatchUpdateAudio(itemId, audioPath);
        }
    }
}
