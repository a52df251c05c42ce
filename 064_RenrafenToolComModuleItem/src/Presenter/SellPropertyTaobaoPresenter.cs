/*
 * Coordinates two selling-property views, a standard one and a CS one, through one presenter and
 * one service. The constructor gives both views a reference back to this presenter and registers
 * the service with the base presenter. The On... methods do no work themselves: each raises a
 * matching event for any attached subscribers and does nothing when there are none. Other methods
 * go straight to one view or the other, or to the service for child properties;
 * OnShowSellPropertyCS acts on the CS view directly instead of raising an event.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class SellPropertyTaobaoPresenter : CommonBasePresenter, ISellPropertyTaobaoPresenter
    {
        private ISellPropertyTaobaoView _sellPropertyTaobaoView;
        private ISellPropertyTaobaoService _sellPropertyTaobaoService;

        private ISellPropertyTaobaoCSView _sellPropertyTaobaoCSView;

        /// <summary>
        /// Both views need to be non-null, since each is given this presenter as its back-reference
        /// before the service is registered.
        /// </summary>
        public SellPropertyTaobaoPresenter(ISellPropertyTaobaoView sellPropertyTaobaoView, ISellPropertyTaobaoService sellPropertyTaobaoService, ISellPropertyTaobaoCSView sellPropertyTaobaoCSView)
        {
            _sellPropertyTaobaoView = sellPropertyTaobaoView;
            _sellPropertyTaobaoCSView = sellPropertyTaobaoCSView;
            _sellPropertyTaobaoView.SellPropertyTaobaoPresenter = this;
            _sellPropertyTaobaoService = sellPropertyTaobaoService;
            _sellPropertyTaobaoCSView.SellPropertyTaobaoPresenter = this;

            this.RegisterService(_sellPropertyTaobaoService);
        }

        public UserControl SellPropertyTaobaoView
        {
            // The 'as' cast yields null when the view is not a UserControl.
            get { return _sellPropertyTaobaoView as UserControl; }
        }

        public UserControl SellPropertyTaobaoCSView
        {
            get { return _sellPropertyTaobaoCSView as UserControl; }
        }

        #region ISellPropertyTaobaoPresenter 成员
        /// <summary>
        /// 显示销售属性事件
        /// </summary>
        public event ShowSellPropertyEventHandler ShowSellProperty;
        /// <summary>
        /// 根据最高价与最低价生成属性价格事件
        /// </summary>
        public event AutoFillPriceByMinMaxPriceEventHandler AutoFillPriceByMinMaxPrice;

        /// <summary>
        /// 生成属性库存事件
        /// </summary>
        public event AutoFillNumsEventHandler AutoFillNums;

        /// <summary>
        /// 改变价格及库存状态
        /// </summary>
        public event ChangePriceAndNumsEnabledEventHandler ChangePriceAndNumsEnabled;

        /// <summary>
        /// 显示销售属性
        /// </summary>
        public void OnShowSellProperty(int sortId)
        {
            // The null check skips raising an event that has no handlers; the sortId reaches
            // subscribers unchanged.
            if (this.ShowSellProperty != null)
            {
                this.ShowSellProperty(sortId);
            }
        }
        /// <summary>
        /// 根据最高价与最低价生成属性价格
        /// </summary>
        public void OnAutoFillPrice(decimal minPrice, decimal maxPrice)
        {
            // The range is not checked here; minPrice and maxPrice reach handlers exactly as
            // given, even when minPrice is larger.
            if (this.AutoFillPriceByMinMaxPrice != null)
            {
                this.AutoFillPriceByMinMaxPrice(minPrice, maxPrice);
            }
        }
        /// <summary>
        /// 生成属性库存
        /// </summary>
        public void OnAutoFillNums(string nums)
        {
            // The stock value stays an unparsed string; handlers decide how to read it.
            if (this.AutoFillNums != null)
            {
                this.AutoFillNums(nums);
            }
        }
        /// <summary>
        /// 改变价格及库存状态
        /// </summary>
        public void OnChangePriceAndNumsEnabled(bool enabled)
        {
            if (this.ChangePriceAndNumsEnabled != null)
            {
                this.ChangePriceAndNumsEnabled(enabled);
            }
        }
        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            return _sellPropertyTaobaoService.GetChildProperty(sortId, parentPropertyId, parentPropertyValue);
        }

        /// <summary>
        /// The URL goes only to the standard view; nothing here navigates the CS view.
        /// </summary>
        public void ShowSellPropertyPage(string sellPropertyUrl)
        {
            _sellPropertyTaobaoView.Request(sellPropertyUrl);
        }

        public SellPropertyTaobaoViewEntity GetSellPropertyViewEntity()
        {
            return _sellPropertyTaobaoView.GetSellPropertyViewEntity();
        }
        /// <summary>
        /// Reads from the CS view, so the same entity type carries either view's data.
        /// </summary>
        public SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity()
        {
            return _sellPropertyTaobaoCSView.GetCSSellPropertyViewEntity();
        }

        /// <summary>
        /// 加载销售属性
        /// </summary>
        /// <param name="viewEntity"></param>
        public void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity)
        {
            _sellPropertyTaobaoView.LoadSellProperty(viewEntity);
            
        }

        /// <summary>
        /// 加载仓储销售属性
        /// </summary>
        /// <param name="viewEntity"></param>
        public void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity)
        {
            // Loading goes only to the CS view; the standard view keeps whatever it already shows.
            _sellPropertyTaobaoCSView.LoadSellPropertyCS(viewEntity);
        }

        public void Check(string price)
        {
            // Only the standard view is checked, and the price string is passed on untouched.
            _sellPropertyTaobaoView.Check(price);
        }

        #endregion

        public void OnShowSellPropertyCS(int sortId)
        {
            // The CS view is set up directly for the category, with no event raised, unlike
            // OnShowSellProperty.
            _sellPropertyTaobaoCSView.InitSellproperty(sortId);
        }
    }
}
