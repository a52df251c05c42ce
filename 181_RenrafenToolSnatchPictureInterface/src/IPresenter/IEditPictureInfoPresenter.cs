using System.Collections.Generic;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 修改商品图片
    /// </summary>
    public interface IEditPictureInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 选中另一个商品
        /// </summary>
        void OnItemSelectedChanged(EditPictureInfoViewEntity editPictureInfoViewEntity);

        /// <summary>
        /// 显示多个商品的图片
        /// </summary>
        void OnModifyItemList(IList<int> itemIdList, int thisItemId);

        /// <summary>
        /// 关闭修改图片界面
        /// </summary>
        void CloseView();

        /// <summary>
        /// 取消图片的过滤状态
        /// </summary>
        void CancelIsFilter(int picId);

        /// <summary>
        /// 替换图片地址
        /// </summary>
        void ReplaceSpNewPicUrl(int picId, string picUrl);

        /// <summary>
        /// 删除图片
        /// </summary>
        void DeleteSpNewPicUrl(IList<int> picIdList);

        /// <summary>
        /// 删除商品和它的图片
        /// </summary>
        void DeleteSpItemAndSpNewPic(IList<int> itemIdList);

        /// <summary>
        /// 商品和它的图片
        /// </summary>
        EditPictureInfoViewEntity GetItemEditPicInfoEntity(int itemId);

        /// <summary>
        /// 商品的图片数量
        /// </summary>
        int GetItemSpNewPicCount(int itemId);

        /// <summary>
        /// 商品某类图片的数量
        /// </summary>
        int GetItemPicTypeSpPicCount(int itemId, int picType);
    }
}
