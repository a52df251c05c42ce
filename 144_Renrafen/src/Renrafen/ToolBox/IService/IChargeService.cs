/*
 * Declares charging queries on IServiceBase. NeedPay also hands back a ChargeViewEntity through
 * its out parameter, and the service lookups return ChargeViewEntity or GetUserServiceResponse by
 * service code.
 */
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService {
    /// <summary>
    /// 工具收费操作
    /// </summary>
    internal interface IChargeService : IServiceBase
    {
        //使用该功能时，先判断是否需要付费
        bool NeedPay(string toolCode, string toolName, out ChargeViewEntity chargeViewEnt);

        //在线续费地址
        string GetPayUrl(string toolCode);
        ChargeViewEntity GetServiceCanOrder(string serviceCode);
        GetUserServiceResponse GetUserService(string serviceCode, bool needTodayUseCount);
    }
}
