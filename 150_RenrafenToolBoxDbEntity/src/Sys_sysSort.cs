/*
 * Turns rows of sys_sysSort into typed objects whose properties all go through one EntityCustom
 * store and convert on read with DataConvert. TransDataTableToEntityList copies each DataTable
 * column by name into new instances. Clone replaces the store with its copy, and the
 * ConnectValuesWithChar pair joins one field across a list via ValuesConnectUtil. Unlike the other
 * entities, some column keys here are mixed case, so the key strings must line up with the loaded
 * column names.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统类目表
    /// </summary>
    public class Sys_sysSort : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_sysSort()
        {
            // Fixes the table name for the store that all properties use.
            entityCus = new EntityCustom("sys_sysSort");//指定表名
        }

        /// <summary>
        /// Set only by the constructor and by Clone.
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
        /// isNewSellPro：是否新销售属性
        /// </summary>
        public bool IsNewSellPro
        {
            get { return DataConvert.ToBoolean(entityCus["isNewSellPro"]); }
            set { entityCus["isNewSellPro"] = value; }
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
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        /// <summary>
        /// path：路径
        /// </summary>
        public string Path
        {
            get { return DataConvert.ToString(entityCus["path"]); }
            set { entityCus["path"] = value; }
        }

        /// <summary>
        /// sizeGroupType：尺码组类型
        /// </summary>
        public string SizeGroupType
        {
            get { return DataConvert.ToString(entityCus["sizeGroupType"]); }
            set { entityCus["sizeGroupType"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // The key is spelled "sysId" here, whereas the other entity classes use "sysid". Rows
            // loaded by TransDataTableToEntityList are stored under the DataTable's column names,
            // so this spelling is what has to match that column.
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_sysSort Clone()
        {
            Sys_sysSort newEnt = new Sys_sysSort();
            // The constructor's store is replaced by this store's clone, so values and table name
            // come from EntityCustom.Clone.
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
        public static string ConnectValuesWithChar(IList<Sys_sysSort> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string.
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
        public static string ConnectValuesWithChar(IList<Sys_sysSort> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Always uses a comma; wrapCharType and trim must be passed because they have no
            // defaults.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysSort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysSort> res = new List<Sys_sysSort>();
            Sys_sysSort ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_sysSort();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own name, so a column named "sysid" would
                    // not be read by Sysid if the store treats keys case-sensitively. Two rows of
                    // five columns make ten SetValue calls.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
