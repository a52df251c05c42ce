/*
 * Presenter for the multi-item picture edit screen: it passes selections and item lists to the
 * view, and it sends edit, delete and count requests to the service. Most methods first reject
 * empty input, such as an empty list or an id of zero or less, and then make a single call, so
 * those values never reach the service. CloseView has no check and goes straight to the view.
 */
using System.Collections.Generic;

using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Common;

using Renrafen.Tool.SnatchPicture.IService;
using System;


namespace Renrafen.Tool.SnatchPicture.Presenter
{
    /// <summary>
    /// 优化图片数据中展示多宝贝显示图片呈现函数
    /// </summary>
    public class EditPictureInfoPresenter : IEditPictureInfoPresenter
    {
        #region 构造函数
        /// <summary>
        /// Gives the view a reference back to this presenter before the service is stored.
        /// </summary>
        public EditPictureInfoPresenter(IEditPictureInfoView editPictureInfoView, IEditPictureInfoService editPictureInfoService)
        {
            _editPictureInfoView = editPictureInfoView;
            _editPictureInfoView.EditPictureInfoPresenter = this;
            _editPictureInfoService = editPictureInfoService;
        }
        #endregion

        #region 私有成员
        IEditPictureInfoView _editPictureInfoView;

        IEditPictureInfoService _editPictureInfoService;
        #endregion

        /// <summary>
        /// 多宝贝显示对象，左击时触发的事件
        /// </summary>
        /// <param name="editPictureInfoViewEntity">宝贝选中修改</param>
        public void OnItemSelectedChanged(EditPictureInfoViewEntity editPictureInfoViewEntity)
        {
            // A null selection leaves the view unchanged.
            if (editPictureInfoViewEntity == null)
            {
                return;
            }
            _editPictureInfoView.RefreshView(editPictureInfoViewEntity);
        }

        /// <summary>
        /// 显示多个宝贝图片信息
        /// </summary>
        /// <param name="itemIdList">宝贝Id集合</param>
        public void OnModifyItemList(IList<int> itemIdList, int thisItemId)
        {
            // An empty id list returns before the service is queried, so the view is not shown.
            if (itemIdList.Count <= 0)
            {
                return;
            }
            // Loads picture data for every id in one service call; the view then shows it together
            // with thisItemId.
            List<EditPictureInfoViewEntity> data = _editPictureInfoService.GetAllItemPictureInfoList(itemIdList);
            _editPictureInfoView.ShowView(data, thisItemId);
        }
        /// <summary>
        /// 关闭修改图片界面
        /// </summary>
        public void CloseView()
        {
           _editPictureInfoView.CloseEditPicView();
        }

        /// <summary>
        /// 取消图片过滤状态
        /// </summary>
        /// <param name="picId"></param>
        public void CancelIsFilter(int picId)
        {
            // Ids of zero or less are skipped and never reach the service.
            if (picId <= 0)
            {
                return;
            }
            _editPictureInfoService.CancelPicIsFilter(picId);
        }

        /// <summary>
        /// 替换图片地址
        /// </summary>
        /// <param name="picId">图片Id</param>
        /// <param name="picUrl">用于替换的图片地址</param>
        public void ReplaceSpNewPicUrl(int picId, string picUrl)
        {
            // Only the id is checked; picUrl reaches the service exactly as given, including when
            // it is null or empty.
            if (picId <= 0)
            {
                return;
            }
            _editPictureInfoService.ReplaceSpNewPicUrl(picId,  picUrl);        
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="picIdList"></param>
        public void DeleteSpNewPicUrl(IList<int> picIdList)
        {
            // An empty list returns before the service is called.
            if (picIdList.Count <= 0)
            {
                return;
            }
            _editPictureInfoService.DeleteSpNewPic(picIdList);
        }
        /// <summary>
        /// 删除宝贝商品
        /// </summary>
        /// <param name="itemIdList"></param>
        public void DeleteSpItemAndSpNewPic(IList<int> itemIdList)
        {
            if (itemIdList.Count <= 0)
            {
                return;
            }
            _editPictureInfoService.DeleteSpItemAndSpNewPic(itemIdList);
        }

        /// <summary>
        /// 查询宝贝图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public EditPictureInfoViewEntity GetItemEditPicInfoEntity(int itemId)
        {
            // Returns null for ids of zero or less without querying the service, so callers must
            // handle null.
            if (itemId <= 0)
            {
                return null;
            }
            return _editPictureInfoService.GetItemSpItemAndSpNewPiclist(itemId);
        }
        /// <summary>
        /// 获取宝贝图片数量
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetItemSpNewPicCount(int itemId)
        {
            // Returns 0 for ids of zero or less, so a non-positive id reads as an item with zero
            // pictures.
            if (itemId <= 0)
            {
                return 0;
            }
            return _editPictureInfoService.GetItemSpNewPicCount(itemId);
        }

        /// <summary>
        /// 获取宝贝各类型图片数量
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="picType"></param>
        /// <returns></returns>
        public int GetItemPicTypeSpPicCount(int itemId, int picType)
        {
            // Only itemId is checked; picType is passed on unchanged, and a non-positive itemId
            // gives 0.
            if (itemId <= 0)
            {
                return 0;
            }
            return _editPictureInfoService.GetItemPicTypeSpNewPicCount(itemId, picType);
        }
    }
}
