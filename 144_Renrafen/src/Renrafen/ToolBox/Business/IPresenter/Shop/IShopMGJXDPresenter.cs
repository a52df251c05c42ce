using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 蘑菇街小店店铺编辑Presenter接口
    /// </summary>
    interface IShopMGJXDPresenter : IShopPresenter, IPresenterBase
    {
    }
}
