/*
 * Declares delegate types that each take a CreateQRCodeViewEntity, pairing a progress signal with
 * an end signal so methods can pass one view entity along.
 */
using Renrafen.Tool.QrCode.ViewEntity;

namespace Renrafen.Tool.QrCode.Common
{
    public delegate void FireProgressDel(CreateQRCodeViewEntity viewEntity);

    public delegate void ProgressEndDel(CreateQRCodeViewEntity viewEntity);

    /// <summary>
    /// 批量生成二维码时线程绑定方法间传值
    /// </summary>
    /// <param name="viewEntity"></param>
    public delegate void FireProgressHandler(CreateQRCodeViewEntity viewEntity);

    public delegate void ProgressEndHandler(CreateQRCodeViewEntity viewEntity);
}
