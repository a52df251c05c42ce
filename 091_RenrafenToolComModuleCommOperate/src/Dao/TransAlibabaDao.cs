/*
 * Reads the stored source data of a collected Alibaba item from the local database through the
 * base class Session: pictures, source category, item record, properties and content, each
 * filtered by item id. It also reduces a category's property list to one property per key, keeping
 * the one with the lower Valuetype.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.ToolBox.Engine.New;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    class TransAlibabaDao : BaseDao, ITransAlibabaDao
    {
        #region 阿里巴巴
        /// <summary>
        /// 获取宝贝的有效图数据
        /// </summary>
        public IList<Sp_pictures> GetPhotos(int itemId)
        {
            Session session = this.Session;
            // The {0} placeholder in the where text is filled from the object array.
            return session.GetEntityListByWhere<Sp_pictures>("itemid={0}", new object[] { itemId });
        }

        /// <summary>
        /// 取原始分类数据
        /// </summary>
        public Sp_sysSort GetSourceProductSort(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId = {0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 取原始阿里巴巴商品数据
        /// </summary>
        public Sp_alibabaItem GetSpAlibabaItemByItemId(string itemId)
        {
            var session = this.Session;
            // Unlike the other lookups, this one takes the item id as a string.
            return session.GetFristEntityByWhere<Sp_alibabaItem>("itemId={0}", new object[] { itemId });
        }


        /// <summary>
        /// 取原始产品属性数据
        /// </summary>
        public IList<Sp_property> GetProductProperty(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_property>("itemId={0}", new object[] { itemId }, true);
        }

        /// <summary>
        /// 取原始产品内容数据
        /// </summary>
        public Sp_itemContent GetItemContent(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemId }, true);
        }
        #endregion

        /// <summary>
        /// 获取自己分类的所有属性(此属性--只包括自己分类设置的2.3级的属性)
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        /// <remarks>key为keys,value为最高2级属性对象</remarks>
        public Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId)
        {
            // Returns null when the category has no properties.
            var list = ToolServer.ProductData.GetPropertyBySortId(sortId);

            //此方法返回数据已经处理过级别(返回数据只包含分类中的2或3级属性)
            if (list == null || list.Count <= 0) return null;

            //因为前关掉已经做过优先级处理(暂时写到方法里,方便查看)
            Dictionary<string, Sys_sysProperty> dic = new Dictionary<string, Sys_sysProperty>();
            // A later entry with the same Keys replaces the stored one only if its Valuetype is
            // strictly smaller. Ties keep the first seen. For example, for one key, Valuetype 3
            // then 2 keeps 2, and 2 then 3 also keeps 2.
            foreach (var keysObj in list)
            {
                //当大于此时，说明此更高级属性放在属性列表中至后
                if (dic.ContainsKey(keysObj.Keys))
                {
                    //取级别更高的属性合并
                    if (dic[keysObj.Keys].Valuetype > keysObj.Valuetype)
                    {
                        dic[keysObj.Keys] = keysObj;
                    }
                }
                else
                {
                    dic[keysObj.Keys] = keysObj;
                }
            }

            // The map holds exactly one property for each distinct Keys value.
            return dic;
        }

    }
}
