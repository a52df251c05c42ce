/*
 * Sends item, shop and relation requests to the SSFXSDK client and returns its typed responses,
 * and also gets a login address from the same client. Each method builds a new DefaultClient on
 * every call from ConfigReader values and from the current login user's UserName and Sequence.
 * Because no client or other state is kept between calls, a change to configuration or to the
 * logged-in user takes effect on the next call.
 */
using System.Runtime.CompilerServices;
using App.Configuration;

namespace App.SsfxItems
{
    class ItemService : SsfxApiContracts.ISsfxApiService, Renrafen.ToolBox.Common.IServiceBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public  SSFXSDK.Response.SSFXItem.ItemGetDataResponse ItemDataGet(SSFXSDK.Request.SSFXItem.ItemGetDataRequest request)
        {
            // CurrentLoginUser is read at call time, so each request is bound to whoever is logged
            // in at the moment it is sent.
            var client = new SSFXSDK.DefaultClient(ConfigReader.ReadPrimaryConfig(), ConfigReader.GetPrimaryConfig(), ConfigReader.GetSecondaryConfig(), Renrafen.ToolBox.Common.CurrentLoginUser.UserName, Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
            // The generic argument sets the response type that Execute returns for this request.
            return client.Execute<SSFXSDK.Response.SSFXItem.ItemGetDataResponse>(request);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SSFXSDK.Response.SSFXItem.SaveShopResponse SaveShop(SSFXSDK.Request.SSFXItem.SaveShopRequest request)
        {
            var client = new SSFXSDK.DefaultClient(ConfigReader.ReadPrimaryConfig(), ConfigReader.GetPrimaryConfig(), ConfigReader.GetSecondaryConfig(), Renrafen.ToolBox.Common.CurrentLoginUser.UserName, Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
            return client.Execute<SSFXSDK.Response.SSFXItem.SaveShopResponse>(request);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SSFXSDK.Response.SSFXItem.CreateItemRelationResponse CreateItemRelation(SSFXSDK.Request.SSFXItem.CreateItemRelationRequest request)
        {
            var client = new SSFXSDK.DefaultClient(ConfigReader.ReadPrimaryConfig(), ConfigReader.GetPrimaryConfig(), ConfigReader.GetSecondaryConfig(), Renrafen.ToolBox.Common.CurrentLoginUser.UserName, Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
            return client.Execute<SSFXSDK.Response.SSFXItem.CreateItemRelationResponse>(request);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SSFXSDK.Response.SSFXItem.GetShopListResponse GetShopList(SSFXSDK.Request.SSFXItem.GetShopListRequest request)
        {
            var client = new SSFXSDK.DefaultClient(ConfigReader.ReadPrimaryConfig(), ConfigReader.GetPrimaryConfig(), ConfigReader.GetSecondaryConfig(), Renrafen.ToolBox.Common.CurrentLoginUser.UserName, Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
            return client.Execute<SSFXSDK.Response.SSFXItem.GetShopListResponse>(request);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSSFXLoginUrl()
        {
            // The four request methods pass ReadPrimaryConfig as the first client argument, but
            // this one passes ReadSecondaryConfig; the second and third arguments are the same in
            // all five methods.
            var client = new SSFXSDK.DefaultClient(ConfigReader.ReadSecondaryConfig(), ConfigReader.GetPrimaryConfig(), ConfigReader.GetSecondaryConfig(), Renrafen.ToolBox.Common.CurrentLoginUser.UserName, Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
            // No request object is involved; the client returns the address string directly.
            return client.GetLoginByRenrafenUserUrl();
        }
    }
}
