/*
 * Declares charging actions on IPresenterBase, keyed by service code or by tool code: pay and use
 * checks, order windows and order links, and a user service query that returns
 * GetUserServiceResponse.
 */
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IPresenter {
    /// <summary>
    /// 收费Presenter接口定义
    /// </summary>
    internal interface IChargePresenter : IPresenterBase
    {
        void OpenOrderServiceWindow(string serviceCode, string serviceName);
        bool AllowUse(string toolCode, string toolName);
        void ShowOrderView(ChargeViewEntity chargeViewEntity);
        GetUserServiceResponse GetUserService(string serviceCode, bool needTodayUseCount);
        /// <summary>
        /// Takes a full Tool_productsInfo, whereas AllowUse takes the code and name as strings.
        /// </summary>
        bool NeedPay(Tool_productsInfo tool);
        void  OnOpenOrderUrl(string serviceCode, bool childServiceFirst);
    }
}
