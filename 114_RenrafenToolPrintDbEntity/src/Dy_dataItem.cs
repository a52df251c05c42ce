/*
 * Maps rows of the dy_dataItem table onto entities backed by a single EntityCustom store, each row
 * carrying an id, a templateid, a dataitemid and an itemcode. Rows enter through
 * TransDataTableToEntityList, and values are converted on every property read. Clone and
 * ConnectValuesWithChar work on the store rather than on the typed properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Print.DbEntity
{
    /// <summary>
    /// table dy_dataItem's entity
    /// Generared on 2015/8/13 10:31:11
    /// 
    /// 对应表
    /// </summary>
    public class Dy_dataItem : BaseEntity
    {
        /// <summary>
        /// One store per entity, named after the table and shared by all properties and the
        /// EntityCustom accessor.
        /// </summary>
        private EntityCustom entityCus = new EntityCustom("dy_dataItem");

        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }

#region 实体属性

        /// <summary>
        ///  Id
        /// </summary>
        public int Id
        {
            get
            {
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }

        /// <summary>
        ///  Templateid
        /// </summary>
        public int Templateid
        {
            get
            {
                // Converted with DataConvert.ToInt on each read, as are Id and Dataitemid; the
                // setter stores the int unchanged.
                return DataConvert.ToInt(entityCus["templateid"]);
            }
            set
            {
                entityCus["templateid"] = value;
            }
        }

        /// <summary>
        ///  Dataitemid
        /// </summary>
        public int Dataitemid
        {
            get
            {
                return DataConvert.ToInt(entityCus["dataitemid"]);
            }
            set
            {
                entityCus["dataitemid"] = value;
            }
        }

        /// <summary>
        ///  Itemcode
        /// </summary>
        public string Itemcode
        {
            get
            {
                return DataConvert.ToString(entityCus["itemcode"]);
            }
            set
            {
                entityCus["itemcode"] = value;
            }
        }

#endregion



        /// <summary>
        /// 复制当前实体
        /// </summary>
        /// <returns></returns>
        public Dy_dataItem Clone()
        {
            Dy_dataItem entity = new Dy_dataItem();
            // The store made by the copy's constructor is swapped for the result of
            // entityCus.Clone, so the copy holds what that call returns.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:11
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_dataItem> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, for a null or empty list.
            if (list == null || list.Count <= 0)
                return null;

            IList<EntityCustom> tmpList = new List<EntityCustom>();

            for (int i = 0; i < list.Count; i++)
            {
                // Collected in list order; a null entry throws NullReferenceException.
                tmpList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:11
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_dataItem> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// method:TransDataTableToEntityList
        /// why:把一个数据库表转为实体列表
        /// CreateTime:2015-8-13 10:31:11
        /// </summary>
        public static IList<Dy_dataItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Dy_dataItem> entityList = new List<Dy_dataItem>();

            Dy_dataItem entity = null;

            // Zero rows give an empty list; a null table throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Dy_dataItem();

                foreach (DataColumn column in dt.Columns)
                {
                    // Each column lands under its own name, unconverted. A column named other than
                    // the keys the properties use is stored but never surfaces through them.
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }

                entityList.Add(entity);
            }

            return entityList;
        }
    }
}
