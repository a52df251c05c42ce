/*
 * Wraps one row of the sp_customPropertyValue table: one value of a custom property for an item,
 * with its own name, alias and a picture file. Each property reads and writes a named column in
 * one EntityCustom store and converts on read through DataConvert. TransDataTableToEntityList
 * builds instances from DataTable rows. Clone copies an instance by copying its store.
 * ConnectValuesWithChar joins a chosen column across a list via ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 产品自定义属性值表
    /// </summary>
    public class Sp_customPropertyValue : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_customPropertyValue()
        {
            // Binds the store to the sp_customPropertyValue table name at construction.
            entityCus = new EntityCustom("sp_customPropertyValue");//指定表名
        }

        /// <summary>
        /// The single store behind every property. Replacing it changes all values together, as
        /// happens in Clone.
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
        /// customPropertyAliasName：自定义属性别名
        /// </summary>
        public string Custompropertyaliasname
        {
            // Alias text kept separately from customPropertyName under its own key.
            get { return DataConvert.ToString(entityCus["customPropertyAliasName"]); }
            set { entityCus["customPropertyAliasName"] = value; }
        }

        /// <summary>
        /// customPropertyId：自定义属性编号
        /// </summary>
        public int Custompropertyid
        {
            // Held as an int, the number of the owning custom property.
            get { return DataConvert.ToInt(entityCus["customPropertyId"]); }
            set { entityCus["customPropertyId"] = value; }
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
        /// customPropertyValue：自定义属性值
        /// </summary>
        public string Custompropertyvalue
        {
            get { return DataConvert.ToString(entityCus["customPropertyValue"]); }
            set { entityCus["customPropertyValue"] = value; }
        }

        /// <summary>
        /// customPropertyValueId：自定义属性值编号
        /// </summary>
        public string Custompropertyvalueid
        {
            // Unlike Custompropertyid above, this value identifier is read and written as a
            // string, so non-numeric identifiers pass through unchanged.
            get { return DataConvert.ToString(entityCus["customPropertyValueId"]); }
            set { entityCus["customPropertyValueId"] = value; }
        }

        /// <summary>
        /// custompropertyvaluename：自定义属性值名称
        /// </summary>
        public string Custompropertyvaluename
        {
            // Its key is all lower case, "custompropertyvaluename", while "customPropertyValue"
            // above is mixed case. Each column must be addressed with the exact spelling used
            // here.
            get { return DataConvert.ToString(entityCus["custompropertyvaluename"]); }
            set { entityCus["custompropertyvaluename"] = value; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            // Read as a DateTime through DataConvert.ToDateTime on each access.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// picFile：图片文件
        /// </summary>
        public string PicFile
        {
            // Stored as a plain string; this class does not check that the named file exists.
            get { return DataConvert.ToString(entityCus["picFile"]); }
            set { entityCus["picFile"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // Key "sysId" differs in case from "sysid" in Sp_customProperty. Loaded columns match
            // only as EntityCustom compares names.
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_customPropertyValue Clone()
        {
            Sp_customPropertyValue newEnt = new Sp_customPropertyValue();
            // The constructor's fresh store is replaced by entityCus.Clone(), so the copy carries
            // the source's table name and values.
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
        public static string ConnectValuesWithChar(IList<Sp_customPropertyValue> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input gives null immediately.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Stores go in list order. A null element cannot be passed, since its EntityCustom
                // is read.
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
        public static string ConnectValuesWithChar(IList<Sp_customPropertyValue> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the connecting character.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_customPropertyValue> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_customPropertyValue> res = new List<Sp_customPropertyValue>();
            Sp_customPropertyValue ent = null;
            // dt must be non-null. An empty table yields an empty list, never null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_customPropertyValue();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies all columns by name, with each cell object stored unconverted, so
                    // columns without a property remain reachable through EntityCustom.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
