/*
 * Represents one sys_sysEnumItem row through typed properties over an EntityCustom store, where
 * each property addresses its column by a key string, converts with DataConvert on read and stores
 * the raw value on write. TransDataTableToEntityList copies each DataTable row, column by column,
 * into a new entity. Clone copies through the store's Clone, and ConnectValuesWithChar joins one
 * field across a list using ValuesConnectUtil on the entities' stores. Enumtypecode and Sequence
 * are plain columns here; this class neither filters by type code nor sorts by sequence.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统枚举项表
    /// </summary>
    public class Sys_sysEnumItem : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_sysEnumItem()
        {
            // The table name binds the fresh store to sys_sysEnumItem.
            entityCus = new EntityCustom("sys_sysEnumItem");//指定表名
        }

        /// <summary>
        /// Backing store shared by every property of this entity.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // The store itself is returned, so the static helpers and callers can reach it
            // directly.
            get { return entityCus; }
        }

        /// <summary>
        /// enumitemname：枚举项名称
        /// </summary>
        public string Enumitemname
        {
            // Enumitemname is read under "enumitemname" through DataConvert.ToString.
            get { return DataConvert.ToString(entityCus["enumitemname"]); }
            set { entityCus["enumitemname"] = value; }
        }

        /// <summary>
        /// value：值
        /// </summary>
        public string Value
        {
            // The quoted "value" is the column key, while the bare value in the setter is the C#
            // setter parameter; changing either changes which column is read or what is stored.
            get { return DataConvert.ToString(entityCus["value"]); }
            set { entityCus["value"] = value; }
        }

        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// sysid
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// enumTypeCode
        /// </summary>
        public string Enumtypecode
        {
            // Key "enumTypeCode" differs in case from the property name; only the key string
            // addresses the store.
            get { return DataConvert.ToString(entityCus["enumTypeCode"]); }
            set { entityCus["enumTypeCode"] = value; }
        }

        /// <summary>
        /// sequence
        /// </summary>
        public int Sequence
        {
            // Sequence is an int column read through DataConvert.ToInt; this class does not order
            // items by it.
            get { return DataConvert.ToInt(entityCus["sequence"]); }
            set { entityCus["sequence"] = value; }
        }

        /// <summary>
        /// remark
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// isconfirm
        /// </summary>
        public bool Isconfirm
        {
            // Isconfirm is a boolean column read through DataConvert.ToBoolean and stored as the
            // given bool.
            get { return DataConvert.ToBoolean(entityCus["isconfirm"]); }
            set { entityCus["isconfirm"] = value; }
        }

        /// <summary>
        /// del
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// ver
        /// </summary>
        public int Ver
        {
            get { return DataConvert.ToInt(entityCus["ver"]); }
            set { entityCus["ver"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_sysEnumItem Clone()
        {
            Sys_sysEnumItem newEnt = new Sys_sysEnumItem();
            // The fresh store from the constructor is swapped for this store's Clone.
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
        public static string ConnectValuesWithChar(IList<Sys_sysEnumItem> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, so a caller building a query from the result must
            // check for null.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entList.Add(list[i].EntityCustom);
            }
            // ValuesConnectUtil receives the stores in list order with the options unchanged.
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
        public static string ConnectValuesWithChar(IList<Sys_sysEnumItem> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated variant of the join above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysEnumItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysEnumItem> res = new List<Sys_sysEnumItem>();
            Sys_sysEnumItem ent = null;
            // One entity per row; a null table throws at dt.Rows, and an empty one gives an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_sysEnumItem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each cell is stored raw under its ColumnName, so a column named "value"
                    // fills the Value property, and other columns are copied whether or not a
                    // property reads them.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
