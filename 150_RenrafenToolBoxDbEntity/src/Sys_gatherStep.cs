/*
 * Represents one row of the sys_gatherStep table through typed properties over a single
 * EntityCustom store. TransDataTableToEntityList turns each DataRow into a new entity by copying
 * every column into the store. Getters convert stored values with DataConvert when read, and
 * setters put typed values back under the same keys. Clone yields an entity with a cloned store,
 * and ConnectValuesWithChar passes the stores of a list to ValuesConnectUtil to join one field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 采集步骤表
    /// </summary>
    public class Sys_gatherStep : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_gatherStep()
        {
            // All entities of this class, clones and converted rows included, start here, so the
            // store's table name is always sys_gatherStep.
            entityCus = new EntityCustom("sys_gatherStep");//指定表名
        }

        /// <summary>
        /// The single store behind every property. No property keeps a separate copy, so a change
        /// through the indexer is seen by the matching getter.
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
        /// downloadframes
        /// </summary>
        public bool Downloadframes
        {
            // Boolean fields keep the raw row value until DataConvert.ToBoolean reads it; the
            // setter replaces it with a real bool.
            get { return DataConvert.ToBoolean(entityCus["downloadframes"]); }
            set { entityCus["downloadframes"] = value; }
        }

        /// <summary>
        /// downloadimage
        /// </summary>
        public bool Downloadimage
        {
            get { return DataConvert.ToBoolean(entityCus["downloadimage"]); }
            set { entityCus["downloadimage"] = value; }
        }

        /// <summary>
        /// indexnum
        /// </summary>
        public int Indexnum
        {
            get { return DataConvert.ToInt(entityCus["indexnum"]); }
            set { entityCus["indexnum"] = value; }
        }

        /// <summary>
        /// overtimedefaultstep
        /// </summary>
        public int Overtimedefaultstep
        {
            // Overtimedefaultstep is a plain int with no check that it matches any step's Id.
            get { return DataConvert.ToInt(entityCus["overtimedefaultstep"]); }
            set { entityCus["overtimedefaultstep"] = value; }
        }

        /// <summary>
        /// parentid
        /// </summary>
        public int Parentid
        {
            // Parentid is stored as an int; this class does not check parent links or guard
            // against cycles.
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        /// <summary>
        /// url
        /// </summary>
        public string Url
        {
            // The url is kept as a string exactly as set or loaded, with no trimming or checking
            // of its format here.
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        /// <summary>
        /// urlfullmatch
        /// </summary>
        public bool Urlfullmatch
        {
            // Urlfullmatch is a separate flag from Url; setting one never changes the other.
            get { return DataConvert.ToBoolean(entityCus["urlfullmatch"]); }
            set { entityCus["urlfullmatch"] = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// ispub
        /// </summary>
        public bool Ispub
        {
            get { return DataConvert.ToBoolean(entityCus["ispub"]); }
            set { entityCus["ispub"] = value; }
        }

        /// <summary>
        /// pubtime
        /// </summary>
        public DateTime Pubtime
        {
            // Pubtime and Modifytime are separate keys, so writing one leaves the other untouched;
            // a missing value becomes whatever DataConvert.ToDateTime returns.
            get { return DataConvert.ToDateTime(entityCus["pubtime"]); }
            set { entityCus["pubtime"] = value; }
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
        /// del
        /// </summary>
        public int Del
        {
            // Del is an int rather than a bool, so values beyond 0 and 1 are kept as given.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// parentopeid
        /// </summary>
        public int Parentopeid
        {
            get { return DataConvert.ToInt(entityCus["parentopeid"]); }
            set { entityCus["parentopeid"] = value; }
        }

        /// <summary>
        /// contenttype
        /// </summary>
        public int Contenttype
        {
            // Contenttype, Opeaftersteploaded and Dataopetype are plain ints with no range check
            // here.
            get { return DataConvert.ToInt(entityCus["contenttype"]); }
            set { entityCus["contenttype"] = value; }
        }

        /// <summary>
        /// opeaftersteploaded
        /// </summary>
        public int Opeaftersteploaded
        {
            get { return DataConvert.ToInt(entityCus["opeaftersteploaded"]); }
            set { entityCus["opeaftersteploaded"] = value; }
        }

        /// <summary>
        /// dataopetype
        /// </summary>
        public int Dataopetype
        {
            get { return DataConvert.ToInt(entityCus["dataopetype"]); }
            set { entityCus["dataopetype"] = value; }
        }

        /// <summary>
        /// clearcache
        /// </summary>
        public bool Clearcache
        {
            get { return DataConvert.ToBoolean(entityCus["clearcache"]); }
            set { entityCus["clearcache"] = value; }
        }

        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            // Id and Sysid are ordinary keys in the store; nothing here stops two entities from
            // holding the same Id.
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
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_gatherStep Clone()
        {
            Sys_gatherStep newEnt = new Sys_gatherStep();
            // Replaces the constructor's store with a clone of this one, keeping the same table
            // name and values as far as EntityCustom.Clone copies them.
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
        public static string ConnectValuesWithChar(IList<Sys_gatherStep> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // The stores keep the list's order; a null element fails when its EntityCustom is
                // read.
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
        public static string ConnectValuesWithChar(IList<Sys_gatherStep> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // The separator is fixed to ','; everything else comes from the five-argument
            // overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_gatherStep> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_gatherStep> res = new List<Sys_gatherStep>();
            Sys_gatherStep ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_gatherStep();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column goes into the store under its own name. Only columns named like
                    // the property keys are seen through the properties. A table with no rows
                    // gives an empty list, and dt must not be null.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
