using System.Collections.Generic;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IDao
{
    /// <summary>
    /// 二维码列表数据
    /// </summary>
    public interface IQrCodeItemDao : IDaoBase
    {
        /// <summary>
        /// 查询当前用户的条码
        /// </summary>
        IList<Sp_qrcode> GetSpQrCodeList();

        /// <summary>
        /// 删除条码
        /// </summary>
        void DeleteSpQrCodeById(int id);

        /// <summary>
        /// 根据编号删除款式
        /// </summary>
        void DeleteSpItemById(int itemid);

        /// <summary>
        /// 清除当前用户的条码
        /// </summary>
        void ClearAllSpqrcode();
    }
}
