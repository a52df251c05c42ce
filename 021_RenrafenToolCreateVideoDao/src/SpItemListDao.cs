/*
 * Reads and bulk-inserts the current user's Sp_itemList rows, filtered on sszgusername.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.CreateVideo.DbEntity;

namespace Renrafen.Tool.CreateVideo.Dao
{
    public class SpItemListDao : CommonBaseDao, ISpItemListDao
    {
        public IList<Sp_itemList> GetList()
        {
            return Session.GetEntityListByWhere<Sp_itemList>("sszgusername={0}", CurrentLoginUser.UserName);
        }

        public IList<Sp_itemList> SaveList(IList<Sp_itemList> list)
        {
            // Null or empty input returns null without touching the database; otherwise the
            // InsertList result is passed back.
            if (list == null || list.Count <= 0) { return null; }
            return Session.InsertList<Sp_itemList>(list);
        }
    }
}
