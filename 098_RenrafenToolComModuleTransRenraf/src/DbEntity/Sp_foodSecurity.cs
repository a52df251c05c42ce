/*
 * Wraps one sp_foodSecurity row, the food-safety details of one item, in an EntityCustom
 * container. Typed properties read each column through DataConvert and write raw values back under
 * the same key. The text columns cover the maker, site, licence, standard, ingredients, additives,
 * storage, shelf period and supplier. The two date ranges, for production and for stocking, are
 * held as separate start and end DateTime columns. TransDataTableToEntityList fills entities from
 * a DataTable, Clone copies one through the container's Clone, and ConnectValuesWithChar passes
 * the containers of a list to ValuesConnectUtil to join one field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_foodSecurity表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_foodSecurity : BaseEntity
    {
        /// <summary>
        /// Holds all column values. It is created in the constructor and replaced only on the copy
        /// made by Clone.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_foodSecurity()
        {
            entityCus = new EntityCustom("sp_foodSecurity");
        }

        public override EntityCustom EntityCustom
        {
            // The same container the properties use is returned, so a change through it is seen by
            // a later property read.
            get { return entityCus; }
        }

        #region 属性

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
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
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            // The only integer column besides Id; it ties this row to an item by number.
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
            // Held as free text, not a number or a date, so no unit or range is enforced here.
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
            // Start and end of the production range are separate columns. Nothing here checks that
            // the start comes before the end, or that both are set.
            get { return DataConvert.ToDateTime(entityCus["productDateEnd"]); }
            set { entityCus["productDateEnd"] = value; }
        }

        /// <summary>
        /// productDateStart：生产日期（起）
        /// </summary>
        public DateTime Productdatestart
        {
            // Converted through DataConvert.ToDateTime on every read; the setter stores the
            // DateTime as given.
            get { return DataConvert.ToDateTime(entityCus["productDateStart"]); }
            set { entityCus["productDateStart"] = value; }
        }

        /// <summary>
        /// stockDateEnd：进货日期（止）
        /// </summary>
        public DateTime Stockdateend
        {
            // Like the production range, the stocking range is two independent columns with no
            // ordering check between them.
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

        #endregion

        public Sp_foodSecurity Clone()
        {
            Sp_foodSecurity entity = new Sp_foodSecurity();
            // The container made by the constructor is replaced by a clone of this entity's
            // container, so the copy's properties read the source's values.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_foodSecurity> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // The i-th entity's container becomes the i-th element of the list handed to
                // ValuesConnectUtil, so order is preserved.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_foodSecurity> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma. Otherwise it behaves like the overload above,
            // including its null result for a null or empty list.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_foodSecurity> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_foodSecurity> list = new List<Sp_foodSecurity>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_foodSecurity entity = new Sp_foodSecurity();
                foreach (DataColumn dc in dt.Columns)
                {
                    // All columns are copied by name, including ones with no matching property. A
                    // null dt throws at dt.Rows, and zero rows return an empty list, not null.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
