using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 非常采购店铺编辑Presenter接口
    /// </summary>
    interface IShopFCCPresenter : IShopPresenter, IPresenterBase
    {
    }
}
