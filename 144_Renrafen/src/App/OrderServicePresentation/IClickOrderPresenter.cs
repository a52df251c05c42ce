/*
 * Presenter contract for ordering services: checks use permission and payment need, opens order
 * windows or URLs, and fetches the user's service state as a GetUserServiceResponse.
 */
namespace App.OrderServicePresentation
{
    using Renrafen.ApiClient.Service;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface IClickOrderPresenter : IPresenterBase
    {
        void OpenOrderServiceWindow(string p0, string p1);
        bool AllowUse(string p0, string p1);
        void ShowOrderView(OrderInfo p0);
        GetUserServiceResponse GetUserService(string p0, bool p1);
        bool NeedPay(Tool_productsInfo p0);
        void OnOpenOrderUrl(string p0, bool p1);
    }
}
