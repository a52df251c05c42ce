/*
 * Loads the first food-safety record linked to an item id through the inherited Session.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpFoodSecurityDao : CommonBaseDao, ISpFoodSecurityDao
    {

        /// <summary>
        /// 获取一条食品安全管理法信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_foodSecurity GetEntityByItemId(int itemId)
        {
            // Only id 0 returns null without a query; any other id, negatives included, is looked
            // up and may also come back null.
            if (itemId == 0)
            {
                return null;
            }

            Session session = this.Session;

            Sp_foodSecurity resultEntity = session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", itemId);

            return resultEntity;
        }

    }
}
