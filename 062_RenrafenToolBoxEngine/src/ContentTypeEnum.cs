namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 引擎操作的内容类型：the contenttype column of the engine's steps, operate contents and data
    /// operate types. The maker's numbering is not in the first commit; Alibaba is 7 because the
    /// 1688 gatherer hands it on as its system id (sysid 7 is 阿里巴巴).
    /// </summary>
    public enum ContentTypeEnum
    {
        /// <summary>
        /// 商品
        /// </summary>
        Product = 1,

        /// <summary>
        /// 网店
        /// </summary>
        SHOP = 2,

        /// <summary>
        /// 网店接口参数
        /// </summary>
        Shop_Api = 3,

        /// <summary>
        /// 接口信息
        /// </summary>
        Api接口信息 = 4,

        /// <summary>
        /// 分销授权
        /// </summary>
        ShopFxAuth = 5,

        /// <summary>
        /// 工具箱功能
        /// </summary>
        ToolBox_function = 6,

        /// <summary>
        /// 1688
        /// </summary>
        Alibaba = 7,

        /// <summary>
        /// QQ网购授权码
        /// </summary>
        QQBuyAuthCode = 8,

        /// <summary>
        /// 登录授权码
        /// </summary>
        LoginCode = 9,
    }
}
