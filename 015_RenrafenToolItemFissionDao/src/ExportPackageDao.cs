/*
 * Reads the stored data needed to export items: a user's undeleted items in id order, and for one
 * item id its content row, pictures in picindex order, system-sort row, properties and sale
 * properties in id order, and food-security row, plus the whole brand list. Each method takes the
 * Session from BaseDao and runs one where clause whose {0} placeholder is filled from the
 * argument. The single-row lookups return the first matching row.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.Dao
{
    /// <summary>
    /// 导出数据包：读出要裂变的宝贝及其明细、品牌
    /// </summary>
    public class ExportPackageDao : BaseDao, IExportPackageDao, IDaoBase
    {
        public IList<Sp_item> GetItemList(string renrafenUserName)
        {
            Session session = Session;
            // del=0 leaves out items marked as deleted, so the export only sees live items of this
            // user.
            return session.GetEntityListByWhere<Sp_item>("sszgusername={0} and del=0 order by id", renrafenUserName);
        }

        public Sp_item GetItem(int itemId)
        {
            Session session = Session;
            return session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
        }

        public Sp_itemContent GetItemContent(int itemId)
        {
            Session session = Session;
            // The content row is joined by itemId, not by its own id, so the argument is always an
            // Sp_item id.
            return session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
        }

        public IList<Sp_pictures> GetPhotos(int itemId)
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picindex", itemId);
        }

        public Sp_sysSort GetSpSysSort(int itemId)
        {
            Session session = Session;
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
        }

        public IList<Sp_property> GetPropertyListByItemId(int itemId)
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_property>("itemId={0} order by id", itemId);
        }

        public IList<Sp_sellProperty> GetSellProperty(int itemId)
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_sellProperty>("itemId={0} order by id", itemId);
        }

        public Sp_foodSecurity GetFoodSecurityByItemId(int itemId)
        {
            Session session = Session;
            return session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", itemId);
        }

        public IList<Sp_shopSort> GetBrandList()
        {
            Session session = Session;
            // No where clause is given, so every Sp_shopSort row is returned whatever the item or
            // user.
            return session.GetEntityListByWhere<Sp_shopSort>();
        }
    }
}
