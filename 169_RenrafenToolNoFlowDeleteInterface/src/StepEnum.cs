namespace Renrafen.Tool.NoFlowDelete
{
    /// <summary>
    /// 工具的步骤（OperationData.Action）。
    /// （声明在 Renrafen.Tool.NoFlowDelete 中：ToolPresenter 引用这个命名空间，
    /// 它也先于 CommOperate.DbEntity 的 StepEnum 被找到。）
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 没有进行中的步骤
        /// </summary>
        SP_NULL = 0
    }
}
