/*
 * Reads the sell-property rows stored for one item through the database session, matching the
 * itemId column against the given id.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpSellPropertyDao : CommonBaseDao, ISpSellPropertyDao
    {
        public IList<Sp_sellProperty> GetListByItemId(int itemId)
        {
            var session = Session;
            return session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }
    }
}
