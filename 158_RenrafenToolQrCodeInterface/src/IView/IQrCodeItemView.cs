/*
 * View contract for listing generated QR codes: ShowView receives the Sp_qrcode rows to display,
 * and Presenter holds the IQrCodeItemPresenter paired with the view.
 */
using System.Collections.Generic;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IView
{
    /// <summary>
    /// 二维码列表页面
    /// </summary>
    public interface IQrCodeItemView : IViewBase
    {
        IQrCodeItemPresenter Presenter { get; set; }

        /// <summary>
        /// 显示生成的二维码
        /// </summary>
        void ShowView(IList<Sp_qrcode> qrcodeList);
    }
}
