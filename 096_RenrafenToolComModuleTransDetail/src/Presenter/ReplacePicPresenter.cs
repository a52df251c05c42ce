/*
 * Saves or restores an item's first picture path after the user replaces it in the picture view.
 * OnSaveItemPic writes NewFirstPic into the Clone() of the first picture record, or builds an
 * index-0 record when the item has none. OnReturnItemPic writes the first record back with the
 * path it holds in the entity. Both go through the transfer-detail result service and return
 * whether they wrote.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    class ReplacePicPresenter : CommonBasePresenter, IReplacePicPresenter
    {
        private IReplacePicView _replacePicView;
        private IService.ITransDetailResultService _transDetailResultService;

        public ReplacePicPresenter(IReplacePicView replacePicView, IService.ITransDetailResultService transDetailResultService)
        {
            _replacePicView = replacePicView;
            _replacePicView.ReplacePicPresenter = this;

            _transDetailResultService = transDetailResultService;
            this.RegisterService(_transDetailResultService);
        }

        #region IReplacePicPresenter 成员

        public void ShowView(List<ItemPicViewEntity> resultList)
        {
            _replacePicView.OnShowView(resultList);
        }


        /// <summary>
        /// 保存后更新respic
        /// </summary>
        /// <param name="_currViewEntity"></param>
        /// <returns></returns>
        public bool OnSaveItemPic(ItemPicViewEntity _currViewEntity)
        {
            bool rReturn = false;
            // Case one: the item already has pictures and a new path was chosen. The new Localpath
            // is set on the object Clone() returns, not on the list entry.
            if (_currViewEntity != null && _currViewEntity.spPictureList != null && _currViewEntity.spPictureList.Count > 0 && !string.IsNullOrEmpty(_currViewEntity.NewFirstPic))
            {
                try
                {
                    Sp_pictures sp_pictures = _currViewEntity.spPictureList[0].Clone();
                    sp_pictures.Localpath = _currViewEntity.NewFirstPic;
                    _transDetailResultService.UpdateSppictures(sp_pictures);
                    rReturn = true;
                }
                catch (Exception e)
                {
                    // A failing update is logged and the method returns false.
                    Log.WriteLog(e);
                }
            }
            else if (_currViewEntity != null && (_currViewEntity.spPictureList == null || _currViewEntity.spPictureList.Count == 0))
            {
                Sp_pictures spItem2Pic = new Sp_pictures();
                spItem2Pic.Itemid = _currViewEntity.ItemId;
                spItem2Pic.Localpath = _currViewEntity.NewFirstPic;
                spItem2Pic.Picindex = 0;
                _transDetailResultService.UpdateSppictures(spItem2Pic);
                rReturn = true;
            }
            // Returns false when the entity is null, or when pictures exist but NewFirstPic is
            // empty.
            return rReturn;
        }


        /// <summary>
        /// 还原后更新respic
        /// </summary>
        /// <param name="_currViewEntity"></param>
        /// <returns></returns>

        public bool OnReturnItemPic(ItemPicViewEntity _currViewEntity)
        {
            bool rReturn = false;
            if (_currViewEntity != null && _currViewEntity.spPictureList != null && _currViewEntity.spPictureList.Count > 0)
            {
                try
                {
                    // No path is changed here, so the first record is written back with the
                    // Localpath it holds in the entity. An item without pictures returns false.
                    Sp_pictures sp_pictures = _currViewEntity.spPictureList[0].Clone();
                    _transDetailResultService.UpdateSppictures(sp_pictures);
                    rReturn = true;
                }
                catch (Exception e)
                {
                    Log.WriteLog(e);
                }
            }
            return rReturn;
        }

        #endregion
    }
}
