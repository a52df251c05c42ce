/*
 * Builds an HmClient for a session key, using the fixed gateway address and the shared app
 * credentials from HmAppCredentials.
 */
using HmSdk;
using Renrafen.CommonUtil;
using TopSdk.ApiSdk.Exceptions;

namespace App.HmFactories
{
    internal static class HmClientFactory {
        public static App.HmClients.HmClient CreateClient(string sessionKey) 
        {
            App.HmClients.HmClient client = null;
            // A null or empty key yields null, which callers check before use.
            if (!string.IsNullOrEmpty(sessionKey))
            {
                client = new App.HmClients.HmClient("http://gw.api.hai-m.com/api/action/router/rest?", HmAppCredentials.AppKey, HmAppCredentials.AppSecret, sessionKey);
            }
            return client;
        }

       
    }
}
