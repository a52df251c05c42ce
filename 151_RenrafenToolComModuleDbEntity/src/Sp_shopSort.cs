/*
 * Holds one row of the sp_shopSort table: an item, a shop and a shop category given by id and
 * name, with a modification time. The properties read and write named values in one EntityCustom
 * and convert each read through DataConvert. There is no Id accessor here. Rows come from the
 * constructor or from a DataTable copied column by column. Clone and the static join helpers work
 * only on that EntityCustom.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 产品店铺分类表
    /// </summary>
    public class Sp_shopSort : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_shopSort()
        {
            // The table name goes into the EntityCustom created here. Clone replaces this object
            // in the copy.
            entityCus = new EntityCustom("sp_shopSort");//指定表名
        }

        /// <summary>
        /// This is the only state the class holds. All five properties read and write keys in this
        /// object.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            // The getter converts with DataConvert.ToInt on every read, and the setter stores the
            // int as given under "itemId".
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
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
            // Shopsort holds the category name as a string. Shopsortid below holds the number
            // under a separate key, and setting one never updates the other.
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

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_shopSort Clone()
        {
            Sp_shopSort newEnt = new Sp_shopSort();
            // The copy receives only a cloned EntityCustom, since the class has no other fields.
            newEnt.entityCus = this.entityCus.Clone();
            return newEnt;
        }

        /// <summary>
        /// 转换列表中的制定字段进行连接
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">字段名</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">字符封装</param>
        /// <param name="trim">是否去掉两端的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sp_shopSort> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, not an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Item order is kept in the joined text. A null item throws a
                // NullReferenceException.
                entList.Add(list[i].EntityCustom);
            }
            return Renrafen.CommonUtil.ValuesConnectUtil.ConnectValuesWithChar(entList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 转换列表中的制定字段进行连接
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">字段名</param>
        /// <param name="wrapCharType">字符封装</param>
        /// <param name="trim">是否去掉两端的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sp_shopSort> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // This overload fixes the separator to a comma. For example, fieldName "shopsortid"
            // over two rows joins their two ids as one comma-separated string.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_shopSort> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list, and a null table throws at dt.Rows.
            IList<Sp_shopSort> res = new List<Sp_shopSort>();
            Sp_shopSort ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_shopSort();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied by name, including columns no property reads. Null
                    // cells arrive as DBNull.Value and are stored that way.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
