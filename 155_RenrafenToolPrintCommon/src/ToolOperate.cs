namespace Renrafen.Tool.Print.Common
{
    /// <summary>
    /// 工具操作对象，由ToolInfo.Intial按工具编码登记
    /// </summary>
    public abstract class ToolOperate
    {
        /// <summary>
        /// 最后一步
        /// </summary>
        public abstract void LastStep();

        /// <summary>
        /// 重新开始
        /// </summary>
        public abstract void ReStart();
    }
}
