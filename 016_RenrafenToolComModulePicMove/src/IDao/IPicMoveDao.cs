using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.PicMove.IDao
{
    /// <summary>
    /// 图片搬家Dao: reads the items and their descriptions from the tool's database and saves the
    /// rewritten description.
    /// </summary>
    public interface IPicMoveDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取宝贝详情
        /// </summary>
        Sp_itemContent GetItemContent(int itemId);

        /// <summary>
        /// 获取宝贝列表信息
        /// </summary>
        IList<Sp_item> GetItemList(IList<int> itemIds);

        /// <summary>
        /// 更新宝贝详情
        /// </summary>
        void UpdateItemContent(Sp_itemContent itemContent);

        /// <summary>
        /// 根据宝贝id获取所在店铺ID和平台（1 淘宝，2 拍拍）
        /// </summary>
        int GetItemShopId(int itemId, out int sysId);
    }
}
