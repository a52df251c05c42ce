using Renrafen.Tool.QrCode.Common;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IPresenter
{
    /// <summary>
    /// 批量生成二维码的进度
    /// </summary>
    public interface IQrCodeProgressPresenter : ICommonPresenterBase, IPresenterBase
    {
        /// <summary>
        /// 为当前用户的全部商品生成二维码
        /// </summary>
        void Start();

        /// <summary>
        /// 进度改变（界面线程）
        /// </summary>
        event FireProgressHandler FireProgressChanged;

        /// <summary>
        /// 全部生成结束（界面线程）
        /// </summary>
        event ProgressEndHandler ProgressEnd;
    }
}
