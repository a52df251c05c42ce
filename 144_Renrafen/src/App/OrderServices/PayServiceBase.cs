/*
 * Service contract behind ordering: NeedPay hands back its OrderInfo through an out parameter,
 * beside pay URL lookup, orderable service lookup and a GetUserService matching
 * IClickOrderPresenter's signature.
 */
namespace App.OrderServices
{
    using Renrafen.ApiClient.Service;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface PayServiceBase : IServiceBase
    {
        bool NeedPay(string p0, string p1, out OrderInfo p2);
        string GetPayUrl(string p0);
        OrderInfo GetServiceCanOrder(string p0);
        GetUserServiceResponse GetUserService(string p0, bool p1);
    }
}
