/*
 * Wraps one row of sys_shopShip as typed properties over a single EntityCustom keyed by column
 * name. The row is a shop-linked record with a shop-side key, a name, a remark and a synch state.
 * Data enters through the setters or TransDataTableToEntityList, which copies each DataTable
 * column by name. It leaves through the getters, Clone, or ConnectValuesWithChar, which passes the
 * stores of a list to ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sys_shopShip表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sys_shopShip : BaseEntity
    {
        /// <summary>
        /// Sole store of the column values. The EntityCustom property returns this object itself,
        /// so changes through it are seen by the getters.
        /// </summary>
        private EntityCustom entityCus;

        public Sys_shopShip()
        {
            // Ties the store to the sys_shopShip table name; it is set once here and only replaced
            // by Clone on the new copy.
            entityCus = new EntityCustom("sys_shopShip");
        }

        public override EntityCustom EntityCustom
        {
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
        /// crtdate：创建时间
        /// </summary>
        public DateTime? Crtdate
        {
            // Declared DateTime? but read through DataConvert.ToDateTime. Setting null stores a
            // null reference under 'crtdate', since a null nullable boxes to null.
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// keys：网店中的编号
        /// </summary>
        public string Keys
        {
            // The shop-side identifier is kept as text, so it is compared as a string, not as a
            // number.
            get { return DataConvert.ToString(entityCus["keys"]); }
            set { entityCus["keys"] = value; }
        }

        /// <summary>
        /// modifydate：修改时间
        /// </summary>
        public DateTime? Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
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
        /// remark：备注
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// shopId：店铺编号
        /// </summary>
        public int Shopid
        {
            // Spelled 'shopId' here but 'shopid' in Sp_sysSort; each class uses its own table's
            // column name as the key.
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        /// <summary>
        /// synchstate：同步状态
        /// </summary>
        public int Synchstate
        {
            // An int state read through DataConvert.ToInt; the class does not restrict which
            // numbers it may hold.
            get { return DataConvert.ToInt(entityCus["synchstate"]); }
            set { entityCus["synchstate"] = value; }
        }

        #endregion

        /// <summary>
        /// The fresh entity's own store is replaced by a copy of this one, so the clone does not
        /// share this instance's store object.
        /// </summary>
        public Sys_shopShip Clone()
        {
            Sys_shopShip entity = new Sys_shopShip();
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_shopShip> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null instead of an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // Stores are passed in list order; fieldName must be a column key such as 'keys' or
            // 'shopId'.
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sys_shopShip> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // The comma overload; all other arguments pass through unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sys_shopShip> TransDataTableToEntityList(DataTable dt)
        {
            // One entity per row, in row order; an empty table returns an empty list.
            IList<Sys_shopShip> list = new List<Sys_shopShip>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sys_shopShip entity = new Sys_shopShip();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Columns are copied by name, so a column named 'synchstate' fills Synchstate.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
