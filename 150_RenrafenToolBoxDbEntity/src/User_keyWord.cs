/*
 * Wraps one row of the user_keyWord table, holding a name, a selected flag, a platform id, a
 * delete flag and a modify time. Values live in one EntityCustom keyed by column name; typed
 * properties convert on read with DataConvert and store raw values on write, so they share data
 * with the EntityCustom property. TransDataTableToEntityList turns DataTable rows into entities by
 * copying every column, Clone copies an entity through its store, and ConnectValuesWithChar sends
 * the stores of a list to ValuesConnectUtil to join one field's values.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 用户屏蔽词表
    /// </summary>
    public class User_keyWord : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public User_keyWord()
        {
            // Clone depends on this constructor and then replaces the store it creates.
            entityCus = new EntityCustom("user_keyWord");//指定表名
        }

        /// <summary>
        /// The only storage for column values; Clone assigns it on the copy, so it is not readonly.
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
        /// del：删除标记（1为已删除）
        /// </summary>
        public int Del
        {
            // Stored as a plain int; nothing here restricts it to the values the summary names.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// modifyTime：修改时间
        /// </summary>
        public DateTime ModifyTime
        {
            // Unlike the other tables the key here is modifyTime with a capital T, so it must
            // match this table's column name and not the lowercase form.
            get { return DataConvert.ToDateTime(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value; }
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
        /// selected：是否选中
        /// </summary>
        public bool Selected
        {
            // The setter stores a bool while the getter runs whatever is stored through
            // DataConvert.ToBoolean, so a value loaded from a DataTable in another type is
            // converted on each read.
            get { return DataConvert.ToBoolean(entityCus["selected"]); }
            set { entityCus["selected"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int SysId
        {
            // The key is sysId with a capital I; the property name and the key have to be kept
            // matching the column by hand.
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public User_keyWord Clone()
        {
            User_keyWord newEnt = new User_keyWord();
            // Replaces the copy's empty store with the result of this store's Clone, so the copy
            // carries this row's values.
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
        public static string ConnectValuesWithChar(IList<User_keyWord> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Null or an empty list gives null, not an empty string; a null entry would throw when
            // its EntityCustom is read.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entList.Add(list[i].EntityCustom);
            }
            // The stores are passed in list order, so joined values keep that order.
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
        public static string ConnectValuesWithChar(IList<User_keyWord> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the separator and otherwise behaves as the full overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<User_keyWord> TransDataTableToEntityList(DataTable dt)
        {
            IList<User_keyWord> res = new List<User_keyWord>();
            User_keyWord ent = null;
            // A null dt throws on dt.Rows; an empty table returns an empty list. For example, 5
            // rows give 5 entities, one per row in order.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new User_keyWord();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its ColumnName, so a selected column in any
                    // type ends up in the store and is converted only when Selected is read.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
