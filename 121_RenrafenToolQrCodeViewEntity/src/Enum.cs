namespace Renrafen.Tool.QrCode.ViewEntity
{
    /// <summary>
    /// 操作编辑状态
    /// </summary>
    public enum EditStateEnum
    {
        /// <summary>
        /// 未设置
        /// </summary>
        None,
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 失败
        /// </summary>
        Fail,
    }

    /// <summary>
    /// 操作描述
    /// </summary>
    public enum ActionEnum
    {
        /// <summary>
        /// 未定义
        /// </summary>
        None,
        /// <summary>
        ///  下一家
        /// </summary>
        Next,
        /// <summary>
        ///  上一家
        /// </summary>
        Previous,
        /// <summary>
        ///  从头开始
        /// </summary>
        Restart,
    }
}
