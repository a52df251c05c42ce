/*
 * Loads an item's properties from the inherited Session, either all of them with their system
 * property definitions attached or only those with one property id.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    public class SpPropertyDao : CommonBaseDao, ISpPropertyDao
    {
        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetList(int itemId)
        {
            IList<Sp_property> resultList = new List<Sp_property>();

            // Non-positive ids return an empty list, and a null query result is replaced by an
            // empty one.
            if (itemId > 0)
            {
                resultList = Session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);

                if (resultList == null)
                {
                    resultList = new List<Sp_property>();
                }

                foreach (Sp_property entity in resultList)
                {
                    // Each row costs one ToolServer.ProductData.GetPropertyById call to fill
                    // SysProperty.
                    entity.SysProperty = ToolServer.ProductData.GetPropertyById(entity.Propertyid);
                }
            }

            return resultList;
        }

        public IList<Sp_property> GetList(int itemId, int propertyId)
        {
            IList<Sp_property> resultList = new List<Sp_property>();

            Session session = this.Session;

            // Both ids must be positive, otherwise an empty list comes back. This overload does
            // not fill SysProperty and returns the query result without a null substitution.
            if (propertyId > 0 && itemId > 0)
            {
                resultList = session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", itemId, propertyId);
            }

            return resultList;
        }
    }
}
