using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 蘑菇街店铺编辑Presenter接口
    /// </summary>
    interface IShopMGJPresenter : IShopPresenter, IPresenterBase
    {
    }
}
