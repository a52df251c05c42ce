/*
 * Represents one row of the sys_userConfig table, keeping column values in one EntityCustom keyed
 * by column name with typed properties that convert on read. The user name property is the
 * exception: it reads from two keys with a fallback and writes both keys together, so the two
 * columns stay equal for values set through it. Rows come from TransDataTableToEntityList, copies
 * from Clone, and ConnectValuesWithChar joins one column across a list.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 用户配置表
    /// </summary>
    public class Sys_userConfig : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_userConfig()
        {
            // Fixes the table name for every instance, including ones built by Clone and
            // TransDataTableToEntityList.
            entityCus = new EntityCustom("sys_userConfig");//指定表名
        }

        /// <summary>
        /// This is the only state in the class, and Clone swaps it on the new instance.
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
        /// configKey：配置项名
        /// </summary>
        public string Configkey
        {
            // The keys keep their mixed case, such as "configKey" and "sectionGroup", while the
            // property names do not, so the key strings must be edited separately.
            get { return DataConvert.ToString(entityCus["configKey"]); }
            set { entityCus["configKey"] = value; }
        }

        /// <summary>
        /// configvalue：配置值
        /// </summary>
        public string Configvalue
        {
            get { return DataConvert.ToString(entityCus["configvalue"]); }
            set { entityCus["configvalue"] = value; }
        }

        /// <summary>
        /// sectionGroup：配置组名
        /// </summary>
        public string Sectiongroup
        {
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
            get
            {
                // The sszgusername value is used when its text is non-empty, and otherwise
                // renrafenUserName is returned. For example, a loaded row with sszgusername empty
                // and renrafenUserName "abc" reads back as "abc".
                string userName = DataConvert.ToString(entityCus["sszgusername"]);
                return userName.Length > 0 ? userName : DataConvert.ToString(entityCus["renrafenUserName"]);
            }
            set
            {
                // 两列同名异写：按 renrafenUserName 查询的代码也要找到这一行
                entityCus["sszgusername"] = value;
                // After Sszgusername = "abc" both keys hold "abc", so the getter returns it from
                // the first key. Assigning "" empties both keys, and the getter then returns the
                // empty fallback.
                entityCus["renrafenUserName"] = value;
            }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_userConfig Clone()
        {
            // The constructor's holder is replaced by the result of EntityCustom.Clone, so both
            // user name keys carry over as that method copies them.
            Sys_userConfig newEnt = new Sys_userConfig();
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
        public static string ConnectValuesWithChar(IList<Sys_userConfig> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list, and a null element throws
            // NullReferenceException below.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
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
        public static string ConnectValuesWithChar(IList<Sys_userConfig> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Joins with ',' as the separator. Passing "sszgusername" joins only that key, without
            // the getter's fallback.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_userConfig> TransDataTableToEntityList(DataTable dt)
        {
            // Returns an empty list, never null, for a table with no rows. A null dt throws at
            // dt.Rows.
            IList<Sys_userConfig> res = new List<Sys_userConfig>();
            Sys_userConfig ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_userConfig();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Cells are stored raw under their column names, so a row that has only one of
                    // the two user name columns fills only that key.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
