/*
 * Holds one row of the sp_foodSecurity table as typed properties over a single EntityCustom store,
 * which is created with that table name. Each getter reads a column by key and converts it through
 * DataConvert, and each setter writes the value back under the same key, so the store is the only
 * state. TransDataTableToEntityList fills new stores column by column from a DataTable. Clone
 * copies the store, and ConnectValuesWithChar passes the stores of a list to ValuesConnectUtil so
 * one field's values can be joined.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 产品食品安全信息表
    /// </summary>
    public class Sp_foodSecurity : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_foodSecurity()
        {
            // Each instance gets its own store bound to the table name. No column is written here,
            // so every column is absent until a setter or TransDataTableToEntityList fills it.
            entityCus = new EntityCustom("sp_foodSecurity");//指定表名
        }

        /// <summary>
        /// This is the entity's only state, and every property is a view over it keyed by column
        /// name. Clone assigns this field on another instance after construction, which a readonly
        /// field would not allow.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the store itself, not a copy, so values set through it are seen by the typed
            // properties and the other way round.
            get { return entityCus; }
        }

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            // The key must match the column name exactly as written here. The getter converts
            // whatever is stored through DataConvert.ToInt, while the setter stores the int as
            // given.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// contact：联系方式
        /// </summary>
        public string Contact
        {
            get { return DataConvert.ToString(entityCus["contact"]); }
            set { entityCus["contact"] = value; }
        }

        /// <summary>
        /// designCode：产品标准号
        /// </summary>
        public string Designcode
        {
            get { return DataConvert.ToString(entityCus["designCode"]); }
            set { entityCus["designCode"] = value; }
        }

        /// <summary>
        /// factory：生产厂家
        /// </summary>
        public string Factory
        {
            get { return DataConvert.ToString(entityCus["factory"]); }
            set { entityCus["factory"] = value; }
        }

        /// <summary>
        /// factorySite：厂址
        /// </summary>
        public string Factorysite
        {
            get { return DataConvert.ToString(entityCus["factorySite"]); }
            set { entityCus["factorySite"] = value; }
        }

        /// <summary>
        /// foodAdditive：食品添加剂
        /// </summary>
        public string Foodadditive
        {
            get { return DataConvert.ToString(entityCus["foodAdditive"]); }
            set { entityCus["foodAdditive"] = value; }
        }

        /// <summary>
        /// healthProductNo：保健食品批准文号
        /// </summary>
        public string HealthProductNo
        {
            get { return DataConvert.ToString(entityCus["healthProductNo"]); }
            set { entityCus["healthProductNo"] = value; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            // The key is the camel-cased itemId, while the property is spelled Itemid, so lookups
            // depend on this string and not on the property name.
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// mix：配料表
        /// </summary>
        public string Mix
        {
            get { return DataConvert.ToString(entityCus["mix"]); }
            set { entityCus["mix"] = value; }
        }

        /// <summary>
        /// period：保质期
        /// </summary>
        public string Period
        {
            get { return DataConvert.ToString(entityCus["period"]); }
            set { entityCus["period"] = value; }
        }

        /// <summary>
        /// planStorage：储藏方法
        /// </summary>
        public string Planstorage
        {
            get { return DataConvert.ToString(entityCus["planStorage"]); }
            set { entityCus["planStorage"] = value; }
        }

        /// <summary>
        /// prdLicenseNo：生产许可证号
        /// </summary>
        public string Prdlicenseno
        {
            get { return DataConvert.ToString(entityCus["prdLicenseNo"]); }
            set { entityCus["prdLicenseNo"] = value; }
        }

        /// <summary>
        /// productDateEnd：生产日期（止）
        /// </summary>
        public DateTime Productdateend
        {
            // productDateStart and productDateEnd are separate columns, and nothing here keeps the
            // end after the start. The stock date pair below works the same way.
            get { return DataConvert.ToDateTime(entityCus["productDateEnd"]); }
            set { entityCus["productDateEnd"] = value; }
        }

        /// <summary>
        /// productDateStart：生产日期（起）
        /// </summary>
        public DateTime Productdatestart
        {
            get { return DataConvert.ToDateTime(entityCus["productDateStart"]); }
            set { entityCus["productDateStart"] = value; }
        }

        /// <summary>
        /// stockDateEnd：进货日期（止）
        /// </summary>
        public DateTime Stockdateend
        {
            get { return DataConvert.ToDateTime(entityCus["stockDateEnd"]); }
            set { entityCus["stockDateEnd"] = value; }
        }

        /// <summary>
        /// stockDateStart：进货日期（起）
        /// </summary>
        public DateTime Stockdatestart
        {
            get { return DataConvert.ToDateTime(entityCus["stockDateStart"]); }
            set { entityCus["stockDateStart"] = value; }
        }

        /// <summary>
        /// supplier：供货商
        /// </summary>
        public string Supplier
        {
            get { return DataConvert.ToString(entityCus["supplier"]); }
            set { entityCus["supplier"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_foodSecurity Clone()
        {
            // The new instance's constructor builds a fresh store with the table name, and the
            // next step replaces it.
            Sp_foodSecurity newEnt = new Sp_foodSecurity();
            // Setting the private field of another instance is allowed because both are
            // Sp_foodSecurity. What the copy contains depends on EntityCustom.Clone.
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
        public static string ConnectValuesWithChar(IList<Sp_foodSecurity> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, not an empty string, so callers must check for
            // null.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Stores are added in list order, so the joined values follow the order of the
                // entities.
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
        public static string ConnectValuesWithChar(IList<Sp_foodSecurity> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma and passes wrapping and trimming through unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_foodSecurity> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list, never null. A null table throws
            // NullReferenceException when dt.Rows is read.
            IList<Sp_foodSecurity> res = new List<Sp_foodSecurity>();
            Sp_foodSecurity ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity is needed for each row. Reusing one instance would make every list
                // element share the same store.
                ent = new Sp_foodSecurity();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own ColumnName, including columns no
                    // property reads. The typed getters only see a value when the query's column
                    // name matches the key they use.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
