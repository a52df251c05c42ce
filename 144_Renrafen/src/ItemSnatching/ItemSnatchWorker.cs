/*
 * Runs a background polling loop that keeps a local snatch-item store supplied with one item at a
 * time. When started, the thread reads the logged-in user, its sequence and two config values. If
 * the ready-type switch is on, it also asks the cloud service once whether it should start. After
 * that, on each poll where the snatcher for id 1 is initialised and the local store is empty, it
 * moves the user's own item into the store. Failing that, and unless the static suspended flag is
 * set, it fetches one free item from the cloud service and inserts it. The loop ends when Stop
 * clears the running flag or a later Start replaces the worker thread.
 */
using System;
using System.IO;
using System.Threading;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient;
using Renrafen.ApiClient.CloudSnatch;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.CloudSnatch;
using Renrafen.ToolBox.Business.Service.CloudSnatch;
using Renrafen.ToolBox.Business.Service.CloudSnatch.Response;
using App.Contracts.SnatchItems;
using App.Service.Lifecycle;

namespace ItemSnatching
{
    /// <summary>
    /// redayt云抓服务
    /// </summary>
    internal class ItemSnatchWorker : IStartStopService, IServiceBase
    {
        /// <summary>
        /// Set by Start and cleared by Stop; the worker loop checks it once per pass, about once a
        /// second.
        /// </summary>
        private bool _isRun = false;
        /// <summary>
        /// Each loop pass compares this with its own thread, so an older thread quits once a newer
        /// Start has replaced it.
        /// </summary>
        private volatile Thread _workerThread;
        private ILocalSnatchItemDao _snatchDataSource;
        /// <summary>
        /// Static, so it is shared by every instance; it is read only when no own item was found,
        /// and it blocks only the free-pool fetch.
        /// </summary>
        private static bool _isSuspended = false;

        public static bool IsSuspended()
        {
            return _isSuspended;
        }

        public static void SetSuspended(bool value)
        {
            _isSuspended = value;
        }

        public ItemSnatchWorker(ILocalSnatchItemDao dataSouce)
        {
            this._isRun = false;
            this._snatchDataSource = null;

            this._snatchDataSource = dataSouce;
        }


        /// <summary>
        /// A second Start while running does nothing; after Stop, the old thread may still be
        /// within its last sleep when a new one is started, and it then ends without another pass.
        /// </summary>
        public void Start()
        {
            if (_isRun == false)
            {
                // The flag is raised before the thread exists, so a repeated Start while running
                // creates no second thread.
                _isRun = true;

                Thread thread = new Thread(new ThreadStart(ThreadStartMethod));
                thread.IsBackground = true;
                // Assigned before thread.Start so the new thread's first loop check already
                // matches itself.
                _workerThread = thread;
                thread.Start();
            }
        }

        public void Stop()
        {
            // Only clears the flag; the thread exits after its current one-second sleep, and
            // nothing waits for it.
            _isRun = false;
        }


        /// <summary>
        /// 线程开始方法
        /// </summary>
        private void ThreadStartMethod()
        {
            //循环次数
            int loopNum = 0;

            // The empty defaults remain if reading the login user throws.
            string user = string.Empty;
            string sequence = string.Empty;

            bool redayCloudSnatchSwitch = false;
            int loopGetReadyCloudSnatchItemInterval = 10;

            // Every setup step shares one try, so a failure leaves the later values at their
            // defaults; for example, if the switch read throws, the switch stays false and the
            // interval stays 10.
            try
            {
                user = CurrentLoginUser.UserName;
                sequence = CurrentLoginUser.Sequence;
                redayCloudSnatchSwitch = DataConvert.ToBoolean(AppConfig.GetConfig(SysConstConfig.BaseConfig, ConfigKey.CloudSnatchSwitchReadyType, ConfigType.Value));
                loopGetReadyCloudSnatchItemInterval = DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig(SysConstConfig.BaseConfig, ConfigType.Value, SysConfigKey.LoopGetReadyCloudSnatchItemInterval, ConfigDefaultValue.LoopGetReadyCloudSnatchItemInterval));

                if (redayCloudSnatchSwitch == true)
                {
                    //查看是否需要领取采集预设任务开关
                    NeedStartCloudSnatchResponse needStartCloudSnatchResponse = GetNeedStartCloudSnatch(user);

                    // A null result (error code, bad JSON or exception in the helper) turns the
                    // free fetch off for the whole life of this thread, because the switch is
                    // never read again.
                    if (needStartCloudSnatchResponse == null || needStartCloudSnatchResponse.ErrorCode != 0)
                    {
                        redayCloudSnatchSwitch = false;
                    }
                    else
                    {
                        redayCloudSnatchSwitch = needStartCloudSnatchResponse.NeedStart;
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                }
                catch { }
            }

            // loopNum counts one-second passes; with interval 10, passes 0 to 9 only increment,
            // and the 11th pass polls, so polls come about 11 seconds apart. While snatcher 1 is
            // not initialised the count keeps growing, so a poll runs on the first pass after it
            // becomes initialised.
            while (_isRun && _workerThread == Thread.CurrentThread)
            {
                //用于控制循环请求云抓接口任务的
                if (loopNum >= loopGetReadyCloudSnatchItemInterval && (SnatcherFactory.IsInitial(1) == true))
                {
                    try
                    {
                        // Nothing is fetched while any local item exists, so the store never holds
                        // more than what one poll adds.
                        if (this._snatchDataSource.HasLocalItem() == false)
                        {
                            //检查是否我的有可用Item
                            Snatch_item myItem = this._snatchDataSource.GetMyItem(user);
                            if (myItem != null)
                            {
                                this._snatchDataSource.InsertToLocalItemOfMyItem(myItem);
                            }
                            else
                            {
                                // continue still runs the finally, which resets loopNum, but it
                                // skips this pass's sleep; the next poll then waits the full
                                // interval again.
                                if (IsSuspended())
                                {
                                    //停止免费池抓
                                    continue;
                                }

                                if (redayCloudSnatchSwitch == true)
                                {
                                    //去cs请求一条item
                                    WaitSnatchItemGetResponse waitSnatchItemGetResponse = GetFreeCloudSnatchItem(user, sequence);
                                    // A null response is simply dropped and the fetch is retried
                                    // on the next poll; the ninth argument is always 0 here.
                                    if (waitSnatchItemGetResponse != null)
                                    {
                                        this._snatchDataSource.InsertToLocalItemOfOtherItem(waitSnatchItemGetResponse.SysID, waitSnatchItemGetResponse.ItemOnlineKey, waitSnatchItemGetResponse.TaskId, waitSnatchItemGetResponse.ItemId, waitSnatchItemGetResponse.SnatchType, waitSnatchItemGetResponse.ShopNick, waitSnatchItemGetResponse.IsTmall, waitSnatchItemGetResponse.InitialStatus, 0, waitSnatchItemGetResponse.ShopId);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing poll is only logged, and the loop goes on.
                        Log.WriteLog("云抓请求预设itemOnlineKey异常：" + ex);
                    }
                    finally
                    {
                        loopNum = 0;
                    }
                }
                else
                {
                    loopNum++;
                }

                Thread.Sleep(1000);
            }

            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// 请求云抓接口
        /// </summary>
        private WaitSnatchItemGetResponse GetFreeCloudSnatchItem(string user, string sequence)
        {
            // Returns the response only when ErrorCode is zero or negative. Error code 1006 yields
            // null without a log entry, other positive codes are logged and yield null, and a null
            // deserialization result or any exception also yields null.
            try
            {
                string responseString = CloudService.WaitSnatchItemGetNew(sequence, user);

                JsonSerializer serializer = new JsonSerializer();
                JsonReader jsonReader = new JsonTextReader(new StringReader(responseString));
                WaitSnatchItemGetResponse response = serializer.Deserialize(jsonReader, typeof(WaitSnatchItemGetResponse)) as WaitSnatchItemGetResponse;
                jsonReader.Close();

                if (response != null)
                {
                    if (response.ErrorCode > 0)
                    {
                        if (response.ErrorCode != 1006)
                        {
                            Log.WriteLog("WaitSnatchItemGetNew返回错误，错误码：" + response.ErrorCode + "，错误描述：" + response.ErrorMessage);
                        }

                        return null;
                    }

                    return response;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理WaitSnatchItemGet异常", ex);
            }

            return null;
        }

        /// <summary>
        /// Same pattern as the free-item fetch: 1006 is silent, other positive codes are logged,
        /// and a null response or exception falls through to the final null.
        /// </summary>
        private NeedStartCloudSnatchResponse GetNeedStartCloudSnatch(string user)
        {
            try
            {
                string responseString = CloudService.NeedStartCloudSnatch(user);

                JsonSerializer serializer = new JsonSerializer();
                JsonReader jsonReader = new JsonTextReader(new StringReader(responseString));
                NeedStartCloudSnatchResponse response = serializer.Deserialize(jsonReader, typeof(NeedStartCloudSnatchResponse)) as NeedStartCloudSnatchResponse;
                jsonReader.Close();

                if (response != null)
                {
                    if (response.ErrorCode > 0)
                    {
                        if (response.ErrorCode != 1006)
                        {
                            Log.WriteLog("NeedStartCloudSnatch返回错误，错误码：" + response.ErrorCode + "，错误描述：" + response.ErrorMessage);
                        }

                        return null;
                    }

                    return response;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理NeedStartCloudSnatch异常", ex);
            }

            return null;
        }
    }
}
