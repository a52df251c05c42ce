namespace Renrafen.Tool.ShopCopy.IDao
{
    /// <summary>
    /// 选择来源店铺的数据接口
    /// </summary>
    public interface IChooseSourcesShopDao
    {
        /// <summary>
        /// 清空数据
        /// </summary>
        void ClearAllData();

        /// <summary>
        /// 清除用户操作过数据
        /// </summary>
        void ClearUserOpeData();
    }
}
