/*
 * Keeps the logged-in user marked online from a background thread. While the run flag is set, the
 * thread ticks once a second and calls UserService.OnlineConfirm with the current login sequence
 * every 600 ticks. Stop clears the flag, so the loop ends after its current sleep.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using ServiceLifecycle;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
 using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IService;

namespace Heartbeat
{
   internal class OnlineHeartbeat : IServiceLifecycle, IServiceBase
   {
      private bool runflag = false;
        private int nummsg = 0;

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
           while (runflag)
           {
               // The counter starts at zero, so the 600th increment brings it to 600 and the first
               // confirmation comes about ten minutes after Start, not at once.
               if (nummsg >= 600)//10分钟确认一次在线
               {
                   try
                   {
                       UserService.OnlineConfirm(CurrentLoginUser.Sequence);
                   }
                   catch (Exception ex)
                   {
                       Log.WriteLog("消息确认失败：" + ex);
                   }
                   finally
                   {
                       // A failed confirmation waits a full interval before the next try, not one
                       // second.
                       nummsg = 0;//计数归0以便下次在线确认
                   }
               }
               else
               {
                   nummsg++;
               }
               Thread.Sleep(1000);
           }
           Thread.CurrentThread.Abort();
       }
   }
}
