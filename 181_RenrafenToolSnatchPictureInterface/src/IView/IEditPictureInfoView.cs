/*
 * Picture editing page. ShowView gets every item's pictures at once plus the itemId to show first,
 * RefreshView redraws one item's entry, and CloseEditPicView closes the page.
 */
using System.Collections.Generic;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 修改商品图片
    /// </summary>
    public interface IEditPictureInfoView : IViewBase
    {
        IEditPictureInfoPresenter EditPictureInfoPresenter { get; set; }

        /// <summary>
        /// 显示这些商品的图片，先显示 itemId 这个商品
        /// </summary>
        void ShowView(List<EditPictureInfoViewEntity> allItemPicInfo, int itemId);

        /// <summary>
        /// 显示一个商品的图片
        /// </summary>
        void RefreshView(EditPictureInfoViewEntity aSingleSpItemAndPicInfo);

        /// <summary>
        /// 关闭
        /// </summary>
        void CloseEditPicView();
    }
}
