/*
 * Maps rows of the dy_PrintItem table onto entities whose typed properties read and write one
 * EntityCustom store keyed by column name. TransDataTableToEntityList fills a new store for each
 * DataTable row, and the getters convert values through DataConvert on every read. Clone gives the
 * copy the result of cloning the store, and ConnectValuesWithChar hands the stores of a list to
 * ValuesConnectUtil.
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
    /// table dy_PrintItem's entity
    /// Generared on 2015/8/13 10:31:12
    /// 
    /// 抬头打印设置对应表
    /// </summary>
    public class Dy_PrintItem : BaseEntity
    {
        /// <summary>
        /// Built with the table name; the properties, the EntityCustom accessor and the SetValue
        /// calls all go through this one instance.
        /// </summary>
        private EntityCustom entityCus = new EntityCustom("dy_PrintItem");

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
                // Not cached: each read converts whatever is stored under "id" at that moment.
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }

        /// <summary>
        ///  Itemname
        /// </summary>
        public string Itemname
        {
            get
            {
                return DataConvert.ToString(entityCus["itemname"]);
            }
            set
            {
                entityCus["itemname"] = value;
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
        public Dy_PrintItem Clone()
        {
            Dy_PrintItem entity = new Dy_PrintItem();
            // The store made by the constructor above is replaced, so the copy holds what
            // entityCus.Clone returns rather than this entity's instance.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_PrintItem> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input gives null, not an empty string.
            if (list == null || list.Count <= 0)
                return null;

            IList<EntityCustom> tmpList = new List<EntityCustom>();

            for (int i = 0; i < list.Count; i++)
            {
                // Kept in list order; a null element throws NullReferenceException.
                tmpList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_PrintItem> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// method:TransDataTableToEntityList
        /// why:把一个数据库表转为实体列表
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static IList<Dy_PrintItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Dy_PrintItem> entityList = new List<Dy_PrintItem>();

            Dy_PrintItem entity = null;

            // An empty table gives an empty list, never null; a null table throws here.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Dy_PrintItem();

                foreach (DataColumn column in dt.Columns)
                {
                    // Every column is stored under its own name, even ones no property reads. Cell
                    // values such as DBNull go in unconverted, since conversion happens only in
                    // the getters.
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }

                entityList.Add(entity);
            }

            return entityList;
        }
    }
}
