using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IPresenter
{
    /// <summary>
    /// 第一步：选择要复制的来源店铺（淘宝、拍拍或阿里巴巴）
    /// </summary>
    public interface IChooseSourcesShopPresenter : IPresenterBase
    {
        /// <summary>
        /// 页面入口：清空上次的数据后显示页面
        /// </summary>
        void Start();

        /// <summary>
        /// 重新开始
        /// </summary>
        void ReStart();

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sysId">1：淘宝，2：拍拍，7：阿里巴巴</param>
        /// <param name="shopNameOrUrl">店铺帐号或网址</param>
        void OnNextStep(int sysId, string shopNameOrUrl);
    }
}
