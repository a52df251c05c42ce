using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 慧麦店铺编辑Presenter接口
    /// </summary>
    interface IShopHuiMaiPresenter : IShopPresenter, IPresenterBase
    {
    }
}
