/*
 * Represents rows of sys_sysPropertyValue as typed objects that read and write one EntityCustom
 * store and convert each value on read through DataConvert. Loading copies columns by name from a
 * whole DataTable or from selected rows of it, with the single-row form delegating to the
 * multi-row form. Clone replaces the store with EntityCustom's copy, and ConnectValuesWithChar
 * joins one field across a list by handing the stores to ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统类目属性值表
    /// </summary>
    public class Sys_sysPropertyValue : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_sysPropertyValue()
        {
            // Names the table for the store that every property below depends on.
            entityCus = new EntityCustom("sys_sysPropertyValue");//指定表名
        }

        /// <summary>
        /// Assigned only in the constructor and in Clone; no property keeps its own copy of a
        /// value.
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
        /// del：删除标记（1为已删除）
        /// </summary>
        public int Del
        {
            // Only the int form is exposed. None of the loaders in this class skip rows by this
            // flag, so deleted rows are returned as well.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// haschildproperty：是否有子属性
        /// </summary>
        public bool Haschildproperty
        {
            // The bool comes from DataConvert.ToBoolean on whatever the store holds, including
            // DBNull after loading a null column.
            get { return DataConvert.ToBoolean(entityCus["haschildproperty"]); }
            set { entityCus["haschildproperty"] = value; }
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
        /// propertyid：属性编号
        /// </summary>
        public int Propertyid
        {
            // Links a value to a property by id only; this class does not check that the property
            // exists.
            get { return DataConvert.ToInt(entityCus["propertyid"]); }
            set { entityCus["propertyid"] = value; }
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
        /// value：值
        /// </summary>
        public string Value
        {
            get { return DataConvert.ToString(entityCus["value"]); }
            set { entityCus["value"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_sysPropertyValue Clone()
        {
            Sys_sysPropertyValue newEnt = new Sys_sysPropertyValue();
            // The fresh store from the constructor is discarded in favour of this store's clone,
            // so the copy's contents are whatever EntityCustom.Clone produces.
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
        public static string ConnectValuesWithChar(IList<Sys_sysPropertyValue> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null instead of an empty string.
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
        public static string ConnectValuesWithChar(IList<Sys_sysPropertyValue> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Always joins with a comma; wrapCharType and trim have no defaults here and must be
            // given.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysPropertyValue> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysPropertyValue> res = new List<Sys_sysPropertyValue>();
            Sys_sysPropertyValue ent = null;
            // Row order is kept, and an empty table gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_sysPropertyValue();
                foreach (DataColumn dc in dt.Columns)
                {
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
        public static IList<Sys_sysPropertyValue> TransDataRowToEntityList(DataTable dt, DataRow dr)
        {
            // A single row becomes a one-element array and goes through the same loop, giving a
            // one-entity list.
            return TransDataRowsToEntityList(dt, new DataRow[] { dr });
        }

        /// <summary>
        /// 转换DataTable中的多行到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="drs">dt中的行</param>
        /// <returns></returns>
        public static IList<Sys_sysPropertyValue> TransDataRowsToEntityList(DataTable dt, DataRow[] drs)
        {
            IList<Sys_sysPropertyValue> res = new List<Sys_sysPropertyValue>();
            Sys_sysPropertyValue ent = null;
            // The rows must come from dt, because the DataColumn objects used as indexers belong
            // to dt; a row from another table throws ArgumentException. An empty array returns an
            // empty list.
            for (int i = 0; i < drs.Length; i++)
            {
                ent = new Sys_sysPropertyValue();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column of dt is copied for each row, so three rows of a four-column
                    // table make twelve SetValue calls.
                    ent.EntityCustom.SetValue(dc.ColumnName, drs[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
