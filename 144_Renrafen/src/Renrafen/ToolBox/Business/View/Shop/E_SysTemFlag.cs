namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 店铺的系统编号（Sysid）
    /// </summary>
    internal enum E_SysTemFlag
    {
        /// <summary>
        /// 金瓜（ShopJinGuaPresenter 保存的 SysId）
        /// </summary>
        WWJGSC = 43,
    }
}
