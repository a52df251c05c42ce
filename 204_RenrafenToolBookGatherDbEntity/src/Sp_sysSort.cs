/*
 * Represents one row of the "sp_sysSort" table, which links an item and shop to a system category
 * by id, name and path. All column values live in a private EntityCustom store, and each typed
 * property converts on read and writes the raw value back. TransDataTableToEntityList fills fresh
 * entities from a DataTable by column name. ConnectValuesWithChar passes the stores of a list to
 * ValuesConnectUtil to join one field's values, and Clone copies the store into a new instance.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 产品系统类目表
    /// </summary>
    public class Sp_sysSort : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_sysSort()
        {
            // The store is tagged with "sp_sysSort". That table name travels with the store
            // whenever a helper passes it on to CommonUtil code.
            entityCus = new EntityCustom("sp_sysSort");//指定表名
        }

        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // The store is returned by reference, so any change made through it also shows up
            // through the typed properties.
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
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// sysSortId：系统类目编号
        /// </summary>
        public int Syssortid
        {
            // This reads the "sysSortId" key, the id of the category itself. It is a separate
            // value from Id, the row's own number.
            get { return DataConvert.ToInt(entityCus["sysSortId"]); }
            set { entityCus["sysSortId"] = value; }
        }

        /// <summary>
        /// syssortname：系统类目名称
        /// </summary>
        public string Syssortname
        {
            get { return DataConvert.ToString(entityCus["syssortname"]); }
            set { entityCus["syssortname"] = value; }
        }

        /// <summary>
        /// syssortpath：系统类目路径
        /// </summary>
        public string Syssortpath
        {
            // The path is kept as a single string under "syssortpath". Any splitting into levels
            // is left to the caller.
            get { return DataConvert.ToString(entityCus["syssortpath"]); }
            set { entityCus["syssortpath"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_sysSort Clone()
        {
            Sp_sysSort newEnt = new Sp_sysSort();
            // The new instance gets a copy from EntityCustom.Clone in place of the empty store its
            // constructor made.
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
        public static string ConnectValuesWithChar(IList<Sp_sysSort> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // An empty or null list gives null rather than an empty string, and the utility is
            // never called.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // The stores are collected in list order, so the joined values keep that order.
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
        public static string ConnectValuesWithChar(IList<Sp_sysSort> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // The default separator is a comma. For example, a call with fieldName "syssortname"
            // joins that column's values with ','.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_sysSort> TransDataTableToEntityList(DataTable dt)
        {
            // The result list is created before the loop, so a table with no rows still returns an
            // empty list rather than null.
            IList<Sp_sysSort> res = new List<Sp_sysSort>();
            Sp_sysSort ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_sysSort();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each column's value is stored under that column's own name. A property
                    // returns data only if its key matches one of these names.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
