using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// QQ网购店铺编辑Presenter接口
    /// </summary>
    interface IShopQQPresenter : IShopPresenter, IPresenterBase
    {
    }
}
