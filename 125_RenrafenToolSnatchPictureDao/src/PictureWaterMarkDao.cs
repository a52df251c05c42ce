/*
 * Gives the watermark step database access through the shared Session: it reads an item and its
 * downloaded pictures and writes either one back by primary key. Each method is a single Session
 * call with no caching or transaction of its own.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    /// <summary>
    /// 图片水印：读写商品和它的图片
    /// </summary>
    public class PictureWaterMarkDao : BaseDao, IPictureWaterMarkDao, IDaoBase
    {
        /// <summary>
        /// 商品已下载到本地的图片
        /// </summary>
        public IList<Sp_newpictures> GetSpPictureListByItemId(int itemId)
        {
            // Skips pictures whose local path is null or empty, so only files already on disk come
            // back. Results are grouped by picType and in picIndex order within each type.
            return this.Session.GetEntityListByWhere<Sp_newpictures>("itemId={0} and localpath is not null and localpath<>'' order by picType,picIndex", itemId);
        }

        public void UpdateSpPicture(Sp_newpictures ent)
        {
            this.Session.UpdateByKey(ent);
        }

        public Sp_item GetSpItemById(int itemId)
        {
            return this.Session.GetEntityByKey<Sp_item>(itemId);
        }

        public void UpdateSpItem(Sp_item spItem)
        {
            this.Session.UpdateByKey(spItem);
        }
    }
}
