/*
 * Wraps one sys_downloadTask row as a typed object whose properties hold no fields of their own
 * but read and write a single EntityCustom store under lowercase column keys. Setters put the raw
 * value into the store, and getters convert it back through DataConvert. Static helpers move
 * between this type and the store: one builds entities from a DataTable by copying each cell under
 * its column name, and another gathers the stores of a list and hands them to ValuesConnectUtil to
 * join one field's values into a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// <para>*******************************************</para>
    /// <para>文 件 名：Sys_downloadTask.cs</para>
    /// </summary>
    public class Sys_downloadTask : BaseEntity
    {
        /// <summary>
        /// Sole state of the entity; every property, Clone and the EntityCustom override go through
        /// it, and Clone replaces it on the copy.
        /// </summary>
        private EntityCustom entityCus;
        public Sys_downloadTask()
        {
            // Each instance gets its own store named "sys_downloadTask", so two entities share one
            // only if it is assigned across, as Clone does with a cloned store.
            entityCus = new EntityCustom("sys_downloadTask");
        }

        /// <summary>
        /// Hands out the same store the properties use, so SetValue calls made through it, as in
        /// TransDataTableToEntityList, write the data the typed getters read.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        /// <summary>
        /// [ Id ] Int NOT NULL 
        /// </summary>
        public int Id
        {
            // Getters return DataConvert's conversion of whatever is stored, so what a NULL or
            // missing id reads as is decided by DataConvert rather than by this class; the other
            // properties follow the same pattern with their own conversion.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// [ Shopid ] Int NOT NULL 所属店铺 
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// [ Shopname ] Nvarchar(max) NULL 店铺名称 
        /// </summary>
        public string Shopname
        {
            get { return DataConvert.ToString(entityCus["shopname"]); }
            set { entityCus["shopname"] = value; }
        }

        /// <summary>
        /// [ Contenttype ] Int NULL 内容类型 
        /// </summary>
        public int Contenttype
        {
            get { return DataConvert.ToInt(entityCus["contenttype"]); }
            set { entityCus["contenttype"] = value; }
        }

        /// <summary>
        /// [ Taskname ] Nvarchar(max) NULL 任务名称 
        /// </summary>
        public string Taskname
        {
            get { return DataConvert.ToString(entityCus["taskname"]); }
            set { entityCus["taskname"] = value; }
        }

        /// <summary>
        /// [ Detailcreated ] Bit NULL 明细创建完成标志 
        /// </summary>
        public bool Detailcreated
        {
            get { return DataConvert.ToBoolean(entityCus["detailcreated"]); }
            set { entityCus["detailcreated"] = value; }
        }

        /// <summary>
        /// [ Downloadstate ] Int NOT NULL 下载状态,默认为:1 
        /// </summary>
        public int Downloadstate
        {
            get { return DataConvert.ToInt(entityCus["downloadstate"]); }
            set { entityCus["downloadstate"] = value; }
        }

        /// <summary>
        /// [ Priority ] Int NULL 优先级 
        /// </summary>
        public int Priority
        {
            get { return DataConvert.ToInt(entityCus["priority"]); }
            set { entityCus["priority"] = value; }
        }

        /// <summary>
        /// [ Downloadfailmsg ] Nvarchar(max) NULL 下载失败信息 
        /// </summary>
        public string Downloadfailmsg
        {
            get { return DataConvert.ToString(entityCus["downloadfailmsg"]); }
            set { entityCus["downloadfailmsg"] = value; }
        }

        /// <summary>
        /// [ Createtime ] Datetime NOT NULL 创建时间 
        /// </summary>
        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }

        /// <summary>
        /// [ Completedtime ] Datetime NULL 完成时间 
        /// </summary>
        public DateTime Completedtime
        {
            // DateTime is a value type, so a NULL completedtime cannot come back as null here and
            // reads as whatever DataConvert.ToDateTime returns.
            get { return DataConvert.ToDateTime(entityCus["completedtime"]); }
            set { entityCus["completedtime"] = value; }
        }

        /// <summary>
        /// [ Elapsedtime ] Int NULL 下载耗时（秒） 
        /// </summary>
        public int Elapsedtime
        {
            get { return DataConvert.ToInt(entityCus["elapsedtime"]); }
            set { entityCus["elapsedtime"] = value; }
        }

        /// <summary>
        /// [ Remark ] Varchar(255) NULL 备注 
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// [ Modifytime ] Datetime NULL 最近更新时间 
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// [ Del ] Int NOT NULL 是否删除:默认为0,1是 
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }


        /// <summary>
        /// [ Sszgusername ] Nvarchar(max) NULL 用户名
        /// </summary>
        public string Sszgusername
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// [ Sysid ] Int NOT NULL 用户ID
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// [ Statechangetime ] Datetime NULL 下载状态改变时间
        /// </summary>
        public DateTime Statechangetime
        {
            get { return DataConvert.ToDateTime(entityCus["statechangetime"]); }
            set { entityCus["statechangetime"] = value; }
        }

        /// <summary>
        /// [ Synchid ] Int NULL 表Sys_downloadsynch主键Id
        /// </summary>
        public int Synchid
        {
            get { return DataConvert.ToInt(entityCus["synchid"]); }
            set { entityCus["synchid"] = value; }
        }

        /// <summary>
        /// [ Feedsubmissionid ] Int NULL feed submission触发返回id
        /// </summary>
        public int Feedsubmissionid
        {
            get { return DataConvert.ToInt(entityCus["feedsubmissionid"]); }
            set { entityCus["feedsubmissionid"] = value; }
        }


        /// <summary>
        /// The new instance's own store from its constructor is discarded and replaced by
        /// entityCus.Clone(), so the copy holds whatever that clone carries rather than sharing
        /// this instance's store object.
        /// </summary>
        public Sys_downloadTask Clone()
        {
            Sys_downloadTask obj = new Sys_downloadTask();
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }

        /// <summary>
        /// Joins one field's values across the list into a single string, leaving the joining,
        /// wrapping and trimming to ValuesConnectUtil working over each entity's store.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_downloadTask> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string, so callers must handle null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // Collects the stores in the same order as the entities.
            IList<EntityCustom> items = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                items.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(items, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Same as the overload above with ',' as the separator; a null or empty list still yields
        /// null.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_downloadTask> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        #region DataTable转换
        /// <summary>
        /// Builds one new entity per row: a table with 2 rows and 3 columns gives 2 entities with 3
        /// SetValue calls each, and a table with no rows gives an empty list rather than null.
        /// </summary>
        public static IList<Sys_downloadTask> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_downloadTask> items = new List<Sys_downloadTask>();

            Sys_downloadTask model = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new Sys_downloadTask();
                foreach(DataColumn dc in dt.Columns)
                {
                    // Copies every column under its own name, whether or not a property reads that
                    // key.
                    model.EntityCustom.SetValue(dc.ColumnName , dt.Rows[i][dc]);
                }
                
                items.Add(model);
            }
            return items;
        }

        #endregion
    }
}
