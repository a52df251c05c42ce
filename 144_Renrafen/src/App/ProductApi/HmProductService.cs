/*
 * Sends five HmSdk product requests through an HmClient built from the caller's session key. Each
 * method asks HmClientFactory for a client and returns null when the key was null or empty.
 * Otherwise it returns the inherited Execute result directly.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using ObdeBex.Response.Product;
using ObdeBex.Request.Product;

namespace App.ProductApi
{
    //服务实现；

    //服务实现；
    internal class HmProductService : HmProductApi.IHmProductService, Renrafen.ToolBox.Common.IServiceBase
    {
        

        #region  -- 方法列表部分  --

        #region  -- 1、接口:HaitaoGetAllItemResponse  HaitaoGetAllItemRequest --

        public HmSdk.Response.Product.AddItemResponse UploadAddItem(HmSdk.Request.Product.AddItemRequest request, string sessionKey)
        {
            // A new HmClient is constructed on every call from the key alone.
            App.HmClients.HmClient client = App.HmFactories.HmClientFactory.CreateClient(sessionKey);
            if (client != null)
            {
                // Uses the inherited one-argument Execute, with the response type taken from the
                // request, rather than ExecuteRequest.
                return client.Execute(request);
            }
            return null;
        }
        
        public HmSdk.Response.Product.GetAllItemResponse GetAllItemResponse(HmSdk.Request.Product.GetAllItemRequest request, string sessionKey)
        {
            App.HmClients.HmClient client = App.HmFactories.HmClientFactory.CreateClient(sessionKey);
            if (client != null)
            {
                return client.Execute(request);
            }
            return null;
        }

        /// <summary>
        /// Null from this method can mean either a missing session key or a null Execute result.
        /// </summary>
        public HmSdk.Response.Product.CategoryResponse GetCatagorys(HmSdk.Request.Product.GetCategoryRequest request,string sessionKey)
        {
        App.HmClients.HmClient client = App.HmFactories.HmClientFactory.CreateClient(sessionKey);
            if (client != null)
            {
                return client.Execute(request);
            }
            return null;
        }
        
        public HmSdk.Response.Product.GetFreightResponse GetFreignts(HmSdk.Request.Product.GetFreightRequest request,string sessionKey)
        {
            App.HmClients.HmClient client = App.HmFactories.HmClientFactory.CreateClient(sessionKey);
            if (client != null)
            {
                return client.Execute(request);
            }
            return null;
        }
             
        /// <summary>
        /// Image upload follows the same path; no retry is attempted in this method.
        /// </summary>
        public HmSdk.Response.Product.ImageUploadResponse AddUploadImage(HmSdk.Request.Product.ImageUploadRequest request, string sessionKey)
        {
           App.HmClients.HmClient client = App.HmFactories.HmClientFactory.CreateClient(sessionKey);
            if (client != null)
            {
                return client.Execute(request);
            }
            return null;
        }

        #endregion

        
        #endregion
    }
}
