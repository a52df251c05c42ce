namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 转换结果状态枚举
    /// </summary>
    public enum MogujieTransResultStateEnum
    {
        /// <summary>
        /// 所有转换结果
        /// </summary>
        All = 0,

        /// <summary>
        /// 转换成功的
        /// </summary>
        TransSuccess,

        /// <summary>
        /// 转换失败的
        /// </summary>
        TransFail,

        /// <summary>
        /// 完整的（同TransSuccess）
        /// </summary>
        Integrity = TransSuccess,

        /// <summary>
        /// 不完整的（同TransFail）
        /// </summary>
        NotIntegrity = TransFail
    }
}
