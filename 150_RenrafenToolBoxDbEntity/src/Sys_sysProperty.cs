/*
 * Maps rows of sys_sysProperty, whose columns include parentid and levels beside the platform and
 * category ids, onto typed objects. Every property reads or writes one EntityCustom store and
 * converts on read with DataConvert. Objects are filled by column name from a whole DataTable,
 * from one of its rows, or from a chosen set of its rows. The single-row loader wraps its row in
 * an array and reuses the multi-row one. Clone replaces the store with a copy, and the
 * ConnectValuesWithChar pair joins one field across a list through ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统类目属性表
    /// </summary>
    public class Sys_sysProperty : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_sysProperty()
        {
            // Sets the table name on a new store; properties are usable only after this has run.
            entityCus = new EntityCustom("sys_sysProperty");//指定表名
        }

        /// <summary>
        /// Single source of all column values. A property setter and a direct SetValue on the store
        /// change the same entry.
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
        /// id：编号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// allownull：是否可为空
        /// </summary>
        public bool Allownull
        {
            // The store holds whatever the row or setter supplied, and DataConvert.ToBoolean alone
            // decides how a loaded value becomes true or false.
            get { return DataConvert.ToBoolean(entityCus["allownull"]); }
            set { entityCus["allownull"] = value; }
        }

        /// <summary>
        /// cssselection：cssselection
        /// </summary>
        public string Cssselection
        {
            get { return DataConvert.ToString(entityCus["cssselection"]); }
            set { entityCus["cssselection"] = value; }
        }

        /// <summary>
        /// issellpro：是否销售属性
        /// </summary>
        public bool Issellpro
        {
            get { return DataConvert.ToBoolean(entityCus["issellpro"]); }
            set { entityCus["issellpro"] = value; }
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
        /// levels：层级
        /// </summary>
        public int Levels
        {
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value; }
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
        /// parentid：上级编号
        /// </summary>
        public int Parentid
        {
            // Parentid, Parentprovalueid and Levels are plain ints. Nothing in this class checks
            // that a parent exists or that the level agrees with it.
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        /// <summary>
        /// parentname：上级名称
        /// </summary>
        public string Parentname
        {
            get { return DataConvert.ToString(entityCus["parentname"]); }
            set { entityCus["parentname"] = value; }
        }

        /// <summary>
        /// parentpropertyvalue：上级属性值
        /// </summary>
        public string Parentpropertyvalue
        {
            get { return DataConvert.ToString(entityCus["parentpropertyvalue"]); }
            set { entityCus["parentpropertyvalue"] = value; }
        }

        /// <summary>
        /// parentprovalueid：上级属性值编号
        /// </summary>
        public int Parentprovalueid
        {
            get { return DataConvert.ToInt(entityCus["parentprovalueid"]); }
            set { entityCus["parentprovalueid"] = value; }
        }

        /// <summary>
        /// sortid：类目编号
        /// </summary>
        public int Sortid
        {
            get { return DataConvert.ToInt(entityCus["sortid"]); }
            set { entityCus["sortid"] = value; }
        }

        /// <summary>
        /// sysid：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// valuetype：值类型
        /// </summary>
        public int Valuetype
        {
            get { return DataConvert.ToInt(entityCus["valuetype"]); }
            set { entityCus["valuetype"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_sysProperty Clone()
        {
            Sys_sysProperty newEnt = new Sys_sysProperty();
            // The copy gets its own store from the constructor, which is then replaced by
            // EntityCustom.Clone of this store, so any copying happens there and not field by
            // field.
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
        public static string ConnectValuesWithChar(IList<Sys_sysProperty> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string.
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
        public static string ConnectValuesWithChar(IList<Sys_sysProperty> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Unlike Sys_sysInfo, this overload has no default parameters, so wrapCharType and
            // trim must be passed. The separator is always a comma.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysProperty> TransDataTableToEntityList(DataTable dt)
        {
            // Each row of dt becomes one entity, kept in row order. A null dt throws
            // NullReferenceException at dt.Rows.
            IList<Sys_sysProperty> res = new List<Sys_sysProperty>();
            Sys_sysProperty ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_sysProperty();
                foreach (DataColumn dc in dt.Columns)
                {
                    // All columns are copied, including ones without a property, and a null column
                    // arrives as DBNull.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

        /// <summary>
        /// 转换DataTable中的一行到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dr">dt中的行</param>
        /// <returns></returns>
        public static IList<Sys_sysProperty> TransDataRowToEntityList(DataTable dt, DataRow dr)
        {
            // Wrapping the row in a one-element array sends it through the same column loop, so
            // the result is always a list of exactly one entity.
            return TransDataRowsToEntityList(dt, new DataRow[] { dr });
        }

        /// <summary>
        /// 转换DataTable中的多行到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="drs">dt中的行</param>
        /// <returns></returns>
        public static IList<Sys_sysProperty> TransDataRowsToEntityList(DataTable dt, DataRow[] drs)
        {
            // Columns are taken from dt but values from the given rows, so each row must belong to
            // dt; indexing a DataRow with another table's DataColumn throws ArgumentException. A
            // null drs throws NullReferenceException, and an empty array returns an empty list.
            IList<Sys_sysProperty> res = new List<Sys_sysProperty>();
            Sys_sysProperty ent = null;
            for (int i = 0; i < drs.Length; i++)
            {
                ent = new Sys_sysProperty();
                foreach (DataColumn dc in dt.Columns)
                {
                    // For example, two rows picked from a five-column table give two entities
                    // after ten SetValue calls, in the order of drs.
                    ent.EntityCustom.SetValue(dc.ColumnName, drs[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
