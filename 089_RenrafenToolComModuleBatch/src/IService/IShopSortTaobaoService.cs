using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 淘宝店铺分类批量
    /// </summary>
    internal  interface IShopSortTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 根据商品id集合, 得到 批量操作用的 源数据
        /// 要过滤掉 shopSort 和  shopSort2为 0 或 空的商品
        /// shopsort 两项 只要有一项为 0 或 空 则过滤掉
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList, out int shopId);

        /// <summary>
        /// 接口 保存 用户修改
        /// </summary>
        /// <param name="viewEntity"></param>
        void SaveChange(ShopSortTaobaoViewEntity viewEntity);
    }
}
