namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    /// <summary>
    /// 转移页面的类型
    /// </summary>
    public enum QuaveZaTransDetailTypeEnum
    {
        /// <summary>
        /// 淘宝迁移
        /// </summary>
        TaobaoToQuaveZa,
        /// <summary>
        /// 阿里国际迁移
        /// </summary>
        AlibabaToQuaveZa,
        /// <summary>
        /// 其它系统迁移
        /// </summary>
        OtherToQuaveZa,
        /// <summary>
        /// 淘宝商品（按此名注册的转换服务）
        /// </summary>
        Taobao,
        /// <summary>
        /// 阿里巴巴商品（按此名注册的转换服务）
        /// </summary>
        Alibaba,
        /// <summary>
        /// 其它来源商品（按此名注册的转换服务）
        /// </summary>
        Other,
    }
}
