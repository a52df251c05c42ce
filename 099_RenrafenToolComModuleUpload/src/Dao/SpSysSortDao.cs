/*
 * Looks up the first system-sort row for one item through the database session.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpSysSortDao : CommonBaseDao, ISpSysSortDao
    {
        public Sp_sysSort GetEntityByItemId(int itemId)
        {
            var result = new Sp_sysSort();
            var session = Session;
            // An itemId of 0 skips the query and returns a new, empty Sp_sysSort instead of null.
            if (itemId != 0)
            {
                result = session.GetFristEntityByWhere<Sp_sysSort>("itemid={0}", itemId);
            }
            return result;
        }
    }
}
