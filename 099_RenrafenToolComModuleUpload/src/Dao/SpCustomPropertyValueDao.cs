/*
 * Collects the custom property values of one item in two steps. It first fetches the ids of the
 * item's Sp_customProperty rows, then queries Sp_customPropertyValue once per id and appends the
 * results in the order the ids came back.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpCustomPropertyValueDao : CommonBaseDao, ISpCustomPropertyValueDao
    {

        /// <summary>
        /// 获取商品属性值列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetEntityListByItemId(int itemId)
        {
            IList<Sp_customPropertyValue> resultList = new List<Sp_customPropertyValue>();

            IList<int> idList = this.Session.GetIdListByWhere<Sp_customProperty>("itemid={0}", itemId);

            // Returns null, not an empty list, when the item has no custom properties; an item
            // whose properties have no values gets an empty list instead.
            if (idList == null || idList.Count == 0)
            {
                return null;
            }

            foreach (int id in idList)
            {
                // Each query filters on both itemid and the property id, and passes the field
                // names Custompropertyname, Custompropertyvalue and PicFile to the query helper.
                IList<Sp_customPropertyValue> tempResult = Session.GetEntityListByWhere<Sp_customPropertyValue>("itemid={0} and customPropertyId={1} ", new object[] { itemId, id },
                                                                                                               "Custompropertyname",
                                                                                                               "Custompropertyvalue",
                                                                                                               "PicFile");

                if (tempResult != null && tempResult.Count > 0)
                {
                    foreach (Sp_customPropertyValue value in tempResult)
                    {
                        resultList.Add(value);
                    }
                }

            }
            return resultList;
        }

    }
}
