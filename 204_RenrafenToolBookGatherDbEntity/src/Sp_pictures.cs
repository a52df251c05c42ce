/*
 * Maps one row of the "sp_pictures" table onto an object that keeps every column value in a single
 * EntityCustom store rather than in its own fields. Each typed property reads its column through
 * DataConvert and writes the raw value back under the same key, so the object holds no state apart
 * from that store. The static helpers move data in both directions. TransDataTableToEntityList
 * builds one entity per DataTable row by copying every column by name. ConnectValuesWithChar hands
 * the stores of a list of entities to ValuesConnectUtil, which joins one field's values into a
 * single string.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 产品图片表
    /// </summary>
    public class Sp_pictures : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_pictures()
        {
            // Each new entity gets its own empty store tagged with the table name. Clone later
            // swaps this store out, so a clone never shares the constructor's store with its
            // source.
            entityCus = new EntityCustom("sp_pictures");//指定表名
        }

        /// <summary>
        /// This store is the only place column values live. It is private and has no setter, so
        /// only the constructor and Clone ever replace it.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // The store is exposed by reference, so callers such as TransDataTableToEntityList
            // fill it directly through SetValue and bypass the typed properties.
            get { return entityCus; }
        }

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            // The property is tied to its data by the key string, not by the property name.
            // TransDataTableToEntityList stores each value under its DataTable column name, so a
            // column named "id" is what this getter reads back.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// ismodify：是否修改
        /// </summary>
        public int Ismodify
        {
            get { return DataConvert.ToInt(entityCus["ismodify"]); }
            set { entityCus["ismodify"] = value; }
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
        /// keys：网店中的编号
        /// </summary>
        public string Keys
        {
            get { return DataConvert.ToString(entityCus["keys"]); }
            set { entityCus["keys"] = value; }
        }

        /// <summary>
        /// localpath：本地路径
        /// </summary>
        public string Localpath
        {
            get { return DataConvert.ToString(entityCus["localpath"]); }
            set { entityCus["localpath"] = value; }
        }

        /// <summary>
        /// picIndex：图片序号
        /// </summary>
        public int Picindex
        {
            // The key here is "picIndex" while the property is spelled Picindex. Only the key
            // string has to match the column name that the row loader used.
            get { return DataConvert.ToInt(entityCus["picIndex"]); }
            set { entityCus["picIndex"] = value; }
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
        /// url：地址
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_pictures Clone()
        {
            Sp_pictures newEnt = new Sp_pictures();
            // The copy comes from EntityCustom.Clone and replaces the store the constructor just
            // made. The new entity therefore starts with the source's values, not an empty store.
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
        public static string ConnectValuesWithChar(IList<Sp_pictures> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null straight away and never calls ValuesConnectUtil.
            // Callers must expect null, not an empty string, in that case.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // The stores are gathered in list order. For three pictures, entList holds their
                // three EntityCustom objects in that same order.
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
        public static string ConnectValuesWithChar(IList<Sp_pictures> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // This overload fixes the separator to a comma and passes everything else through
            // unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_pictures> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_pictures> res = new List<Sp_pictures>();
            Sp_pictures ent = null;
            // An empty table skips the loop and returns an empty list, never null. A null table
            // throws NullReferenceException when dt.Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_pictures();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied, including ones no property reads. A table with 2
                    // rows and 3 columns gives 2 entities and 6 SetValue calls.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
