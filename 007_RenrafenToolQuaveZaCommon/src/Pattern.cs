namespace Renrafen.Tool.QuaveZa.Common
{
    /// <summary>
    /// 转换的目标平台（值为平台的系统编号，写入转换记录的targetsysId）
    /// </summary>
    public enum Pattern
    {
        /// <summary>
        /// 有赞
        /// </summary>
        有赞 = 22,
    }
}
