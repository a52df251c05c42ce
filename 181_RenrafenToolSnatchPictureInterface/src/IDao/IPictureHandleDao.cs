/*
 * Data access behind the picture handling page: it lists, searches, reads and updates items,
 * deletes an item by id, and reads, inserts and deletes picture rows by item and picType.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IDao
{
    /// <summary>
    /// 图片处理
    /// </summary>
    public interface IPictureHandleDao : IDaoBase
    {
        IList<Sp_item> GetSpitemList();

        IList<Sp_newpictures> GetSpnewpictureList(int itemId);

        Sp_item GetSpitem(int itemId);

        IList<Sp_item> GetSearchList(string searchName);

        void DeleteItems(int itemId);

        string GetItemAllPropertyName(int itemId);

        void UpdateWaitDownloadItem();

        void UpdateSpitem(Sp_item Spitem);

        /// <summary>
        /// Takes only picType and no item id; the two-argument overload below also narrows to one
        /// item.
        /// </summary>
        IList<Sp_newpictures> GetSpnewpictures(int picType);

        void InsertSpnewpictures(Sp_newpictures Spnewpictures);

        void DeleteSpnewpictures(IList<Sp_newpictures> SpnewpicturesList);

        IList<Sp_newpictures> GetSpnewpictures(int itemId, int picType);
    }
}
