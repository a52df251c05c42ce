/*
 * Maps one row of the sp_itemList table onto a typed object. Each property reads or writes one
 * lowercase column key in the EntityCustom the entity owns, and converts the value through
 * DataConvert on read. TransDataTableToEntityList fills new entities column by column from a
 * DataTable. Clone copies that column store into a fresh entity. The ConnectValuesWithChar
 * overloads gather the stores of a list and hand them to ValuesConnectUtil, which joins one
 * field's values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using Renrafen.CommonUtil;
namespace Renrafen.Tool.ShopCopy.DbEntity
{
    /// <summary>
    /// 表Sp_itemList的实体类
    /// </summary>
    public class Sp_itemList : BaseEntity
    {
        #region 字段属性
        /// <summary>
        /// Column store behind every property. The constructor creates it under the table name, and
        /// Clone replaces it as a whole.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_itemList()
        {
            this.entityCus = new EntityCustom("sp_itemList");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        //标识列
        public int Id 
        {
            // Maps to the IDENTITY(1,1) primary key that the 1.00.93 upgrade script creates for
            // sp_itemList.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        //非标识列
        public string Detailurl 
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }
        //非标识列
        public int Sysid 
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }
        //非标识列
        public string Onlinekey 
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }
        //非标识列
        //名称
        public string Name 
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }
        //非标识列
        //修改时间
        public DateTime Modifytime 
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        //非标识列
        //用户名
        public string Sszgusername 
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        #endregion


        #region 方法

        public Sp_itemList Clone()
        {
            Sp_itemList entity = new Sp_itemList();
            // The store the new entity's constructor made is dropped and replaced by
            // EntityCustom.Clone of this entity's store, so the copy does not start empty.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 将list中的属性值以指定分隔符串联起来
        /// </summary>
        /// <param name="list">对象集合</param>
        /// <param name="fieldName">想要串联的字段名称</param>
        /// <param name="connectChar">分隔符</param>
        /// <param name="wrapCharType">包裹字符类型</param>
        /// <param name="trim">是否对每一个值Trim()</param>
        /// <returns>连接成的值</returns>
        public static string ConnectValuesWithChar(IList<Sp_itemList> list, String fieldName, Char connectChar, WrapCharType wrapCharType, Boolean trim)
        {
            // A null or empty list returns null, not an empty string, and ValuesConnectUtil is
            // never called in that case.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> eList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each entity's store is collected in list order and handed on as it is.
                eList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(eList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 将list中的属性值以特定分隔符(,)串联起来
        /// </summary>
        /// <param name="list">对象集合</param>
        /// <param name="fieldName">想要串联的字段名称</param>
        /// <param name="wrapCharType">包裹字符类型</param>
        /// <param name="trim">是否对每一个值Trim()</param>
        /// <returns>连接成的值</returns>
        public static string ConnectValuesWithChar(IList<Sp_itemList> list, String fieldName, WrapCharType wrapCharType, Boolean trim)
        {
            // Same as the overload above, with a comma fixed as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Sp_itemList> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_itemList> result = new List<Sp_itemList>();

            Sp_itemList entity = null;
            // Builds one new entity per row, so an empty table gives an empty list; dt itself must
            // not be null, because dt.Rows is read directly.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sp_itemList();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is passed to SetValue under its own column name, including
                    // columns that have no property here, such as state from the 1.00.93 schema.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                result.Add(entity);
            }
            return result;
        }

        #endregion
    }
}
