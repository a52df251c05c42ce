using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 京东店铺编辑Presenter接口
    /// </summary>
    interface IShopJingdongPresenter : IShopPresenter, IPresenterBase
    {
    }
}
