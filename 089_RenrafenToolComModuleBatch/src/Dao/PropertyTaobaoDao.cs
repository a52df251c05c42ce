/*
 * Does the same property work for Taobao items: it reads category rows and item names for a set of
 * ids and rewrites the property rows of one item. The id lists are joined into SQL in-filters. The
 * replace step runs a delete followed by inserts in a single transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Renrafen.CommonUtil;
using Renrafen.DataUtil;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    class PropertyTaobaoDao: CommonBaseDao, IPropertyTaobaoDao
    {
        #region IPropertyTaobaoDao 成员

        public IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList)
        {
            // Null or empty input returns null, not an empty list.
            if ((itemIdList == null) || (itemIdList.Count <= 0))
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();

            foreach (int itemId in itemIdList)
            {
                sb.Append(itemId + ",");
            }

            // The trailing comma left by the loop is trimmed: ids 5 and 8 give "5,8," and then the
            // filter itemId in(5,8).
            return Session.GetEntityListByWhere<Sp_sysSort>(string.Format("itemId in({0})", sb.ToString().Trim(new char[1] { ',' })), null);
        }

        public IList<string> GetItemNames(IList<int> itemIdList)
        {
            if ((itemIdList == null) || (itemIdList.Count <= 0))
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();

            foreach (int itemId in itemIdList)
            {
                sb.Append(itemId + ",");
            }

            // Only names are fetched. Their order follows the query result, not the input list.
            IList<Sp_item> sp_items = Session.GetEntityListByWhere<Sp_item>(string.Format("id in({0})", sb.ToString().Trim(new char[1] { ',' })), null, new string[1] { "name" });
            IList<string> names;

            // No rows found also returns null.
            if ((sp_items == null) || (sp_items.Count <= 0))
            {
                return null;
            }
            names = new List<string>();
            foreach (Sp_item sp_item in sp_items)
            {
                names.Add(sp_item.Name);
            }

            return names;
        }

        public void SaveSpProperty(int itemId, IList<PropertyValueTaobaoViewEntity> viewEntityList)
        {
            if ((viewEntityList == null) || (viewEntityList.Count <= 0) || (itemId <= 0))
            {
                return;
            }
            Session session = Session;
            // The shop id is taken from the item row and reused for every new property row.
            int shopId = session.GetEntityByKey<Sp_item>(itemId).Shopid;

            try
            {
                session.BeginTransaction();

                string propertyIdString = null;
                // Joins the property ids with commas. The first append onto null yields just the
                // id, so ids 4 and 9 give "4,9".
                for (int i = 0; i < viewEntityList.Count; i++)
                {
                    if (propertyIdString == null)
                    {
                        propertyIdString += viewEntityList[i].PropertyId;
                    }
                    else
                    {
                        propertyIdString += "," + viewEntityList[i].PropertyId;
                    }
                }

                // Old values of the edited properties are cleared first so that the inserts
                // replace them instead of adding to them. Properties not in the list are
                // untouched.
                string deleteSql = string.Format("delete from sp_property where itemId={0} and propertyId in({1})", itemId, propertyIdString);
                session.ExecuteNonQuery(deleteSql);

                Sp_property sp_property = null;
                IList<string> propertyValues = null;
                for (int i = 0; i < viewEntityList.Count; i++)
                {
                    propertyValues = viewEntityList[i].PropertyValues;
                    // One row is inserted per value, so a property with three values gets three
                    // rows.
                    for (int k = 0; k < propertyValues.Count; k++)
                    {
                        sp_property = new Sp_property();
                        sp_property.Itemid = itemId;
                        sp_property.Propertyid = viewEntityList[i].PropertyId;
                        sp_property.Sysid = viewEntityList[i].SysId;
                        sp_property.Shopid = shopId;
                        sp_property.Propertykeys = viewEntityList[i].PropertyKey;
                        // The k-th name labels the k-th value. When there is no name at that
                        // position the value is used as the name, for example values [x, y] with
                        // names [Blue] give (Blue, x) and (y, y).
                        if (viewEntityList[i].PropertyNames.Count > k)
                        {
                            sp_property.Name = viewEntityList[i].PropertyNames[k];
                        }
                        else
                        {
                            sp_property.Name = propertyValues[k];
                        }
                        sp_property.Value = propertyValues[k];
                        sp_property.Modifytime = DateTime.Now;

                        session.Insert<Sp_property>(sp_property);
                    }
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // The exception is logged, the delete and any inserts are rolled back, and it is
                // rethrown.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        #endregion
    }
}
