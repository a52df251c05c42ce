/*
 * View contract for the Taobao CS sell-property page, sharing ISellPropertyTaobaoPresenter and
 * SellPropertyTaobaoViewEntity with the ordinary Taobao sell-property view.
 */
using CommonUtilTools;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    public interface ISellPropertyTaobaoCSView:IViewBase
    {
        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        IPresenter.ISellPropertyTaobaoPresenter SellPropertyTaobaoPresenter { get; set; }

        void LoadView();
        void InitSellproperty(int sortId);

        /// <summary>
        /// Same name and return type as the presenter's GetCSSellPropertyViewEntity.
        /// </summary>
        SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity();

        /// <summary>
        /// Matches the presenter's LoadSellPropertyCS, taking the same entity type.
        /// </summary>
        void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity);
    }
}
