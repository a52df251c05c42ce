/*
 * Runs a background worker that takes queued local snatch items from the DAO and fetches what each
 * one asks for through the platform snatcher: one product, a shop's page count, one shop page, or
 * raw web content. The worker then either stores the Base64-encoded result locally or uploads it
 * to the cloud service. Start launches one worker thread, and Stop only clears the _inExc flag
 * that the loop polls every two seconds. Once saving or submitting has been tried, the item is
 * deleted from the local queue, whatever the outcome. Items whose platform snatcher is not
 * initialized are dropped without being fetched. Empty single-item or custom results raise the
 * shared SnatchItemGetService.HasQuestionWhenExc flag.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Business.IService.CloudSnatch;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.CloudSnatch;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using Renrafen.ToolBox.Tool.CloudSnatch;
using System.Reflection;
using Renrafen.ToolBox.Common;
using Top.Api.Domain;
using Top.Api.Response;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.IDao.CloudSnatch;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;


namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
    partial class SnatchItemExcSevice : ISnatchItemExcSevice
    {
        /// <summary>
        /// Loop-running flag: Start spawns a worker only while it is false, Stop clears it, and the
        /// worker checks it once per two-second pass.
        /// </summary>
        private bool _inExc = false;
        private ISnatchItemExcDao _dao = null;
        private ISysBaseDataDao _sysBaseDataDao = null;
        /// <summary>
        /// Set at construction, so the first config refresh comes with the first item processed
        /// more than three hours after the service was created.
        /// </summary>
        private DateTime _lastUpdateConfigTime = DateTime.Now;
        /// <summary>
        /// Identifies the current worker; a loop running on any other thread sees the mismatch and
        /// leaves its while loop.
        /// </summary>
        private Thread _workThread = null;

        public SnatchItemExcSevice(ISnatchItemExcDao dao, ISysBaseDataDao sysBaseDataDao)
        {
            this._dao = dao;
            this._sysBaseDataDao = sysBaseDataDao;
        }



        /// <summary>
        /// A second Start while running does nothing. Stop followed by Start creates a fresh thread
        /// and repoints _workThread, so an older loop still sleeping exits at its next check
        /// instead of running alongside.
        /// </summary>
        public void Start()
        {
            if (!_inExc)
            {
                _inExc = true;
                Thread t = new Thread(SnatchItemExc);
                t.IsBackground = true;
                _workThread = t;
                t.Start();
            }
        }

        /// <summary>
        /// Only clears the flag and does not wait, so an item already being processed is finished
        /// and deleted before the worker exits.
        /// </summary>
        public void Stop()
        {
            this._inExc = false;
        }

        private void SnatchItemExc()
        {
            // count approximates idle seconds: it grows by 2 per two-second sleep and is compared
            // with itemExecCount. With the default 10 it reaches 10 after five idle passes, so
            // items are processed at most about once every 12 seconds.
            int count = 0;
            int itemExecCount = 10;
            string userName = string.Empty;
            string sequence = string.Empty;
            try
            {
                userName = CurrentLoginUser.UserName;
                sequence = CurrentLoginUser.Sequence;

                // SnatchInterval from config, defaulting to 10. If anything in this block throws,
                // the default 10 and an empty user name and sequence are kept, and the loop still
                // runs.
                itemExecCount = DataConvert.ToInt(Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "CloudSnatch", "SnatchInterval", "10"));

                // Clears leftover tasks before the loop starts reading items.
                this._dao.DeleteTaskNoUse();


            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                }
                catch
                {
                }
            }

            while (_inExc && _workThread == Thread.CurrentThread)
            {
                Snatch_localitem item = null;
                try
                {
                    // Read on every pass, even before count reaches the threshold; an item read on
                    // such a pass is not executed in that pass.
                    item = _dao.GetItem();
                }
                catch (Exception ex)
                {
                    try
                    {
                        Log.WriteLog(ex);
                    }
                    catch
                    {
                    }
                }

                if (item != null)
                {
                    // An item whose platform snatcher is not initialized cannot be fetched, so it
                    // is removed from the local queue and ignored for this pass.
                    if (!SnatcherFactory.IsInitial(item.Sysid))
                    {
                        try
                        {
                            _dao.DeleteLocalItemById(item.Id);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                        item = null;
                    }
                }

                // If the threshold is reached while the queue is empty, count keeps growing, so
                // the next item found is processed on the very next pass.
                if (count >= itemExecCount && item != null)
                {
                    try
                    {
                        //更改配置数据
                        if ((DateTime.Now - _lastUpdateConfigTime).TotalHours > 3)
                        {
                            UpdateSysConfigData();
                            _lastUpdateConfigTime = DateTime.Now;
                        }

                        bool needReTry = false;
                        string snatchContent = string.Empty;
                        //0,商品抓取,1,店铺抓取，2,自定义抓取
                        if (item.SnatchType == 0)
                        {
                            bool snatchPromotionPrice = false;
                            if (!string.IsNullOrEmpty(item.ShopNick))
                            {
                                snatchPromotionPrice = DataConvert.ToBoolean(item.ShopNick);
                            }
                            snatchContent = this.GetSnatchResultOfOneItem(item.Sysid, item.Itemonlinekey, snatchPromotionPrice, out needReTry);
                            if (string.IsNullOrEmpty(snatchContent))
                            {
                                SnatchItemGetService.HasQuestionWhenExc = true;
                            }
                        }
                        else if (item.SnatchType == 1)
                        {
                            // InitialStatus 0 is the counting pass: Itemonlinekey holds the
                            // category id, and the result joins the page total and name, e.g. 5
                            // pages named abc gives "5+abc".
                            if (item.InitialStatus == 0)
                            {
                                snatchContent = this.GetShopCategoryTotalPage(item.Sysid,
                                    item.ShopNick, DataConvert.ToLong(item.Itemonlinekey), item.IsTmall == 1 ? true : false, out needReTry);
                            }
                            else
                            {
                                long categoryId = 0;
                                int pageNum = 0;
                                int plusIndex = -1;
                                // Later passes read Itemonlinekey as category+page: "123+4" gives
                                // category 123, page 4; "+4" gives category 0, page 4; "123+" and
                                // "123" both give category 123, page 0.
                                if (!string.IsNullOrEmpty(item.Itemonlinekey))
                                {
                                    plusIndex = item.Itemonlinekey.IndexOf("+");
                                }

                                if (plusIndex == 0)
                                {
                                    categoryId = 0;
                                    if (item.Itemonlinekey.Length > plusIndex + 1)
                                    {
                                        pageNum = DataConvert.ToInt(item.Itemonlinekey.Substring(plusIndex + 1));
                                    }
                                }
                                else if (plusIndex > 0)
                                {
                                    categoryId = DataConvert.ToLong(item.Itemonlinekey.Substring(0, plusIndex));
                                    if (item.Itemonlinekey.Length > plusIndex + 1)
                                    {
                                        pageNum = DataConvert.ToInt(item.Itemonlinekey.Substring(plusIndex + 1));
                                    }
                                }
                                else
                                {
                                    categoryId = DataConvert.ToLong(item.Itemonlinekey);
                                    pageNum = 0;
                                }
                                snatchContent = this.GetSnatchResultOfShop(item.Sysid, item.ShopNick,
                                    categoryId, pageNum, item.ShopId, item.IsTmall == 0 ? false : true, out needReTry);
                            }
                        }
                        else if (item.SnatchType == 2)
                        {
                            // Custom requests pass ShopNick as the url argument and Itemonlinekey
                            // as the encode argument of InvokeWebRequest.
                            snatchContent = this.InvokeWebRequest(item.Sysid, item.ShopNick, item.Itemonlinekey);
                            if (string.IsNullOrEmpty(snatchContent))
                            {
                                SnatchItemGetService.HasQuestionWhenExc = true;
                            }
                        }


                        try
                        {
                            //0,我抓我存,1,我抓你存
                            if (item.Fromtype == 0)
                            {
                                // Own items are written back locally with the encoded content,
                                // which is empty when the fetch failed.
                                _dao.UpdateMyItem(item.SnatchItemId, snatchContent);
                            }
                            else if (item.Fromtype == 1)
                            {
                                // For the server, success means only that some content was
                                // produced; needReTry from the fetch is sent alongside.
                                bool isSuc = false;
                                if (!string.IsNullOrEmpty(snatchContent))
                                {
                                    isSuc = true;
                                }

                                // A failed upload is tried exactly once more, and the outcome of
                                // that second attempt is not checked.
                                if (!this.SubmitToServer(userName, sequence, item.SnatchTaskId,
                                        item.SnatchItemId, item.Itemonlinekey, isSuc, snatchContent, needReTry))
                                {
                                    this.SubmitToServer(userName, sequence, item.SnatchTaskId,
                                        item.SnatchItemId, item.Itemonlinekey, isSuc, snatchContent, needReTry);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("保存或提交抓取结果时出现异", ex);
                        }
                        finally
                        {
                            // Runs whether saving or submitting succeeded, so each fetched item is
                            // tried once and then leaves the local queue. An exception thrown
                            // before this try block skips the deletion.
                            _dao.DeleteLocalItemById(item.Id);
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("执行抓取任务时出现异常", ex);
                    }
                    finally
                    {
                        // Reset even after a failure, so the next item waits a full interval.
                        count = 0;
                    }
                }
                else
                {
                    count += 2;
                }

                Thread.Sleep(2000);
            }

            // This aborts this worker thread itself once Stop clears _inExc or a newer worker
            // replaces it, so no code after this
            // line runs.
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Refreshes the Sys_sysConfig base data through the generic UpdateData helper, which is
        /// given the request, response, DTO and entity types. Exceptions are logged so the worker
        /// loop keeps running.
        /// </summary>
        private void UpdateSysConfigData()
        {
            try
            {
                SysBaseDataTypeEnum type = SysBaseDataTypeEnum.Sys_sysConfig;
                this.UpdateData<Renrafen.ApiClient.Request.Config.SysConfigGetUpdateRequest,
                    Renrafen.ApiClient.Response.Config.GetSysSysConfigListResponse,
                    Renrafen.ApiClient.Response.Config.SysSysConfigDTO,
                    Renrafen.ToolBox.DbEntity.Sys_sysConfig>(type);

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }



        /// <summary>
        /// Maps lower-cased property names to properties so CopyProperties can match names without
        /// regard to case. A null type yields an empty map, and of names differing only in case the
        /// last one wins.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> desDic = new Dictionary<string, PropertyInfo>();

            if (type != null)
            {
                PropertyInfo[] desPropertys = type.GetProperties();
                if (desPropertys != null)
                {
                    for (int i = 0; i < desPropertys.Length; i++)
                    {
                        desDic[desPropertys[i].Name.ToLower()] = desPropertys[i];
                    }
                }
            }

            return desDic;
        }

        /// <summary>
        /// Copies each source property whose lower-cased name exists in desProDic. The value is
        /// converted with Convert.ChangeType to the destination type, or to T for a
        /// Nullable&lt;T&gt; property. Returns without copying if any argument is null.
        /// </summary>
        protected void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }

            Object value = null;
            Object convertedValue = null;
            string sourceProName = null;
            //获取源的所有属性
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                //属性名称
                sourceProName = sourcePropertys[i].Name.ToLower();

                if (desProDic.ContainsKey(sourceProName))
                {
                    value = sourcePropertys[i].GetValue(source, null);

                    //数据转换
                    try
                    {
                        // Example: an int source value 3 copied to a long? property becomes long
                        // 3. A type ChangeType cannot handle ends up in the catch.
                        convertedValue = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[sourceProName].PropertyType) ?? desProDic[sourceProName].PropertyType);
                    }
                    catch (Exception e)
                    {
                        // A failed conversion is logged and null is passed to SetValue, and the
                        // loop goes on with the remaining properties.
                        convertedValue = null;
                        Log.WriteLog("转换数据失败，" + e.Message);
                    }

                    desProDic[sourceProName].SetValue(des, convertedValue, null);
                }
            }

            return;
        }

        /// <summary>
        /// Uploads one result and returns true only when the reply parses into a response whose
        /// ErrorCode is zero or below. A positive error code is logged; that code, an empty or
        /// unparsable reply, or a thrown exception all return false.
        /// </summary>
        private bool SubmitToServer(string userName, string sequence, int taskId, int itemId, string itemOnlineKey, bool isSuc, string resultContent, bool needRetry)
        {
            try
            {
                string result = CloudService.SnatchItemUpload(sequence, userName, itemId, itemOnlineKey, taskId, isSuc, resultContent, needRetry);
                JsonSerializer serializer = new JsonSerializer();
                JsonReader jsonReader = new JsonTextReader(new StringReader(result));

                SnatchItemUploadResponse response = serializer.Deserialize<SnatchItemUploadResponse>(jsonReader);
                jsonReader.Close();

                if (response != null)
                {
                    if (response.ErrorCode > 0)
                    {
                        Log.WriteLog("提交抓取结果出现错误," + response.ErrorCode + "," + response.ErrorMessage);
                    }
                    else
                    {
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("提交抓取结果出现异常", ex);
            }
            return false;
        }


        /// <summary>
        /// Fetches raw content through the platform snatcher and returns it Base64-encoded. Returns
        /// an empty string when the snatcher is missing, the fetch returns nothing, or anything
        /// throws.
        /// </summary>
        private string InvokeWebRequest(int sysId, string url, string encode)
        {
            try
            {
                BaseSnatcher snatcher = SnatcherFactory.GetSnatcher(sysId);
                if (snatcher == null)
                {
                    throw new Exception("未对SnatcherFactory针对平台“" + sysId + "”进行初始化");
                }
                string result = snatcher.InvokeWebRequestNew(url, encode);

                if (!string.IsNullOrEmpty(result))
                {
                    result = this.EncodeBase64String(result);
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行平台" + sysId + "的链接" + url + "时出现异常", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// needRetry starts true and is cleared only on success, so an exception or a missing
        /// snatcher also asks for a retry. Success needs both a non-empty name and more than zero
        /// pages.
        /// </summary>
        private string GetShopCategoryTotalPage(int sysId, string shopNick, long categoryId, bool isTmall, out bool needRetry)
        {
            needRetry = true;
            try
            {
                BaseSnatcher snatcher = SnatcherFactory.GetSnatcher(sysId);
                if (snatcher == null)
                {
                    throw new Exception("未对SnatcherFactory针对平台“" + sysId + "”进行初始化");
                }
                string name;
                int result = snatcher.GetTotalPage(shopNick, isTmall, categoryId, out name);

                if (!string.IsNullOrEmpty(name) && result > 0)
                {
                    needRetry = false;
                    return result.ToString() + "+" + name;
                }
                else
                {
                    needRetry = true;
                    return string.Empty;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("复制平台" + sysId + "的店铺" + shopNick + "的商品页数时出现异常", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// needRetry is set only when the snatcher returns no products. A non-positive sysId, a
        /// missing snatcher or an exception give an empty string with needRetry false.
        /// </summary>
        private string GetSnatchResultOfShop(int sysId, string shopNick, long categoryId, int pageNum, string shopId, bool isTmall, out bool needRetry)
        {
            needRetry = false;
            if (sysId <= 0)
            {
                return string.Empty;
            }

            try
            {
                BaseSnatcher snatcher = SnatcherFactory.GetSnatcher(sysId);
                if (snatcher == null)
                {
                    throw new Exception("未对SnatcherFactory针对平台“" + sysId + "”进行初始化");
                }

                IList<ProductInfo> result = snatcher.SnatchItemsNew(shopNick, isTmall, categoryId, pageNum, shopId);

                if (result == null || result.Count <= 0)
                {
                    needRetry = true;
                }
                else
                {

                    string content = this.JosonSerialize(result);
                    if (!string.IsNullOrEmpty(content))
                    {
                        content = this.EncodeBase64String(content);
                    }

                    return content;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("复制平台" + sysId + "的店铺" + shopNick + "时出现异常", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// A null response, an error other than code 19, or a response without an item title sets
        /// needRetry. Code 19 is treated as final: its error response is serialized, encoded and
        /// returned as content. A non-positive sysId, a missing snatcher or an exception return
        /// empty with no retry.
        /// </summary>
        private string GetSnatchResultOfOneItem(int sysId, string itemOnlineKey, bool snatchPromotionPrice, out bool needRetry)
        {
            needRetry = false;
            if (sysId <= 0)
            {
                return string.Empty;
            }

            try
            {
                BaseSnatcher snatcher = SnatcherFactory.GetSnatcher(sysId);
                if (snatcher == null)
                {
                    throw new Exception("未对SnatcherFactory针对平台“" + sysId + "”进行初始化");
                }
                ItemGetResponse response = snatcher.SnatchItem(itemOnlineKey, snatchPromotionPrice);

                if (response == null)
                {
                    needRetry = true;
                }
                else if (response.IsError)
                {
                    if (response.ErrCode == "19")
                    {
                        needRetry = false;
                        string content1 = this.JosonSerialize(response);
                        if (!string.IsNullOrEmpty(content1))
                        {
                            content1 = this.EncodeBase64String(content1);
                        }

                        return content1;
                    }
                    else
                    {
                        needRetry = true;
                    }
                }
                else if (response.Item == null || string.IsNullOrEmpty(response.Item.Title))
                {
                    needRetry = true;
                }
                else
                {
                    string content = this.JosonSerialize(response);
                    if (!string.IsNullOrEmpty(content))
                    {
                        content = this.EncodeBase64String(content);
                    }

                    return content;
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog("抓取平台" + sysId + "的商品" + itemOnlineKey + "时出现异常", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Base64-encodes, then percent-escapes +, = and / so the text survives as a form or query
        /// value. For example, a Base64 tail "ab+/==" becomes "ab%2B%2F%3D%3D". Empty input stays
        /// empty.
        /// </summary>
        private string EncodeBase64String(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            str = Base64.ToBase64(str);
            str = str.Replace("+", "%2B");
            str = str.Replace("=", "%3D");
            str = str.Replace("/", "%2F");

            return str;
        }

        /// <summary>
        /// Reverses EncodeBase64String by turning the three escapes back into =, / and + before
        /// Base64 decoding. Empty input returns an empty string.
        /// </summary>
        private string DecodeBase64String(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            str = str.Replace("%3D", "=");
            str = str.Replace("%2F", "/");
            str = str.Replace("%2B", "+");
            str = Base64.FromBase64(str);

            return str;
        }

        /// <summary>
        /// Serializes the product list to JSON, leaving out null values and skipping reference
        /// loops. A null or empty list gives an empty string, which callers leave unencoded.
        /// </summary>
        private string JosonSerialize(IList<ProductInfo> list)
        {
            if (list == null || list.Count <= 0)
            {
                return "";
            }

            StringWriter stringWriter = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            JsonSerializer josnSerializer = new JsonSerializer();
            josnSerializer.NullValueHandling = NullValueHandling.Ignore;
            josnSerializer.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

            using (JsonWriter jsonWriter = new JsonTextWriter(stringWriter))
            {
                josnSerializer.Serialize(jsonWriter, list);
                jsonWriter.Close();
            }

            stringWriter.Close();
            return stringWriter.ToString();
        }

        /// <summary>
        /// Same serializer settings as the list overload, applied to one item response, including
        /// error responses passed in for code 19.
        /// </summary>
        private string JosonSerialize(Top.Api.Response.ItemGetResponse response)
        {
            if (response == null)
            {
                return "";
            }

            StringWriter stringWriter = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            JsonSerializer josnSerializer = new JsonSerializer();
            josnSerializer.NullValueHandling = NullValueHandling.Ignore;
            josnSerializer.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

            using (JsonWriter jsonWriter = new JsonTextWriter(stringWriter))
            {
                josnSerializer.Serialize(jsonWriter, response);
                jsonWriter.Close();
            }

            stringWriter.Close();
            return stringWriter.ToString();
        }
    }
}
