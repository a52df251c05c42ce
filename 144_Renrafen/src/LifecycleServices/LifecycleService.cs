using Renrafen.ToolBox.Common;
using App.SysDataUpdating;

namespace LifecycleServices
{
    /// <summary>
    /// 主界面的基础服务：主界面打开时在后台同步系统基础数据（分类、属性、地区、工具列表等）
    /// </summary>
    internal class LifecycleService : Services.Lifecycle.IServiceLifecycle, IServiceBase
    {
        private ISyncTask syncTask;

        public LifecycleService(ISyncTask task)
        {
            syncTask = task;
        }

        /// <summary>
        /// Starts the sync in the background unless it is already running.
        /// </summary>
        public void Start()
        {
            if (!syncTask.InExc)
            {
                syncTask.StartUpdate();
            }
        }

        public void Stop()
        {
            syncTask.Stop();
        }
    }
}
