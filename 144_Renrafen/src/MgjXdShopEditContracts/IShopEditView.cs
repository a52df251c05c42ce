/*
 * Declares a view contract for shop editing that, unlike the other views here, does not extend
 * IViewBase.
 */
using Renrafen.ToolBox.Common;
                                                
namespace MgjXdShopEditContracts {
    internal interface IShopEditView {
        void OnSaveSuc();
        void OnSaveFail(ShopConfiguration.ShopConfig shop);
        /// <summary>
        /// Both show calls return bool, so the presenter gets a result back from the add or edit
        /// dialog.
        /// </summary>
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig shop);
        ShopEdit.MgjXd.IShopPresenter Presenter { get; set; }
    }
}
