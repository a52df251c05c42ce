/*
 * Wraps one row of the amazon_browseNode table. Every field lives in a single EntityCustom keyed
 * by column name. Each property converts the stored value through DataConvert when read and stores
 * the value unchanged when written. Clone gives a new entity over a cloned EntityCustom. The
 * static helpers build one entity per DataTable row by copying every column, and they join one
 * field across a list of entities through ValuesConnectUtil, using a comma when no separator is
 * given.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 亚马逊类目表
    /// </summary>
    public class Amazon_browseNode : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Amazon_browseNode()
        {
            // The keys the properties use are spelled as the column names appear, for example
            // parentId with a capital I, while the property is named Parentid.
            entityCus = new EntityCustom("amazon_browseNode");//指定表名
        }

        /// <summary>
        /// The only store for this entity's values. The EntityCustom property returns this same
        /// instance, so changes made through it are seen by the typed properties.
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
            // Nothing is cached: every read converts the stored value again, so a value that is
            // set and read back passes through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// parentId：上级编号
        /// </summary>
        public int Parentid
        {
            get { return DataConvert.ToInt(entityCus["parentId"]); }
            set { entityCus["parentId"] = value; }
        }

        /// <summary>
        /// keys
        /// </summary>
        public string Keys
        {
            get { return DataConvert.ToString(entityCus["keys"]); }
            set { entityCus["keys"] = value; }
        }

        /// <summary>
        /// parentkey
        /// </summary>
        public string Parentkey
        {
            get { return DataConvert.ToString(entityCus["parentkey"]); }
            set { entityCus["parentkey"] = value; }
        }

        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime Modifytime
        {
            // The setter stores the DateTime as given; only reads go through
            // DataConvert.ToDateTime.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// levels
        /// </summary>
        public int Levels
        {
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value; }
        }

        /// <summary>
        /// path
        /// </summary>
        public string Path
        {
            get { return DataConvert.ToString(entityCus["path"]); }
            set { entityCus["path"] = value; }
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
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Amazon_browseNode Clone()
        {
            Amazon_browseNode newEnt = new Amazon_browseNode();
            // Replaces the EntityCustom that the new entity's constructor made with a clone of
            // this one. The private field is reachable because both objects are of this class.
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
        public static string ConnectValuesWithChar(IList<Amazon_browseNode> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string, and ValuesConnectUtil is
            // never called.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each entity's own EntityCustom is passed, not a copy.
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
        public static string ConnectValuesWithChar(IList<Amazon_browseNode> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the overload above, with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Amazon_browseNode> TransDataTableToEntityList(DataTable dt)
        {
            IList<Amazon_browseNode> res = new List<Amazon_browseNode>();
            Amazon_browseNode ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity for each row, so rows never share one EntityCustom.
                ent = new Amazon_browseNode();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own name, including columns that no
                    // property reads. An empty table yields an empty list.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
