/*
 * Wraps one sp_customProperty row in an EntityCustom container and exposes its columns as typed
 * properties. Every getter converts the stored value through DataConvert, and every setter writes
 * the raw value back under the same column key. TransDataTableToEntityList builds entities from a
 * DataTable, and Clone copies one through the container's own Clone. ConnectValuesWithChar hands
 * the containers of a list to ValuesConnectUtil to join one field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_customProperty表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_customProperty : BaseEntity
    {
        /// <summary>
        /// Holds every column value. The constructor creates it, and only Clone replaces it, on the
        /// new copy.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_customProperty()
        {
            entityCus = new EntityCustom("sp_customProperty");
        }

        public override EntityCustom EntityCustom
        {
            // Returns the field itself, so writes made through it are seen by the typed properties
            // and the reverse.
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
        /// customPropertyName：自定义属性名
        /// </summary>
        public string Custompropertyname
        {
            get { return DataConvert.ToString(entityCus["customPropertyName"]); }
            set { entityCus["customPropertyName"] = value; }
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
        /// sysid：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // The key is lower case here, while Sp_customPropertyValue and Sp_item use "sysId" for
            // the same property.
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        #endregion

        public Sp_customProperty Clone()
        {
            Sp_customProperty entity = new Sp_customProperty();
            // The container the constructor just made is discarded and replaced by a clone of this
            // entity's container.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_customProperty> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Order is kept: the container of the i-th entity is the i-th element passed to
                // ValuesConnectUtil.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_customProperty> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Overload that fixes the separator to a comma and passes the other arguments through
            // unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_customProperty> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_customProperty> list = new List<Sp_customProperty>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_customProperty entity = new Sp_customProperty();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own name, including columns no property
                    // reads. A null dt throws at dt.Rows, and a table with no rows gives an empty
                    // list, not null.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
