using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 口袋购物微店店铺编辑Presenter接口
    /// </summary>
    interface IShopVDianPresenter : IShopPresenter, IPresenterBase
    {
    }
}
