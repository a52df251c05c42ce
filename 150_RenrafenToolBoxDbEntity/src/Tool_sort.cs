/*
 * Wraps one row of the tool_sort table, whose columns hold a code, a name, a level, a delete flag
 * and both the code and the id of a parent row. Values sit in one EntityCustom keyed by column
 * name; each typed property converts on read with DataConvert and stores the raw value on write,
 * so the properties and the EntityCustom property share the same data. TransDataTableToEntityList
 * fills a list of entities from a DataTable column by column, Clone copies an entity through its
 * store, and ConnectValuesWithChar passes the stores of a list of entities to ValuesConnectUtil to
 * join one field's values.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 工具分类表
    /// </summary>
    public class Tool_sort : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Tool_sort()
        {
            // Clone calls this constructor and then overwrites the store it makes, so a new
            // instance always starts out tied to the tool_sort table name.
            entityCus = new EntityCustom("tool_sort");//指定表名
        }

        /// <summary>
        /// This holds all column values; it is assigned again by Clone, which is why it is not
        /// readonly.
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
        /// code：编码
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// del：删除标记（1为已删除）
        /// </summary>
        public int Del
        {
            // Stored and read as an int, so callers compare the value itself; nothing here limits
            // it to 0 or 1.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// levels：层级
        /// </summary>
        public int Levels
        {
            // Only the stored int is kept; nothing in this class checks it against the level of
            // the row named by Parentid or Parentcode.
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value; }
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
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// parentCode：上级编码
        /// </summary>
        public string Parentcode
        {
            // The key is parentCode with a capital C while the property is Parentcode, so the key
            // string, not the property name, must match the column.
            get { return DataConvert.ToString(entityCus["parentCode"]); }
            set { entityCus["parentCode"] = value; }
        }

        /// <summary>
        /// parentid：上级编号
        /// </summary>
        public int Parentid
        {
            // The parent link is held twice, as Parentid here and Parentcode above, and this class
            // never keeps the two in step; setting one leaves the other unchanged.
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Tool_sort Clone()
        {
            Tool_sort newEnt = new Tool_sort();
            // The new instance's own store is dropped and replaced by the result of this store's
            // Clone, so the copy holds this row's values rather than an empty store.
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
        public static string ConnectValuesWithChar(IList<Tool_sort> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Null or an empty list gives null rather than an empty string; a null entry in the
            // list would throw when its EntityCustom is read.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entList.Add(list[i].EntityCustom);
            }
            // The stores are passed on in the same order as the list, so joined values keep list
            // order.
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
        public static string ConnectValuesWithChar(IList<Tool_sort> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the full overload with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Tool_sort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Tool_sort> res = new List<Tool_sort>();
            Tool_sort ent = null;
            // Reading dt.Rows means a null table throws here; a table with no rows yields an empty
            // list, never null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Tool_sort();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Columns are copied by name whether or not a property reads them, so a query
                    // that returns parentid and parentCode fills both links, and extra columns can
                    // still be read through EntityCustom.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
