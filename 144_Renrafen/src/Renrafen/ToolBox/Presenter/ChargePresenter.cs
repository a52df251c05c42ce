/*
 * Coordinates charging for tools and services between a charge service and a charge view. The
 * constructor registers itself as the view's presenter. The methods ask the service whether use
 * must be paid for, or what can be ordered, and pass the resulting ChargeViewEntity to the view's
 * dialog. Order pages are opened in the default browser.
 */
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Common.ApiClient;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business;

namespace Renrafen.ToolBox.Presenter
{
    class ChargePresenter:IChargePresenter
    {
        IChargeService _service = null;
        IChargeView _chargeView = null;
        
        public ChargePresenter(IChargeService service, IChargeView chargeView)
        {
            _service = service;
            _chargeView = chargeView;

            _chargeView.Presenter = this;
        }
        /// <summary>
        /// 工具是否需要购买
        /// </summary>
        /// <param name="tool">工具详情对象</param>
        /// <returns>true表示需要购买，false表示不需要</returns>
        public bool NeedPay(Tool_productsInfo tool)
        {
            if (tool == null)
            {
                //出现KEY值为空的情况，属于错误处理
                return true;
            }

            return false;
        }

        /// <summary>
        /// When childServiceFirst is set, any existing orderType parameter is removed before
        /// orderType=1 is added, so the URL never carries two values; an empty URL is passed to the
        /// browser unchanged.
        /// </summary>
        public void OnOpenOrderUrl(string serviceCode,bool childServiceFirst)
        {
            string url = _service.GetPayUrl(serviceCode);

            if (!string.IsNullOrEmpty(url) && childServiceFirst)
            {
                url = UrlUtil.RemoveParmFromUrl(url, "orderType");
                url = UrlUtil.AddParmToUrl(url, "orderType", "1");
            }

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public bool AllowUse(string toolCode,string toolName)
        {
            // Missing keys deny use without calling the service.
            if (string.IsNullOrEmpty(toolCode) || string.IsNullOrEmpty(toolName))
            {
                //出现KEY值为空的情况，属于错误处理
                return false;
            }

            ChargeViewEntity viewEntity = null;
            bool needPay = _service.NeedPay(toolCode, toolName,out viewEntity);

            // The dialog is shown whenever the service supplies charge text, even when no payment
            // is needed, so a free tool can still display information.
            if (viewEntity != null && !string.IsNullOrEmpty(viewEntity.ChargeInfo))
            {               
                _chargeView.ShowUseDialog(viewEntity);
            }


            // The service reports whether payment is needed, so the result is inverted into
            // "allowed to use".
            return !needPay;

        }
        /// <summary>
        /// 获取用户服务（用点或流量）的情况
        /// </summary>
        public GetUserServiceResponse GetUserService(string serviceCode, bool needTodayUseCount)
        {
            // An empty code gets a locally built error response with code 1000, and the service is
            // not called.
            if (string.IsNullOrEmpty(serviceCode))
            {
                GetUserServiceResponse resp = new GetUserServiceResponse();
                resp.ErrorCode = "1000";
                resp.ErrorMessage = "服务代码不能为空";

                return resp;
            }

            return _service.GetUserService(serviceCode, needTodayUseCount);
        }

        public void OpenOrderServiceWindow(string serviceCode, string serviceName)
        {
            if (string.IsNullOrEmpty(serviceCode))
            {
                //出现参数为空的情况，属于错误处理
                return;
            }

            // The service result goes straight to the dialog without a null check here, unlike
            // ShowOrderView.
            ChargeViewEntity viewEntity= _service.GetServiceCanOrder(serviceCode);

            this._chargeView.ShowUseDialog(viewEntity);          
        }

        public void ShowOrderView(ChargeViewEntity chargeViewEntity)
        {
            if (chargeViewEntity == null)
            { 
                return;
            }

            this._chargeView.ShowUseDialog(chargeViewEntity);
        }
    }
}
