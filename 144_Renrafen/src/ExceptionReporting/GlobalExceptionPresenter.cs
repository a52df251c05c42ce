/*
 * Installs process-wide handlers for unhandled exceptions once Start is called. For each exception
 * it decides whether to only log it, report it through the client service, show a message, repair
 * tool databases, or relaunch the application for a tool. Windows Forms thread exceptions go to
 * OnThreadException, and other unhandled exceptions in the domain go to OnUnhandledException. Both
 * handlers share private helpers that find the tool named in an exception's text and run schema
 * repairs. The constructor hands itself to the dialog view as its presenter, so the view can call
 * back OnConfirm. If handling itself throws, the process is killed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;



namespace ExceptionReporting
{
    class GlobalExceptionPresenter : App.ConfirmDialogs.BackgroundPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        private App.ErrorDialogs.UseDialogView useDialogView;
        private App.Error.Service.IClientService clientService;

        public GlobalExceptionPresenter(
            App.Error.Service.IClientService service,
            App.ErrorDialogs.UseDialogView dialogView)
        {
            this.clientService = null;
            this.useDialogView = null;

            this.clientService = service;
            this.useDialogView = dialogView;
            // Registers this presenter with the dialog view so the view can call back into it,
            // such as through OnConfirm.
            this.useDialogView.Presenter = this;
        }

        public void Start()
        {
            // The handlers stay attached for the life of the domain, and each call to Start adds
            // one more handler to each event.
            Application.ThreadException +=
                new ThreadExceptionEventHandler(OnThreadException);
            AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(OnUnhandledException);
        }

        /// <summary>
        /// Reports the exception with the user's message only when confirmed; otherwise nothing is
        /// sent.
        /// </summary>
        public void OnConfirm(bool confirmed, Exception exception, string message)
        {
            if (confirmed)
            {
                clientService.SendErrorInfo(exception, message);
            }
        }

        /// <summary>
        /// ExceptionObject is typed object and need not derive from Exception, so a non-Exception
        /// object is logged and reported through its ToString text with a null exception.
        /// </summary>
        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception ex = e.ExceptionObject as Exception;
                if (ex == null)
                {
                    if (e.ExceptionObject != null)
                    {
                        Log.WriteLog(Resources2.StringTable.GetText2(22112) + e.ExceptionObject.ToString());
                        clientService.SendErrorInfo(null, Resources2.StringTable.GetText2(22112) + e.ExceptionObject.ToString());
                    }
                    else
                    {
                        // A null ExceptionObject is only logged, with nothing sent.
                        Log.WriteLog(Resources2.StringTable.GetText2(22134));
                    }
                }
                else
                {
                    // Engine exceptions report their inner exception when there is one, so the
                    // report carries the underlying cause rather than the wrapper; the two cases
                    // also use different report texts.
                    if (ex is BaseEngineException)
                    {
                        if (ex.InnerException == null)
                        {
                            Log.ErrorHandler(Resources2.StringTable.GetText2(22162), ex);
                            clientService.SendErrorInfo(ex, Resources2.StringTable.GetText2(22190));
                        }
                        else
                        {
                            Log.ErrorHandler(Resources2.StringTable.GetText2(22162), ex.InnerException);
                            clientService.SendErrorInfo(ex.InnerException, Resources2.StringTable.GetText2(22210));
                        }
                    }
                    else if (ex is ThreadAbortException)
                    {
                        //thread abort 的异常不进行处理
                    }
                    else
                    {
                        // Every remaining exception is logged first; then out-of-memory errors, or
                        // messages containing a certain text, relaunch the application for the
                        // owning tool instead of sending a report.
                        Log.ErrorHandler(Resources2.StringTable.GetText2(22236), ex);
                        if (ex is OutOfMemoryException)
                        {
                            // Passes stack trace plus message so GetExceptionOwnerTool can match a
                            // tool id anywhere in either.
                            FixDatabaseVersionUseReapireRelated(
                                ex.StackTrace + ex.Message);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(ex.Message))
                            {
                                if (ex.Message.IndexOf(Resources2.StringTable.GetText2(22258)) >= 0)
                                {
                                    FixDatabaseVersionUseReapireRelated(
                                        ex.StackTrace + ex.Message);
                                }
                                else
                                {
                                    clientService.SendErrorInfo(ex, Resources2.StringTable.GetText2(22190));
                                }
                            }
                            else
                            {
                                // A null or empty message can't be searched, so it goes straight
                                // to the report.
                                clientService.SendErrorInfo(ex, Resources2.StringTable.GetText2(22190));
                            }
                        }
                    }
                }
            }
            catch (Exception handleEx)
            {
                // Logging sits in its own try so that a failure there still reaches the finally,
                // which kills the process whether or not the log was written.
                try
                {
                    Log.ErrorHandler(Resources2.StringTable.GetText2(22290), handleEx);
                }
                catch
                {
                }
                finally
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Shared by every instance. An exception counts as a repeat when both Message and
        /// StackTrace equal those of one already recorded, so the same error thrown again from the
        /// same call path is dropped silently. Entries are never removed.
        /// </summary>
        private static IList<Exception> handledExceptions = new List<Exception>();
        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                // A null exception skips the repeat check and is not recorded.
                if (e.Exception != null)
                {
                    foreach (Exception handled in handledExceptions)
                    {
                        if (handled.Message == e.Exception.Message
                            && handled.StackTrace == e.Exception.StackTrace)
                        {
                            return;
                        }
                    }

                    handledExceptions.Add(e.Exception);
                }

                if (e.Exception is BaseEngineException)
                {
                    string logText;
                    // Both branches log under the same text; only the logged exception differs,
                    // the inner one when present.
                    if (e.Exception.InnerException == null)
                    {
                        logText = Resources2.StringTable.GetText2(22338);
                        Log.ErrorHandler(logText, e.Exception);
                    }
                    else
                    {
                        logText = Resources2.StringTable.GetText2(22338);
                        Log.ErrorHandler(logText, e.Exception.InnerException);
                    }

                    // Shows the outer exception's message even when the inner one was logged.
                    XtraMessageBox.Show(e.Exception.Message);
                }
                else
                {
                    // This also runs for a null exception, before the null check below, so a null
                    // exception is only logged.
                    Log.ErrorHandler(Resources2.StringTable.GetText2(22364), e.Exception);
                    if (e.Exception != null)
                    {
                        if (e.Exception is OutOfMemoryException)
                        {
                            XtraMessageBox.Show(Resources2.StringTable.GetText2(22384)
                                + Environment.NewLine
                                + Resources2.StringTable.GetText2(22458));

                            // Unlike the other relaunch paths, this passes the stack trace alone,
                            // so the tool id is searched in the trace without the message.
                            FixDatabaseVersionUseReapireRelated(e.Exception.StackTrace);
                        }
                        else if (!string.IsNullOrEmpty(e.Exception.Message))
                        {
                            // Either of two texts in the message triggers the same notice and
                            // relaunch as out-of-memory.
                            if (e.Exception.Message.IndexOf(Resources2.StringTable.GetText2(22258)) >= 0
                               || e.Exception.Message.IndexOf(Resources2.StringTable.GetText2(22496)) >= 0)
                            {
                                XtraMessageBox.Show(Resources2.StringTable.GetText2(22384)
                                    + Environment.NewLine
                                    + Resources2.StringTable.GetText2(22458));

                                FixDatabaseVersionUseReapireRelated(
                                    e.Exception.StackTrace
                                    + e.Exception.Message);
                            }
                            else if (IsDatabaseConnectCountIsTooMuch(e.Exception.StackTrace + e.Exception.Message))
                            {
                                ProcessDatabaseError(e.Exception.StackTrace + e.Exception.Message);
                                XtraMessageBox.Show(Resources2.StringTable.GetText2(22508)
                                    + Environment.NewLine
                                    + Resources2.StringTable.GetText2(22566));
                            }
                            else if (e.Exception.Message.IndexOf(Resources2.StringTable.GetText2(22624)) < 0
                                && e.Exception.Message.IndexOf(Resources2.StringTable.GetText2(22648), StringComparison.OrdinalIgnoreCase) < 0
                                && e.Exception.Message.IndexOf(Resources2.StringTable.GetText2(22696), StringComparison.OrdinalIgnoreCase) < 0
                                && e.Exception.Message.IndexOf(Resources2.StringTable.GetText2(22704), StringComparison.OrdinalIgnoreCase) < 0)
                            {
                                this.useDialogView.ShowUseDialog(e.Exception);
                            }
                        }
                    }
                }
            }
            catch (Exception handleEx)
            {
                // Same fallback as the domain handler, but it also tries to show an error box
                // before the finally kills the process.
                try
                {
                    Log.ErrorHandler(Resources2.StringTable.GetText2(22750), handleEx);
                    XtraMessageBox.Show(Resources2.StringTable.GetText2(22796),
                        Resources2.StringTable.GetText2(22850),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                catch
                {
                }
                finally
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Returns true when the text contains the first or second marker, or both the third and
        /// fourth, or both the fifth and sixth, all ignoring case; the negated AND below is that
        /// rule in De Morgan form. For example, text with only the third marker gives false, while
        /// text with the fifth and sixth gives true. Null or empty text gives false.
        /// </summary>
        private bool IsDatabaseConnectCountIsTooMuch(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            if (!(text.IndexOf(Resources2.StringTable.GetText2(22858), StringComparison.OrdinalIgnoreCase) < 0
                 && text.IndexOf(Resources2.StringTable.GetText2(22870), StringComparison.OrdinalIgnoreCase) < 0
                 && (text.IndexOf(Resources2.StringTable.GetText2(22896), StringComparison.OrdinalIgnoreCase) < 0
                 || text.IndexOf(Resources2.StringTable.GetText2(22908), StringComparison.OrdinalIgnoreCase) < 0)
                 && (text.IndexOf(Resources2.StringTable.GetText2(22918), StringComparison.OrdinalIgnoreCase) < 0
                 || text.IndexOf(Resources2.StringTable.GetText2(22924), StringComparison.OrdinalIgnoreCase) < 0)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries the targeted per-tool repair first and falls back to the full schema repair only
        /// when that reported nothing repaired.
        /// </summary>
        private void ProcessDatabaseError(string text)
        {
            bool repaired;
            FixDatabaseVersionRelated(text, out repaired);

            if (!repaired)
            {
                QuicklyRepaireDatabaseSchema();
            }
        }

        private void QuicklyRepaireDatabaseSchema()
        {
            // Resolves the database update presenter from the container on each call rather than
            // holding it.
            DatabaseUpdate.IDatabaseUpdatePresenter presenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<DatabaseUpdate.IDatabaseUpdatePresenter>();
            presenter.RepaireDbSchema();
        }

        /// <summary>
        /// If an owner tool is found in the text, repairs only the dictionary entry whose key
        /// equals it ignoring case, using that tool's connection string and the entry's value, then
        /// stops. If no key matches, nothing is repaired and repaired stays false. If no owner tool
        /// is found, repairs every entry, and repaired becomes true only when the text contains a
        /// certain marker. So ProcessDatabaseError may still run the full repair after every entry
        /// was repaired.
        /// </summary>
        private void FixDatabaseVersionRelated(string text, out bool repaired)
        {
            repaired = false;
            string ownerTool = GetExceptionOwnerTool(text);

            Dictionary<string, string> sqlXmlDic = Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.GetToolSqlXmlDic();
            foreach (KeyValuePair<string, string> item in sqlXmlDic)
            {
                string connString = string.Empty;

                if (!string.IsNullOrEmpty(ownerTool))
                {
                    if (ownerTool.ToLower().CompareTo(item.Key.ToLower()) == 0)
                    {
                        connString = Renrafen.ToolBox.Tool.ToolServer.GetDbConnString(ownerTool);
                        Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.RepaireToolDbSchema(
                           connString,
                           item.Value);
                        repaired = true;
                        break;
                    }
                }
                else
                {
                    // repaired is set inside the loop, so an empty dictionary leaves it false.
                    if (text != null && text.IndexOf(Resources2.StringTable.GetText2(22936), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        repaired = true;
                    }

                    connString = Renrafen.ToolBox.Tool.ToolServer.GetDbConnString(item.Key);
                    Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.RepaireToolDbSchema(
                        connString,
                        item.Value);
                }
            }
        }

        /// <summary>
        /// Returns the first client tool key found in the text ignoring case, so with several
        /// matches the dictionary's enumeration order decides. Returns empty when the text is null
        /// or empty or when no key appears in it.
        /// </summary>
        private string GetExceptionOwnerTool(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            Dictionary<string, string> tools = this.clientService.GetAllClientTool();
            foreach (KeyValuePair<string, string> item in tools)
            {
                if (text.IndexOf(item.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return item.Key;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Falls back to the client's most recently used tool when no tool id appears in the text;
        /// the result is passed on even if that is empty too.
        /// </summary>
        private void FixDatabaseVersionUseReapireRelated(string text)
        {
            string toolId = GetExceptionOwnerTool(text);

            if (string.IsNullOrEmpty(toolId))
            {
                toolId = this.clientService.GetLatestUseTool();
            }

            StartManageToolApplicationUseToolId(toolId);
        }

        /// <summary>
        /// Launches a new instance of the same executable, passing the current user name, the
        /// encrypted login sequence and the tool id joined by a fixed separator and followed by a
        /// fixed suffix. It neither waits for the new process nor ends this one.
        /// </summary>
        private void StartManageToolApplicationUseToolId(string toolId)
        {
            string arguments = Renrafen.ToolBox.Common.CurrentLoginUser.UserName + Resources2.StringTable.GetText2(22958) + RijndaelCrypt.EncryptTo(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence) + Resources2.StringTable.GetText2(22958) + toolId + Resources2.StringTable.GetText2(22964);
            Process process = new Process();
            process.StartInfo.FileName = Application.ExecutablePath;
            process.StartInfo.Arguments = arguments;
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }
    }
}
