/*
 * Tracks and starts tool downloads and upgrades, linking a background service with a progress-list
 * view. The presenter keeps a dictionary of the tool codes currently in progress: a code is added
 * when DownloadOrUpgradeTool starts it and removed when the service raises its finish event. That
 * event is then passed on through this presenter's own DownloadOrUpgradeFinish event. Progress
 * events from the service are forwarded unchanged to the view, where each tool has its own
 * progress bar keyed by tool code.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using System.Windows.Forms;
using Renrafen.ToolBox.IView;
using Renrafen.ApiClient.Upgrade;
using System.Collections;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    class DownOrUpgradeToolPresenter : IDownOrUpgradeToolPresenter
    {
        IDownOrUpgradeToolService _downloadOrUpdateService = null;
        IDownOrUpgradeToolView _downOrUpgradeToolView = null;

        /// <summary>
        /// Keys are tool codes that are downloading or upgrading, and values are the tool names;
        /// this guards against starting the same tool twice and backs the in-progress count.
        /// </summary>
        private IDictionary<string, string> _inDownOrUpdateTools = null;
        
        public DownOrUpgradeToolPresenter(IDownOrUpgradeToolService downloadOrUpdateService, IDownOrUpgradeToolView downOrUpgradeToolView)
        {
            this._inDownOrUpdateTools = new Dictionary<string, string>();

            this._downOrUpgradeToolView = downOrUpgradeToolView;
            this._downOrUpgradeToolView.Presenter = this;

            this._downloadOrUpdateService = downloadOrUpdateService;
            // The handlers are attached in the constructor, so every service finish or progress
            // event reaches this presenter for as long as the service lives.
            this._downloadOrUpdateService.DownOrUpgradeFinish += new DownOrUpgradeFinishEventHandler(downloadOrUpdateService_DownOrUpgradeFinish);
            this._downloadOrUpdateService.DownOrUpgradeProgressChanged += new DownOrUpgradeProgressChangedEventHandler(downloadOrUpdateService_DownOrUpgradeProgressChanged);
        }

        void downloadOrUpdateService_DownOrUpgradeProgressChanged(string toolCode, int maxValue, int curValue, string taskInfo, string curProgressInfo)
        {
            // The view's parameter order differs from the event's: curProgressInfo is passed
            // before taskInfo.
            _downOrUpgradeToolView.SetDownOrUpgradeProgress(toolCode, maxValue, curValue, curProgressInfo, taskInfo);
        }

        void downloadOrUpdateService_DownOrUpgradeFinish(bool suc, string toolCode,string toolName)
        {
            // The entry is removed whether the task succeeded or failed, so a failed tool can be
            // started again.
            if (this._inDownOrUpdateTools.ContainsKey(toolCode))
            {
                this._inDownOrUpdateTools.Remove(toolCode);
            }

            if (DownloadOrUpgradeFinish != null)
            {
                DownloadOrUpgradeFinish(suc,toolCode,toolName);
            }

        }

        /// <summary>
        /// Returns null if the view is not a UserControl.
        /// </summary>
        public UserControl DownOrUpgradeToolView
        {
            get
            {
                return this._downOrUpgradeToolView as UserControl;
            }
        }
               
        public bool NeedDownloadOrUpgrade(string toolCode,out IList<FileBean> files, out string startFile)
        {
            files = null;
            startFile = string.Empty;
            // Any exception from the service is logged and reported as false, so a lookup failure
            // looks the same as "no download or upgrade needed".
            try
            {
                files = new List<FileBean>();

                return this._downloadOrUpdateService.NeedDownloadOrUpdate(toolCode, out files, out startFile);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取当前工具是否需要升级时出现错误", ex);

                return false;
            }
        }

        public void DownloadOrUpgradeTool(string toolCode, string toolName, IList<FileBean> files)
        {
            // A repeated request for a tool that is already running is ignored; the files passed
            // the second time are discarded.
            if (this._inDownOrUpdateTools.ContainsKey(toolCode))
            {
                //当前工具本身已经在下载或升级当中，无需处理
                return;
            }
            
            // The code is marked as in progress before the progress bar and thread start, so
            // InDownloadOrUpgrade is already true while they are being set up.
            this._inDownOrUpdateTools[toolCode] = toolName;

            string info = this.GetTaskInfo(toolCode, toolName);


            //添加进度条到列表中
            this._downOrUpgradeToolView.AddDownOrUpgradeProgressBar(toolCode,toolName, info);


            //启动线程下载升级文件
            this._downloadOrUpdateService.StartDownOrUpdate(toolCode, toolName, files);
        }

        public bool InDownloadOrUpgrade(string toolCode)
        {
            return _inDownOrUpdateTools.ContainsKey(toolCode);
        }

        public int DownloadOrUpgradeCount()
        {
            return _inDownOrUpdateTools.Count;
        }



        public event DownloadOrUpgradeFinishEventHandler DownloadOrUpgradeFinish;
       
        /// <summary>
        /// 获取显示在进度条中的任务提示信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <returns></returns>
        private string GetTaskInfo(string toolCode, string toolName)
        {
            string taskInfo = null;

            Tool_version toolver = this._downloadOrUpdateService.GetToolVer(toolCode);

            if (string.IsNullOrEmpty(toolName) && toolver == null)
            {
                taskInfo = "正在下载公共模块的相关文件，请稍候";
            }
            else if (string.IsNullOrEmpty(toolName) && toolver != null)
            {
                taskInfo = "正在升级公共模块的相关文件，请稍候";
            }
            else if (!string.IsNullOrEmpty(toolName) && toolver == null)
            {
                taskInfo = "正在下载[" + toolName + "]的安装文件，请稍候";
            }
            else
            {
                taskInfo = "正在下载[" + toolName + "]的升级文件，请稍候";
            }
            
            return taskInfo;
        }


        }
    }
