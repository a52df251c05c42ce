/*
 * Maps one row of the sp_sysSort table onto typed properties. The row ties an item in a shop to a
 * platform category. Every property reads and writes the single EntityCustom created in the
 * constructor, keyed by column name. Rows loaded by TransDataTableToEntityList and values set
 * through the setters therefore share one store. Clone copies that store into a new instance.
 * ConnectValuesWithChar hands the stores of a list to ValuesConnectUtil to join one column's
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_sysSort表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_sysSort : BaseEntity
    {
        /// <summary>
        /// The only storage of this entity. The overridden EntityCustom property returns this same
        /// object, so anyone writing through it changes what the properties read.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_sysSort()
        {
            // The name passed in is the table name, so every instance is bound to sp_sysSort
            // before any property is used; the properties rely on this field never being null.
            entityCus = new EntityCustom("sp_sysSort");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region 属性

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            // Each read runs the stored value through DataConvert.ToInt, so a value copied from a
            // DataRow in any type comes back as an int. The setter stores the int unchanged under
            // the same key.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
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
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// shopid：店铺编号
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // The key is spelled 'sysId' while the property is Sysid; a DataTable column feeds
            // this property through its key spelling, not the property name.
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// sysSortId：系统类目编号
        /// </summary>
        public int Syssortid
        {
            get { return DataConvert.ToInt(entityCus["sysSortId"]); }
            set { entityCus["sysSortId"] = value; }
        }

        /// <summary>
        /// syssortname：系统类目名称
        /// </summary>
        public string Syssortname
        {
            get { return DataConvert.ToString(entityCus["syssortname"]); }
            set { entityCus["syssortname"] = value; }
        }

        /// <summary>
        /// syssortpath：系统类目路径
        /// </summary>
        public string Syssortpath
        {
            get { return DataConvert.ToString(entityCus["syssortpath"]); }
            set { entityCus["syssortpath"] = value; }
        }

        #endregion

        /// <summary>
        /// Builds a fresh entity, then swaps its store for a copy of this one, so the empty store
        /// made by the constructor is dropped. How deep the copy goes is decided by
        /// EntityCustom.Clone.
        /// </summary>
        public Sp_sysSort Clone()
        {
            Sp_sysSort entity = new Sp_sysSort();
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_sysSort> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null list and an empty list both give null rather than an empty string, so the
            // result must be tested for null before use.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // ValuesConnectUtil works on EntityCustom, so each entity's store is collected in list
            // order. fieldName is then a column key such as 'sysSortId', not a property name.
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_sysSort> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same join with ',' as the separator; wrapping and trimming still follow the caller's
            // arguments.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_sysSort> TransDataTableToEntityList(DataTable dt)
        {
            // Unlike ConnectValuesWithChar, an empty table yields an empty list, not null. A null
            // table throws when dt.Rows is read.
            IList<Sp_sysSort> list = new List<Sp_sysSort>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_sysSort entity = new Sp_sysSort();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own name, including columns no property
                    // reads. For example, a column 'syssortname' becomes readable through
                    // Syssortname.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
