/*
 * Declares the reads and writes a watermark feature needs: an item's picture list and the item
 * itself, each loaded by id and written back.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IDao
{
    internal interface IPictureWaterMarkDao : ICommonDaoBase, IDaoBase
    {
        IList<Sp_pictures> GetSpPictureListByItemId(int itemId);
        void UpdateSpPicture(Sp_pictures ent);
        Sp_item GetSpItemById(int itemId);
        void UpdateSpItem(Sp_item spItem);
    }
}
