/*
 * Polls the server for new messages for the current login user on a background thread. Each
 * message is stored locally through IMsgDao, and HaveGetMsg is raised with the batch on the thread
 * that owns Tool.ToolServer.InvokeLabel. Start sets _inExc and launches Operate, which waits five
 * seconds and then runs GetMsg followed by UpdateMsgState. After the first pass it repeats them
 * about every ten minutes, counting _count up once per two-second sleep. Stop only clears _inExc.
 * The stored last fetch time limits each request to newer messages, and read records kept locally
 * are pushed to the server and then deleted.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 获取消息服务
    /// </summary>
    class MsgGetService : IMsgGetService, IServiceBase
    {
        public MsgGetService(IMsgDao msgDao)
        {
            _msgDao = msgDao;
        }
        /// <summary>
        /// 启动服务
        /// </summary>
        public void Start()
        {
            // The flag check keeps a call to Start while the loop is running from launching a
            // second polling thread.
            if (!_inExc)
            {
                _inExc = true;
                Thread thr = new Thread(Operate);
                // A background thread does not keep the process alive when the application exits.
                thr.IsBackground = true;
                thr.Start();
            }
        }
        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            // Stop only clears the flag. Operate sees it at its next loop test, which comes after
            // the current two-second sleep and any fetch in progress.
            _inExc = false;
        }
        /// <summary>
        /// 获取到消息事件
        /// </summary>
        public event HaveGetMsgHandler HaveGetMsg;
        /// <summary>
        /// 引发获取到消息事件
        /// </summary>
        private void FireHaveGetMsg(IList<Sys_msg> msgList)
        {
            // Handlers run on whatever thread calls this. FireHaveGetMsgSafe is the path that
            // moves the call onto the UI thread.
            if (HaveGetMsg != null)
                HaveGetMsg(msgList);
        }
        private delegate void FireHaveGetMsgDel(IList<Sys_msg> msgList);
        /// <summary>
        /// 安全引发获取到消息事件
        /// </summary>
        private void FireHaveGetMsgSafe(IList<Sys_msg> msgList)
        {
            // From the polling thread InvokeRequired is true, so Invoke runs FireHaveGetMsg on the
            // label's owning thread and blocks the poller until every handler returns. On that
            // thread itself the event is raised directly.
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireHaveGetMsgDel action = new FireHaveGetMsgDel(this.FireHaveGetMsg);
                Tool.ToolServer.InvokeLabel.Invoke(action, new object[] { msgList });
            }
            else
            {
                FireHaveGetMsg(msgList);
            }
        }
        /// <summary>
        /// 获取最新的消息
        /// </summary>
        private void GetMsg()
        {
            try
            {
                // The stored last fetch time is sent so the server returns only newer messages. It
                // advances further down, and only after a successful response.
                DateTime lastGetTime = _msgDao.GetLastGetTime();
                GetUserMsgsResponse resp = UserService.GetUserMsgs(CurrentLoginUser.Sequence, lastGetTime);
                if (resp.IsOk)
                {
                    if(resp.MsgList != null && resp.MsgList.Length > 0)
                    {
                        IList<Sys_msg> sysMsgList = new List<Sys_msg>();
                        Sys_msg sysMsg = null;
                        foreach (var msg in resp.MsgList)
                        {
                            sysMsg = new Sys_msg();
                            sysMsg.Content = msg.Content;
                            sysMsg.Crtdate = DataConvert.ToDateTime(msg.CrtDate);
                            sysMsg.Id = msg.Id;
                            sysMsg.Isdo = msg.IsDo;
                            sysMsg.Isread = msg.IsRead;
                            sysMsg.Isreaddel = msg.IsReadDel;
                            sysMsg.Issenddel = msg.IsSendDel;
                            sysMsg.Receiver = msg.Receiver;
                            sysMsg.Reid = msg.ReId;
                            sysMsg.Sender = msg.Sender;
                            sysMsg.Sendername = msg.SenderName;
                            sysMsg.Title = msg.Title;
                            // Each message is saved locally before the event is raised, so
                            // handlers that read through the DAO already find it.
                            _msgDao.InsertOrUpdateMsg(sysMsg);
                            sysMsgList.Add(sysMsg);
                        }

                        // The event is raised only when the response carries at least one message.
                        FireHaveGetMsgSafe(sysMsgList);
                    }
                    // The new last fetch time comes from the server's LastUpdateTime, not the
                    // local clock, and it is stored even when the list was empty. If saving a
                    // message throws, the catch skips this step, so the same range is requested
                    // again next cycle.
                    _msgDao.UpdateLastGetTime(DataConvert.ToDateTime(resp.LastUpdateTime));
                }
                else
                {
                    // On a failed response only a log entry is written and the last fetch time
                    // stays as it was.
                    Log.WriteLog("获取消息时出现错误，" + resp.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取消息时出现异常，" + ex);
            }
        }

        /// <summary>
        /// 更新消息状态
        /// </summary>
        private void UpdateMsgState()
        {
            try
            {
                int[] msgIds = null;
                // These are the read records written by MsgService.SetMsgRead.
                IList<Sys_msgRead> msgReads = _msgDao.GetMsgReads();
                if(msgReads != null && msgReads.Count > 0)
                {
                    msgIds = new int[msgReads.Count];
                    for (int i = 0; i < msgReads.Count; i++)
                    {
                        msgIds[i] = msgReads[i].Msgid;
                    }
                    // The server is told first, and the local records are deleted only afterwards.
                    // If the call throws they remain and are sent again next cycle.
                    UserService.UpdateMsgReadState(CurrentLoginUser.Sequence, msgIds);
                    _msgDao.DeleteMsgRead(msgReads);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新消息已读状态时出现异常，" + ex);
            }
        }

        /// <summary>
        /// 操作。
        /// </summary>
        private void Operate()
        {
            // Waits five seconds before the first fetch.
            Thread.Sleep(1000 * 5);
            // Starting at 300 makes the first loop pass fetch immediately instead of waiting a
            // full interval.
            _count = 300;
            while (_inExc)
            {
                if (_count >= 300)
                {
                    try
                    {
                        GetMsg();
                        UpdateMsgState();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("消息服务运行时出现异常，" + ex);
                    }
                    finally
                    {
                        // Resetting in finally means a failed pass also waits the full interval
                        // (300 increments of two seconds, about 600 s) rather than retrying on
                        // every tick.
                        _count = 0;
                    }
                }
                else
                {
                    _count++;
                }
                Thread.Sleep(2000);
            }
            Thread.CurrentThread.Abort();
        }

        private IMsgDao _msgDao = null;
        /// <summary>
        /// Written by Start and Stop and read by the polling thread; true while the loop should
        /// keep running.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Two-second ticks since the last fetch; a fetch runs when it reaches 300.
        /// </summary>
        private int _count = 0;
    }
}
