/*
 * Wraps one row of the sp_customProperty table: a custom property name attached to an item, with a
 * flag column for pictures. Every property is a typed view over one EntityCustom store owned by
 * the instance. Rows load through TransDataTableToEntityList. Clone duplicates the store.
 * ConnectValuesWithChar joins one named column across a list via ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 产品自定义属性表
    /// </summary>
    public class Sp_customProperty : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_customProperty()
        {
            // The new store is bound to the sp_customProperty table name.
            entityCus = new EntityCustom("sp_customProperty");//指定表名
        }

        /// <summary>
        /// All column values of the instance live here; the properties have no backing fields.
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
        /// allowPic：是否允许图片
        /// </summary>
        public int AllowPic
        {
            // Held and read as an int, not a bool, so the column may carry any whole number rather
            // than only two states.
            get { return DataConvert.ToInt(entityCus["allowPic"]); }
            set { entityCus["allowPic"] = value; }
        }

        /// <summary>
        /// customPropertyName：自定义属性名
        /// </summary>
        public string Custompropertyname
        {
            get { return DataConvert.ToString(entityCus["customPropertyName"]); }
            set { entityCus["customPropertyName"] = value; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            // Reads "itemId" as an int, the item this property belongs to.
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            // Turned into a DateTime through DataConvert on every read, whatever object the store
            // holds.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// sysid：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // Key is the lower-case "sysid". The value table in Sp_customPropertyValue uses
            // "sysId" for the same property name.
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_customProperty Clone()
        {
            Sp_customProperty newEnt = new Sp_customProperty();
            // Overwrites the store the constructor just made with a copy of this instance's store.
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
        public static string ConnectValuesWithChar(IList<Sp_customProperty> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not a string, when the list is null or has no items.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // List order is kept. Every element must be non-null, since its EntityCustom is
                // read directly.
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
        public static string ConnectValuesWithChar(IList<Sp_customProperty> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Passes ',' as the connecting character to the full overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_customProperty> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_customProperty> res = new List<Sp_customProperty>();
            Sp_customProperty ent = null;
            // dt must be non-null; zero rows return an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_customProperty();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is stored under its own name with the raw cell object. Only
                    // getters apply type conversion.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
