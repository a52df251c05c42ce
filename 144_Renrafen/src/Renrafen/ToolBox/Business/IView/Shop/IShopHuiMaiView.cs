using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.IView.Shop
{
    /// <summary>
    /// 店铺编辑界面接口
   /// </summary>
    interface IShopHuiMaiView
    {
        /// <summary>
        /// /保存成功
        /// </summary>
        void OnSaveSuc();


        /// <summary>
        /// 保存失败
        /// </summary>
        void OnSaveFail(ShopViewEntity viewEntity);

        /// <summary>
        /// 显示
        /// </summary>
        /// <returns></returns>
        bool ShowViewForAddShop();

        /// <summary>
        /// 修改状态的显示
        /// </summary>
        /// <returns></returns>
        bool ShowViewForEditShop(ShopViewEntity viewEntity);

        /// <summary>
        /// The presenter is assigned by the caller after the view is built, so it is null until
        /// set. This view does not inherit IViewBase.
        /// </summary>
        IShopHuiMaiPresenter Presenter { get; set; }
    }
}
