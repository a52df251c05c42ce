// Namespaces that 143's GetItemContentByWebView.cs imports and that no part declares.

namespace Renrafen.Tool.QuaveZa.CommOperate
{
    /// <summary>
    /// 商品详情页按平台取地址时区分的店铺类型（值为系统编号）
    /// </summary>
    public enum ShopEnum
    {
        /// <summary>
        /// 天猫（GlobalSysid.SYSID_ALIBABA_TMALL）
        /// </summary>
        Tmall = 3,
    }
}

namespace Renrafen.ToolBox.Common.CommUtil
{
}
