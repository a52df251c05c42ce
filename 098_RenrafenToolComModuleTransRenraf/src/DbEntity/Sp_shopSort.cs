/*
 * Wraps one sp_shopSort row, holding an item id with shop and shop-category columns, in an
 * EntityCustom store keyed by column name. Properties convert on read through DataConvert and
 * store raw values on write. The static helpers build entities from a DataTable or join one column
 * across many entities, working on the stores directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_shopSort表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_shopSort : BaseEntity
    {
        /// <summary>
        /// Backing store for every column; Clone replaces it on the copy.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_shopSort()
        {
            // The store is bound to the sp_shopSort table here.
            entityCus = new EntityCustom("sp_shopSort");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            // Stored as DateTime when set; a value loaded from a DataTable is converted by
            // ToDateTime each time it is read.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// shopid：店铺编号
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// shopsort：店铺分类名称
        /// </summary>
        public string Shopsort
        {
            // Category name kept as text next to the numeric shopsortid below; the two are set
            // independently.
            get { return DataConvert.ToString(entityCus["shopsort"]); }
            set { entityCus["shopsort"] = value; }
        }

        /// <summary>
        /// shopsortid：店铺分类编号
        /// </summary>
        public int Shopsortid
        {
            get { return DataConvert.ToInt(entityCus["shopsortid"]); }
            set { entityCus["shopsortid"] = value; }
        }

        #endregion

        public Sp_shopSort Clone()
        {
            Sp_shopSort entity = new Sp_shopSort();
            // Drops the constructor's new store and uses a clone of this entity's store instead.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_shopSort> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                // Null or empty input returns null, which differs from TransDataTableToEntityList
                // returning an empty list.
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            // The join itself happens in ValuesConnectUtil over the raw stores, so the typed
            // properties' conversions are not applied.
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_shopSort> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma shorthand for the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_shopSort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_shopSort> list = new List<Sp_shopSort>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_shopSort entity = new Sp_shopSort();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column, whether or not a property reads it; a null dt throws at
                    // dt.Rows.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
