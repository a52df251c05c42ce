/*
 * Maps one row of the sp_importDefaultValueItem table to an entity whose typed properties all read
 * and write one keyed EntityCustom store, which the constructor creates. Getters convert the
 * stored object with DataConvert, and setters put the typed value back under the column key, so
 * the key strings must match the table's column names. The static helpers use that same store.
 * TransDataTableToEntityList fills a fresh entity for each DataTable row, ConnectValuesWithChar
 * passes the stores of a list to ValuesConnectUtil, and Clone puts a cloned store into a new
 * entity.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// Excel导入的图书默认值（价格、折扣、库存）
    /// </summary>
    public class Sp_importDefaultValueItem : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_importDefaultValueItem()
        {
            // Each instance gets its own store tagged with the table name, so entities never share
            // values unless Clone or a caller puts the same store in two places.
            entityCus = new EntityCustom("sp_importDefaultValueItem");//指定表名
        }

        /// <summary>
        /// Single backing store for every column. Because the field is private to this class, Clone
        /// can assign another instance's store directly.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the live store, not a copy, so values written through it show up in the
            // typed properties and the other way round.
            get { return entityCus; }
        }

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// isbn：ISBN
        /// </summary>
        public string Isbn
        {
            // Reads go through the column key, so a DataTable column loaded under a different name
            // is never seen by this property.
            get { return DataConvert.ToString(entityCus["isbn"]); }
            set { entityCus["isbn"] = value; }
        }

        /// <summary>
        /// bookname：书名
        /// </summary>
        public string Bookname
        {
            get { return DataConvert.ToString(entityCus["bookname"]); }
            set { entityCus["bookname"] = value; }
        }

        /// <summary>
        /// author：作者
        /// </summary>
        public string Author
        {
            get { return DataConvert.ToString(entityCus["author"]); }
            set { entityCus["author"] = value; }
        }

        /// <summary>
        /// publisher：出版社
        /// </summary>
        public string Publisher
        {
            get { return DataConvert.ToString(entityCus["publisher"]); }
            set { entityCus["publisher"] = value; }
        }

        /// <summary>
        /// price：价格
        /// </summary>
        public decimal Price
        {
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }

        /// <summary>
        /// discount：折扣
        /// </summary>
        public string Discount
        {
            // Discount is kept as text, so this getter does no numeric conversion, unlike Price
            // beside it.
            get { return DataConvert.ToString(entityCus["discount"]); }
            set { entityCus["discount"] = value; }
        }

        /// <summary>
        /// stock：库存
        /// </summary>
        public int Stock
        {
            get { return DataConvert.ToInt(entityCus["stock"]); }
            set { entityCus["stock"] = value; }
        }

        /// <summary>
        /// createtime：导入时间
        /// </summary>
        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_importDefaultValueItem Clone()
        {
            // The store made by this constructor call is replaced on the next line by a clone of
            // this one, so how deep the copy goes is decided by EntityCustom.Clone.
            Sp_importDefaultValueItem newEnt = new Sp_importDefaultValueItem();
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
        public static string ConnectValuesWithChar(IList<Sp_importDefaultValueItem> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, and ValuesConnectUtil
            // is never called. A null element would throw at list[i].EntityCustom below.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only the backing stores are passed on, so fieldName must be a column key such as
                // "isbn", not a property name such as Isbn.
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
        public static string ConnectValuesWithChar(IList<Sp_importDefaultValueItem> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the full overload, with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_importDefaultValueItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_importDefaultValueItem> res = new List<Sp_importDefaultValueItem>();
            Sp_importDefaultValueItem ent = null;
            // A null dt throws here. An empty table yields an empty list, unlike the null that
            // ConnectValuesWithChar returns for no items.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_importDefaultValueItem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own name, including columns with no
                    // matching property. A database null arrives as DBNull.Value from the DataRow
                    // and is stored as that value.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
