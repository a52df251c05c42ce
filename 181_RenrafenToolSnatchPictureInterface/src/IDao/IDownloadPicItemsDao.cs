/*
 * Data access for the picture download step: it reads items and their picture rows, deletes a
 * picture by its address, and records where a downloaded picture was saved.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IDao
{
    /// <summary>
    /// 下载商品图片
    /// </summary>
    public interface IDownloadPicItemsDao : IDaoBase
    {
        /// <summary>
        /// Picture rows of one item, selected by itemId; the overload below takes no item id.
        /// </summary>
        IList<Sp_newpictures> GetSpnewpicturesList(int itemId);

        IList<Sp_item> GetSpItemList();

        IList<Sp_newpictures> GetSpnewpicturesList();

        /// <summary>
        /// 删除这个地址的图片
        /// </summary>
        void DeleteSpNewpictrues(string url);

        /// <summary>
        /// 记下这个地址的图片的本地路径
        /// </summary>
        void UpdateSpNewpictrues(Sp_newpictures newpictures);
    }
}
