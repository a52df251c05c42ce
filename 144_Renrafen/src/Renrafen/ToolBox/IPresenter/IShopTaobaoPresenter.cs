/*
 * Extends IShopPresenter with an apply action, automatic app retrieval by shop account with a show
 * flag, and manual retrieval.
 */
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IShopTaobaoPresenter : IShopPresenter
    {
        void OnApplyApp();
        ShopViewEntity OnAutoGetApp(string shopAcount, bool showAutoGetView);
        void OnManualGetApp();
    }
}
