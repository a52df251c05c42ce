using Renrafen.ToolBox.Common;

namespace ShopEdit.Alibaba
{
    /// <summary>
    /// The service type under which PresenterRegister registers this platform's shop-edit
    /// presenter; its members are those of Views.ShopEditAlibaba.IShopEditAlibabaPresenter, which derives from it.
    /// </summary>
    internal interface IShopEditPresenter : IPresenterBase
    {
    }
}
