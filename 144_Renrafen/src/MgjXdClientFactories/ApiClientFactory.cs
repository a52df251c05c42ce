/*
 * Builds MgjApiClient instances for the API, with the auth code from MGJXDTokenGetter as their
 * only varying input. CreateClient and CreateClientForShop have the same body: a positive envType
 * yields a client, and anything else yields null. CreateDefaultClient never returns null and gives
 * the client an empty auth code.
 */
using MgjApiAccess;

namespace MgjXdClientFactories
{
     internal static class ApiClientFactory
    {
         public static MgjXdClients.MgjApiClient CreateClient(int envType)
        {
            MGJSDK.DefaultClient client = null;
            // For zero or a negative envType nothing is built and the caller gets null.
            // ShopSortSync passes a shop Id here and checks for null.
            if (envType > 0)
            {
                string authCode = string.Empty;
                authCode = Renrafen.ToolBox.Business.Service.ToolServer.MGJXD.MGJXDTokenGetter.GetAuthcode(envType); 
              
                // The app key is fixed, and the secret and token come from MgjAppConfig, so only the
                // auth code differs between shops.
                client = new MgjXdClients.MgjApiClient("12093", MgjAppConfig.GetAppSecret(), MgjAppConfig.GetAccessToken(), authCode); 
            }
          
            // The variable is typed as the SDK base class, so the cast narrows it back; a null
            // client stays null.
            return (MgjXdClients.MgjApiClient)client;
        }
         /// <summary>
         /// 获取服务端客户端
         /// </summary>
         public static MgjXdClients.MgjApiClient CreateClientForShop(int envType)
         {
             MGJSDK.DefaultClient client = null;
             if (envType > 0)
             {
                 string authCode = string.Empty;
                 // The auth code is fetched on every call, so each client carries the code current
                 // at creation time.
                 authCode = Renrafen.ToolBox.Business.Service.ToolServer.MGJXD.MGJXDTokenGetter.GetAuthcode(envType);

                 client = new MgjXdClients.MgjApiClient("12093", MgjAppConfig.GetAppSecret(), MgjAppConfig.GetAccessToken(), authCode);
             }

             return (MgjXdClients.MgjApiClient)client;
         }
         /// <summary>
         /// 获取官方授权模式客户端
         /// </summary>
         public static MgjXdClients.MgjApiClient CreateDefaultClient()
         {
             MGJSDK.DefaultClient client = null;
            
             // No auth code is looked up here, so this client doesn't depend on any envType.
             client = new MgjXdClients.MgjApiClient("12093", MgjAppConfig.GetAppSecret(), MgjAppConfig.GetAccessToken(), string.Empty);

             return (MgjXdClients.MgjApiClient)client;
         }
    }
}
