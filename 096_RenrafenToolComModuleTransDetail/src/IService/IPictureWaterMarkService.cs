using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    /// <summary>
    /// Read and write access to item pictures and items, used by the watermark job to load, change
    /// and save them one item at a time.
    /// </summary>
    public interface IPictureWaterMarkService : ICommonServiceBase
    {
        /// <summary>
        /// 根据商品编号获取商品图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetSpPictureList(int itemId);
        /// <summary>
        /// 更新sp_pictures
        /// </summary>
        /// <param name="ent"></param>
        void UpdateSpPicture(Sp_pictures ent);

        /// <summary>
        /// 根据商品Id获取商品对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetSpItemById(int itemId);
        /// <summary>
        /// 更新Sp_item
        /// </summary>
        /// <param name="spItem"></param>
        void UpdateSpItem(Sp_item spItem);
    }
}
