/*
 * Loads an item's description entity through the inherited Session.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpItemContentDao : CommonBaseDao, ISpItemContentDao
    {
        /// <summary>
        /// 获取商品描述Entity
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetEntityByItemId(int itemId)
        {
            Session session = this.Session;

            // For itemId 0 the caller gets this blank Sp_itemContent instead of null; any other id
            // replaces it with whatever the lookup returns.
            Sp_itemContent resultEntity = new Sp_itemContent();

            if (itemId != 0)
            {
                resultEntity = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            }
            return resultEntity;
        }
    }
}
