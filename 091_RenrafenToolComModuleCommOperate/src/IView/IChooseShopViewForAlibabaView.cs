/*
 * Has the same members as IChooseShopView, except that the presenter is typed
 * IChooseShopForAlibabaPresenter; neither interface extends IViewBase.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IChooseShopViewForAlibabaView
    {
        IChooseShopForAlibabaPresenter Presenter { get; set; }

        void BindShopList(IList<BeanWithImg> shopListImg);

        void InitialView();

        void AddNewShopAndBind(IList<BeanWithImg> shopList);
    }
}
