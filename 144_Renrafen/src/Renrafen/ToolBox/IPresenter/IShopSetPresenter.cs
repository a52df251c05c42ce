/*
 * Declares the shop list screen: a UserControl view and its setup, bool-returning adds that can be
 * limited to given system ids, and view, delete and refresh by shop id.
 */
#region

using System.Windows.Forms;
using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IShopSetPresenter : IPresenterBase
    {
        UserControl ShopSetView { get; }
        void InitialView();
        bool AddNewShop();
        bool AddNewShopBySys(int[] sysIds);
        void OnViewShop(int shopId);
        void OnDelShop(int shopId);
        void OnRefreshShop(int shopId);
    }
}
