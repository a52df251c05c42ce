namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 动作 用于方法参数
    /// </summary>
    public enum ActionEnum
    {
        /// <summary>
        /// 无操作
        /// </summary>
        None = 0,
        /// <summary>
        /// 下一步
        /// </summary>
        Next,
        /// <summary>
        /// 上一步
        /// </summary>
        Previous,
        /// <summary>
        /// 重新设置
        /// </summary>
        Restart
    }
}
