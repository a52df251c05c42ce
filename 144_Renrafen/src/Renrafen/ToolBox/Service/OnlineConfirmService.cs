/*
 * Keeps telling the server the current user is online by calling UserService.OnlineConfirm from a
 * background thread about every ten minutes. Start launches the loop once, guarded by _inExc, and
 * Stop clears the flag so the loop ends within a second. Because _count starts at 0, the first
 * confirmation comes only after about 600 one-second ticks, not at start.
 */
using System;
using System.Threading;

using Renrafen.ToolBox.IService;

using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 在线确认服务
    /// </summary>
    class OnlineConfirmService : IOnlineConfirmService, IServiceBase
    {
        /// <summary>
        /// 启动服务
        /// </summary>
        public void Start()
        {
            if (!_inExc)
            {
                _inExc = true;
                Thread thr = new Thread(OnlineConfirm);
                thr.IsBackground = true;
                thr.Start();
            }
        }
        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }
        /// <summary>
        /// 在线确认
        /// </summary>
        private void OnlineConfirm()
        {
            while (_inExc)
            {
                // The count is reset in finally, so a failed confirmation also waits another full
                // 600 ticks before the next attempt.
                if (_count >= 600)
                {
                    try
                    {
                        UserService.OnlineConfirm(CurrentLoginUser.Sequence);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("在线确认出现异常，" + ex);
                    }
                    finally
                    {
                        _count = 0;
                    }
                }
                else
                {
                    _count++;
                }
                Thread.Sleep(1000);
            }
            Thread.CurrentThread.Abort();
        }

        private bool _inExc = false;

        /// <summary>
        /// One-second ticks since the last confirmation.
        /// </summary>
        private int _count = 0;
    }
}
