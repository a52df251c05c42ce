using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IPresenter
{
    /// <summary>
    /// 取得来源店铺的商品，期间显示进度
    /// </summary>
    public interface IShopCopyCountProgessBarPresenter : IPresenterBase
    {
        /// <summary>
        /// 取得店铺的商品
        /// </summary>
        /// <param name="sysId">1：淘宝，2：拍拍，7：阿里巴巴</param>
        IList<ProductInfo> GetItems(int sysId, string nick, bool isTmall, string homePageUrl);
    }
}
