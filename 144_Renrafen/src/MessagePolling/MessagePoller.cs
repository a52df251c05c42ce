/*
 * Pulls new messages for the logged-in user from the server on a background thread, stores them
 * through the message DAO and raises HaveGetMsg on the UI thread. It also pushes locally recorded
 * read marks back to the server. Process waits five seconds, then ticks every two seconds, running
 * GetMsg and then SyncMsg on the first tick and on every 300th tick after that. The DAO's
 * last-fetch time acts as the cursor that keeps each pull incremental.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using App.MsgServices;
using Messaging;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace MessagePolling
{
    internal class MessagePoller : IMessagePoller, IServiceBase
    {
        private IMessageDao _logicEngine;
        private bool runflag = false;
        /// <summary>
        /// Delegate type used to marshal LazyTopShowService through Control.Invoke.
        /// </summary>
        private delegate void MessageListHandler(IList<Sys_msg> msgList,bool topWindow);
        public event HaveGetMsgHandler HaveGetMsg;

        public MessagePoller(IMessageDao logicEngine)
        {
            _logicEngine = logicEngine;
        }

        /// <summary>
        /// Raises HaveGetMsg only when a handler is subscribed, passing along the batch's topWindow
        /// flag.
        /// </summary>
        private void LazyTopShowService(IList<Sys_msg> msgList,bool topWindow)
        {
            if (HaveGetMsg != null)
                HaveGetMsg(msgList,topWindow);
        }

        private int nummsg = 0;


        /// <summary>
        /// Handlers run on the thread that owns ToolServer.InvokeLabel. From the poller thread the
        /// call goes through a blocking Invoke, so polling waits until the handlers finish.
        /// </summary>
        private void AsTopShowService(IList<Sys_msg> msgList,bool topWindow)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new MessageListHandler(LazyTopShowService), msgList, topWindow);
            }
            else
            {
                LazyTopShowService(msgList,topWindow);
            }
        }

        /// <summary>
        /// 获取信息方法
        /// </summary>
        private void GetMsg()
        {
            try
            {
                // The stored last-fetch time goes to the server with the login sequence. After a
                // successful reply it is replaced by the server's LastUpdateTime, so the next
                // request starts from the time the server reported.
                DateTime lasttime = _logicEngine.GetLastGetTime();
                var result = UserService.GetUserMsgs(CurrentLoginUser.Sequence, lasttime);
                if (result.IsOk)
                {
                    if (result.MsgList != null && result.MsgList.Length > 0)
                    {
                        IList<Sys_msg> msgList = new List<Sys_msg>();
                        Sys_msg model = null;
                        // Each server item is copied into a Sys_msg, tagged with the current user
                        // name, with Createdate mirroring Crtdate, and then saved before being
                        // added to the batch.
                        foreach (var m in result.MsgList)
                        {
                            model = new Sys_msg();
                            model.Content = m.Content;
                            model.Crtdate = DataConvert.ToDateTime(m.CrtDate);
                            model.Id = m.Id;
                            model.Isdo = m.IsDo;
                            model.Isread = m.IsRead;
                            model.Isreaddel = m.IsReadDel;
                            model.Issenddel = m.IsSendDel;
                            model.Receiver = m.Receiver;
                            model.Reid = m.ReId;
                            model.Sender = m.Sender;
                            model.Sendername = m.SenderName;
                            model.Title = m.Title;
                            model.Sszgusername = CurrentLoginUser.UserName;
                            model.Createdate = model.Crtdate;
                            _logicEngine.InsertOrUpdateMsg(model);
                            msgList.Add(model);
                        }

                        int num = result.MsgList.Length;
                        // Only the last item's ShotWindow sets topWindow for the whole batch:
                        // flags 0,0,1 give true, while 1,0,0 give false.
                        bool topWindow = result.MsgList[num - 1].ShotWindow == 1;

                        AsTopShowService(msgList,topWindow);
                    }
                    // Runs on any successful reply, even one with no messages, so the cursor still
                    // advances. On an error result or an exception the cursor stays put, and the
                    // same range is requested on the next cycle.
                    _logicEngine.UpdateLastGetTime(DataConvert.ToDateTime(result.LastUpdateTime));
                }
                else
                {
                    Log.WriteLog("拉取信息有误：" + result.ErrorMessage);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("拉取信息有误：" + ex);
            }
        }

        /// <summary>
        /// Collects the message ids of the pending read records, sends them to the server in one
        /// call, then deletes those records. If the call throws, the records stay and are sent
        /// again on the next cycle.
        /// </summary>
        private void SyncMsg()
        {
            try
            {
                int[] msgids = null;
                var reads = _logicEngine.GetMsgReads();
                if (reads != null && reads.Count > 0)
                {
                    msgids = new int[reads.Count];
                    for (int i = 0; i < reads.Count; i++)
                    {
                        msgids[i] = reads[i].Msgid;
                    }
                    UserService.UpdateMsgReadState(CurrentLoginUser.Sequence, msgids);
                    _logicEngine.DeleteMsgRead(reads);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("信息同步失败！" + ex);
            }
        }

        public void Start()
        {
            if (!runflag)
            {
                runflag = true;
                Thread t = new Thread(new ThreadStart(Process));
                t.IsBackground = true;
                t.Start();
            }
        }

        public void Stop()
        {
            runflag = false;
        }

        private void Process()
        {
            Thread.Sleep(5000);//进入系统后5秒开始获取消息

            // Setting the counter to the threshold makes the first fetch run right after the
            // five-second delay. Later fetches follow every 300 two-second ticks, about ten
            // minutes plus the time each fetch takes.
            nummsg = 300;

            while (runflag)
            {
                if (nummsg >= 300)//10分钟检测一次
                {
                    try
                    {
                        GetMsg();
                        SyncMsg();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("调用消息处理有误：" + ex);
                    }
                    finally
                    {
                        nummsg = 0;//消息获取计数归0以便下次消息获取
                    }
                }
                else
                {
                    nummsg++;
                }
                Thread.Sleep(2000);
            }
            Thread.CurrentThread.Abort();
        }
    }
}
