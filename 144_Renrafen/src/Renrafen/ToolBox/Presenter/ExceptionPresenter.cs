/*
 * Installs global handlers for unhandled exceptions and decides, from each exception's type and
 * message text, whether to log it, report it, show it, repair databases or restart the
 * application. Start must be called to attach the handlers for the WinForms UI thread and for the
 * AppDomain. UI exceptions are de-duplicated through a static cache by message and stack trace.
 * Out-of-memory conditions start a new copy of the executable aimed at the tool found in the error
 * text. Schema-style database errors trigger a repair, first of the matching tool database and
 * then of the toolbox database. If handling itself throws, the process is killed.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using System.Windows.Forms;
using Renrafen.ToolBox.IView;
using Renrafen.CommonUtil;
using RenrafenDataUtil;
using System.Data.SqlServerCe;
using System.Diagnostics;
using Renrafen.ToolBox.Engine;
using Renrafen.ApiClient.Util;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using System.Threading;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Text.RegularExpressions;

namespace Renrafen.ToolBox.Presenter
{
    class ExceptionPresenter : IExceptionPresenter
    {
        /// <summary>
        /// Static, so the cache is shared by all instances; it holds every distinct UI exception
        /// seen and is used only by Application_ThreadException.
        /// </summary>
        private static IList<Exception> exCacheList = new List<Exception>();

        IExceptionService _exceptionService = null;
        IExceptionView _exceptionView = null;

        public ExceptionPresenter(IExceptionService exceptionService, IExceptionView exceptionView)
        {
            _exceptionService = exceptionService;
            _exceptionView = exceptionView;

            _exceptionView.Presenter = this;
        }


        /// <summary>
        /// Nothing is caught globally until this runs; calling it twice attaches each handler
        /// twice.
        /// </summary>
        public void Start()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }      

        /// <summary>
        /// The dialog result decides whether to report; when sendErrMsg is false, nothing happens.
        /// </summary>
        public void OnConfirm(bool sendErrMsg, Exception ex, string userFeedBack)
        {
            if (sendErrMsg)
            {                
                _exceptionService.SendErrorInfo(ex, userFeedBack);
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception exception = e.ExceptionObject as Exception;

                // ExceptionObject can be a non-Exception object, so it is logged and reported only
                // by its ToString text.
                if (exception == null)
                {
                    if (e.ExceptionObject != null)
                    {
                        Log.WriteLog("未处理非UI异常，" + e.ExceptionObject.ToString());

                        _exceptionService.SendErrorInfo(null, "未处理非UI异常，" + e.ExceptionObject.ToString());
                    }
                    else
                    {
                        Log.WriteLog("出现未知未处理非UI异常");
                    }
                }
                else
                {
                    // For the custom engine exception, the inner exception is logged and reported
                    // when there is one, because it carries the underlying cause.
                    if (exception is BaseEngineException)
                    {
                        if (exception.InnerException == null)
                        {
                            Log.ErrorHandler("未处理非UI自定义异常:", exception);

                            _exceptionService.SendErrorInfo(exception, "未处理非UI异常");
                        }
                        else
                        {
                            Log.ErrorHandler("未处理非UI自定义异常:", exception.InnerException);

                            _exceptionService.SendErrorInfo(exception.InnerException, "未处理非UI自定义异常");
                        }

                    }
                    else
                    {
                        // Thread aborts are ignored entirely, without logging.
                        if (exception is ThreadAbortException)
                        {
                            return;
                        }

                        Log.ErrorHandler("未处理非UI异常:", exception);

                        // Out-of-memory starts a new process and returns before reporting, so no
                        // error report is sent in this case.
                        if (exception is OutOfMemoryException)
                        {
                            StartProcess(exception.StackTrace + exception.Message);

                            return;
                        }
                        if (!string.IsNullOrEmpty(exception.Message))
                        {
                            // A message containing this low-storage text is handled like
                            // out-of-memory.
                            if (exception.Message.IndexOf("存储空间不足，无法处理此命令") >= 0)
                            {
                                StartProcess(exception.StackTrace + exception.Message);

                                return;
                            }
                            else
                            {
                                _exceptionService.SendErrorInfo(exception, "未处理非UI异常");
                            }
                        }
                        else
                        {
                            _exceptionService.SendErrorInfo(exception, "未处理非UI异常");
                        }
                    }
                }                
            }
            catch(Exception exception)
            {
                // The inner catch swallows logging failures so that the finally block always kills
                // the process.
                try
                {
                    try
                    {
                        Log.ErrorHandler("系统出现致命未处理的非UI异常,需要立即退出", exception);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                //判断异常是否已经处理过了
                if (e.Exception != null)
                {
                    // An exception with the same message and stack trace as a cached one is
                    // dropped silently, so a repeating UI error is logged and shown only once.
                    foreach (Exception tempEx in exCacheList)
                    {
                        if (tempEx.Message == e.Exception.Message && tempEx.StackTrace == e.Exception.StackTrace)
                        {
                            return;
                        }
                    }

                    exCacheList.Add(e.Exception);
                }

                // Custom engine exceptions are shown only as a plain message box and never go to
                // the feedback dialog.
                if (e.Exception is BaseEngineException)
                {
                    if (e.Exception.InnerException == null)
                    {
                        Log.ErrorHandler("未处理的UI自定义异常", e.Exception);
                    }
                    else
                    {
                        Log.ErrorHandler("未处理的UI自定义异常", e.Exception.InnerException);
                    }



                    XtraMessageBox.Show(e.Exception.Message);
                }
                else
                {
                    Log.ErrorHandler("未处理的UI异常", e.Exception);

                    // A null exception is logged and nothing more is done.
                    if (e.Exception != null)
                    {
                        if (e.Exception is OutOfMemoryException)
                        {
                            XtraMessageBox.Show("程序运行时出现内存不足，将会立即重启。"
                        + "请在重启后，继续您未完成的工作。" + Environment.NewLine + "同时，建议关闭其他内存占用大的程序");

                            StartProcess(e.Exception.StackTrace);
                        }
                        else if (!string.IsNullOrEmpty(e.Exception.Message))
                        {
                            // Besides the low-storage text, any message containing the general
                            // low-memory text also triggers a warning and a restart.
                            if (e.Exception.Message.IndexOf("存储空间不足，无法处理此命令") >= 0
                                || e.Exception.Message.IndexOf("内存不足") >= 0)
                            {
                                XtraMessageBox.Show("程序运行时出现内存不足，将会立即重启。"
                                    + "请在重启后，继续您未完成的工作。" + Environment.NewLine + "同时，建议关闭其他内存占用大的程序");

                                StartProcess(e.Exception.StackTrace + e.Exception.Message);
                            }
                            else if (DBNeedRepair(e.Exception.StackTrace + e.Exception.Message))
                            {
                                RepairDB(e.Exception.StackTrace + e.Exception.Message);

                                XtraMessageBox.Show("数据库结构不正确，系统已自动完成对数据库结构进行修复。"
                                    + Environment.NewLine + "如果现在仍然不能正常使用，建议重装对应工具或重装工具箱");
                            }
                            else if (e.Exception.Message.IndexOf("系统找不到指定的文件") < 0
                                && e.Exception.Message.IndexOf("creating window handle", StringComparison.OrdinalIgnoreCase) < 0
                                && e.Exception.Message.IndexOf("句柄", StringComparison.OrdinalIgnoreCase) < 0
                                && e.Exception.Message.IndexOf("handle already exists", StringComparison.OrdinalIgnoreCase) < 0)
                                {
                                _exceptionView.ShowUseDialog(e.Exception);
                            }
                        }
                    }                   
                }
            }
            catch(Exception exception)
            {
                try
                {
                    try
                    {
                        Log.ErrorHandler("系统出现致命未处理的UI异常,需要立即退出", exception);

                        XtraMessageBox.Show("系统出现致命错误，需要立即退出，请联系客服予以解决", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// True when the text contains an invalid-column fragment or "Column name", both a
        /// table-or-view fragment and a does-not-exist fragment, or both a column fragment and a
        /// not-in-table fragment.
        /// </summary>
        private bool DBNeedRepair(string err)
        {
            if (string.IsNullOrEmpty(err))
            {
                return false;
            }


            bool isNeedRepair =(err.IndexOf("列名无效", StringComparison.OrdinalIgnoreCase) >= 0
                || err.IndexOf("Column name", StringComparison.OrdinalIgnoreCase) >= 0
                || (err.IndexOf("表或视图", StringComparison.OrdinalIgnoreCase) >= 0
                && err.IndexOf("不存在", StringComparison.OrdinalIgnoreCase) >= 0)
                || (err.IndexOf("列", StringComparison.OrdinalIgnoreCase) >= 0
                && err.IndexOf("不属于表", StringComparison.OrdinalIgnoreCase) >= 0));


            if (isNeedRepair)
            {
                return true;
            }

            return false;
        }


        private void RepairDB(string err)
        {
            bool suc = false;

            // The toolbox database is repaired only when the tool repair reports no success.
            RepairToolDB(err,out suc);

            if (!suc)
            {
                RepairToolBoxDB();
            }
        }


        private void RepairToolBoxDB()
        {
            IUpdateDbPresenter presenter = ObjectGetter.GetPresenter<IUpdateDbPresenter>();

            presenter.RepaireDbSchema();
        }


        /// <summary>
        /// With a tool code, only the matching entry's database is repaired, compared
        /// case-insensitively, and success is set. Without one, every tool database is repaired,
        /// but success is set only if the text mentions ComModule. A code with no matching entry
        /// repairs nothing and leaves success false.
        /// </summary>
        private void RepairToolDB(string err,out bool reapairToolSuc)
        {
            reapairToolSuc = false;

            string toolCode = GetToolCodeFromException(err);

            Dictionary<string, string> sqlXmlDic = UpgradeToolDb.GetToolSqlXmlDic();

            foreach (KeyValuePair<string, string> kp in sqlXmlDic)
            {
                string dbConn=string.Empty;

                if (!string.IsNullOrEmpty(toolCode))
                {
                    if (toolCode.ToLower().CompareTo(kp.Key.ToLower()) == 0)
                    {
                        dbConn = Tool.ToolServer.GetDbConnString(toolCode);
                        
                        UpgradeToolDb.RepaireToolDbSchema(dbConn, kp.Value);

                        reapairToolSuc = true;

                        break;
                    }
                }
                else
                {
                    if (err != null
                        && err.IndexOf("ComModule",StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        reapairToolSuc = true;
                    }

                    dbConn = Tool.ToolServer.GetDbConnString(kp.Key);
                    UpgradeToolDb.RepaireToolDbSchema(dbConn, kp.Value);

                    
                }
            }
        }

        /// <summary>
        /// Returns the first client-tool key found anywhere in the text, ignoring case, so the
        /// dictionary's order decides which key wins when several appear; returns empty when none
        /// match.
        /// </summary>
        private string GetToolCodeFromException(string err)
        {
            if (string.IsNullOrEmpty(err))
            {
                return string.Empty;
            }


            //测试是否是其他工具中的异常
            IDictionary<string, string> toolDic = _exceptionService.GetAllClientTool();

            foreach (KeyValuePair<string, string> kp in toolDic)
            {
                if (err.IndexOf(kp.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return kp.Key;
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// When no tool code appears in the error, the most recently used tool is restarted
        /// instead.
        /// </summary>
        private void StartProcess(string errStr)
        {
            string toolCode = GetToolCodeFromException(errStr);

            if (string.IsNullOrEmpty(toolCode))
            {
                toolCode = _exceptionService.GetLatestUseTool();
            }

            RestartProcess(toolCode);         

        }

        /// <summary>
        /// The command line holds the quoted user name, the encrypted sequence, the quoted tool
        /// code and the word restart, and it starts the same executable. This method only starts
        /// the new process; ending the current one is left to the caller.
        /// </summary>
        private void RestartProcess(string toolCode)
        {
            string args = QuoteArg(CurrentLoginUser.UserName) + " " + RijndaelCrypt.EncryptTo(CurrentLoginUser.Sequence) + " " + QuoteArg(toolCode) + " restart";

            System.Diagnostics.Process proc = new Process();
            proc.StartInfo =
                new ProcessStartInfo(Application.ExecutablePath,
                                           args);

            proc.StartInfo.UseShellExecute = true;


            proc.Start();
        }

        /// <summary>
        /// Follows the Windows argument-quoting rules. For example, a b becomes "a b", say "hi"
        /// becomes "say \"hi\"", and a trailing backslash in C:\x y\ is doubled to give "C:\x y\\".
        /// Text with no space, tab or quote, including empty or null text, is returned unchanged.
        /// </summary>
        private static string QuoteArg(string arg)
        {
            if (string.IsNullOrEmpty(arg) || arg.IndexOfAny(new char[] { ' ', '\t', '"' }) < 0)
            {
                return arg;
            }

            string escaped = Regex.Replace(arg, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");

            return "\"" + escaped + "\"";
        }
        
    }
}
