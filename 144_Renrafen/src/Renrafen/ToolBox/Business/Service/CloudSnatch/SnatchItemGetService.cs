/*
 * Runs a background worker that keeps the local snatch queue filled for the execution service.
 * Roughly every eleven seconds, if the platform-1 snatcher is initialized and the local queue is
 * empty, it queues the user's own pending item, or else asks the cloud service for a waiting task.
 * Permission to request server tasks is decided once at thread start, from a config switch and the
 * server's NeedStart answer. The static HasQuestionWhenExc flag, raised by the execution service
 * on empty results, also blocks server requests. Start and Stop run one worker thread, which ends
 * after Stop clears _inExc.
 */
using System;
using Renrafen.ToolBox.Business.IService.CloudSnatch;
using Renrafen.ToolBox.Business.IDao.CloudSnatch;
using System.Threading;
using Renrafen.ToolBox.Business.Service.CloudSnatch.Response;
using Renrafen.ApiClient.CloudSnatch;
using Newtonsoft.Json;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.Tool.CloudSnatch;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
    class SnatchItemGetService : ISnatchItemGetService
    {
        /// <summary>
        /// Shared between services: SnatchItemExcSevice sets it when a single-item or custom fetch
        /// returns nothing. This loop reads it to skip server requests while it is true.
        /// </summary>
        public static bool HasQuestionWhenExc
        {
            get { return _hasQuestionWhenExc; }
            set { _hasQuestionWhenExc = value; }
        }
        private static bool _hasQuestionWhenExc = false;

        private bool _inExc = false;
        /// <summary>
        /// Volatile so the loop's identity check sees a replacement made by Start on another
        /// thread.
        /// </summary>
        private volatile Thread _workThread;
        private ISnatchItemGetDao _dao = null;

        public SnatchItemGetService(ISnatchItemGetDao dao)
        {
            this._dao = dao;
        }

        public void Start()
        {
            if (!_inExc)
            {
                _inExc = true;
                Thread t = new Thread(SnatchItemGet);
                t.IsBackground = true;
                _workThread = t;
                t.Start();
            }
        }

        public void Stop()
        {
            this._inExc = false;
        }

        private void SnatchItemGet()
        {
            // count grows by 1 per one-second sleep. With the default ItemGetInterval of 10, the
            // queue is checked on the eleventh pass, about every 11 seconds.
            int count = 0;
            string userName = string.Empty;
            string sequence = string.Empty;

            bool needStart = false;
            int itemExecCount = 10;

            try
            {
                userName = CurrentLoginUser.UserName;
                sequence = CurrentLoginUser.Sequence;

                // Server tasks are allowed only when the Basic/CloudSnatch switch is on and the
                // server then answers with ErrorCode 0 and NeedStart true.
                needStart = DataConvert.ToBoolean(AppConfig.GetConfig("AppConfig", "Basic", "CloudSnatch"));

                itemExecCount = DataConvert.ToInt(Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "CloudSnatch", "ItemGetInterval", "10"));

                if (needStart)
                {
                    NeedStartCloudSnatchResponse response = this.NeedStartCloudSnatchFromServer(userName);
                    if (response == null || response.ErrorCode != 0)
                    {
                        needStart = false;
                    }
                    else
                    {
                        needStart = response.NeedStart;
                    }
                }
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
                // Only platform 1's snatcher initialization is checked before filling the queue.
                if (count >= itemExecCount && SnatcherFactory.IsInitial(1))
                {
                    try
                    {
                        //检查是否存在

                        if (!_dao.HasLocalItem())
                        {
                            Snatch_item item = _dao.GetMyItem(userName);
                            if (item != null)
                            {
                                _dao.InsertToLocalItemOfMyItem(item);
                            }
                            else
                            {
                                // The continue still runs the finally, so count resets, but it
                                // skips this pass's sleep.
                                if (HasQuestionWhenExc)
                                {
                                    continue;
                                }

                                if (needStart)
                                {
                                    WaitSnatchItemGetResponse itemResponse = this.GetItemFromServer(userName, sequence);
                                    if (itemResponse != null)
                                    {
                                        _dao.InsertToLocalItemOfOtherItem(itemResponse.SysID, itemResponse.ItemOnlineKey,
                                             itemResponse.TaskId, itemResponse.ItemId, itemResponse.SnatchType, itemResponse.ShopNick, itemResponse.IsTmall, itemResponse.InitialStatus, 0, itemResponse.ShopId);
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("获取抓取商品出现异常，" + ex);
                    }
                    finally
                    {
                        count = 0;
                    }
                }
                else
                {
                    count++;
                }

                Thread.Sleep(1000);
            }

            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Returns the parsed answer only when ErrorCode is zero or below. A positive code is
        /// logged unless it is 1006 and returns null, as do an unparsable reply and exceptions. The
        /// caller also requires ErrorCode to be exactly 0.
        /// </summary>
        private NeedStartCloudSnatchResponse NeedStartCloudSnatchFromServer(string userName)
        {

            try
            {
                string result = CloudService.NeedStartCloudSnatch(userName);
                JsonSerializer serializer = new JsonSerializer();
                JsonReader jsonReader = new JsonTextReader(new StringReader(result));

                NeedStartCloudSnatchResponse response = serializer.Deserialize<NeedStartCloudSnatchResponse>(jsonReader);
                jsonReader.Close();

                if (response != null)
                {
                    if (response.ErrorCode > 0)
                    {
                        if (response.ErrorCode != 1006)
                        {
                            Log.WriteLog("获取网抓取任务出现错误," + response.ErrorCode + "," + response.ErrorMessage);
                        }
                        return null;
                    }
                    else
                    {
                        return response;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("获取网抓取任务出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// Asks the server for a waiting task, with the same error handling as
        /// NeedStartCloudSnatchFromServer. A positive ErrorCode (logged unless 1006), an empty
        /// reply or an exception returns null, and then nothing is queued.
        /// </summary>
        private WaitSnatchItemGetResponse GetItemFromServer(string userName, string sequence)
        {

            try
            {
                string result = CloudService.WaitSnatchItemGetNew(sequence, userName);
                JsonSerializer serializer = new JsonSerializer();
                JsonReader jsonReader = new JsonTextReader(new StringReader(result));

                WaitSnatchItemGetResponse response = serializer.Deserialize<WaitSnatchItemGetResponse>(jsonReader);
                jsonReader.Close();

                if (response != null)
                {
                    if (response.ErrorCode > 0)
                    {
                        if (response.ErrorCode != 1006)
                        {
                            Log.WriteLog("获取网抓取任务出现错误," + response.ErrorCode + "," + response.ErrorMessage);
                        }
                        return null;
                    }
                    else
                    {
                        return response;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("获取网抓取任务出现异常", ex);
            }
            return null;
        }


    }
}
