/*
 * Implements the tool lifecycle hooks for the host. OnInitialTool upgrades the tool's SQL Server
 * Compact database and then initializes the tool info and common data against it. OnOpenTool
 * starts the start-page presenter. OnCloseTool asks for confirmation and stops the current view.
 * The connection string is built from a database file under the folder of the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.IView;
using DevExpress.XtraEditors;
using Renrafen.Tool.Print.DbEntity;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Renrafen.Tool.Print.Common;
using System.Security.Cryptography;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Print.Presenter
{
    /// <summary>
    /// 工具Presenter,提供对工具服务器的主要操作
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        public ToolPresenter()
        {
        }
        #region IToolPresenter 成员

        /// <summary>
        /// 提示用户是否要关闭
        /// </summary>
        /// <param name="beforeAppExit">在程序退出之前是否弹出提示</param>
        /// <param name="cancelClose">是否取消关闭工具</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Defaults to letting the tool close, so every early return below allows the close.
            cancelClose = false;
            UserControl userCtrl = toolView.GetCurrentDisplayView();
            // With no view displayed, the tool closes without a prompt and without stopping
            // anything.
            if (null == userCtrl)
            {
                return;
            }

            string text = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            // The OK/Cancel prompt appears only when the application itself is not exiting.
            // Anything other than OK, such as Cancel or closing the box, cancels the close.
            if (false == beforeAppExit)
            {
                DialogResult sel = XtraMessageBox.Show(text, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (sel != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            IStop stopCtrl = null;
            // Stop is called only on views that implement IStop; other views close without a stop
            // call.
            if (userCtrl is IStop )//必须要实现IStop接口
            {
                stopCtrl = userCtrl as IStop;
            }
            if (null != stopCtrl)//当前UserControl如果有实现IStop接口,则调用停止方法
            {
                stopCtrl.Stop();
            }
        }
        /// <summary>
        /// 开始执行工具动作
        /// </summary>
        public void OnOpenTool()
        {
            //显示选择项
            IStartPagePresenter chooseItemPresenter = ObjectGetter.GetPresenter<IStartPagePresenter>();//从工厂中获取
            // The start-page presenter is fetched from the factory and its Start method loads the
            // orders and shows the start view.
            chooseItemPresenter.Start();
        }

        /// <summary>
        /// 当工具启动时调用，用于执行一些初始化的动作
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">返回程序启动时需要更新的基础数据列表，如果返回空集合，表示不更新任何基础数据。</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // Always returned empty, so no base data is marked for update.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();

            //sqlserver Compact 的连接字符串
            string sqlServerCeConn = this.SqlServerCe_Conn;
            // The upgrade runs first, so ToolInfo.Intial and CommonData.Initial run against the
            // database after the UpdateDbSql patches have been applied.
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, sqlServerCeConn, UpdateDbSql.GetUpdateSql());//更新所有补丁到工具数据库
            //对工具数据进行初始化
            ToolInfo.Intial(toolView, sqlServerCeConn, new PrintOperate());//获取当前工具信息
            CommonData.Initial(toolView.Code);//初始化通用数据
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 当前文件的所在目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the directory of the first module of the executing assembly. A trailing
                // backslash is added unless one is already there, so appending the file name works
                // in both cases: "C:\Tools\Print" becomes "C:\Tools\Print\", and "C:\" stays
                // "C:\".
                string file = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!file.EndsWith("\\"))
                {
                    file += "\\";
                }
                return file;
            }
        }
        /// <summary>
        /// SQLSERVER 数据库连接
        /// </summary>
        private string SqlServerCe_Conn
        {
            get
            {
                // The database file is DB\nsdata.sdf under that directory, for example
                // C:\Tools\Print\DB\nsdata.sdf.
                string fileName = CurrentDomainDirectory + @"DB\nsdata.sdf";
                // The password is the UTF-8 text of bytes decoded from a Base64 literal, inserted
                // between the data source and the size settings. The temp file, database and
                // buffer limits are each set to 2048.
                string strConn = @"Temp File Max Size = 2048;
                                    Data source=" + fileName + ";Password = "
                                    + Encoding.UTF8.GetString(Convert.FromBase64String("Nd2NT5Z+Dd8jynuvFlxqSJsyKYjXzqSXyt7hP+4rwaVwPVxHDOkNyZQtpFibpO6v"))
                                    + @";Max Database Size = 2048; Max Buffer Size = 2048";
                return strConn;
            }
        }
        #endregion
    }
}
