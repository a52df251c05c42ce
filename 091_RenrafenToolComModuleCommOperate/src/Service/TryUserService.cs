/*
 * Decides whether a trial-use prompt is shown for a tool and builds the address of the ordering
 * page. IsShowTryUse composes a service title and warning text locally, then leaves the actual
 * decision to ToolServer.RenrafenData.IsShowTryUse and copies any returned PayInfo into a
 * TryUseViewEntity for the view. GetPayUrl reads the ordering address from configuration and adds
 * the service code and the current login user's sequence to it.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class TryUserService : BaseService, ITryUseService
    {
        /// <summary>
        /// 超级服务的服务代码：比如代表工具箱的超级服务代码是toolbox
        /// </summary>
        private string SUPER_SERVICE_CODE = "toolbox";
        /// <summary>
        /// 允许试用的最大条数
        /// </summary>
        private int MaxNum = 5;
        public bool IsShowTryUse(string toolCode, out TryUseViewEntity tryUseViewEntity)
        {
            tryUseViewEntity = null;
            string serviceCodeTile = string.Empty;//服务代码的标题，比如：“SNATCH”的服务代码标题是“抓取商品”
            string title = string.Empty;//标题内容，比如：IsShowTryUse("SNATCH")所显示警示窗口在该窗口中显示的标题内容
            // Per-tool texts are picked only when the trimmed main code equals "TOOLBOX" exactly,
            // case included. toolCode must be non-null because it is upper-cased, which also lets
            // "snatch" and "SNATCH" reach the same case. An unlisted tool code leaves both strings
            // empty.
            if (ToolServer.MainCode.Trim().Equals("TOOLBOX"))
            {
                switch (toolCode.ToUpper())
                {
                    case "SNATCH":
                        serviceCodeTile = "抓取商品";
                        title = "您正在试用【" + serviceCodeTile + "】，试用版单次最多只能处理5条数据！";
                        break;
                    case "SHOPCOPY":
                        serviceCodeTile = "店铺复制";
                        title = "您正在试用【" + serviceCodeTile + "】，试用版单次最多只能复制5条数据！";
                        break;
                    case "TRANSPACKAGE":
                        serviceCodeTile = "数据包处理";
                        title = "您正在试用【" + serviceCodeTile + "】，试用版单次最多只能处理5条数据！";
                        break;
                    case "COPYTO_ALIBABA":
                        serviceCodeTile = "制作阿里数据包";
                        title = "您正在试用【" + serviceCodeTile + "】，试用版单次最多只能处理5条数据，且不能使用抓取整店等功能！";
                        break;
                    default:
                        break;
                }

            }
            else 
            {
                serviceCodeTile = "甩手店铺复制"; 
                title = "您正在试用【" + serviceCodeTile + "】，试用版单次最多只能处理5条数据！";
            }
            PayInfo payInfo = null;
            bool isShowTryUse = ToolServer.RenrafenData.IsShowTryUse(toolCode, serviceCodeTile, title, out payInfo);
            // The view entity stays null when no PayInfo comes back, even if the result is true,
            // so callers must check it before reading fields.
            if (payInfo != null)
            {
                tryUseViewEntity = new TryUseViewEntity();
                tryUseViewEntity.ServiceCode = payInfo.ServiceCode;
                tryUseViewEntity.NeedPay = payInfo.NeedPay;
                tryUseViewEntity.Title = payInfo.Title;
                tryUseViewEntity.ChargeInfo = payInfo.ChargeInfo;
                tryUseViewEntity.HasChildService = payInfo.HasChildService;
            }
            return isShowTryUse;
        }

        public string GetPayUrl(string serviceCode)
        {
            // A null or empty code short-circuits before configuration is read.
            if (string.IsNullOrEmpty(serviceCode))
            {
                return "about:blank";//返回空白页
            }
            string url = AppConfig.GetConfig("AppConfig", "Url", "OrderService");
            // The code is upper-cased and trimmed first, so " snatch " is sent as SNATCH; the
            // secId comes from the current login user's Sequence.
            url = UrlUtil.AddParmToUrl(url, "serviceCode", serviceCode.ToUpper().Trim());
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            return url;
          
        }
    }
}
