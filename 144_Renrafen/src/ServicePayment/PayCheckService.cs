/*
 * Decides whether the logged-in user must act (pay or open) before using a service, and builds
 * order information and payment links for it. Each public method first strips the "开通" suffix from
 * the service code, then calls UserService with CurrentLoginUser.Sequence. NeedPay picks a system
 * label by matching the code against a comma-separated config list. It turns a null, error or
 * failed-verification response into an OrderInfo that demands action, with a message in
 * ChargeInfo. On success it may cache the service version through ToolServer.RenrafenData.
 * GetPayUrl builds a payment-page address from config, and GetServiceCanOrder maps the
 * order-availability reply into an OrderInfo.
 */
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Service;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ToolHost;

namespace ServicePayment
{
    internal class PayCheckService : App.OrderServices.PayServiceBase , Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// 构造函数 
        /// </summary>
        public PayCheckService()
        {
            return;
        }

        public bool NeedPay(string serviceCode, string serviceTitle,out OrderInfo service)
        {
            // Replace removes every occurrence of the suffix, so "AB开通" becomes "AB". A null or
            // blank code skips this step and is passed on as it is.
            if (string.IsNullOrWhiteSpace(serviceCode) == false)
            {
                if (serviceCode.EndsWith("开通"))
                {
                    serviceCode = serviceCode.Replace("开通", "");
                }
            }
            #region 普通服务
            service = null;
            GetPayInfoResponse resClient = null;
            // Codes listed in config are queried under "与统一". All other codes use "零售系统".
            bool WillShowServiceModel = IsNormalUserService(serviceCode);
            if (WillShowServiceModel)
            {
                resClient = Renrafen.ApiClient.Service.UserService.GetPayInfo(CurrentLoginUser.Sequence, serviceCode, "与统一");
            }
            else
            {
                resClient = Renrafen.ApiClient.Service.UserService.GetPayInfo(CurrentLoginUser.Sequence, serviceCode, "零售系统");
            }
            // A null reply counts as a network failure. Returning true makes the caller treat the
            // service as needing action, and it shows the message stored in ChargeInfo.
            if (resClient == null)
            {
                service = new OrderInfo();
                service.SetServiceCode(serviceCode);
                service.SetNeedOperateCode(true);
                service.Title = "获取" + serviceTitle + "失败";
                service.SetChargeInfo("网络连接异常，请稍后再试，如文章多次出现，请联系客服");
                return true;
            }

            // An error reply is a failure, except for MultiAccountOnOnePcError, which falls
            // through to the verification check and the normal path.
            if (resClient.IsError == true && resClient.ErrorCode != "MultiAccountOnOnePcError")
            {
                service = new OrderInfo();
                service.SetServiceCode(serviceCode);
                service.SetNeedOperateCode(true);
                service.Title = "获取" + serviceTitle + "失败";
                service.SetChargeInfo("获取信息错误：" + resClient.ErrorCode + ">>>" + resClient.ErrorMessage);
                Log.WriteLog("网络连接失败" + serviceCode + ":" + resClient.ErrorCode + ">>>" + resClient.ErrorMessage);
                return true;
            }

            // A failed verification shows the same text as a null reply and, unlike the error
            // case, is not logged.
            if (resClient.VerifyCodeIsRight == false)
            {
                service = new OrderInfo();
                service.SetServiceCode(serviceCode);
                service.SetNeedOperateCode(true);
                service.Title = "获取" + serviceTitle + "失败";
                service.SetChargeInfo("网络连接异常，请稍后再试，如文章多次出现，请联系客服");
                return true;
            }
            service = new OrderInfo();
            service.SetServiceCode(serviceCode);
            service.SetNeedOperateCode(DataConvert.ToBoolean(resClient.NeedPay));
            service.SetChargeInfo(resClient.ChargeInfo);
            if (string.IsNullOrEmpty(service.GetChargeInfo()) == false)
            {
                // "@" marks a line break in the charge text, so "a@b" is shown on two lines.
                service.SetChargeInfo(service.GetChargeInfo().Replace("@", Environment.NewLine));
            }
            service.SetCanOpenChildService(DataConvert.ToBoolean( resClient.HasChildService));
            // Three titles are possible. Action needed gives the open title. No action but
            // non-empty charge text gives the discount title. Otherwise the title is empty.
            if (service.GetNeedOperateCode())
            {
                service.Title = "开通" + serviceTitle + "(零售专用)";
            }
            else
            {
                if (string.IsNullOrEmpty(service.GetChargeInfo()) == false)
                {
                    service.Title = "打折开通" + serviceTitle + "(零售专用))";
                }
                else
                {
                    service.Title = "";
                }
            }
            // The version is cached only when no action is needed and the charge text is empty or
            // does not mention "子服务".
            if (service.GetNeedOperateCode() == false && (string.IsNullOrEmpty(service.GetChargeInfo()) || (string.IsNullOrEmpty(service.GetChargeInfo()) == false && service.GetChargeInfo().IndexOf("子服务") < 0)))
            {
                // The as-cast gives null if RenrafenData is another type, and the next line would
                // then throw.
                ToolDataProxy toolDataProxy = ToolServer.RenrafenData as ToolDataProxy;
                toolDataProxy.CacheServiceVersion(serviceCode, resClient.OrderServiceCode, DataConvert.ToInt(resClient.VersionNum));
            }
            return service.GetNeedOperateCode();
            #endregion
        }

        /// <summary>
        /// 通用的服务名称
        /// </summary>
        private bool IsNormalUserService(string serviceCode)
        {
            bool result = false;
            // An empty config value leaves the result false. Matching ignores surrounding spaces
            // and letter case, so " ab " matches "AB".
            string value = ToolServer.ConfigData.GetSysConfig("YG", "LSGetPayCodeString", "InSSUserServiceInfomationAutoUpload", "");
            if (string.IsNullOrEmpty(value) == false)
            {
                var items = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (items != null && items.Length > 0)
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        if (serviceCode.Trim().ToUpper() == items[i].Trim().ToUpper())
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public string GetPayUrl(string serviceCode)
        {
            // Both null and empty input return an empty string before any config is read.
            if (string.IsNullOrEmpty(serviceCode))
            {
                return "";
            }
            if (string.IsNullOrWhiteSpace(serviceCode) == false)
            {
                if (serviceCode.EndsWith("开通"))
                {
                    serviceCode = serviceCode.Replace("开通", "");
                }
            }
            string payUrl = AppConfig.GetConfig("YG", "LSPayUrl", "http://user.vendor.example/task/PayPage/Index?ServiceCode={0}&MainAccountNo={1}");

            // The code is upper-cased and trimmed before it is written into the URL. The account
            // parameter comes from the current login.
            payUrl = UrlUtil.AddParmToUrl(payUrl, "ServiceCode", serviceCode.ToUpper().Trim());
            payUrl = UrlUtil.AddParmToUrl(payUrl, "MainAccountNo", CurrentLoginUser.Sequence);
            return payUrl;
        }

        public GetUserServiceResponse GetUserService(string serviceCode, bool checkIfAvailable)
        {
            if (string.IsNullOrWhiteSpace(serviceCode) == false)
            {
                if (serviceCode.EndsWith("开通"))
                {
                    serviceCode = serviceCode.Replace("开通", "");
                }
            }
            // This method always uses the "零售系统" label, even for codes that NeedPay would query
            // under "与统一".
            return Renrafen.ApiClient.Service.UserService.GetUserService(CurrentLoginUser.Sequence, serviceCode,  "零售系统", checkIfAvailable);
        }

        public OrderInfo GetServiceCanOrder(string serviceCode)
        {
            // Upper-casing runs before the suffix check. The Chinese suffix has no letter case, so
            // it still matches.
            serviceCode = serviceCode.ToUpper();
            if (string.IsNullOrWhiteSpace(serviceCode) == false)
            {
                if (serviceCode.EndsWith("开通"))
                {
                    serviceCode = serviceCode.Replace("开通", "");
                }
            }
            OrderInfo result = new OrderInfo();
            GetServiceCanOrderResponse ret = Renrafen.ApiClient.Service.UserService.GetServiceCanOrder(CurrentLoginUser.Sequence, serviceCode);
            // On a null or error reply, NeedOperateCode is set to false. This is the opposite of
            // NeedPay's failure path, so no order is offered and only the network message is
            // shown.
            if (ret == null || ret.IsError == true)
            {
                result.SetNeedOperateCode(false);
                result.SetServiceCode(serviceCode);
                result.SetChargeInfo("网络错误，请查询您的网络连接是否正常");
                result.Title = "提示";
                return result;
            }
            result.SetNeedOperateCode(true);
            // On success, the code and title come from the reply rather than from the input code.
            result.SetServiceCode(ret.ServiceCode);
            result.Title = ret.ServiceName;
            result.SetChargeInfo(ret.ChargeInfo);
            // The comparison uses the upper-cased input. For any other code, the direct-order note
            // is appended on a new line.
            if (serviceCode != "零售系统")
            {
                result.SetChargeInfo(result.GetChargeInfo() + Environment.NewLine + "【直接下单开通】");
            }
            return result;
        }
    }
}
