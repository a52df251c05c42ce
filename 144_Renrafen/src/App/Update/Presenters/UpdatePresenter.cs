/*
 * Connects a data sync task to a progress dialog. The constructor subscribes to the task's
 * progress and finish events. Start launches the update and then shows the dialog, and each
 * progress event is forwarded to the view with the same image path. On finish, a failure shows a
 * message box, while a success stops the task if it is still running; the dialog is closed either
 * way.
 */
#region 系统引用
using System;
#endregion

#region 框架引用
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService;
using App.SysDataUpdating;
using Views.ProgressDialog;
using Presenters.Finish;
#endregion

using DevExpress.XtraEditors;

namespace App.Update.Presenters
{
    #region 同步系统基础数据执行进度控制器 UpdatePresenter
    /// <summary>
    /// 更新系统基础数据执行进度控制器定义
    /// </summary>
    class UpdatePresenter : IFinishPresenter,IPresenterBase
    {
        #region 私有变量

        /// <summary>
        /// 视图对象
        /// </summary>
        private IProgressDialogView progressView = null;

        /// <summary>
        /// 输出的图片地址
        /// </summary>
        private String imagePath = "Images/Other/DataUpdate.jpg";

        /// <summary>
        /// 操作槽引用逻辑
        /// </summary>
        private ISyncTask syncTask = null;

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="task"></param>
        /// <param name="view"></param>
        public UpdatePresenter(ISyncTask task, IProgressDialogView view)
        {
            this.progressView = null;
            this.syncTask = null;

            //注入形参
            this.progressView = view;

            //设定视图
            this.progressView.Presenter = this;

            //注入形参
            this.syncTask = task;

            //绑定事件
            this.syncTask.SysBaseDataProgressChanged += new SysBaseDataProgressChangedEventHanlder(this.OnProgressChanged);
            // Both handlers are attached before Start, so no progress or finish event from the
            // task is missed.
            this.syncTask.SysBaseDataProgressFinish += new SysBaseDataProgressFinishEventHanlder(this.OnFinish);
        }
        #endregion

        #region 事件 OnProgressChanged

        /// <summary>
        /// 同步系统基础数据执行进度改变事件
        /// </summary>
        /// <param name="iLoadedCount">已经加载的数据量</param>
        /// <param name="iTotalCount">加载的总数据量</param>
        /// <param name="iCurIndex">总数据中，第几个数据，第一个是1</param>
        /// <param name="iCurType">1:系统数据；2挂靠在系统上的数据</param>
        /// <param name="sCurType">当前加载的数据类型</param>
        private void OnProgressChanged(Int32 iLoadedCount, Int32 iTotalCount, Int32 iCurIndex, Int32 iCurType, String sCurType)
        {
            //注入相关的数据到窗口
            this.progressView.SetCurProgressInfo(sCurType, iLoadedCount, iTotalCount, iCurIndex, iCurType, imagePath);

        }
        #endregion

        #region 实现接口方法 Start
        /// <summary>
        /// 开始升级
        /// </summary>
        public void Start()
        {
            //执行数据更新处理
            this.syncTask.StartUpdate();

            //显示整个视图
            this.progressView.InitialAndShowUseDialog(this.imagePath);
        }
        #endregion

        #region 实现接口方法 OnFinish
        /// <summary>
        /// 底层执行完成后的操作
        /// </summary>
        /// <param name="isSuccess"></param>
        /// <param name="message"></param>
        public void OnFinish(Boolean isSuccess, String message)
        {
            // A failure only reports the task's message. The task is not stopped on this path.
            if (!isSuccess)
            {
                //指示执行失败
                XtraMessageBox.Show("执行失败，请联系示例科技技术人员进行服务器修复的信息为：" + message);
            }
            else
            {
                // On success, a task still flagged as executing is stopped before the dialog
                // closes.
                if (this.syncTask.InExc)
                {
                    this.syncTask.Stop();
                }
            }

            // Runs on both success and failure.
            this.progressView.CloseView();

        }
        #endregion

        #region 实现接口方法 OnUpdateBackground

        /// <summary>
        /// 更新到后台
        /// </summary>
        public void OnUpdateBackground()
        {
            // Closes only the dialog. The sync task is not stopped, so its events can still reach
            // OnProgressChanged and OnFinish.
            this.progressView.CloseView();
        }
        #endregion
    }
    #endregion
}
