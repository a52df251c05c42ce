/*
 * Entity for the tool_Often table, holding an index number, a modification time, a user-set flag,
 * a user name and a tool code inside a private EntityCustom container. Typed properties convert on
 * read with DataConvert and store raw values on write. The user name is the one property that
 * spans two column keys: it reads one with a fallback to the other and writes both.
 * TransDataTableToEntityList fills one new entity per DataTable row, Clone copies the container,
 * and ConnectValuesWithChar joins one field across a list through ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 常用工具表
    /// </summary>
    public class Tool_Often : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Tool_Often()
        {
            // Each instance owns a container bound to this table name.
            entityCus = new EntityCustom("tool_Often");//指定表名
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
        /// indexnum：序号
        /// </summary>
        public int Indexnum
        {
            get { return DataConvert.ToInt(entityCus["indexnum"]); }
            set { entityCus["indexnum"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime? Modifytime
        {
            // Declared DateTime? but read through DataConvert.ToDateTime, and when the setter is
            // given null it stores null under the key.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// setbyuser：是否用户设置
        /// </summary>
        public bool Setbyuser
        {
            get { return DataConvert.ToBoolean(entityCus["setbyuser"]); }
            set { entityCus["setbyuser"] = value; }
        }

        /// <summary>
        /// sszgusername：工具箱用户名
        /// </summary>
        public string Sszgusername
        {
            get
            {
                // Reads sszgusername first and uses the renrafenUserName column when that converts
                // to an empty string, so a record with sszgusername empty and renrafenUserName
                // "abc" returns "abc".
                string userName = DataConvert.ToString(entityCus["sszgusername"]);
                return userName.Length > 0 ? userName : DataConvert.ToString(entityCus["renrafenUserName"]);
            }
            set
            {
                // 两列同名异写：按 renrafenUserName 查询的代码也要找到这一行
                entityCus["sszgusername"] = value;
                entityCus["renrafenUserName"] = value;
            }
        }

        /// <summary>
        /// toolCode：工具编码
        /// </summary>
        public string Toolcode
        {
            get { return DataConvert.ToString(entityCus["toolCode"]); }
            set { entityCus["toolCode"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Tool_Often Clone()
        {
            Tool_Often newEnt = new Tool_Often();
            // The copied container replaces the one the constructor made, so both user-name keys
            // are carried over together.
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
        public static string ConnectValuesWithChar(IList<Tool_Often> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input yields null.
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
        public static string ConnectValuesWithChar(IList<Tool_Often> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated shorthand for the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Tool_Often> TransDataTableToEntityList(DataTable dt)
        {
            IList<Tool_Often> res = new List<Tool_Often>();
            Tool_Often ent = null;
            // A null table throws on dt.Rows, and zero rows return an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Tool_Often();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its DataTable column name, with no mapping to the
                    // typed properties.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
