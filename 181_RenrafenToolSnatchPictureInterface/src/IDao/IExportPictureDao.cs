using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IDao
{
    /// <summary>
    /// 导出商品图片
    /// </summary>
    public interface IExportPictureDao : IDaoBase
    {
        /// <summary>
        /// 当前用户抓到的商品
        /// </summary>
        IList<Sp_item> GetSpitemList();

        /// <summary>
        /// 商品已下载到本地的图片
        /// </summary>
        IList<Sp_newpictures> GetSpnewpictureList(int itemId);
    }
}
