/*
 * Wraps one row of the qq_precedence table, holding a category name, its path and a system
 * category number. The three properties are typed views over one EntityCustom store; no column is
 * exposed as an id. Instances come from TransDataTableToEntityList or Clone. ConnectValuesWithChar
 * joins one named column across a list via ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// QQ网购类目优先表
    /// </summary>
    public class Qq_precedence : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Qq_precedence()
        {
            // The store is bound to the qq_precedence table name at construction.
            entityCus = new EntityCustom("qq_precedence");//指定表名
        }

        /// <summary>
        /// Holds all column values of the instance. The properties keep no copies of their own.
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
        /// sortname：类目名称
        /// </summary>
        public string Sortname
        {
            get { return DataConvert.ToString(entityCus["sortname"]); }
            set { entityCus["sortname"] = value; }
        }

        /// <summary>
        /// sortpath：类目路径
        /// </summary>
        public string Sortpath
        {
            // Returned as a string through DataConvert; the class does not split or check the
            // path.
            get { return DataConvert.ToString(entityCus["sortpath"]); }
            set { entityCus["sortpath"] = value; }
        }

        /// <summary>
        /// syssortid：系统类目编号
        /// </summary>
        public int Syssortid
        {
            // The only numeric column here, read as an int through DataConvert from whatever the
            // store holds under "syssortid".
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Qq_precedence Clone()
        {
            Qq_precedence newEnt = new Qq_precedence();
            // Swaps the constructor's fresh store for a copy of this one. The new instance then
            // reflects whatever entityCus.Clone() copied.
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
        public static string ConnectValuesWithChar(IList<Qq_precedence> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // No items gives null, not a string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each element's store is passed on in list order. A null element cannot be
                // passed, since its EntityCustom is read.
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
        public static string ConnectValuesWithChar(IList<Qq_precedence> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Supplies ',' as the connecting character.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Qq_precedence> TransDataTableToEntityList(DataTable dt)
        {
            IList<Qq_precedence> res = new List<Qq_precedence>();
            Qq_precedence ent = null;
            // Requires a non-null dt; an empty table yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Qq_precedence();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by name, so extra columns in a query result are kept in
                    // the store even without a property.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
