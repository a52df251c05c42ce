/*
 * Connects the Paipai sell-property tab view with its service. The constructor gives the view a
 * back-reference to this presenter. Child-property lookups go to the service, while page,
 * view-entity and check calls go straight to the view. The On methods pass requests on to whatever
 * handlers have subscribed to the matching events.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// 拍拍销售属性标签页Presenter
    /// </summary>
    class SellPropertyPaipaiPresenter : CommonBasePresenter, ISellPropertyPaipaiPresenter
    {
        private ISellPropertyPaipaiView _sellPropertyPaipaiView;
        private ISellPropertyPaipaiService _sellPropertyPaipaiService;

        public SellPropertyPaipaiPresenter(ISellPropertyPaipaiView sellPropertyPaipaiView, ISellPropertyPaipaiService sellPropertyPaipaiService)
        {
            _sellPropertyPaipaiView = sellPropertyPaipaiView;
            // Setting the back-reference here lets the view reach this presenter as soon as
            // construction finishes.
            _sellPropertyPaipaiView.SellPropertyPaipaiPresenter = this;
            _sellPropertyPaipaiService = sellPropertyPaipaiService;

            this.RegisterService(_sellPropertyPaipaiService);
        }

        public UserControl SellPropertyPaipaiView
        {
            // Returns null when the view implementation is not a UserControl, because of the as
            // cast.
            get { return _sellPropertyPaipaiView as UserControl; }
        }

        #region ISellPropertyPaipaiPresenter 成员
        public event ShowSellPropertyEventHandler ShowSellProperty;

        public event AutoFillPriceEventHandler AutoFillPrice;

        public event AutoFillPriceByMinMaxPriceEventHandler AutoFillPriceByMinMaxPrice;

        public event AutoFillNumsEventHandler AutoFillNums;

        public event ChangePriceAndNumsEnabledEventHandler ChangePriceAndNumsEnabled;

        public void OnShowSellProperty(int sortId)
        {
            // Each On method raises its event only when a handler is attached; with no subscribers
            // the call does nothing.
            if (this.ShowSellProperty != null)
            {
                this.ShowSellProperty(sortId);
            }
        }

        public void OnAutoFillPrice(string price)
        {
            if (this.AutoFillPrice != null)
            {
                this.AutoFillPrice(price);
            }
        }

        /// <summary>
        /// This overload raises AutoFillPriceByMinMaxPrice, not AutoFillPrice, so handlers of the
        /// single-price fill are not called with a range.
        /// </summary>
        public void OnAutoFillPrice(decimal minPrice, decimal maxPrice)
        {
            if (this.AutoFillPriceByMinMaxPrice != null)
            {
                this.AutoFillPriceByMinMaxPrice(minPrice, maxPrice);
            }
        }

        public void OnAutoFillNums(string nums)
        {
            if (this.AutoFillNums != null)
            {
                this.AutoFillNums(nums);
            }
        }

        public void OnChangePriceAndNumsEnabled(bool enabled)
        {
            if (this.ChangePriceAndNumsEnabled != null)
            {
                this.ChangePriceAndNumsEnabled(enabled);
            }
        }

        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            // Child-property lookup is the only call that goes to the service; the arguments are
            // passed through unchanged.
            return _sellPropertyPaipaiService.GetChildProperty(sortId, parentPropertyId, parentPropertyValue);
        }

        public void ShowSellPropertyPage(string sellPropertyUrl)
        {
            // The view is told to load the given sell-property page URL through its Request
            // method.
            _sellPropertyPaipaiView.Request(sellPropertyUrl);
        }

        public SellPropertyPaipaiViewEntity GetSellPropertyViewEntity()
        {
            return _sellPropertyPaipaiView.GetSellPropertyViewEntity();
        }

        public void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity)
        {
            _sellPropertyPaipaiView.LoadSellProperty(viewEntity);
        }

        public void Check(string price)
        {
            _sellPropertyPaipaiView.Check(price);
        }

        #endregion
    }
}
