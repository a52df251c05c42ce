namespace App.Configuration
{
    /// <summary>
    /// 店铺所属系统（平台）编号，即 Sys_shop.Sysid。
    /// </summary>
    /// <remarks>
    /// The code names no number for these platforms; they take numbers after the highest one the
    /// code does name (44, 蘑菇街小店), in the order the shop service lists them.
    /// </remarks>
    internal enum EnumSysType
    {
        /// <summary>
        /// 黄金酷租租
        /// </summary>
        HuangM = 45,

        /// <summary>
        /// 蘑菇街精选
        /// </summary>
        MGJinxuan = 46,

        /// <summary>
        /// 拼多多批发
        /// </summary>
        PDDpifa = 47,

        /// <summary>
        /// 淘宝C店
        /// </summary>
        MyTaoShop = 48,

        /// <summary>
        /// 抖音小店
        /// </summary>
        DYTShop = 49,

        /// <summary>
        /// 快手小店
        /// </summary>
        KSShop = 50,
    }
}
