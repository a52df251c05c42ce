/*
 * Represents one sp_property row as an object whose column values sit in an EntityCustom keyed by
 * column name. Typed properties convert on read via DataConvert and store raw values on write, so
 * an entity built by TransDataTableToEntityList holds whatever the DataTable cells held until a
 * property is read. ConnectValuesWithChar and Clone act on the store directly, and the comma
 * overload just forwards to the general one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_property表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_property : BaseEntity
    {
        /// <summary>
        /// The one store behind every property; Clone gives the copy its own cloned store.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_property()
        {
            // The table name sp_property is attached to the store here.
            entityCus = new EntityCustom("sp_property");
        }

        public override EntityCustom EntityCustom
        {
            // Exposes the live store so callers can set and read columns by name without the typed
            // properties.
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
        /// aliasname：别名
        /// </summary>
        public string Aliasname
        {
            get { return DataConvert.ToString(entityCus["aliasname"]); }
            set { entityCus["aliasname"] = value; }
        }

        /// <summary>
        /// isSellPro：是否销售属性
        /// </summary>
        public int Issellpro
        {
            // Held as an int rather than a bool; no values are interpreted here.
            get { return DataConvert.ToInt(entityCus["isSellPro"]); }
            set { entityCus["isSellPro"] = value; }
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
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// propertyId：属性编号
        /// </summary>
        public int Propertyid
        {
            // Propertyid is a numeric column read with ToInt, while Propertykeys below is kept as
            // text.
            get { return DataConvert.ToInt(entityCus["propertyId"]); }
            set { entityCus["propertyId"] = value; }
        }

        /// <summary>
        /// propertykeys：属性在网店中的编号
        /// </summary>
        public string Propertykeys
        {
            get { return DataConvert.ToString(entityCus["propertykeys"]); }
            set { entityCus["propertykeys"] = value; }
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
        /// value：值
        /// </summary>
        public string Value
        {
            get { return DataConvert.ToString(entityCus["value"]); }
            // The string "value" is the column key, and the right-hand value is the setter's
            // incoming argument.
            set { entityCus["value"] = value; }
        }

        #endregion

        public Sp_property Clone()
        {
            Sp_property entity = new Sp_property();
            // The constructor's fresh store is thrown away in favour of a clone of this entity's
            // store.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_property> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                // Returned for both a null list and an empty one.
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            // fieldName is passed on unchanged to ValuesConnectUtil together with the raw stores,
            // so the typed properties and their conversions play no part in the join.
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_property> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_property> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_property> list = new List<Sp_property>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_property entity = new Sp_property();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column of the table is copied into the entity, including ones no
                    // property reads; cells that are database null arrive as DBNull.Value.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
