/*
 * Models one row of sys_pictureCategory as an entity backed by one EntityCustom keyed by column
 * name. Its typed properties convert stored values through DataConvert on read and write raw
 * values on set. TransDataTableToEntityList builds entities from every row and column of a
 * DataTable. ConnectValuesWithChar joins one named field across a list of entities by handing
 * their containers to ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 图片空间分类表
    /// </summary>
    public class Sys_pictureCategory : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_pictureCategory()
        {
            // Every instance made with new starts with a container for sys_pictureCategory,
            // including each row entity built by TransDataTableToEntityList.
            entityCus = new EntityCustom("sys_pictureCategory");//指定表名
        }

        /// <summary>
        /// Not readonly because Clone assigns a copied container to a new instance after
        /// construction.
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
        /// categoryid：分类编号
        /// </summary>
        public string Categoryid
        {
            // Categoryid is a string, unlike the int Id above, so the two are separate columns
            // with separate keys.
            get { return DataConvert.ToString(entityCus["categoryid"]); }
            set { entityCus["categoryid"] = value; }
        }

        /// <summary>
        /// categoryname：分类名称
        /// </summary>
        public string Categoryname
        {
            get { return DataConvert.ToString(entityCus["categoryname"]); }
            set { entityCus["categoryname"] = value; }
        }

        /// <summary>
        /// categoryparentid：上级分类编号
        /// </summary>
        public string Categoryparentid
        {
            get { return DataConvert.ToString(entityCus["categoryparentid"]); }
            set { entityCus["categoryparentid"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime? Modifytime
        {
            // The only nullable property here. Setting null stores a null reference under
            // modifytime, because a null DateTime? boxes to null.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// photospacetype：图片空间类型
        /// </summary>
        public int Photospacetype
        {
            get { return DataConvert.ToInt(entityCus["photospacetype"]); }
            set { entityCus["photospacetype"] = value; }
        }

        /// <summary>
        /// shopId：店铺编号
        /// </summary>
        public int Shopid
        {
            // The key is shopId with a capital I, unlike the all-lowercase keys above. It is the
            // key string, not the property name Shopid, that must match the loaded column name.
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_pictureCategory Clone()
        {
            Sys_pictureCategory newEnt = new Sys_pictureCategory();
            // Replaces the constructor's container with a clone of this one's, so the copy takes
            // its values from EntityCustom.Clone.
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
        public static string ConnectValuesWithChar(IList<Sys_pictureCategory> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list yields null rather than an empty string. Otherwise each
            // entity's container is added in list order and the join is delegated.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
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
        public static string ConnectValuesWithChar(IList<Sys_pictureCategory> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the five-argument overload, with the separator fixed to a comma.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_pictureCategory> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_pictureCategory> res = new List<Sys_pictureCategory>();
            Sys_pictureCategory ent = null;
            // An empty table gives an empty list, and a null table throws on Rows. Each row gets
            // its own new entity, so no container is shared between rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_pictureCategory();
                foreach (DataColumn dc in dt.Columns)
                {
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
