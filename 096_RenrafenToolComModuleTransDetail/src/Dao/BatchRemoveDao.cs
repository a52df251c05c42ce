/*
 * Overwrites the Content column of item-content rows whose itemId matches, through the inherited
 * Session, so ToolCode must be set first.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    public class BatchRemoveDao : CommonBaseDao, IDao.IBatchRemoveDao
    {
        public void Update(int itemId, string content)
        {
            Session.UpdateByWhere(new Sp_itemContent() { Content = content }, "itemId={0}", itemId);
        }
    }
}
