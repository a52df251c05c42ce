using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IView
{
    /// <summary>
    /// 生成二维码的进度窗口
    /// </summary>
    public interface IQrCodeProgressView : IViewBase
    {
        /// <summary>
        /// 打开窗口
        /// </summary>
        void ShowView(IQrCodeProgressPresenter presenter);

        /// <summary>
        /// 初始化进度条
        /// </summary>
        void InitialProgressBar(CreateQRCodeViewEntity viewEntity);

        /// <summary>
        /// 显示进度（全部完成时关闭窗口）
        /// </summary>
        void SetProgressBar(CreateQRCodeViewEntity viewEntity);
    }
}
