/*
 * Shop-choosing view that takes shops as BeanWithImg entries, either as a whole list or as newly
 * added shops, and has a reset call.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IChooseShopView
    {
        IChooseShopPresenter Presenter { get; set; }

        void BindShopList(IList<BeanWithImg> shopListImg);

        void InitialView();

        void AddNewShopAndBind(IList<BeanWithImg> shopList);
    }
}
