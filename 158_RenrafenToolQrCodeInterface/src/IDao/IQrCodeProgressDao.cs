using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IDao
{
    /// <summary>
    /// 生成二维码数据
    /// </summary>
    public interface IQrCodeProgressDao : IDaoBase
    {
        /// <summary>
        /// 获取当前用户的款式
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 添加条码
        /// </summary>
        void InsertQrcode(Sp_qrcode qrcode);
    }
}
