using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 阿里巴巴店铺编辑Presenter接口
    /// </summary>
    interface IShopAlibabaPresenter : IShopPresenter, IPresenterBase
    {
    }
}
