using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;

namespace Renrafen.Tool.ComModule.PicMove.IPresenter
{
    /// <summary>
    /// 图片搬家呈现层: opened by the upload and export tools with the items whose description
    /// pictures are to be moved into a picture space.
    /// </summary>
    public interface IPicMovePresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 获取宝贝描述中还需搬家的网络图片数
        /// </summary>
        int GetItemsPics(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        /// <summary>
        /// Shows the move dialog for the items; picSpace 0 offers the spaces of the items' platform.
        /// </summary>
        void MoveItemsPics(IList<int> itemIds, int picSpace);

        void OnRemoveItem(int itemId);

        void OnModifyItem(int itemId);

        void OnMoveItemsPics(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity);

        void OnSelectedPicSpaceType(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void OnRefreshPicCategories(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void OnBuyMorePicSpace(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void StopMove();

        /// <summary>
        /// 新建拍拍相册分类
        /// </summary>
        bool CrtCategory(string categoryName, out string PathId);
    }
}
