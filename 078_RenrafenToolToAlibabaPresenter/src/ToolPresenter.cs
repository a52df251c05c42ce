/*
 * Handles the tool's lifecycle events. OnInitialTool upgrades the local SQL Server CE database,
 * lists the base data the tool needs, sets up shared tool info and CommonData, and then gives both
 * services the tool's code. OnOpenTool shows the warning presenter. OnCloseTool asks for
 * confirmation unless the application is exiting, stops the presenter of the long-running view on
 * display, and then stops the view itself if it implements IStop. The connection string is built
 * from the directory of the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Renrafen.Tool.ToAlibaba.Common;
using Renrafen.Tool.ComModule.CommOperate.View;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ToAlibaba.View;

namespace Renrafen.Tool.ToAlibaba.Presenter
{
    /// <summary>
    /// 工具界面用户操作处理类
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        private ISpItemService _spItemService;
        private IOperateService _operateService;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="spItemService"></param>
        /// <param name="operateService"></param>
        public ToolPresenter(ISpItemService spItemService, IOperateService operateService)
        {
            this._spItemService = spItemService;
            this._operateService = operateService;
            // These codes are set again in OnInitialTool from toolView.Code after CommonData has
            // been initialised.
            _spItemService.ToolCode = Renrafen.Tool.ToAlibaba.Common.CommonData.ToolCode;
            _operateService.ToolCode = Renrafen.Tool.ToAlibaba.Common.CommonData.ToolCode;
        }

        /// <summary>
        /// 关闭工具时需要处理的操作
        /// </summary>
        /// <param name="beforeAppExit"></param>
        /// <param name="cancelClose"></param>
        /// <param name="toolView"></param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            // A close is allowed by default; only a declined confirmation sets this to true.
            cancelClose = false;

            UserControl currentView = toolView.GetCurrentDisplayView();
            // With no view on display, the tool closes without a prompt and nothing is stopped.
            if (currentView == null)
            { 
                return;
            }

            // With no recorded step, 全部重做 is assumed and the note about saving progress is left
            // out; otherwise the step's Action is cast to StepEnum.
            StepEnum nextStepOption = StepEnum.全部重做;
            OperationData lastOperation = _operateService.GetLastStep();
            if (lastOperation != null)
            {
                nextStepOption = (StepEnum)lastOperation.Action;
            }

            IStop stopedView = null;
            if (currentView is IStop)
            {
                stopedView = currentView as IStop;
            }

            //提示是否确定关闭工具，如果确定关闭，保存当前工作状态
            string msg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (nextStepOption != StepEnum.全部重做)
            {
                msg += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // On application exit the dialog is skipped and the close always proceeds.
            if (!beforeAppExit)
            {
                DialogResult dr = XtraMessageBox.Show(msg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // At most one presenter's OnStop runs, chosen by the first interface the view matches.
            // It runs before the view's own IStop.Stop.
            if(currentView is ISetTransSortView)
            {
                ISetTransSortView view = currentView as ISetTransSortView;
                view.Presenter.OnStop();
            }
            else if (currentView is ITransDetailView)
            {
                ITransDetailView view = currentView as ITransDetailView;
                view.Presenter.OnStop();
            }
            else if (currentView is IExportProgressView)
            {
                IExportProgressView view = currentView as IExportProgressView;
                view.Presenter.OnStop();
            }

            if (stopedView != null)
            {
                stopedView.Stop();
            }
        }

        /// <summary>
        /// 打开工具时需要处理的操作
        /// </summary>
        public void OnOpenTool()
        {
            //提示用户注意事项；
            IWarningInfoPresenter presenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            presenter.Start();
        }

        /// <summary>
        /// 初始化工具时需要处理的操作
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新的基础数据类型</param>
        /// <param name="toolView">当前工具视图</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // The connection string is computed once and used for both the upgrade and ToolInfo.
            string conn = SqlServerCe_Conn;

            //数据库升级
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, DbEntity.UpdateDbSql.GetUpdateSql());

            //当前工具需要使用的基础数据
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.支付方式);

            //初始化工具的配置信息
            Renrafen.Tool.ComModule.CommOperate.Common.ToolInfo.Intial(toolView, conn, new ToAlibabaOperate());
            // CommonData is initialised before the services take toolView.Code, so
            // CommonData.ToolCode and the service codes agree after this call.
            CommonData.Initial(toolView.Code);
            _spItemService.ToolCode = toolView.Code;
            _operateService.ToolCode = toolView.Code;
        }

        #region 辅助属性与方法
        /// <summary>
        /// 获取工具当前所在目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                //获取当前目录路径
                string str = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                //重新目录路径格式化
                if (!str.EndsWith(@"\"))
                    str += @"\";
                // The trailing backslash lets SqlServerCe_Conn append the relative path directly.
                return str;
            }
        }

        /// <summary>
        /// SqlServerCE连接字符串
        /// </summary>
        private string SqlServerCe_Conn
        {
            get
            {
                // The database file is expected in a DB folder next to the assembly.
                string dbPath = (CurrentDomainDirectory + @"DB\nsdata.sdf");
                // The temp file, database and buffer size limits are all set to 2048.
                string conn = @"Temp File Max Size = 2048;
                                    Data source=" + dbPath + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
                return conn;
            }
        }
        #endregion
    }
}
