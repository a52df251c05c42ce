/*
 * Offers two single-item reads for a form: the main item row by primary key, and the first
 * system-category row whose itemId matches. Each read uses a fresh session from the base class, so
 * ToolCode must be set first.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Dao
{
    internal class ItemFormDao : CommonBaseDao, IItemFormDao
    {
        #region IItemFormDao 成员
        /// <summary>
        /// 根据物料ID获取物料
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpItem(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityByKey<Sp_item>(itemId);
        }

        public Sp_sysSort GetSysSrotId(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
        }

        #endregion
    }
}
