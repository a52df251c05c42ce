/*
 * Service for watermarking with the same four operations as IPictureWaterMarkDao; only the list
 * call is named differently, GetSpPictureList instead of GetSpPictureListByItemId.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IService
{
    /// <summary>
    /// 图片水印
    /// </summary>
    public interface IPictureWaterMarkService : IServiceBase
    {
        IList<Sp_newpictures> GetSpPictureList(int itemId);

        void UpdateSpPicture(Sp_newpictures ent);

        Sp_item GetSpItemById(int itemId);

        void UpdateSpItem(Sp_item spItem);
    }
}
