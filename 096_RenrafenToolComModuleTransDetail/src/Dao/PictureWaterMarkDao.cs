/*
 * Reads and writes picture rows and item rows through the inherited Session, each method making a
 * single call on it. Pictures are selected by their itemid column, and items are read and updated
 * by key.
 */
namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    using Renrafen.DataUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.TransDetail.IDao;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using System.Collections.Generic;

    /// <summary>
    /// 图盾daos
    /// </summary>
    class PictureWaterMarkDao : CommonBaseDao, IPictureWaterMarkDao
    {
        public IList<Sp_pictures> GetSpPictureListByItemId(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_pictures>("itemid={0}", new object[] { itemId });
        }

        public void UpdateSpPicture(Sp_pictures ent)
        {
            Session session = this.Session;
            session.UpdateByKey<Sp_pictures>(ent);
        }

        public Sp_item GetSpItemById(int itemId)
        {
            Session session = this.Session;
            // Only the id and photo field names are passed, so the returned Sp_item is filled from
            // just these two columns.
            string[] _fields = new string[] { "id", "photo" };
            return session.GetEntityByKey<Sp_item>(itemId, _fields);
        }

        public void UpdateSpItem(Sp_item spItem)
        {
            Session session = this.Session;
            session.UpdateByKey<Sp_item>(spItem);
        }
    }
}
