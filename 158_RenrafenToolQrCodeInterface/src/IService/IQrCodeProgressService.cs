using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IService
{
    /// <summary>
    /// 生成二维码业务
    /// </summary>
    public interface IQrCodeProgressService : IServiceBase
    {
        /// <summary>
        /// 获取所有商品数据
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 生成商品的二维码图片并记录到sp_qrcode
        /// </summary>
        bool GenerateQrCode(Sp_item item);
    }
}
