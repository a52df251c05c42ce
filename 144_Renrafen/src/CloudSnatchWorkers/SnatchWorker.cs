/*
 * Runs a background snatch loop that takes one queued local item at a time, fetches its data
 * through a snatcher plugin chosen by sysid, and reports the result. Start launches RunLoop on a
 * background thread. RunLoop polls the item dao every two seconds but processes an item only once
 * the configured interval has passed. It then branches on SnatchType to the detail, shop-page or
 * distribution method. Most of these return JSON that EncodeForUpload has Base64 encoded, or an
 * empty string on failure, and they set an offline flag. The result is written back through the
 * item dao or uploaded to the cloud service, and the local item is then deleted.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Web;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool.CloudSnatch;
using System.IO;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.Service.CloudSnatch;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;

namespace CloudSnatchWorkers
{
    partial class SnatchWorker : Services.Background.IBackgroundService, IServiceBase
    {
        /// <summary>
        /// Set by Start and cleared by Stop. RunLoop checks it before each iteration, so Stop takes
        /// effect only after any snatch in progress and the current sleep finish.
        /// </summary>
        bool isRunning;

        /// <summary>
        /// The thread that owns the loop; an older loop thread exits once it is replaced.
        /// </summary>
        volatile System.Threading.Thread loopThread;

        /// <summary>
        /// Local queue store: supplies items through GetItem, deletes them once they are handled,
        /// and takes write-backs for client-collected items.
        /// </summary>
        App.Contracts.LocalItems.ISnatchItemDao itemDao;

        App.Sync.Data.ISyncDao dataSyncDao;

        /// <summary>
        /// Set at construction, so the first config refresh comes only after three hours of
        /// running, and only while an item is being processed.
        /// </summary>
        DateTime lastConfigRefreshTime;

        public SnatchWorker(App.Contracts.LocalItems.ISnatchItemDao snatchItemDao, App.Sync.Data.ISyncDao syncDao)
        {
            isRunning = false;
            itemDao = null;
            dataSyncDao = null;
            lastConfigRefreshTime = DateTime.Now;
            itemDao = snatchItemDao;
            dataSyncDao = syncDao;
        }

        /// <summary>
        /// Runs RunLoop on a background thread, so it does not keep the process alive; a call while
        /// already running does nothing. The new thread is stored in loopThread before it starts,
        /// so an older loop thread, such as one still sleeping after Stop, exits at its next loop
        /// check.
        /// </summary>
        public void Start()
        {
            if (!isRunning)
            {
                isRunning = true;
                var thread = new System.Threading.Thread(RunLoop);
                thread.IsBackground = true;
                loopThread = thread;
                thread.Start();
            }
        }

        /// <summary>
        /// Only clears the flag; it neither waits for nor interrupts the loop thread.
        /// </summary>
        public void Stop()
        {
            isRunning = false;
        }

        void RunLoop()
        {
            // waitedSeconds counts idle time in steps of two, matching the two-second sleep.
            // intervalSeconds is the minimum gap between snatches and stays 10 if the config read
            // below throws.
            int waitedSeconds = 0;
            int intervalSeconds = 10;
            string userName = string.Empty;
            string sequence = string.Empty;
            try
            {
                // User name and sequence are read once and reused for every upload in this loop;
                // if this block throws before they are set, they stay empty.
                userName = CurrentLoginUser.UserName;
                sequence = CurrentLoginUser.Sequence;
                intervalSeconds = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig(SysConfigConstant.PriceControlModule, SysConfigConstant.AutoRefreshItemTime, SysConfigConstant.RefreshTimeInterVal, "10"));
                itemDao.DeleteTaskNoUse();
            }
            catch (Exception initError)
            {
                // Logging failures are swallowed, so the loop still starts even when both the init
                // and its logging fail.
                try
                {
                    Renrafen.CommonUtil.Log.WriteLog(initError);
                }
                catch
                {
                }
            }
            // Comparing loopThread with the current thread retires an old loop after Stop and a
            // new Start: only the newest thread passes this check.
            while (isRunning && loopThread == System.Threading.Thread.CurrentThread)
            {
                Snatch_localitem localItem = null;
                try
                {
                    // The item is fetched on every iteration, even while still waiting, so the
                    // initialisation check below also runs every two seconds.
                    localItem = itemDao.GetItem();
                }
                catch (Exception getItemError)
                {
                    try
                    {
                        Renrafen.CommonUtil.Log.WriteLog(getItemError);
                    }
                    catch
                    {
                    }
                }
                try
                {
                    // Items whose sysid has no initialised snatcher are removed from the local
                    // store instead of being processed.
                    if (localItem != null && !(SnatcherFactory.IsInitial(localItem.Sysid)))
                    {
                        itemDao.DeleteLocalItemById(localItem.Id);
                        localItem = null;
                    }
                }
                catch (Exception deleteError)
                {
                    // A failed check or delete counts as no item, so nothing is snatched this
                    // iteration and waiting time keeps accumulating.
                    localItem = null;
                    try
                    {
                        Renrafen.CommonUtil.Log.WriteLog(deleteError);
                    }
                    catch
                    {
                    }
                }
                // Example with interval 10: idle iterations raise waitedSeconds through 2, 4, 6, 8
                // and 10, so an item is first processed on the sixth iteration, about ten seconds
                // after the last snatch. If no item is present when the threshold is reached, the
                // counter keeps rising and the next item found is processed at once.
                if (waitedSeconds >= intervalSeconds && localItem != null)
                {
                    try
                    {
                        // Config is refreshed only inside a processing step, once more than three
                        // hours have passed since the last refresh.
                        if ((DateTime.Now - lastConfigRefreshTime).TotalHours > 3)
                        {
                            RefreshSysConfig();
                            lastConfigRefreshTime = DateTime.Now;
                        }
                        bool isOffline = false;
                        string snatchResult = string.Empty;
                        if (localItem.SnatchType == 0)
                        {
                            bool isTmall = false;
                            if (!string.IsNullOrEmpty(localItem.ShopNick))
                            {
                                // For SnatchType 0, the Tmall flag is read from ShopNick as a
                                // boolean string; an empty ShopNick leaves it false.
                                isTmall = Renrafen.CommonUtil.DataConvert.ToBoolean(localItem.ShopNick);
                            }
                            snatchResult = SnatchItemDetail(localItem.Sysid, localItem.Itemonlinekey, isTmall, out isOffline);
                            // An empty result from a detail or distribution snatch calls
                            // ItemSnatchWorker.SetSuspended(true); shop snatches never do.
                            if (string.IsNullOrEmpty(snatchResult))
                            {
                                ItemSnatching.ItemSnatchWorker.SetSuspended(true);
                            }
                        }
                        else if (localItem.SnatchType == 1)
                        {
                            // Shop snatches run in two stages: with InitialStatus 0 they only ask
                            // for the shop's total page count, otherwise they snatch one page of
                            // items.
                            if (localItem.InitialStatus == 0)
                            {
                                snatchResult = GetShopTotalPage(localItem.Sysid, localItem.ShopNick, Renrafen.CommonUtil.DataConvert.ToLong(localItem.Itemonlinekey), localItem.IsTmall == 1 ? true : false, out isOffline);
                            }
                            else
                            {
                                // Itemonlinekey is parsed as "key-page" at its first dash. "123-4"
                                // gives key 123 and page 4, "-5" gives key 0 and page 5, "123-"
                                // gives key 123 and page 0, and "123" gives key 123 and page 0.
                                long keyValue = 0;
                                int pageNo = 0;
                                int separatorIndex = -1;
                                if (!string.IsNullOrEmpty(localItem.Itemonlinekey))
                                {
                                    separatorIndex = localItem.Itemonlinekey.IndexOf('-');
                                }
                                if (separatorIndex == 0)
                                {
                                    keyValue = 0;
                                    if (localItem.Itemonlinekey.Length > separatorIndex + 1)
                                    {
                                        pageNo = Renrafen.CommonUtil.DataConvert.ToInt(localItem.Itemonlinekey.Substring(separatorIndex + 1));
                                    }
                                }
                                else if (separatorIndex > 0)
                                {
                                    keyValue = Renrafen.CommonUtil.DataConvert.ToLong(localItem.Itemonlinekey.Substring(0, separatorIndex));
                                    if (localItem.Itemonlinekey.Length > separatorIndex + 1)
                                    {
                                        pageNo = Renrafen.CommonUtil.DataConvert.ToInt(localItem.Itemonlinekey.Substring(separatorIndex + 1));
                                    }
                                }
                                else
                                {
                                    keyValue = Renrafen.CommonUtil.DataConvert.ToLong(localItem.Itemonlinekey);
                                    pageNo = 0;
                                }
                                // Here any nonzero IsTmall counts as Tmall.
                                snatchResult = SnatchShopItems(localItem.Sysid, localItem.ShopNick, keyValue, pageNo, localItem.ShopId, localItem.IsTmall == 0 ? false : true, out isOffline);
                            }
                        }
                        else if (localItem.SnatchType == 2)
                        {
                            // SnatchType values other than 0, 1 and 2 leave snatchResult empty and
                            // isOffline false, and the item still goes through the sync and delete
                            // steps below.
                            snatchResult = SnatchDistributionItem(localItem.Sysid, localItem.ShopNick, localItem.Itemonlinekey);
                            if (string.IsNullOrEmpty(snatchResult))
                            {
                                ItemSnatching.ItemSnatchWorker.SetSuspended(true);
                            }
                        }
                        try
                        {
                            // 客户端采集 items get the result written back through the dao, 云端下载 items
                            // have it uploaded, and items of any other from-type are only deleted.
                            if (localItem.Fromtype == (int)Tool_snatchItemFromType.客户端采集)
                            {
                                itemDao.UpdateMyItem(localItem.SnatchItemId, snatchResult);
                            }
                            else if (localItem.Fromtype == (int)Tool_snatchItemFromType.云端下载)
                            {
                                // Success means only a non-empty result; the offline flag is sent
                                // alongside it.
                                bool succeeded = false;
                                if (!string.IsNullOrEmpty(snatchResult))
                                {
                                    succeeded = true;
                                }
                                // A failed upload is retried once at once. The second outcome is
                                // not checked, and the finally below deletes the local item either
                                // way.
                                if (!UploadSnatchResult(userName, sequence, localItem.SnatchTaskId, localItem.SnatchItemId, localItem.Itemonlinekey, succeeded, snatchResult, isOffline))
                                {
                                    UploadSnatchResult(userName, sequence, localItem.SnatchTaskId, localItem.SnatchItemId, localItem.Itemonlinekey, succeeded, snatchResult, isOffline);
                                }
                            }
                        }
                        catch (Exception syncError)
                        {
                            Renrafen.CommonUtil.Log.WriteLog("采集服务：同步SnatchItemID失败！", syncError);
                        }
                        finally
                        {
                            // Deleting in finally removes the item even when the write-back or
                            // upload throws. If the snatch step itself throws, control jumps to
                            // the outer catch and the item is not deleted here.
                            itemDao.DeleteLocalItemById(localItem.Id);
                        }
                    }
                    catch (Exception snatchError)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("执行采集异常！", snatchError);
                    }
                    finally
                    {
                        // The counter resets after every processing attempt, success or failure,
                        // so the next snatch waits a full interval again.
                        waitedSeconds = 0;
                    }
                }
                else
                {
                    waitedSeconds += 2;
                }
                System.Threading.Thread.Sleep(2000);
            }
            // Reached only after Stop or after this thread has been replaced.
            System.Threading.Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Errors are logged and swallowed, so a failed refresh does not stop the item being
        /// processed. The caller still updates lastConfigRefreshTime, so the next try comes three
        /// hours later.
        /// </summary>
        void RefreshSysConfig()
        {
            try
            {
                SysBaseDataTypeEnum dataType = SysBaseDataTypeEnum.Sys_sysConfig;
                SyncBaseData<Renrafen.ApiClient.Request.Config.SysConfigGetUpdateRequest, Renrafen.ApiClient.Response.Config.GetSysSysConfigListResponse, Renrafen.ApiClient.Response.Config.SysSysConfigDTO, Sys_sysConfig>(dataType);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Builds a lower-cased name-to-property lookup for case-insensitive matching; a null type
        /// gives an empty map. If two public properties differ only by case, the later one in
        /// GetProperties order wins.
        /// </summary>
        Dictionary<string, System.Reflection.PropertyInfo> GetPropertyMap(Type type)
        {
            Dictionary<string, System.Reflection.PropertyInfo> propertyMap = new Dictionary<string, System.Reflection.PropertyInfo>();
            if (type != null)
            {
                System.Reflection.PropertyInfo[] properties = type.GetProperties();
                if (properties != null)
                {
                    for (int i = 0; i < properties.Length; i++)
                    {
                        propertyMap[properties[i].Name.ToLower()] = properties[i];
                    }
                }
            }
            return propertyMap;
        }

        /// <summary>
        /// Copies same-named properties whatever their case, converting each value with
        /// Convert.ChangeType (to a nullable target's underlying type; enums through
        /// Enum.ToObject). On a failed conversion, null is set.
        /// </summary>
        protected void CopyMatchingProperties(object source, System.Reflection.PropertyInfo[] sourceProperties, object target, Dictionary<string, System.Reflection.PropertyInfo> targetProperties)
        {
            if (source == null || target == null || sourceProperties == null || targetProperties == null)
            {
                return;
            }
            object sourceValue = null;
            object targetValue = null;
            string propertyName = null;
            for (int i = 0; i < sourceProperties.Length; i++)
            {
                // Lower-casing must match GetPropertyMap's keys, or no property would match.
                propertyName = sourceProperties[i].Name.ToLower();
                if (targetProperties.ContainsKey(propertyName))
                {
                    sourceValue = sourceProperties[i].GetValue(source, null);
                    try
                    {
                        // Example: a string "5" copied into an int? property is converted to int,
                        // giving 5; an int 2 copied into an enum property goes through
                        // Enum.ToObject.
                        Type targetType = Nullable.GetUnderlyingType(targetProperties[propertyName].PropertyType) ?? targetProperties[propertyName].PropertyType;
                        targetValue = (targetType.IsEnum && sourceValue != null) ? Enum.ToObject(targetType, sourceValue) : Convert.ChangeType(sourceValue, targetType);
                    }
                    catch (Exception ex)
                    {
                        targetValue = null;
                        Renrafen.CommonUtil.Log.WriteLog("按属性复制不匹配数据类型时出错：" + ex.Message);
                    }
                    targetProperties[propertyName].SetValue(target, targetValue, null);
                }
            }
        }

        /// <summary>
        /// Sends one snatch result to the cloud service and parses the JSON reply. It returns true
        /// only when a reply is parsed and its ErrorCode is zero or less. A positive code is
        /// logged; a null reply or any exception also gives false.
        /// </summary>
        bool UploadSnatchResult(string userName, string sequence, int taskId, int itemId, string itemOnlineKey, bool succeeded, string result, bool isOffline)
        {
            try
            {
                string responseText = Renrafen.ApiClient.CloudSnatch.CloudService.SnatchItemUpload(sequence, userName, itemId, itemOnlineKey, taskId, succeeded, result, isOffline);
                Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
                Newtonsoft.Json.JsonReader reader = new Newtonsoft.Json.JsonTextReader(new StringReader(responseText));
                SnatchItemUploadResponse response = serializer.Deserialize<SnatchItemUploadResponse>(reader);
                reader.Close();
                if (response != null)
                {
                    if (response.ErrorCode > 0)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("[UF4YW3cNVBYItDBJ1K]" + response.ErrorCode + ":" + response.ErrorMessage);
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("SnatchItemUpload 异常！", ex);
            }
            return false;
        }

        /// <summary>
        /// Fetches a distribution item as raw text through InvokeWebRequestNew and encodes it for
        /// upload. A missing snatcher throws into the local catch, so every failure returns an
        /// empty string after logging.
        /// </summary>
        string SnatchDistributionItem(int sysId, string shopNick, string itemKey)
        {
            try
            {
                var snatcher = SnatcherFactory.GetSnatcher(sysId);
                if (snatcher == null)
                {
                    throw new Exception("获取不到对应的采集插件！SysID:" + sysId + "不是分销采集的Sysid");
                }

                var result = string.Empty;


                result = snatcher.InvokeWebRequestNew(shopNick, itemKey);


                if (!string.IsNullOrEmpty(result))
                {
                    result = EncodeForUpload(result);
                }

                return result;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取被采集商品[" + sysId + "]\"" + shopNick + "\"出错！", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns "totalPage-pageKey": 12 pages with page key "k" gives "12-k" and clears
        /// isOffline. A zero page count or an empty key gives an empty string with isOffline true,
        /// and exceptions leave it true from the first assignment. This result is returned without
        /// EncodeForUpload.
        /// </summary>
        string GetShopTotalPage(int sysId, string shopNick, long shopKey, bool isTmall, out bool isOffline)
        {
            isOffline = true;
            try
            {
                var snatcher = SnatcherFactory.GetSnatcher(sysId);
                if (snatcher == null)
                {
                    throw new Exception("获取不到对应的采集插件！SysID:" + sysId + "不是分销采集的Sysid");
                }
                string pageKey = string.Empty;
                int totalPage = snatcher.GetTotalPage(shopNick, isTmall, shopKey, out pageKey);
                if (!string.IsNullOrEmpty(pageKey) && totalPage > 0)
                {
                    isOffline = false;
                    return totalPage.ToString() + "-" + pageKey;
                }
                isOffline = true;
                return string.Empty;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取被采集商品[" + sysId + "]\"" + shopNick + "\"出错！", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Snatches one page of a shop's items and returns them as encoded JSON. A sysId of zero or
        /// less returns empty with isOffline false; a null or empty product list sets isOffline
        /// true and returns empty. Exceptions are logged and return empty with isOffline false.
        /// </summary>
        string SnatchShopItems(int sysId, string shopNick, long keyValue, int pageNo, string shopId, bool isTmall, out bool isOffline)
        {
                isOffline = false;
            if (sysId <= 0)
            {
                return string.Empty;
            }
            try
            {
                var snatcher = SnatcherFactory.GetSnatcher(sysId);
                if (snatcher == null)
                {
                    throw new Exception("获取不到对应的采集插件！SysID:" + sysId + "不是分销采集的Sysid");
                }

                System.Collections.Generic.IList<Renrafen.ToolBox.Tool.CloudSnatch.ProductInfo> products = snatcher.SnatchItemsNew(shopNick, isTmall, keyValue, pageNo, shopId);
                if (products == null)
                {
                    isOffline = true;
                }
                else if (products.Count <= 0)
                {
                    isOffline = true;
                }
                else
                {
                    string result = SerializeProducts(products);

                    if (!string.IsNullOrEmpty(result))
                    {
                        result = EncodeForUpload(result);
                    }

                    return result;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取被采集商品[" + sysId + "]\"" + shopNick + "\"出错！", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 抓淘宝商品详细
        /// </summary>
        /// <returns></returns>
        string SnatchItemDetail(int sysId, string itemKey, bool isTmall, out bool isOffline)
        {
            // isOffline starts false, so the early return for a sysId of zero or less, and any
            // exception, report the item as not offline.
            isOffline = false;
            if (sysId <= 0)
            {
                return string.Empty;
            }
            try
            {
                var snatcher = SnatcherFactory.GetSnatcher(sysId);
                if (snatcher == null)
                {
                    throw new Exception("获取不到对应的采集插件！SysID:" + sysId + "不是分销采集的Sysid");
                }
                else
                {
                    Top.Api.Response.ItemGetResponse response = snatcher.SnatchItem(itemKey, isTmall);
                    if (response == null)
                    {
                        isOffline = true;
                    }
                    else
                    {
                        // An error reply with ErrCode "27" is still serialized and returned as a
                        // normal result with isOffline false; any other error code marks the item
                        // offline.
                        if (response.IsError)
                        {
                            if (response.ErrCode == "27")
                            {
                                isOffline = false;
                                string result = SerializeItemResponse(response);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    result = EncodeForUpload(result);
                                }
                                return result;
                            }
                            else
                            {
                                isOffline = true;
                            }
                        }
                        else if (response.Item == null || string.IsNullOrEmpty(response.Item.Title))
                        {
                            // A reply with no item, or with an empty title, also counts as
                            // offline.
                            isOffline = true;
                        }
                        else
                        {
                            string result = SerializeItemResponse(response);

                            if (!string.IsNullOrEmpty(result))
                            {
                                result = EncodeForUpload(result);
                            }

                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取被采集[" + sysId + "]商品\"" + itemKey + "\"出错！", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Base64 encodes the text, then replaces '+', '/' and '=' with fixed letter-digit tokens,
        /// so the result contains none of those three characters. Null or empty input gives an
        /// empty string.
        /// </summary>
        string EncodeForUpload(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            text = Renrafen.CommonUtil.Base64.ToBase64(text);
            text = text.Replace("+", "s678x");
            text = text.Replace("/", "p675x");
            text = text.Replace("=", "e789x");

            return text;
        }

        /// <summary>
        /// Reverses EncodeForUpload: puts the three characters back in place of their tokens, then
        /// Base64 decodes.
        /// </summary>
        string DecodeFromUpload(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            text = text.Replace("p675x", "/");
            text = text.Replace("e789x", "=");
            text = text.Replace("s678x", "+");

            text = Renrafen.CommonUtil.Base64.FromBase64(text);
            return text;
        }

        /// <summary>
        /// Serializes the product list to JSON using the invariant culture, leaving out null
        /// members and skipping reference loops; null or empty input gives an empty string.
        /// </summary>
        string SerializeProducts(IList<ProductInfo> products)
        {
            if (products == null || products.Count <= 0)
            {
                return "";
            }

            StringWriter stringWriter = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
            serializer.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
            serializer.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
            using (Newtonsoft.Json.JsonWriter jsonWriter = new Newtonsoft.Json.JsonTextWriter(stringWriter))
            {
                serializer.Serialize(jsonWriter, products);
                // Closing the JsonTextWriter flushes its output; ToString still returns the text
                // after the StringWriter is closed.
                jsonWriter.Close();
            }

            stringWriter.Close();
            return stringWriter.ToString();
        }

        /// <summary>
        /// Uses the same JSON settings as SerializeProducts, applied to a whole item-get response,
        /// error fields included.
        /// </summary>
        string SerializeItemResponse(Top.Api.Response.ItemGetResponse response)
        {
            if (response == null)
            {
                return "";
            }

            StringWriter stringWriter = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
            serializer.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
            serializer.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
            using (Newtonsoft.Json.JsonWriter jsonWriter = new Newtonsoft.Json.JsonTextWriter(stringWriter))
            {
                serializer.Serialize(jsonWriter, response);
                jsonWriter.Close();
            }

            stringWriter.Close();
            return stringWriter.ToString();
        }
    }
}
#pragma warning restore
