/*
 * Builds a ShopClient for a shop, fetching the shop's auth code from VDTokenGetter and computing a
 * fresh time token on each call. CreateClient and CreateAlternateClient differ only in the
 * string-table entry passed as the first constructor argument.
 */
namespace App.ClientFactories
{
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Runtime.CompilerServices;
    using VdianSdk;
    using App.Clients;

    internal static class ShopClientFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShopClient CreateClient(int shopId)
        {
            ShopClient req = null;
            // A shopId of zero or below returns null without looking up an auth code, so callers
            // must check the result.
            if (shopId > 0)
            {
                string authcode = string.Empty;
                authcode = Renrafen.ToolBox.Business.Service.ToolServer.VDian.VDTokenGetter.GetAuthcode(shopId);
                req = new ShopClient(Resources2.StringTable.GetText2(38604), App.Endpoints.EndpointSelector.GetHostName(), App.Endpoints.EndpointSelector.GetHostPath(), BuildTimeToken(), authcode);
            }
            return req;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShopClient CreateAlternateClient(int shopId)
        {
            ShopClient req = null;
            if (shopId > 0)
            {
                string authcode = string.Empty;
                authcode = Renrafen.ToolBox.Business.Service.ToolServer.VDian.VDTokenGetter.GetAuthcode(shopId);
                // Only this string-table entry differs from CreateClient.
                req = new ShopClient(Resources2.StringTable.GetText2(57142), App.Endpoints.EndpointSelector.GetHostName(), App.Endpoints.EndpointSelector.GetHostPath(), BuildTimeToken(), authcode);
            }
            return req;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildTimeToken()
        {
            string str = Resources2.StringTable.GetText2(30408);
            string dts = Taobao.TaobaoTime.ToString(Resources2.StringTable.GetText2(30444)) + Resources2.StringTable.GetText2(30468);
            DateTime dt = DateTime.Parse(dts);
            TimeSpan ts = Taobao.TaobaoTime.Subtract(dt);
            return (str + ts.TotalMinutes);
        }
    }
}
