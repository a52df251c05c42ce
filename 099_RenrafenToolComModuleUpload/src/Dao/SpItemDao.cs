/*
 * Reads an Sp_item by primary key and writes one back by key through the inherited Session.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpItemDao : CommonBaseDao, ISpItemDao
    {
        public Sp_item Get(int id)
        {
            return this.Session.GetEntityByKey<Sp_item>(id);
        }

        public void UpdateSpItem(Sp_item item)
        {
            // A null item is silently ignored rather than passed to UpdateByKey.
            if (item == null)
            {
                return;
            }
            this.Session.UpdateByKey(item);
        }
    }
}
