using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;

namespace Renrafen.Tool.ComModule.PicMove.IService
{
    /// <summary>
    /// 一件商品的搬家信息改变
    /// </summary>
    public delegate void PicMoveChanged(PicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// 一批商品搬家结束
    /// </summary>
    public delegate void PicMoveEnded(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo);

    /// <summary>
    /// 搬家进度改变
    /// </summary>
    public delegate void CheckProgressChanged(int moveCount, string moveProgressInfo);

    /// <summary>
    /// 图片搬家Service: the picture spaces a shop can use, their folders, and a batch move on a
    /// background thread that reports through the three events.
    /// </summary>
    public interface IPicMoveService : ICommonServiceBase
    {
        event PicMoveChanged PicMoveChanged;
        event PicMoveEnded PicMoveEnded;
        event CheckProgressChanged ProgressChanged;

        /// <summary>
        /// 获取空间类型
        /// </summary>
        IList<Bean> GetPicSpaceTypes(int sysId, int picSpace);

        /// <summary>
        /// One waiting row per item found.
        /// </summary>
        IList<PicMoveItemViewEntity> GetPicMoveItems(IList<int> itemIds);

        /// <summary>
        /// 获取空间分类信息
        /// </summary>
        PicSpaceInfoViewEntity GetPicCategoryInfo(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType, int shopId);

        /// <summary>
        /// Starts the move of the given items and returns at once.
        /// </summary>
        void Start(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity);

        void StopMove();

        /// <summary>
        /// 根据商品Id获取平台Id
        /// </summary>
        int GetSysId(int itemId, out int shopId);

        IList<Sp_item> GetItemList(IList<int> itemIds);

        Sp_itemContent GetItemContent(int itemId);
    }
}
