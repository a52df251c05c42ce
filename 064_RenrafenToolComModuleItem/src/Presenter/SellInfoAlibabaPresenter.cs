/*
 * Presents the Alibaba selling-info view: most calls are handed straight to the view, while label
 * changes and sellable-count lookups go to a property presenter created on first use. The
 * constructor links the view back to this presenter and registers the service with the base
 * presenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class SellInfoAlibabaPresenter : CommonBasePresenter, ISellInfoAlibabaPresenter
    {
        private ISellInfoAlibabaView _sellInfoAlibabaView;

        private IPropertyAlibabaPresenter _propertyAlibabaPresenter;

        private IService.ISellInfoAlibabaService _sellInfoAlibabaService;

        public IPropertyAlibabaPresenter PropertyAlibabaPresenter
        {
            get
            {
                // The property presenter comes from ObjectGetter only when first needed and takes
                // this presenter's ToolCode at that moment, so a ToolCode set afterwards is not
                // copied; one assigned through the setter is used as is and gets no ToolCode from
                // here.
                if (_propertyAlibabaPresenter == null)
                {
                    _propertyAlibabaPresenter = ObjectGetter.GetPresenter<IPropertyAlibabaPresenter>();
                    _propertyAlibabaPresenter.ToolCode = this.ToolCode;
                }
                return _propertyAlibabaPresenter;
            }
            set { _propertyAlibabaPresenter = value; }
        }

        public UserControl SellInfoAlibabaView
        {
            get { return _sellInfoAlibabaView as UserControl; }
        }

        public SellInfoAlibabaPresenter(ISellInfoAlibabaView sellInfoAlibabaView, IService.ISellInfoAlibabaService sellInfoAlibabaService)
        {
            _sellInfoAlibabaView = sellInfoAlibabaView;
            _sellInfoAlibabaView.SellInfoAlibabaPresenter = this;
            _sellInfoAlibabaService = sellInfoAlibabaService;

            this.RegisterService(_sellInfoAlibabaService);
        }

        public void LoadSpecificCountInfo(Dictionary<string, List<string>> resultDic)
        {
            // Both view methods receive the same dictionary, the count information first and then
            // the SKU information.
            _sellInfoAlibabaView.LoadSpecificCountInfo(resultDic);
            _sellInfoAlibabaView.LoadSepcificSkuInfo(resultDic);
        }

        public void SaveCurrentInfo()
        {
            _sellInfoAlibabaView.SaveCurrentInfo();
        }

        public void InitAlibabaInfo(BaseInfoAlibabaViewEntity viewEntity)
        {
            _sellInfoAlibabaView.InitAlibabaInfo(viewEntity);
        }

        public void ChangeLabelText(string labelText)
        {
            // Going through the property rather than the field makes sure a property presenter
            // exists before the label change is forwarded.
            this.PropertyAlibabaPresenter.ChangeLabelText(labelText);
        }

        public Sp_alibabaItem GetSpAlibabaItem()
        {
            return _sellInfoAlibabaView.GetSpAlibabaItem();
        }
        public bool Check()
        {
            return _sellInfoAlibabaView.Check();
        }

        //取可卖数量
        public int GetCanSellCount(string sellProInfos, int itemId)
        {
            // The count comes from the property presenter, created on this call if none exists
            // yet.
            return this.PropertyAlibabaPresenter.GetCanSellCount(sellProInfos, itemId);
        }

        public IList<Sp_sellProperty> GetSellPropertyList()
        {
            return _sellInfoAlibabaView.GetSellPropertyList();
        }
    }
}
