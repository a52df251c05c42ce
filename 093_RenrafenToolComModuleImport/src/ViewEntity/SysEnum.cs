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
        PDD = 26,
        /// <summary>
        /// 货源工具（SupplyOfGoods）的导入来源名：操作进出仓导入(同 none)、寻货助手导入(同 Taobao)、
        /// 供销通导入(同 Alibaba)、数据包导入(同 Jingdong)；等待检测(同 none)为检查文件前的值
        /// </summary>
        操作进出仓导入 = 0,
        寻货助手导入 = 1,
        供销通导入 = 7,
        数据包导入 = 9,
        等待检测 = 0
    }
}
