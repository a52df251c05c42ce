namespace Renrafen.Tool.Weidian.Common
{
    /// <summary>
    /// 工具操作
    /// </summary>
    public abstract class ToolOperate
    {
        /// <summary>
        /// 上一步
        /// </summary>
        public abstract void LastStep();
        /// <summary>
        /// 重新开始
        /// </summary>
        public abstract void ReStart();
    }
}
