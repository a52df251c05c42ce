namespace Renrafen.Tool.ComModule.Import.ViewEntity
{
    /// <summary>
    /// 操作系统枚举
    /// </summary>
    public enum SysEnum
    {
        /// <summary>
        /// Values are stored as the integer SysId. Alibaba's 7 matches the fixed value used in the
        /// sort lookup.
        /// </summary>
        none = 0,
        /// <summary>
        /// 淘宝系统
        /// </summary>
        Taobao = 1,
        /// <summary>
        /// 拍拍系统
        /// </summary>
        Paipai = 2,
        /// <summary>
        /// 阿里巴巴系统
        /// </summary>
        Alibaba = 7,
        /// <summary>
        /// 京东系统
        /// </summary>
        Jingdong = 9,
        /// <summary>
        /// 没有记录
        /// </summary>
        Error = -1,
        /// <summary>
        /// 无(同 none)
        /// </summary>
        无 = 0,
        /// <summary>
        /// 淘宝(同 Taobao)
        /// </summary>
        淘宝 = 1,
        /// <summary>
        /// 系统错误(同 Error：读不出文件)
        /// </summary>
        系统错误 = -1,
        /// <summary>
        /// 不是可导入的格式(同 none)
        /// </summary>
        NULL = 0,
        /// <summary>
        /// 读不出文件(同 Error)
        /// </summary>
        None = -1,
        /// <summary>
        /// 普通售配(同 none)
        /// </summary>
        普通售配 = 0,
        /// <summary>
        /// 阿里巴巴(同 Alibaba)
        /// </summary>
        Ali = 7,
        /// <summary>
        /// 京东(同 Jingdong)
        /// </summary>
        Jd = 9,
        /// <summary>
        /// 淘宝(同 Taobao)
        /// </summary>
        TB = 1,
        /// <summary>
        /// 京东(同 Jingdong)
        /// </summary>
        JD = 9,
        /// <summary>
        /// 天猫
        /// </summary>
        TM = 3,
        /// <summary>
        /// 拼多多
        /// </summary>
        PDD = 26
    }
}
