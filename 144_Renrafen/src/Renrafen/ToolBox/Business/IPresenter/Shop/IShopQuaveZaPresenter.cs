using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 有赞店铺编辑Presenter接口
    /// </summary>
    interface IShopQuaveZaPresenter : IShopPresenter, IPresenterBase
    {
    }
}
