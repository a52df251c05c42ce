using System;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 引擎执行完成的事件
    /// </summary>
    public delegate void ExcFinishEventHandler(BaseEngine engine, ExcFinishEventArgs e);

    /// <summary>
    /// 引擎自动执行状态改变的事件
    /// </summary>
    public delegate void AutoExcChangedEventHandler(BaseEngine engine, bool lastAutoExc, bool currentAutoExc);

    /// <summary>
    /// 引擎执行完成的结果
    /// </summary>
    public class ExcFinishEventArgs : EventArgs
    {
        public ExcFinishEventArgs(bool isSuc, string excRs, Exception ex)
        {
            this.IsSuc = isSuc;
            this.ExcRs = excRs;
            this.Ex = ex;
        }

        /// <summary>
        /// 是否成功（a run the user stopped counts as one, with EngineResultType.Scuccess）
        /// </summary>
        public bool IsSuc { get; private set; }

        /// <summary>
        /// 执行结果：on success the key an uploader reported, else the first value gathered (null
        /// when none); on failure the error's text
        /// </summary>
        public string ExcRs { get; private set; }

        /// <summary>
        /// 失败时的异常
        /// </summary>
        public Exception Ex { get; private set; }
    }
}
