/*
 * Holds one configuration entry from sys_userConfig. The entry is addressed by section group,
 * section name and key, tied to a user name, and its value is kept as a string. Values live in one
 * EntityCustom keyed by column name. TransDataTableToEntityList fills new instances from a
 * DataTable, and Clone copies an instance's store. ConnectValuesWithChar joins one column across a
 * list and returns null for a null or empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sys_userConfig表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sys_userConfig : BaseEntity
    {
        /// <summary>
        /// The single store behind every property; the EntityCustom property returns it directly.
        /// </summary>
        private EntityCustom entityCus;

        public Sys_userConfig()
        {
            // Binds the store to the sys_userConfig table name.
            entityCus = new EntityCustom("sys_userConfig");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// configKey：配置项名
        /// </summary>
        public string Configkey
        {
            // The key is 'configKey' with a capital K, while 'configvalue' is all lower case; each
            // column must match its own spelling.
            get { return DataConvert.ToString(entityCus["configKey"]); }
            set { entityCus["configKey"] = value; }
        }

        /// <summary>
        /// configvalue：配置值
        /// </summary>
        public string Configvalue
        {
            // The value is always handed back as a string through DataConvert.ToString; any typed
            // meaning is left to the caller.
            get { return DataConvert.ToString(entityCus["configvalue"]); }
            set { entityCus["configvalue"] = value; }
        }

        /// <summary>
        /// sectionGroup：配置组名
        /// </summary>
        public string Sectiongroup
        {
            // Sectiongroup and Sectionname use camel-case keys 'sectionGroup' and 'sectionName'.
            get { return DataConvert.ToString(entityCus["sectionGroup"]); }
            set { entityCus["sectionGroup"] = value; }
        }

        /// <summary>
        /// sectionName：配置节名
        /// </summary>
        public string Sectionname
        {
            get { return DataConvert.ToString(entityCus["sectionName"]); }
            set { entityCus["sectionName"] = value; }
        }

        /// <summary>
        /// sszgusername：工具箱用户名
        /// </summary>
        public string Sszgusername
        {
            // The same 'sszgusername' key appears in Sys_shop.
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        #endregion

        /// <summary>
        /// The clone gets a copy of this store in place of its own empty one.
        /// </summary>
        public Sys_userConfig Clone()
        {
            Sys_userConfig entity = new Sys_userConfig();
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_userConfig> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, for a null or empty list.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // Stores are passed in list order; fieldName is a column key such as 'configKey'.
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sys_userConfig> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated form of the join.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sys_userConfig> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list.
            IList<Sys_userConfig> list = new List<Sys_userConfig>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sys_userConfig entity = new Sys_userConfig();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies each column under its own name, so 'configvalue' fills Configvalue.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
