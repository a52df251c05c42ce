/*
 * Implements IAPISSFX by passing each request to the ISsfxApiService given at construction and
 * returning that service's response unchanged. The class does no checking, mapping or error
 * handling of its own. ItemGetData calls the service's ItemDataGet, and every other method calls a
 * service method with the same name.
 */
using System.Windows.Forms;
using SsfxApiContracts;
using Resources2;
using SSFXSDK.Request.SSFXItem;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace App.SsfxApi
{
	internal class SsfxApiAdapter : IAPISSFX
	{
		private ISsfxApiService apiService;

		public SsfxApiAdapter(ISsfxApiService service)
		{
			this.apiService = null;
			this.apiService = service;
		}

		public SSFXSDK.Response.SSFXItem.ItemGetDataResponse ItemGetData(ItemGetDataRequest request)
		{
			return this.apiService.ItemDataGet(request);
		}

		public SSFXSDK.Response.SSFXItem.SaveShopResponse SaveShop(SaveShopRequest request)
		{
			return this.apiService.SaveShop(request);
		}

		public SSFXSDK.Response.SSFXItem.CreateItemRelationResponse CreateItemRelation(CreateItemRelationRequest request)
		{
			return this.apiService.CreateItemRelation(request);
		}

		public SSFXSDK.Response.SSFXItem.GetShopListResponse GetShopList(GetShopListRequest request)
		{
			return this.apiService.GetShopList(request);
		}

		public string GetSSFXLoginUrl()
		{
			return this.apiService.GetSSFXLoginUrl();
		}
	}
}
