/*
 * Wraps one row of the sp_item table as a typed object. Every property reads and writes a named
 * column in one EntityCustom store, so that store, not any field, holds the values. Rows come in
 * through TransDataTableToEntityList, which fills a fresh store per DataTable row. Clone gives a
 * second instance a copy of the store. ConnectValuesWithChar passes the stores of a list to
 * ValuesConnectUtil to join one column's values into a string.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 待上传产品（产品表）
    /// </summary>
    public class NewUploadSpItem : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public NewUploadSpItem()
        {
            // The table name travels with the store. Each new entity therefore starts out bound to
            // sp_item, with no column values set by this class.
            entityCus = new EntityCustom("sp_item");//指定表名
        }

        /// <summary>
        /// Set only by the constructor, or by Clone on the new copy. All properties of one instance
        /// therefore share this single store.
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
        /// id：编号
        /// </summary>
        public int Id
        {
            // The getter converts whatever object the store holds under "id" through DataConvert.
            // A value loaded from a DataTable can be any object type and is still read back as an
            // int.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// code：编码
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// onlinekey：网店中的商品编号
        /// </summary>
        public string Onlinekey
        {
            // The key here is all lower case, "onlinekey". A DataTable column spelled another way
            // only reaches this property if EntityCustom treats the two names as equal.
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }

        /// <summary>
        /// showurl：商品展示地址
        /// </summary>
        public string Showurl
        {
            get { return DataConvert.ToString(entityCus["showurl"]); }
            set { entityCus["showurl"] = value; }
        }

        /// <summary>
        /// sysid：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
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
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public NewUploadSpItem Clone()
        {
            NewUploadSpItem newEnt = new NewUploadSpItem();
            // Replaces the store the constructor just made, so the copy keeps whatever
            // entityCus.Clone() returns. The private field is reachable because newEnt is the same
            // class.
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
        public static string ConnectValuesWithChar(IList<NewUploadSpItem> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null without calling ValuesConnectUtil, so callers get
            // null rather than a string when there are no items.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Stores are added in list order, so the joined result follows the input order.
                // Each element must be non-null, because its EntityCustom is read directly.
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
        public static string ConnectValuesWithChar(IList<NewUploadSpItem> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Delegates to the full overload with ',' as the connecting character. A null or empty
            // list still yields null.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<NewUploadSpItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<NewUploadSpItem> res = new List<NewUploadSpItem>();
            NewUploadSpItem ent = null;
            // dt must be non-null. A table with zero rows yields an empty list, not null, unlike
            // ConnectValuesWithChar.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new NewUploadSpItem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own column name, including columns no
                    // property reads. The raw cell object is stored unconverted, and conversion
                    // happens only when a getter runs.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
