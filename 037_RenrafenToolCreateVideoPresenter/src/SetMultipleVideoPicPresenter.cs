/*
 * Applies one picture list to several items. Start shows the view for the chosen item ids and does
 * nothing when the list is null or empty. OnSave loads each item by id and writes it back with
 * picture records built by SetVideoPicAndAudioPresenter.ToVideoPictures.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 为多个商品批量设置相同的视频图片
    /// </summary>
    public class SetMultipleVideoPicPresenter : ISetMultipleVideoPicPresenter
    {
        private ISetMultipleVideoPicView _view;
        private ISetVideoPicAndAudioService _setVideoPicAndAudioService;

        public SetMultipleVideoPicPresenter(ISetMultipleVideoPicView view, ISetVideoPicAndAudioService setVideoPicAndAudioService)
        {
            _view = view;
            _view.SetMultipleVideoPicPresenter = this;
            _setVideoPicAndAudioService = setVideoPicAndAudioService;
            // ToolCode is set before the service reads or updates items.
            _setVideoPicAndAudioService.ToolCode = Common.CommonData.ToolCode;
        }

        public void Start(IList<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }
            _view.ShowView(itemIdList);
        }

        public void OnSave(IList<int> itemIdList, IList<string> picList)
        {
            foreach (int itemId in itemIdList)
            {
                Sp_item item = _setVideoPicAndAudioService.GetSpitemById(itemId);
                // An id with no stored item is skipped without a message.
                if (item != null)
                {
                    // Records are rebuilt from the same picList for each item, so every item gets
                    // its own set carrying its own id.
                    _setVideoPicAndAudioService.UpdateSpItemAndSpPictures(item, SetVideoPicAndAudioPresenter.ToVideoPictures(itemId, picList));
                }
            }
        }
    }
}
