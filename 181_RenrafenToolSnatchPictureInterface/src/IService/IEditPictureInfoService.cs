using System.Collections.Generic;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IService
{
    /// <summary>
    /// 修改商品图片
    /// </summary>
    public interface IEditPictureInfoService : IServiceBase
    {
        /// <summary>
        /// 这些商品和它们的图片
        /// </summary>
        List<EditPictureInfoViewEntity> GetAllItemPictureInfoList(IList<int> itemIdList);

        /// <summary>
        /// 取消图片的过滤状态
        /// </summary>
        void CancelPicIsFilter(int picId);

        /// <summary>
        /// 用另一张图片（本地路径）代替这张图片
        /// </summary>
        void ReplaceSpNewPicUrl(int picId, string picUrl);

        /// <summary>
        /// 删除图片
        /// </summary>
        void DeleteSpNewPic(IList<int> picIdList);

        /// <summary>
        /// 删除商品和它的图片
        /// </summary>
        void DeleteSpItemAndSpNewPic(IList<int> itemIdList);

        /// <summary>
        /// 一个商品和它的图片
        /// </summary>
        EditPictureInfoViewEntity GetItemSpItemAndSpNewPiclist(int itemId);

        /// <summary>
        /// 商品的图片数量
        /// </summary>
        int GetItemSpNewPicCount(int itemId);

        /// <summary>
        /// 商品某类图片的数量
        /// </summary>
        int GetItemPicTypeSpNewPicCount(int itemId, int picType);
    }
}
