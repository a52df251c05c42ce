/*
 * Represents one row of the "sp_property" table as a column-keyed EntityCustom store, with typed
 * properties that convert values on read and write raw values back. Unlike the other entities, it
 * also carries two plain fields that never enter the store. These are SysProperty, a linked system
 * property object, and ChildSpPorpertyList, a list of nested properties of the same type, which
 * together let callers build a property tree in memory. The row loader, the value joiner and Clone
 * all work through the store. Only Clone also copies the two extra fields.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 产品属性表
    /// </summary>
    public class Sp_property : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_property()
        {
            // The store is created with the table name "sp_property". Clone replaces it with a
            // copy of the source's store.
            entityCus = new EntityCustom("sp_property");//指定表名
        }

        /// <summary>
        /// This store holds every column value. The two non-column fields below sit outside it and
        /// are kept separately.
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
        /// aliasname：别名
        /// </summary>
        public string Aliasname
        {
            get { return DataConvert.ToString(entityCus["aliasname"]); }
            set { entityCus["aliasname"] = value; }
        }

        /// <summary>
        /// isSellPro：是否销售属性
        /// </summary>
        public int Issellpro
        {
            // The column key is "isSellPro". The value is read as an int through
            // DataConvert.ToInt, so callers compare numbers rather than a bool.
            get { return DataConvert.ToInt(entityCus["isSellPro"]); }
            set { entityCus["isSellPro"] = value; }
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
            // The stored value goes through DataConvert.ToDateTime on every read. The setter puts
            // the DateTime itself into the store.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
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
        /// picUrl：属性图片地址
        /// </summary>
        public string PicUrl
        {
            get { return DataConvert.ToString(entityCus["picUrl"]); }
            set { entityCus["picUrl"] = value; }
        }

        /// <summary>
        /// propertyId：属性编号
        /// </summary>
        public int Propertyid
        {
            get { return DataConvert.ToInt(entityCus["propertyId"]); }
            set { entityCus["propertyId"] = value; }
        }

        /// <summary>
        /// propertykeys：属性在网店中的编号
        /// </summary>
        public string Propertykeys
        {
            get { return DataConvert.ToString(entityCus["propertykeys"]); }
            set { entityCus["propertykeys"] = value; }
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
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// url：地址
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        /// <summary>
        /// value：值
        /// </summary>
        public string Value
        {
            get { return DataConvert.ToString(entityCus["value"]); }
            set { entityCus["value"] = value; }
        }

        /// <summary>
        /// This field is plain object state, not a column. TransDataTableToEntityList never fills
        /// it, and ConnectValuesWithChar cannot reach it, because only EntityCustom is passed
        /// along.
        /// </summary>
        private Renrafen.ToolBox.DbEntity.Sys_sysProperty sysProperty;
        /// <summary>
        /// 属性对应的系统类目属性（不存入表中）
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_sysProperty SysProperty
        {
            get { return sysProperty; }
            set { sysProperty = value; }
        }

        /// <summary>
        /// The child list is never created here, so it stays null until a caller assigns one. Code
        /// that walks the tree must allow for null at each level.
        /// </summary>
        private IList<Sp_property> childSpPorpertyList;
        /// <summary>
        /// 子属性列表（不存入表中）
        /// </summary>
        public IList<Sp_property> ChildSpPorpertyList
        {
            get { return childSpPorpertyList; }
            set { childSpPorpertyList = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_property Clone()
        {
            Sp_property newEnt = new Sp_property();
            newEnt.entityCus = this.entityCus.Clone();
            // Only the reference is copied, so the clone and its source point at the same
            // Sys_sysProperty object.
            newEnt.sysProperty = this.sysProperty;
            // The same list object is shared, not copied. Adding or removing a child through the
            // clone also changes the source's ChildSpPorpertyList.
            newEnt.childSpPorpertyList = this.childSpPorpertyList;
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
        public static string ConnectValuesWithChar(IList<Sp_property> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null without calling ValuesConnectUtil.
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
        public static string ConnectValuesWithChar(IList<Sp_property> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // This overload fills in a comma as the separator and leaves the other arguments as
            // given.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_property> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_property> res = new List<Sp_property>();
            Sp_property ent = null;
            // Each pass creates a fresh entity, so no values carry over from one row to the next.
            // An empty table yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_property();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Row values go only into the store. SysProperty and ChildSpPorpertyList stay
                    // unset on every loaded entity.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
