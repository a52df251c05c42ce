/*
 * Reads and updates the records a check step needs for one item: its pictures, its WeiDian sell
 * properties, its transfer record and the item itself. Each method takes one Session from BaseDao
 * and runs a single query or key-based update through it, so the methods share no state and can be
 * called in any order.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;

namespace Renrafen.Tool.Weidian.Dao
{
    public class CommonCheckDao : BaseDao, ICommonCheckDao
    {
       

        /// <summary>
        /// 获取宝贝图片列表
        /// </summary>
        public IList<VDSp_pictures> GetSppicturesList(int itemId)
        {
            IList<VDSp_pictures> spPicturesList = null;

            Session session = Session;
            if (session != null)
            {
                // Pictures with a non-null keys value are left out, and the rest are ordered by
                // picindex.
                spPicturesList=session.GetEntityListByWhere<VDSp_pictures>("itemid={0} and keys is null order by picindex ", itemId);               
            }
            return spPicturesList;
        }

        /// <summary>
        /// 获取宝贝自定义属性列表
        /// </summary>
        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            IList<Sp_sellProperty> result = null;

            Session session = Session;
            if (session != null)
            {
                // The WeiDian system id filter excludes rows that have the same item id under
                // other systems.
                result = session.GetEntityListByWhere<Sp_sellProperty>("itemid={0} and sysId={1}", itemId, (int)(ProductSysEnum.WeiDian));
            }
            return result;
        }
          /// <summary>
        /// 转换记录
        /// </summary>
        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            Sp_transferRecord result = null;

            Session session = Session;
            if (session != null)
            {
                // The record must belong to the logged-in user and have this item as its WeiDian
                // target. If several records match, the first one is taken.
                result = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}and targetsysId={1} and targetItemId={2}", CurrentLoginUser.UserName, (int)(ProductSysEnum.WeiDian), itemId);
            }
            return result;
        }

        /// <summary>
        /// 修改转换记录
        /// </summary>
        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            Session session = Session;
            if (session != null)
            {
                // Updates the row that matches the entity's key, so trans should be a record that
                // was read first, for example from GetSptransferRecord.
                session.UpdateByKey<Sp_transferRecord>(trans);
            }
        }

        /// <summary>
        /// 更新宝贝
        /// </summary>
        public void UpdateSpitem(Sp_item item)
        {
            Session session = Session;
            if (session != null)
            {
                // Updates the item row that matches the entity's key.
                session.UpdateByKey<Sp_item>(item);
            }
        }
    }
}
