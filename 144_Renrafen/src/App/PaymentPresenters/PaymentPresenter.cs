/*
 * Decides whether a product must be paid for before use and shows order dialogs through the view,
 * leaving order lookups, service data and pay URLs to the pay service. The constructor makes
 * itself the view's presenter. NeedPay and AllowUse both ask the service and show the returned
 * order info whenever its BwcedcvBmM value is non-empty. NeedPay also builds its own order info
 * for products whose charge mode contains a given text. The remaining methods check for an empty
 * code before calling the service.
 */
using App.OrderServicePresentation;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using App.OrderServices;

namespace App.PaymentPresenters
{
    class PaymentPresenter : IClickOrderPresenter, IPresenterBase
    {
        private App.OrderServices.PayServiceBase payService;
        private ClickOrderView.IClickOrderView clickOrderView;

        public PaymentPresenter(App.OrderServices.PayServiceBase service, ClickOrderView.IClickOrderView view)
        {
            payService = null;
            clickOrderView = null;

            payService = service;
            clickOrderView = view;
            clickOrderView.Presenter = this;
        }

        /// <summary>
        /// A null product is treated as needing payment.
        /// </summary>
        public bool NeedPay(Tool_productsInfo product)
        {
            if (product == null)
            {
                return true;
            }

            Orders.OrderInfo orderInfo = null;
            bool needPay = payService.NeedPay(product.Code, product.Name, out orderInfo);

            // The dialog is shown only when the service returns order info with a non-empty
            // BwcedcvBmM value; HasClickOrder is read after the dialog call, and true forces
            // needPay to true while false keeps the service's answer.
            if (orderInfo != null && !string.IsNullOrEmpty(orderInfo.BwcedcvBmM()))
            {
                clickOrderView.ShowUseDialog(orderInfo);

                bool hasClickOrder = clickOrderView.HasClickOrder;

                if (hasClickOrder)
                {
                    needPay = true;
                }
            }
            else if (product.Chargemode.IndexOf(Resources2.StringTable.GetText2(21704), 0) >= 0)
            {
                // This branch runs only when the service gave no such order info and the charge
                // mode contains the string-table text; Chargemode must be non-null for IndexOf
                // here.
                orderInfo = new Orders.OrderInfo();
                orderInfo.BsNexItGGo(product.Code);
                orderInfo.CMheSPA7MS(false);
                orderInfo.Cvse3wKPVt
                (
                    Resources2.StringTable.GetText2(21712) +
                    System.Environment.NewLine +
                    Resources2.StringTable.GetText2(21748) +
                    System.Environment.NewLine +
                    System.Environment.NewLine +
                    Resources2.StringTable.GetText2(21812)
                );
                orderInfo.Title = Resources2.StringTable.GetText2(21848) +
                                product.Name +
                                Resources2.StringTable.GetText2(21870);

                clickOrderView.ShowUseDialog(orderInfo);

                // The result comes from WQOe26gp5M on the locally built order info after the
                // dialog, not from the service's needPay value.
                return orderInfo.WQOe26gp5M();
            }

            return needPay;
        }

        public void OnOpenOrderUrl(string code, bool replaceParam)
        {
            string payUrl = payService.GetPayUrl(code);

            // The parameter is removed before it is added, so the URL ends up with a single copy
            // holding the string-table value instead of two.
            if (!string.IsNullOrEmpty(payUrl) && replaceParam)
            {
                payUrl = Renrafen.CommonUtil.UrlUtil.RemoveParmFromUrl(payUrl, Resources2.StringTable.GetText2(21876));
                payUrl = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(payUrl, Resources2.StringTable.GetText2(21876), Resources2.StringTable.GetText2(21898));
            }

            // The URL is opened whether or not it was rewritten.
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(payUrl);
        }

        public bool AllowUse(string code, string name)
        {
            // An empty code or name denies use without asking the service.
            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(name))
            {
                return false;
            }

            Orders.OrderInfo orderInfo = null;
            bool needPay = payService.NeedPay(code, name, out orderInfo);

            if (orderInfo != null && !string.IsNullOrEmpty(orderInfo.BwcedcvBmM()))
            {
                clickOrderView.ShowUseDialog(orderInfo);
            }

            // Use is allowed exactly when the service says no payment is needed; the dialog shown
            // above does not change this result.
            return !needPay;
        }

        public GetUserServiceResponse GetUserService(string code, bool reload)
        {
            if (string.IsNullOrEmpty(code))
            {
                // An empty code gets a locally built error response instead of a service call.
                GetUserServiceResponse response = new GetUserServiceResponse();
                response.ErrorCode = Resources2.StringTable.GetText2(21904);
                response.ErrorMessage = Resources2.StringTable.GetText2(21916);

                return response;
            }

            return payService.GetUserService(code, reload);
        }

        public void OpenOrderServiceWindow(string code, string name)
        {
            if (string.IsNullOrEmpty(code))
            {
                return;
            }

            // Whatever the service returns is handed to the dialog as it is.
            Orders.OrderInfo orderInfo = payService.GetServiceCanOrder(code);
            clickOrderView.ShowUseDialog(orderInfo);
        }

        public void ShowOrderView(Orders.OrderInfo orderInfo)
        {
            if (orderInfo == null) { return; }
            clickOrderView.ShowUseDialog(orderInfo);
        }
    }
}
