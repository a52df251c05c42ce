using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 金瓜商城店铺编辑Presenter接口
    /// </summary>
    interface IShopJinGuaPresenter : IShopPresenter, IPresenterBase
    {
    }
}
