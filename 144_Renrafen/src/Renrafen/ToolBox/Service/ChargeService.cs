/*
 * Asks the remote UserService whether the current login user must pay for a tool and builds the
 * ChargeViewEntity text shown for each outcome. NeedPay uses IsNewTool to choose the parent
 * service code. It turns a null response, an error or a failed verify code into a must-pay entity,
 * and otherwise may record the order in RenrafenData. GetPayUrl, GetUserService and
 * GetServiceCanOrder remove the same _4PLUS marker before calling out.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Presenter.ToolServer;

namespace Renrafen.ToolBox.Service
{
    internal class ChargeService:IChargeService, IServiceBase
    {
        /// <summary>
        /// 默认的服务CODE，工具箱本身
        /// </summary>
        private const string SUPER_SERVICE_CODE = "TOOLBOX";
        /// <summary>
        /// 默认的PLUS服务CODE，工具箱本身
        /// </summary>
        private const string SUPER_SERVICE_CODE_PLUS = "TOOLBOXPLUS";
        public ChargeService() { }

        #region IChargeService 成员

        public bool NeedPay(string toolCode, string toolName, out ChargeViewEntity chargeViewEnt)
        {
            // Replace removes every occurrence, not only the suffix; for example "X_4PLUSY_4PLUS"
            // becomes "XY".
            if (!string.IsNullOrWhiteSpace(toolCode) && toolCode.EndsWith("_4PLUS"))
            {
                toolCode = toolCode.Replace("_4PLUS", "");
            }
            chargeViewEnt = null;
            GetPayInfoResponse result = null;
            // Codes listed in the GetToolCode config value are checked against TOOLBOXPLUS; all
            // others are checked against TOOLBOX.
            bool bRet = IsNewTool(toolCode);
            if (bRet)
            {
                result = UserService.GetPayInfo(CurrentLoginUser.Sequence, toolCode, SUPER_SERVICE_CODE_PLUS);
            }
            else
            {
                result = UserService.GetPayInfo(CurrentLoginUser.Sequence, toolCode, SUPER_SERVICE_CODE);
            }
            // A null response means the check could not be done; the method returns true with a
            // network hint.
            if (result == null)
            {
                chargeViewEnt = new ChargeViewEntity();
                chargeViewEnt.ServiceCode = toolCode;
                chargeViewEnt.NeedPay = true;
                chargeViewEnt.Title = "校验服务[" + toolName + "]收费信息时出现错误";
                chargeViewEnt.ChargeInfo ="请检查您的网络连接情况或联系客服解决问题";
                return true;
            }
            else if (result.IsError && result.ErrorCode != "1006")
            {//出现错误
                chargeViewEnt = new ChargeViewEntity();
                chargeViewEnt.ServiceCode = toolCode;
                chargeViewEnt.NeedPay = true;
                chargeViewEnt.Title = "校验服务[" + toolName + "]收费信息时出现错误";
                chargeViewEnt.ChargeInfo ="错误原因："+ result.ErrorCode + ":" + result.ErrorMessage;
                Log.WriteLog("校验服务"+toolCode+"的收费信息时出现异常，" + result.ErrorCode + ":" + result.ErrorMessage);
                return true;
            }
            else
            {
                if (!result.VerifyCodeIsRight)
                {//校验码不正确
                    chargeViewEnt = new ChargeViewEntity();
                    chargeViewEnt.ServiceCode = toolCode;
                    chargeViewEnt.NeedPay = true;
                    chargeViewEnt.Title = "校验服务[" + toolName + "]收费信息时出现错误";
                    chargeViewEnt.ChargeInfo = "错误原因：收费结果可能被篡改，请联系客服解决问题";
                    return true;
                }
                else
                {
                    chargeViewEnt = new ChargeViewEntity();
                    chargeViewEnt.ServiceCode = toolCode;
                    chargeViewEnt.NeedPay = DataConvert.ToBoolean(result.NeedPay);
                    chargeViewEnt.ChargeInfo = result.ChargeInfo;
                    if (!string.IsNullOrEmpty(chargeViewEnt.ChargeInfo))
                    {
                        // Turns every "\n" into "\r\n", so text that already contains "\r\n" ends
                        // up with "\r\r\n".
                        chargeViewEnt.ChargeInfo = chargeViewEnt.ChargeInfo.Replace("\n", "\r\n");
                    }
                    chargeViewEnt.HasChildService = DataConvert.ToBoolean(result.HasChildService);
                    // Title rules: must pay gives the order prompt, otherwise non-empty ChargeInfo
                    // gives the trial title, otherwise the title is empty.
                    if (chargeViewEnt.NeedPay)
                    {
                        chargeViewEnt.Title = "【" + toolName + "】需要订购后才能使用";
                    }
                    else if (!string.IsNullOrEmpty(chargeViewEnt.ChargeInfo))
                    {
                        chargeViewEnt.Title = "您正在试用【" + toolName + "】";
                    }
                    else
                    {
                        chargeViewEnt.Title = "";
                    }

                    // The order is recorded only when no payment is needed and ChargeInfo is empty
                    // or lacks "试用"; a free result whose text contains "试用" is not recorded.
                    if (!chargeViewEnt.NeedPay && ((string.IsNullOrEmpty(chargeViewEnt.ChargeInfo) || (!string.IsNullOrEmpty(chargeViewEnt.ChargeInfo) && chargeViewEnt.ChargeInfo.IndexOf("试用") < 0))))
                    {
                        RenrafenData sd = (RenrafenData)Tool.ToolServer.RenrafenData;
                        sd.SetServiceIsOrder(toolCode, result.OrderServiceCode, DataConvert.ToInt(result.VersionNum));
                    }
                    // In this branch the return value always equals the entity's NeedPay.
                    return chargeViewEnt.NeedPay;
                }
            }
        }
        /// <summary>
        /// 检查工具是否为新工具(从云端拉取数据的工具)
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <returns>bool</returns>
        private bool IsNewTool(string toolCode)
        {
            bool bRet = false;
            string taobaoToolCode = Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "GetToolCode", "");
            if (!string.IsNullOrEmpty(taobaoToolCode))
            {
                // Matching ignores case and surrounding spaces; empty entries are dropped, and an
                // empty config value gives false.
                string[] tbToolCodeArr = taobaoToolCode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (tbToolCodeArr != null && tbToolCodeArr.Length > 0)
                {
                    for (int i = 0; i < tbToolCodeArr.Length; i++)
                    {
                        if (toolCode.Trim().ToUpper() == tbToolCodeArr[i].Trim().ToUpper())
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }
            return bRet;
        }
        /// <summary>
        /// 根据toolCode获取订购服务的URL
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public string GetPayUrl(string toolCode)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                // A null or empty code gives "about:blank" instead of a URL.
                return "about:blank"; 
            }
            if (!string.IsNullOrWhiteSpace(toolCode) && toolCode.EndsWith("_4PLUS"))
            {
                toolCode = toolCode.Replace("_4PLUS", "");
            }
            //合成URL进行处理
            string url = AppConfig.GetConfig("AppConfig", "Url", "OrderService");
            // The code is sent upper-cased and trimmed, followed by the login sequence as secId.
            url = UrlUtil.AddParmToUrl(url, "serviceCode", toolCode.ToUpper().Trim());
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            return url;
        }
        /// <summary>
        /// 获取指定服务的信息
        /// </summary>
        /// <param name="serviceCode">服务编码</param>
        /// <param name="needTodayUseCount">是否需要当天的使用条数</param>
        /// <returns></returns>
        public GetUserServiceResponse GetUserService(string serviceCode, bool needTodayUseCount)
        {
            if (!string.IsNullOrWhiteSpace(serviceCode) && serviceCode.EndsWith("_4PLUS"))
            {
                serviceCode = serviceCode.Replace("_4PLUS", "");
            }
            // Always queries under TOOLBOX, even for codes that NeedPay would check under
            // TOOLBOXPLUS.
            return UserService.GetUserService(CurrentLoginUser.Sequence, serviceCode, SUPER_SERVICE_CODE, needTodayUseCount);
        }

        /// <summary>
        /// 获取指定服务可订购的服务信息
        /// </summary>
        /// <param name="serviceCode">服务编码</param>
        /// <returns></returns>
        public ChargeViewEntity GetServiceCanOrder(string serviceCode)
        {
            // Upper-casing first means a lower-case "_4plus" suffix is also removed here, unlike
            // in the other methods.
            serviceCode = serviceCode.ToUpper();
            if (!string.IsNullOrWhiteSpace(serviceCode) && serviceCode.EndsWith("_4PLUS"))
            {
                serviceCode = serviceCode.Replace("_4PLUS", "");
            }
            ChargeViewEntity rd = new ChargeViewEntity();
            GetServiceCanOrderResponse result = UserService.GetServiceCanOrder(CurrentLoginUser.Sequence, serviceCode);
            // A null response or an error returns NeedPay false with a fallback title and text,
            // not an exception.
            if (result == null || result.IsError)
            {//出现错误
                rd.NeedPay = false;
                rd.ServiceCode = serviceCode;
                rd.ChargeInfo = "推荐您订购选择工具箱钻石服务,无障碍使用工具箱所有收费功能，并享受优质客服服务";
                rd.Title = "您要订购的服务不存在";
                return rd;
            }
            else
            {
                rd.NeedPay = true;
                rd.ServiceCode = result.ServiceCode;
                rd.Title = result.ServiceName;
                rd.ChargeInfo = result.ChargeInfo;
                // The comparison uses the upper-cased, stripped code; the recommendation line is
                // added for any service other than TOOLBOX.
                if (serviceCode != SUPER_SERVICE_CODE)
                {
                    rd.ChargeInfo += Environment.NewLine + "您可以选择订购本服务，也可以选择订购工具箱钻石服务(推荐)";
                }
                return rd;
            }
        }
        #endregion
    }
}
