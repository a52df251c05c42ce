namespace Renrafen.Tool.ComModule.Export.ViewEntity
{
    /// <summary>
    /// 导出包的平台(值为平台的SysId；同一平台有调用方使用的几个名称)
    /// </summary>
    public enum SysEnum
    {
        /// <summary>
        /// 未选择
        /// </summary>
        None = 0,
        /// <summary>
        /// 淘宝
        /// </summary>
        Taobao = 1,
        /// <summary>
        /// 淘宝助理4格式
        /// </summary>
        Taobao4 = 1,
        /// <summary>
        /// 淘宝网
        /// </summary>
        淘宝网 = 1,
        /// <summary>
        /// 淘宝C店
        /// </summary>
        C = 1,
        /// <summary>
        /// 淘宝
        /// </summary>
        淘宝 = 1,
        /// <summary>
        /// 优衣库天猫店(导出淘宝数据包)
        /// </summary>
        优衣库天猫 = 1,
        /// <summary>
        /// 拍拍
        /// </summary>
        PaiPai = 2,
        /// <summary>
        /// 拍拍
        /// </summary>
        Paipai = 2,
        /// <summary>
        /// 拍拍网
        /// </summary>
        拍拍网 = 2,
        /// <summary>
        /// 拍拍(P)
        /// </summary>
        P = 2,
        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Alibaba = 7,
        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Ali = 7
    }
}
