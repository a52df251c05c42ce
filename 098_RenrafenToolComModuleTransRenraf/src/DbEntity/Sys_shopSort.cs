/*
 * Represents one shop category row of sys_shopSort as typed properties over a single EntityCustom
 * keyed by column name. The row holds the category's name, its shop-side keys, and its place in a
 * tree through parent, parentId, path and sortlevels. It also holds its upload and synch state.
 * TransDataTableToEntityList fills new instances from a DataTable column by column. Clone copies
 * one instance's store. ConnectValuesWithChar joins one column across a list through
 * ValuesConnectUtil, giving null when the list is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sys_shopSort表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sys_shopSort : BaseEntity
    {
        /// <summary>
        /// The only place values live. Every getter converts from it on each read, and the
        /// EntityCustom property exposes it directly.
        /// </summary>
        private EntityCustom entityCus;

        public Sys_shopSort()
        {
            // Binds the store to the sys_shopSort table name; entityCus is assumed non-null by
            // every property.
            entityCus = new EntityCustom("sys_shopSort");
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
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// apikey：网店中的类目编号
        /// </summary>
        public string Apikey
        {
            // Apikey and Keyinshop are separate string columns, both shop-side identifiers;
            // nothing here keeps them in step.
            get { return DataConvert.ToString(entityCus["apikey"]); }
            set { entityCus["apikey"] = value; }
        }

        /// <summary>
        /// crtdate：创建时间
        /// </summary>
        public DateTime? Crtdate
        {
            // Nullable like the dates in Sys_shopShip. Setting null stores a null reference under
            // 'crtdate'.
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// isDelete：是否删除
        /// </summary>
        public int Isdelete
        {
            get { return DataConvert.ToInt(entityCus["isDelete"]); }
            set { entityCus["isDelete"] = value; }
        }

        /// <summary>
        /// isupload：是否已上传
        /// </summary>
        public int Isupload
        {
            // An int, not a bool; its value and Uploadfailmsg are set independently, and this
            // class does not link them.
            get { return DataConvert.ToInt(entityCus["isupload"]); }
            set { entityCus["isupload"] = value; }
        }

        /// <summary>
        /// keyinshop：网店中的编号
        /// </summary>
        public string Keyinshop
        {
            get { return DataConvert.ToString(entityCus["keyinshop"]); }
            set { entityCus["keyinshop"] = value; }
        }

        /// <summary>
        /// modifydate：修改时间
        /// </summary>
        public DateTime? Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }

        /// <summary>
        /// parent：上级
        /// </summary>
        public string Parent
        {
            // Parent is a text column and Parentid a numeric one. Both are stored separately, so
            // changing one leaves the other as it was.
            get { return DataConvert.ToString(entityCus["parent"]); }
            set { entityCus["parent"] = value; }
        }

        /// <summary>
        /// parentId：上级编号
        /// </summary>
        public int Parentid
        {
            // Key 'parentId' with a capital I, read through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["parentId"]); }
            set { entityCus["parentId"] = value; }
        }

        /// <summary>
        /// path：路径
        /// </summary>
        public string Path
        {
            // A free-form string; this class neither builds it from Parent nor checks it against
            // Sortlevels.
            get { return DataConvert.ToString(entityCus["path"]); }
            set { entityCus["path"] = value; }
        }

        /// <summary>
        /// shopId：店铺编号
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        /// <summary>
        /// sortlevels：类目层级
        /// </summary>
        public int Sortlevels
        {
            // An int level read through DataConvert.ToInt; no range is enforced here.
            get { return DataConvert.ToInt(entityCus["sortlevels"]); }
            set { entityCus["sortlevels"] = value; }
        }

        /// <summary>
        /// sortname：类目名称
        /// </summary>
        public string Sortname
        {
            get { return DataConvert.ToString(entityCus["sortname"]); }
            set { entityCus["sortname"] = value; }
        }

        /// <summary>
        /// synchstate：同步状态
        /// </summary>
        public int Synchstate
        {
            get { return DataConvert.ToInt(entityCus["synchstate"]); }
            set { entityCus["synchstate"] = value; }
        }

        /// <summary>
        /// uploadfailmsg：上传失败信息
        /// </summary>
        public string Uploadfailmsg
        {
            // Plain text kept as stored; Isupload is not changed when it is set.
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        #endregion

        /// <summary>
        /// Replaces the fresh entity's store with a copy of this one, so the clone's properties
        /// start with the same values.
        /// </summary>
        public Sys_shopSort Clone()
        {
            Sys_shopSort entity = new Sys_shopSort();
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_shopSort> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // Stores are gathered in list order; fieldName names a column such as 'sortname'.
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sys_shopSort> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sys_shopSort> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table yields an empty list; a null table throws on dt.Rows.
            IList<Sys_shopSort> list = new List<Sys_shopSort>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sys_shopSort entity = new Sys_shopSort();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is stored under its own name, including any that no property
                    // exposes.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
