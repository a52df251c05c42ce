/*
 * Entity for the tool_latestUse table, recording a tool code, a user name and a last-use time
 * inside a private EntityCustom container. Getters convert the stored objects through DataConvert,
 * and setters store raw values under the column keys. TransDataTableToEntityList creates one
 * entity per DataTable row by copying every column. Clone produces an instance with a copied
 * container, and ConnectValuesWithChar hands a list's containers to ValuesConnectUtil to join one
 * field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 最近使用工具表
    /// </summary>
    public class Tool_latestUse : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Tool_latestUse()
        {
            // Each instance owns a container bound to this table name.
            entityCus = new EntityCustom("tool_latestUse");//指定表名
        }

        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// latestUseTime：最近使用时间
        /// </summary>
        public DateTime Latestusetime
        {
            // Non-nullable DateTime, so the getter returns whatever DataConvert.ToDateTime makes
            // of the stored object, even when the column was never set.
            get { return DataConvert.ToDateTime(entityCus["latestUseTime"]); }
            set { entityCus["latestUseTime"] = value; }
        }

        /// <summary>
        /// sszgusername：工具箱用户名
        /// </summary>
        public string Sszgusername
        {
            // Unlike Tool_Often, this getter reads only sszgusername and has no renrafenUserName
            // fallback.
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// toolcode：工具编码
        /// </summary>
        public string Toolcode
        {
            // The key here is all lower case, toolcode, whereas Tool_Often and Tool_SysInfo use
            // toolCode.
            get { return DataConvert.ToString(entityCus["toolcode"]); }
            set { entityCus["toolcode"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Tool_latestUse Clone()
        {
            Tool_latestUse newEnt = new Tool_latestUse();
            // Swaps in a copy of this container for the one the constructor made.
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
        public static string ConnectValuesWithChar(IList<Tool_latestUse> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null.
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
        public static string ConnectValuesWithChar(IList<Tool_latestUse> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Tool_latestUse> TransDataTableToEntityList(DataTable dt)
        {
            IList<Tool_latestUse> res = new List<Tool_latestUse>();
            Tool_latestUse ent = null;
            // Throws if dt is null, and no rows give an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Tool_latestUse();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by its DataTable name, with no mapping to properties.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
