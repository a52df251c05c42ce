/*
 * Wraps one row of the gather_keyWord table, holding all its values in one EntityCustom keyed by
 * column name. The typed properties read through DataConvert and write values unconverted. Clone
 * copies the whole EntityCustom into a fresh entity. TransDataTableToEntityList turns each
 * DataTable row into one entity by copying every column. The two ConnectValuesWithChar overloads
 * join one named field across a list of entities through ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 采集关键词表
    /// </summary>
    public class Gather_keyWord : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Gather_keyWord()
        {
            // Property keys such as sysId keep the column's own casing.
            entityCus = new EntityCustom("gather_keyWord");//指定表名
        }

        /// <summary>
        /// The only store of the values. EntityCustom returns this very instance rather than a
        /// copy.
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
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            // Every read converts the stored value again through DataConvert.ToInt; the setter
            // stores the int as given.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// sysId
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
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
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Gather_keyWord Clone()
        {
            Gather_keyWord newEnt = new Gather_keyWord();
            // Overwrites the new entity's own EntityCustom with a clone of this one, so the copy
            // starts out holding this entity's values.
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
        public static string ConnectValuesWithChar(IList<Gather_keyWord> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null before any joining happens.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // The list's own EntityCustom objects are handed over, not copies.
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
        public static string ConnectValuesWithChar(IList<Gather_keyWord> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Delegates with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Gather_keyWord> TransDataTableToEntityList(DataTable dt)
        {
            IList<Gather_keyWord> res = new List<Gather_keyWord>();
            Gather_keyWord ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh entity for each row keeps rows from sharing storage.
                ent = new Gather_keyWord();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Column names become keys exactly as the DataTable writes them. A property
                    // only sees a value whose column name matches its key.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
