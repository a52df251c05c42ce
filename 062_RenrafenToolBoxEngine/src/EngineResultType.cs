namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 引擎的执行结果文本
    /// </summary>
    public static class EngineResultType
    {
        /// <summary>
        /// The result of a run the user stopped (BaseEngine.Stop): it ends as a success (IsSuc)
        /// with this ExcRs, so the callers tell it from a finished run by this text (the
        /// uploaders compare ExcRs with it, or with the same words).
        /// </summary>
        public const string Scuccess = "用户已取消操作";
    }
}
