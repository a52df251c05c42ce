using System.Collections.Generic;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IService
{
    /// <summary>
    /// 二维码列表业务
    /// </summary>
    public interface IQrCodeItemServcie : IServiceBase
    {
        /// <summary>
        /// 获取二维码数据
        /// </summary>
        IList<Sp_qrcode> GetSpQrCodeList();

        /// <summary>
        /// 根据id删除二维码信息
        /// </summary>
        void DeleteSpQrCodeById(int id);

        /// <summary>
        /// 根据id删除item信息
        /// </summary>
        void DeleteSpItemById(int itemid);

        /// <summary>
        /// 清空sp_qrcode表（当前用户）
        /// </summary>
        void ClearAllSpqrcode();
    }
}
