using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 拍拍店铺商品Dao接口
    /// </summary>
    public interface IPaipaiShopDao : ICommonDaoBase
    {
        /// <summary>
        /// 取得卖家（QQ号）店铺的所有在售商品
        /// </summary>
        IList<ProductInfo> GetItems(string nick);

        /// <summary>
        /// 取得卖家店铺中属于指定店铺分类的在售商品
        /// </summary>
        IList<ProductInfo> GetItems(string nick, List<long> categoryIdList);

        /// <summary>
        /// 通过店铺地址取得店铺名称
        /// </summary>
        string GetShopName(string shopUrl);
    }
}
