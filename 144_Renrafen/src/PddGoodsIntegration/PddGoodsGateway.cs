/*
 * Wraps a set of PDD API calls, each sent for one shop through a per-shop client, and adds a
 * shared recovery path to each. If the error message contains string-table entry 48086, the call
 * waits 10 seconds and resends once. If the error message then contains entry 48106, 48122 or
 * 46650, the call hands off to ExecuteWithReauthorization. That method resends through a client
 * from CreateRefreshedClient, and if the same texts come back, it opens the shop editor at most
 * once per shop until a 10-second WinForms timer clears the per-shop flags. The static lock guards
 * the flag dictionary, the id list and the editing flag, which both the timer and
 * ExecuteWithReauthorization touch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.ShopManagement;
using ShopAccountContracts;
using PDDZHULISDK.Request;
using PDDZHULISDK.Response;
using PddClientCore;
using PddShopContracts;
using Resources2;
using Services.Pdd;
using ShopAppKeys;
using Renrafen.ToolBox.DbEntity;

namespace PddGoodsIntegration
{
	/// <summary>
	/// Holds the per-instance refresh state and the timer. The lock and the DAO cache are static,
	/// so every instance serialises on the same object.
	/// </summary>
	internal class PddGoodsGateway : IPddService, Renrafen.ToolBox.Common.IServiceBase
	{
		/// <summary>
		/// The WinForms timer starts here because Enabled is true. It ticks every 10000 ms on the
		/// thread that owns the message loop, so resets only happen while that loop is pumping.
		/// </summary>
		public PddGoodsGateway()
		{
			this.refreshedShops = new Dictionary<int, bool>();
			this.refreshedShopIds = new List<int>();
			this.isEditingShop = false;
			this.resetTimer = new Timer();
			this.resetTimer.Interval = 10000;
			this.resetTimer.Enabled = true;
			this.resetTimer.Tick += this.OnResetTimerTick;
		}

		/// <summary>
		/// Puts every shop back to "not refreshed" on each tick unless an edit is in progress. A C#
		/// lock is re-entrant on the same thread, so a tick raised on that thread during EditShop
		/// is not blocked by syncRoot; the isEditingShop check is what skips the reset then.
		/// </summary>
		private void OnResetTimerTick(object sender, EventArgs e)
		{
			lock (PddGoodsGateway.syncRoot)
			{
				// An empty dictionary means no shop has been through the editor yet, so the tick
				// has nothing to do.
				bool canReset = this.refreshedShops != null && this.refreshedShops.Count > 0 && !this.isEditingShop;
				if (canReset)
				{
					// The loop walks the id list by index rather than enumerating the dictionary
					// it writes to. Every id in the list was added together with its dictionary
					// entry, so the ContainsKey check normally passes.
					for (int i = 0; i < this.refreshedShopIds.Count; i++)
					{
						bool isKnown = this.refreshedShops.ContainsKey(this.refreshedShopIds[i]);
						if (isKnown)
						{
							// Entries are set to false, not removed; ExecuteWithReauthorization
							// treats false the same as a missing key.
							this.refreshedShops[this.refreshedShopIds[i]] = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Every public call method below follows this sequence. First it sends, and returns the
		/// response unchanged if it is null or its error_msg is empty. If entry 48086 appears in
		/// the message, it sleeps 10 s and resends, returning the retry if that has no error.
		/// Otherwise it logs the latest error; on an authorization match it returns
		/// ExecuteWithReauthorization's result, or falls back to the failed response when that is
		/// null. Example: a throttled first send followed by a clean retry returns after one 10 s
		/// wait, with no log.
		/// </summary>
		public pddGoodsAuthorizationCatsResponse GetPddGoodsAuthorizationCats(pddGoodsAuthorizationCatsRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddGoodsAuthorizationCatsResponse response = client.SendRequest<pddGoodsAuthorizationCatsResponse>(request);
			// Only a non-empty error_msg counts as a failure; an error_code without a message is
			// passed through as success.
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					// Thread.Sleep blocks the calling thread for the full 10 seconds. If this runs
					// on the UI thread, the window stops responding for that time.
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddGoodsAuthorizationCatsResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					// When the retry also fails, `response` now holds the retry's error, so the
					// log and the authorization test below see the second message, not the first.
					if (!retryFailed)
					{
						return response;
					}
				}
				// The log line is the API name, then string entry 48094, then the server's
				// message.
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				// A match on any one of the three entries is enough. This test is repeated
				// unchanged in ExecuteWithReauthorization.
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					// A null result here means ExecuteWithReauthorization found no shop record for
					// shopId.
					pddGoodsAuthorizationCatsResponse reauthorized = this.ExecuteWithReauthorization<pddGoodsAuthorizationCatsResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same send, 10 s retry and reauthorization sequence as GetPddGoodsAuthorizationCats,
		/// applied to the category request.
		/// </summary>
		public pddGoodsCatsGetResponse GetPddGoodsCats(pddGoodsCatsGetRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddGoodsCatsGetResponse response = client.SendRequest<pddGoodsCatsGetResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddGoodsCatsGetResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					pddGoodsCatsGetResponse reauthorized = this.ExecuteWithReauthorization<pddGoodsCatsGetResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same recovery sequence, for the logistics template request. A non-authorization error is
		/// returned to the caller after one log line.
		/// </summary>
		public pddLogisticsTemplateGetResponse GetPddTemplate(pddLogisticsTemplateGetRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddLogisticsTemplateGetResponse response = client.SendRequest<pddLogisticsTemplateGetResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddLogisticsTemplateGetResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					pddLogisticsTemplateGetResponse reauthorized = this.ExecuteWithReauthorization<pddLogisticsTemplateGetResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same recovery sequence, for spec requests. The request object is reused for every
		/// resend, so it must stay valid after being sent.
		/// </summary>
		public pddGoodsSpecGetResponse GetPddGoodsSpec(pddGoodsSpecGetRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddGoodsSpecGetResponse response = client.SendRequest<pddGoodsSpecGetResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddGoodsSpecGetResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					pddGoodsSpecGetResponse reauthorized = this.ExecuteWithReauthorization<pddGoodsSpecGetResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same recovery sequence for picture uploads. The same request, payload included, can be
		/// sent up to four times: first, after throttling, through the refreshed client, and after
		/// the editor step.
		/// </summary>
		public pddGoodsPictureUploadResponse UploadImg(pddGoodsPictureUploadRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddGoodsPictureUploadResponse response = client.SendRequest<pddGoodsPictureUploadResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddGoodsPictureUploadResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					pddGoodsPictureUploadResponse reauthorized = this.ExecuteWithReauthorization<pddGoodsPictureUploadResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same recovery sequence, for spec id requests.
		/// </summary>
		public pddGoodsSpecIdGetResponse GetPddGoodsSpecId(pddGoodsSpecIdGetRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddGoodsSpecIdGetResponse response = client.SendRequest<pddGoodsSpecIdGetResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddGoodsSpecIdGetResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					pddGoodsSpecIdGetResponse reauthorized = this.ExecuteWithReauthorization<pddGoodsSpecIdGetResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same recovery sequence for adding goods. As with uploads, one call can send the same add
		/// request up to four times, so the server may receive repeated adds.
		/// </summary>
		public pddGoodsAddResponse AddItem(pddGoodsAddRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddGoodsAddResponse response = client.SendRequest<pddGoodsAddResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddGoodsAddResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					pddGoodsAddResponse reauthorized = this.ExecuteWithReauthorization<pddGoodsAddResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same recovery sequence for adding a goods relation, with the same repeated-send
		/// behaviour as AddItem.
		/// </summary>
		public GoodsRelationAddResponse AddGoodsRelation(GoodsRelationAddRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			GoodsRelationAddResponse response = client.SendRequest<GoodsRelationAddResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<GoodsRelationAddResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					GoodsRelationAddResponse reauthorized = this.ExecuteWithReauthorization<GoodsRelationAddResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same recovery sequence, for the country list request.
		/// </summary>
		public pddGoodsCountryGetResponse GetPddCountry(pddGoodsCountryGetRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddGoodsCountryGetResponse response = client.SendRequest<pddGoodsCountryGetResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddGoodsCountryGetResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					pddGoodsCountryGetResponse reauthorized = this.ExecuteWithReauthorization<pddGoodsCountryGetResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Same recovery sequence, for the mall template request.
		/// </summary>
		public pddGoodsMallTemplateGetResponse GetPddGoodsMallTemplate(pddGoodsMallTemplateGetRequest request, int shopId)
		{
			PddShopClient client = ShopClientFactory.CreateClient(shopId);
			pddGoodsMallTemplateGetResponse response = client.SendRequest<pddGoodsMallTemplateGetResponse>(request);
			bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
			if (hasError)
			{
				bool isThrottled = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48086)) >= 0;
				if (isThrottled)
				{
					System.Threading.Thread.Sleep(10000);
					response = client.SendRequest<pddGoodsMallTemplateGetResponse>(request);
					bool retryFailed = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
					if (!retryFailed)
					{
						return response;
					}
				}
				Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + StringTable.GetText2(48094) + response.errorResponse.error_msg);
				bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
				if (isAuthExpired)
				{
					pddGoodsMallTemplateGetResponse reauthorized = this.ExecuteWithReauthorization<pddGoodsMallTemplateGetResponse>(request, shopId);
					bool hasReauthorized = reauthorized != null;
					if (hasReauthorized)
					{
						return reauthorized;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Returns null when GetShop finds no record. Otherwise it sends through a client from
		/// CreateRefreshedClient(shopId, true). If that reply still matches an authorization entry
		/// and this shop has not been through the editor since the last timer tick, it shows the
		/// shop editor under the lock. It then resends through a fresh client if EditShop returned
		/// true, or returns the reply with its error replaced. Any other outcome of the refreshed
		/// send is returned as is.
		/// </summary>
		public TResponse ExecuteWithReauthorization<TResponse>(PDDZHULISDK.Request.IPDDRequest<TResponse> request, int shopId) where TResponse : PDDZHULISDK.Response.PDDResponse
		{
			PDDZHULISDK.Response.PDDResponse response = null;
			PddShopClient client = null;
			Sys_shop shop = null;
			// GetShop initialises the static DAO on first use, so lookups share the lock with the
			// refresh state.
			lock (PddGoodsGateway.syncRoot)
			{
				shop = PddGoodsGateway.GetShop(shopId);
			}
			bool hasShop = shop != null;
			if (hasShop)
			{
				bool needsReauthorization = false;
				client = ShopClientFactory.CreateRefreshedClient(shopId, true);
				response = client.SendRequest<TResponse>(request);
				// This attempt is not retried on throttling; a throttling text here is returned
				// directly through the final return.
				bool hasError = response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg);
				if (hasError)
				{
					Renrafen.CommonUtil.Log.WriteLog(response.errorResponse.error_msg);
					bool isAuthExpired = response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48106)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(48122)) >= 0 || response.errorResponse.error_msg.IndexOf(StringTable.GetText2(46650)) >= 0;
					if (isAuthExpired)
					{
						needsReauthorization = true;
					}
				}
				// Reaching the editor path requires a non-null response with an authorization
				// error from the refreshed client.
				if (needsReauthorization)
				{
					// The lock is held across EditShop and the resend. Concurrent calls for any
					// shop wait here, and a second call for the same shop then finds its flag set
					// and skips the editor.
					lock (PddGoodsGateway.syncRoot)
					{
						// A missing key and a false value both mean the editor has not run for
						// this shop since the timer last reset it.
						bool alreadyRefreshed = this.refreshedShops.ContainsKey(shopId) && this.refreshedShops[shopId];
						if (alreadyRefreshed)
						{
							// The editor already ran for this shop within the current timer
							// window, so the request is sent once more with a plain client and the
							// result is returned whatever it contains.
							client = ShopClientFactory.CreateClient(shopId);
							return client.SendRequest<TResponse>(request);
						}
						// Set before EditShop so a timer tick raised meanwhile leaves the flags
						// alone. It is cleared right after the flag and id updates.
						this.isEditingShop = true;
						IShopEditor shopEditor = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<ShopPresenter>();
						bool edited = shopEditor.EditShop(shop);
						// The flag is set whether or not the edit succeeded. A declined edit
						// therefore does not reopen the editor until the next tick, which is at
						// most about 10 s later.
						this.refreshedShops[shopId] = true;
						// The id list stays free of duplicates, so the timer visits each shop once
						// per tick.
						bool isNewShopId = !this.refreshedShopIds.Contains(shopId);
						if (isNewShopId)
						{
							this.refreshedShopIds.Add(shopId);
						}
						this.isEditingShop = false;
						// A true result from EditShop leads to one more send with a new client,
						// and that reply is returned unchecked.
						if (edited)
						{
							client = ShopClientFactory.CreateClient(shopId);
							return client.SendRequest<TResponse>(request);
						}
						bool hasNoResponse = response == null;
						if (hasNoResponse)
						{
							client = ShopClientFactory.CreateClient(shopId);
							response = client.SendRequest<TResponse>(request);
						}
						// Any error text from the refreshed attempt is overwritten with string
						// entries 47750 (code) and 48132 (message), so callers see that fixed
						// error instead.
						response.errorResponse = new PDDZHULISDK.Response.errorResponse();
						response.errorResponse.error_code = StringTable.GetText2(47750);
						response.errorResponse.error_msg = StringTable.GetText2(48132);
						return (TResponse)response;
					}
				}
				// Success or a non-authorization error from the refreshed client reaches the
				// caller here.
				return (TResponse)response;
			}
			// No shop record: the null response tells the calling method to return its own failed
			// response.
			return (TResponse)response;
		}

		/// <summary>
		/// Resolves the DAO through ObjectGetter on first call and caches it in the static field.
		/// The only caller holds syncRoot, so the lookup and the cache write run under the lock.
		/// </summary>
		private static Sys_shop GetShop(int shopId)
		{
			bool hasNoDao = PddGoodsGateway.shopDao == null;
			if (hasNoDao)
			{
				PddGoodsGateway.shopDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<IShopDao>();
			}
			return PddGoodsGateway.shopDao.GetShopById(shopId);
		}

		/// <summary>
		/// Sets up the shared lock before any instance exists, so every instance locks the same
		/// object from the start.
		/// </summary>
		static PddGoodsGateway()
		{
			shopDao = null;
			syncRoot = new object();
		}

		/// <summary>
		/// Keyed by shop id; true means the shop editor was shown for that shop since the last
		/// timer reset.
		/// </summary>
		private Dictionary<int, bool> refreshedShops;

		/// <summary>
		/// Records every shop id ever given a flag, in insertion order, so the timer can reset
		/// flags without enumerating the dictionary.
		/// </summary>
		private List<int> refreshedShopIds;

		/// <summary>
		/// True only while EditShop runs. It stops the timer from resetting flags in the middle of
		/// an edit.
		/// </summary>
		private bool isEditingShop;

		/// <summary>
		/// Lazily filled by GetShop and shared by all instances.
		/// </summary>
		private static IShopDao shopDao;

		/// <summary>
		/// One lock for all instances. It guards the instance fields above, the static DAO and the
		/// whole editor step.
		/// </summary>
		private static object syncRoot;

		/// <summary>
		/// Drives OnResetTimerTick every 10 seconds from the owning message loop.
		/// </summary>
		private Timer resetTimer;
	}
}
