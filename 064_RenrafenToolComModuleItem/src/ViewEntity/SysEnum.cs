namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 平台枚举
    /// </summary>
    public enum SysEnum:int
    {
        /// <summary>
        /// 未定义
        /// </summary>
        None,

        /// <summary>
        /// 淘宝
        /// </summary>
        Item_Taobao,

        /// <summary>
        /// 拍拍
        /// </summary>
        Item_Paipai,

        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Item_Alibaba = 7,
    }   
}
