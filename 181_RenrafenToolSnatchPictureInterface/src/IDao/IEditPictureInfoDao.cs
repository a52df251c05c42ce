/*
 * Data access for editing an item's pictures: it reads the item and its picture rows, updates or
 * deletes single pictures, deletes whole items together with their pictures, and counts pictures.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IDao
{
    /// <summary>
    /// 修改商品图片
    /// </summary>
    public interface IEditPictureInfoDao : IDaoBase
    {
        Sp_item GetSpItem(int itemId);

        IList<Sp_newpictures> GetSpnewpictureList(int itemId);

        Sp_newpictures GetSpnewpicture(int picId);

        void UpdateSpnewpicture(Sp_newpictures spNewpicture);

        void DeleteSpnewpictures(IList<int> picIdList);

        void DeleteSpItemAndSpnewpictures(IList<int> itemIdList);

        int GetSpnewpictureCount(int itemId);

        /// <summary>
        /// Count narrowed to one picType as well as to the item.
        /// </summary>
        int GetSpnewpictureCount(int itemId, int picType);
    }
}
