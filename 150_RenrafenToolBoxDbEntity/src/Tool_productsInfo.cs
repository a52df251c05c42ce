/*
 * Entity for the tool_productsInfo table, describing a tool product with its code, name, texts,
 * flags, version, icon bytes, times and counters, all kept in a private EntityCustom container.
 * Most typed properties convert the stored object with DataConvert on read and write the raw value
 * on set, except the icon, which is read with a plain cast. Rows arrive through
 * TransDataTableToEntityList, which fills one entity per DataTable row from every column. Clone
 * gives an instance with a copied container, and ConnectValuesWithChar hands a list's containers
 * to ValuesConnectUtil to join one field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 工具产品信息表
    /// </summary>
    public class Tool_productsInfo : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Tool_productsInfo()
        {
            // Binds this instance's own container to the table name.
            entityCus = new EntityCustom("tool_productsInfo");//指定表名
        }

        /// <summary>
        /// Assignable so Clone can put a copied container on the new instance.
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
        /// chargemode：收费方式
        /// </summary>
        public string Chargemode
        {
            get { return DataConvert.ToString(entityCus["chargemode"]); }
            set { entityCus["chargemode"] = value; }
        }

        /// <summary>
        /// code：编码
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// company：公司
        /// </summary>
        public string Company
        {
            get { return DataConvert.ToString(entityCus["company"]); }
            set { entityCus["company"] = value; }
        }

        /// <summary>
        /// del：删除标记（1为已删除）
        /// </summary>
        public int Del
        {
            // Stored as a plain int, and the setter does no range check, so any int reaches the
            // container.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// description：说明
        /// </summary>
        public string Description
        {
            get { return DataConvert.ToString(entityCus["description"]); }
            set { entityCus["description"] = value; }
        }

        /// <summary>
        /// indexUrl：首页地址
        /// </summary>
        public string IndexUrl
        {
            // IndexUrl is the only property here whose name keeps the key's inner upper-case
            // letter.
            get { return DataConvert.ToString(entityCus["indexUrl"]); }
            set { entityCus["indexUrl"] = value; }
        }

        /// <summary>
        /// isPub：是否发布
        /// </summary>
        public bool Ispub
        {
            // The key isPub keeps its upper-case P while the property is Ispub.
            get { return DataConvert.ToBoolean(entityCus["isPub"]); }
            set { entityCus["isPub"] = value; }
        }

        /// <summary>
        /// isrecommend：是否推荐
        /// </summary>
        public bool Isrecommend
        {
            // The key isrecommend is all lower case, unlike isPub.
            get { return DataConvert.ToBoolean(entityCus["isrecommend"]); }
            set { entityCus["isrecommend"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            // Non-nullable, so the getter returns a DateTime even for an unset column, whatever
            // DataConvert.ToDateTime yields.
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
        /// newver：最新版本
        /// </summary>
        public string Newver
        {
            get { return DataConvert.ToString(entityCus["newver"]); }
            set { entityCus["newver"] = value; }
        }

        /// <summary>
        /// pic：图标
        /// </summary>
        public byte[] Pic
        {
            // Uses an as cast instead of DataConvert, so a null, DBNull or any non-byte[] value
            // reads back as null rather than throwing.
            get { return entityCus["pic"] as byte[]; }
            set { entityCus["pic"] = value; }
        }

        /// <summary>
        /// pubTime：发布时间
        /// </summary>
        public DateTime Pubtime
        {
            get { return DataConvert.ToDateTime(entityCus["pubTime"]); }
            set { entityCus["pubTime"] = value; }
        }

        /// <summary>
        /// summary：简介
        /// </summary>
        public string Summary
        {
            get { return DataConvert.ToString(entityCus["summary"]); }
            set { entityCus["summary"] = value; }
        }

        /// <summary>
        /// types：types
        /// </summary>
        public int Types
        {
            // An int whose values are given no meaning anywhere in this code.
            get { return DataConvert.ToInt(entityCus["types"]); }
            set { entityCus["types"] = value; }
        }

        /// <summary>
        /// useCount：使用次数
        /// </summary>
        public int Usecount
        {
            // The setter stores whatever count it is given, and nothing here increments it.
            get { return DataConvert.ToInt(entityCus["useCount"]); }
            set { entityCus["useCount"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Tool_productsInfo Clone()
        {
            Tool_productsInfo newEnt = new Tool_productsInfo();
            // The copied container replaces the constructor's empty one, so the clone starts from
            // this entity's values.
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
        public static string ConnectValuesWithChar(IList<Tool_productsInfo> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input yields null, not an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            // Collects each entity's container in list order.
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
        public static string ConnectValuesWithChar(IList<Tool_productsInfo> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim = false)
        {
            // Only this entity's overload gives trim a default of false, so a call with just list,
            // field and wrap type joins with a comma and no trimming.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Tool_productsInfo> TransDataTableToEntityList(DataTable dt)
        {
            IList<Tool_productsInfo> res = new List<Tool_productsInfo>();
            Tool_productsInfo ent = null;
            // Throws if dt is null, and zero rows return an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Tool_productsInfo();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its DataTable name, including any that no property
                    // exposes.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
