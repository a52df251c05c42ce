/*
 * Declares the ShopCopy source shop page: the presenter is set through the property, ShowView
 * displays the page and ShowMessage reports text.
 */
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IView
{
    /// <summary>
    /// 选择来源店铺页面
    /// </summary>
    public interface IChooseSourcesShopView : IViewBase
    {
        IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; set; }

        void ShowView();

        void ShowMessage(string message);
    }
}
