namespace Renrafen.Tool.ShopCopy.IService
{
    /// <summary>
    /// 选择来源店铺的服务接口
    /// </summary>
    public interface IChooseSourcesShopService
    {
        /// <summary>
        /// 清空数据
        /// </summary>
        void ClearAllData();

        /// <summary>
        /// 清空工具的图片文件夹
        /// </summary>
        void ClearPhotoFolder(string toolCode);

        /// <summary>
        /// 清除用户操作过数据
        /// </summary>
        void ClearUserOpeData();

        /// <summary>
        /// 淘宝店铺帐号是否有效
        /// </summary>
        bool TaobaoUserValidator(string shopNameOrUrl);

        /// <summary>
        /// 拍拍店铺帐号（QQ号）是否有效
        /// </summary>
        bool PaipaiUserValidator(string shopNameOrUrl);

        /// <summary>
        /// 阿里巴巴店铺帐号是否有效
        /// </summary>
        bool AlibabaUserValidator(string shopNameOrUrl, out string errorMsg);
    }
}
