using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IPresenter
{
    /// <summary>
    /// 二维码列表（最后一步）
    /// </summary>
    public interface IQrCodeItemPresenter : ICommonPresenterBase, IPresenterBase
    {
        /// <summary>
        /// 显示生成的二维码
        /// </summary>
        void Start();

        /// <summary>
        /// 删除二维码
        /// </summary>
        void DeleteSpQrCodeById(int id);

        /// <summary>
        /// 删除商品
        /// </summary>
        void DeleteSpItemById(int itemid);

        /// <summary>
        /// 清除当前用户的二维码
        /// </summary>
        void ClearAllSpqrcode();

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 上一步：回到商品列表
        /// </summary>
        void OnBeforeStep();
    }
}
