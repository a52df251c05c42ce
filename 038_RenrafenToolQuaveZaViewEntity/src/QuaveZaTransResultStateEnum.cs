namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    /// <summary>
    /// 来往转移结果状态
    /// </summary>
    public enum QuaveZaTransResultStateEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        All,
        /// <summary>
        /// 转移成功的
        /// </summary>
        TransSuccess,
        /// <summary>
        /// 转移失败的
        /// </summary>
        TransFail,
        /// <summary>
        /// 完整的（可上传）
        /// </summary>
        Integrity = TransSuccess,
        /// <summary>
        /// 不完整的
        /// </summary>
        NotIntegrity = TransFail,
    }
}
