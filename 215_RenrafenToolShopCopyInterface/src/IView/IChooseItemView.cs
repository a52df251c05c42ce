/*
 * Declares the ShopCopy item choosing page: the presenter is set through the property, ShowView
 * shows the shop's items, and ShowMessage reports text to the user.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IView
{
    /// <summary>
    /// 选择商品页面
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        IChooseItemPresenter ChooseItemPresenter { get; set; }

        /// <summary>
        /// 显示来源店铺的商品（全部勾选）
        /// </summary>
        void ShowView(IList<Sp_waitDownloadItem> itemList);

        void ShowMessage(string message);
    }
}
