/*
 * Reads and updates the records of a single product: its pictures, its sell properties under sysId
 * 22, its description, and the transfer record that targets it. It also removes special characters
 * from item names. Every method gets its database session from the inherited Session property and
 * queries with where-text that uses numbered placeholders. The getters share one pattern: when a
 * session exists they preset an empty result, return that result for ids of zero or less, and
 * otherwise query. Their exceptions are written to the log instead of being thrown. The two
 * name-cleaning methods strip the same set of characters before saving the item by key.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
namespace Renrafen.Tool.QuaveZa.Dao
{
    /// <summary>
    /// 单个商品转换定义实现类（公共模块）
    /// 作成日 2010/05/25
    /// </summary>
    public class CommonCheckDao : BaseDao, ICommonCheckDao
    {
        /// <summary>
        /// 根据itemId取得sp_pictures
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSppicturesList(int itemId)
        {
            var session = Session;
            IList<Sp_pictures> list = null;
            try
            {
           
                // When a session exists the result starts as an empty list, so an id of zero or
                // less returns an empty list. Without a session the result stays null.
                if (session != null)
                {
                    list = new List<Sp_pictures>();
                }
                if (itemId <= 0)
                {
                    return list;
                }
                // Pictures come back sorted by picindex. With no session and a positive id this
                // call throws; the catch logs the error and the method returns null.
                list = session.GetEntityListByWhere<Sp_pictures>("itemid={0} order by picindex ", itemId);
            
        }
            catch (Exception ex)
            {
                Log.WriteLog("获取商品主图信息出现异常！" + ex);
            }
            return list;
    }
        /// <summary>
        /// 根据itemId取得Sp_sellProperty
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            IList<Sp_sellProperty> list = null;
            var session = Session;
            try
            {
            if (session != null)
            {
                list = new List<Sp_sellProperty>();
            }
            if (itemId <= 0)
            {
                return list;
            }
            // Only rows with sysId 22 are read, so properties stored for the same item under other
            // sysId values are not returned.
            list = session.GetEntityListByWhere<Sp_sellProperty>("itemid={0} and sysId={1}", itemId, 22);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取商品销售属性出现异常！" + ex);
            }
            return list;
        }

        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            Sp_transferRecord model = null;
            var session = Session;
            try
            {
            if (session != null)
            {
                model = new Sp_transferRecord();
            }
            if (itemId <= 0)
            {
                return model;
            }
            // Matches on the logged-in user's name, target sysId 22 and target item id. Only the
            // first matching record is returned, so any other matches are ignored.
            model = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}and targetsysId={1} and targetItemId={2}", CurrentLoginUser.UserName, 22, itemId);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取单个Sp_transferRecord信息出现异常！" + ex);
            }
            return model;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="trans"></param>
        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            var session = Session;
            if (session != null)
            {
                // Saves the whole record by its key. Without a session nothing is saved and no
                // error is raised.
                session.UpdateByKey<Sp_transferRecord>(trans);                
            }
     
        }
        public void UpdateSpitem(Sp_item item)
        {
            var session = Session;
            var content = string.Empty;
            // The name is cleaned only for a non-null item with a positive Id. Otherwise the item
            // reaches the update unchanged.
            if (item != null && item.Id > 0)
            {
                content = item.Name;
                var list = new List<string>() 
                        {"~","!","@","#","$","%","^","&","*","$","\\","/"};
                foreach (var str in list)
                {
                    // Each listed character is removed wherever it appears, so "A~B/C#" becomes
                    // "ABC". The second "$" entry finds nothing left to remove.
                    content = content.Replace(str, "");
                }
                item.Name = content;
            }
            if (session != null)
            {
                // The update runs whenever a session exists, including when the name-cleaning step
                // above was skipped.
                session.UpdateByKey<Sp_item>(item);
            }

        }

        /// <summary>
        /// 获取单个商品描述
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetSpitemContent(int itemId)
        {
            Sp_itemContent model = null;
            var session = Session;
            try
            {

             if (session != null)
             {
                 model = new Sp_itemContent();
             }
             if (itemId <= 0)
             {
                 return model;
             }
             // Only the first description row found for the item is returned.
             model = session.GetFristEntityByWhere<Sp_itemContent>(" itemid={0}", itemId);
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理商品描述出现异常！" + ex);
            }
            return model;
        }
        /// <summary>
        /// 清除商品名称特殊字符
        /// </summary>
        /// <param name="itemId"></param>
        public void UpdateSpItemById(int itemId)
        {
            var session = Session;
            Sp_item item=null;
            if (itemId <= 0)
            {
                // An id of zero or less ends the call before any query, so nothing is loaded or
                // saved.
                return;
            }
            try
            {
                // Loading, cleaning and saving all happen inside one try block. Any failure among
                // them is logged and swallowed, and the caller gets no signal that the name was
                // left as it was.
                item = session.GetFristEntityByWhere<Sp_item>(" id={0}", itemId);
                var content = string.Empty;
                if (item != null && item.Id > 0)
                {
                    content = item.Name;
                    var list = new List<string>() 
                        {"~","!","@","#","$","%","^","&","*","$","\\","/"};
                    foreach (var str in list)
                    {
                        content = content.Replace(str, "");
                    }
                    item.Name = content;
                }

                session.UpdateByKey<Sp_item>(item);
            }
            catch (Exception ex)
            {
                Log.WriteLog("清除商品名称特殊字符出错!" + ex);
            }

        }

    }
}
