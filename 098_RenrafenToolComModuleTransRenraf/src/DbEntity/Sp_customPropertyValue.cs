/*
 * Wraps one sp_customPropertyValue row in an EntityCustom container, with typed properties that
 * read through DataConvert and write raw values under fixed column keys. Each row carries the
 * owning item, the property id and name, and the value with its id, alias, display name and
 * picture file. Rows enter through TransDataTableToEntityList, which copies every column by name.
 * They leave either as single values through the properties or as a joined string of one field,
 * built by ConnectValuesWithChar through ValuesConnectUtil. Clone gives a second entity whose
 * container comes from the container's own Clone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_customPropertyValue表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_customPropertyValue : BaseEntity
    {
        /// <summary>
        /// The only state of the entity. It is set in the constructor and reassigned only inside
        /// Clone, on the copy.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_customPropertyValue()
        {
            entityCus = new EntityCustom("sp_customPropertyValue");
        }

        public override EntityCustom EntityCustom
        {
            // Returns the live container rather than a copy, so ConnectValuesWithChar and
            // TransDataTableToEntityList work on the same values the properties read.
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
        /// customPropertyAliasName：自定义属性别名
        /// </summary>
        public string Custompropertyaliasname
        {
            get { return DataConvert.ToString(entityCus["customPropertyAliasName"]); }
            set { entityCus["customPropertyAliasName"] = value; }
        }

        /// <summary>
        /// customPropertyId：自定义属性编号
        /// </summary>
        public int Custompropertyid
        {
            // Read as an int through DataConvert.ToInt, like Id and Itemid.
            get { return DataConvert.ToInt(entityCus["customPropertyId"]); }
            set { entityCus["customPropertyId"] = value; }
        }

        /// <summary>
        /// customPropertyName：自定义属性名
        /// </summary>
        public string Custompropertyname
        {
            get { return DataConvert.ToString(entityCus["customPropertyName"]); }
            set { entityCus["customPropertyName"] = value; }
        }

        /// <summary>
        /// customPropertyValue：自定义属性值
        /// </summary>
        public string Custompropertyvalue
        {
            get { return DataConvert.ToString(entityCus["customPropertyValue"]); }
            set { entityCus["customPropertyValue"] = value; }
        }

        /// <summary>
        /// customPropertyValueId：自定义属性值编号
        /// </summary>
        public string Custompropertyvalueid
        {
            // Unlike the other ids of this entity, this one is read as a string through
            // DataConvert.ToString.
            get { return DataConvert.ToString(entityCus["customPropertyValueId"]); }
            set { entityCus["customPropertyValueId"] = value; }
        }

        /// <summary>
        /// custompropertyvaluename：自定义属性值名称
        /// </summary>
        public string Custompropertyvaluename
        {
            // This key is all lower case, unlike the camelCase keys around it.
            // TransDataTableToEntityList stores values under the DataTable's column names.
            get { return DataConvert.ToString(entityCus["custompropertyvaluename"]); }
            set { entityCus["custompropertyvaluename"] = value; }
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
        /// picFile：图片文件
        /// </summary>
        public string PicFile
        {
            // Holds only the file value as text; nothing in this class opens or checks the file.
            get { return DataConvert.ToString(entityCus["picFile"]); }
            set { entityCus["picFile"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // The key is "sysId" here, while Sp_customProperty spells the same property "sysid".
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        #endregion

        public Sp_customPropertyValue Clone()
        {
            Sp_customPropertyValue entity = new Sp_customPropertyValue();
            // The new entity's constructor-made container is thrown away in favour of a clone of
            // this one's, so the result carries this entity's values.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_customPropertyValue> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // For a list of three entities this builds three containers in the same order
                // before the join.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_customPropertyValue> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated form; a null or empty list still returns null, through the overload
            // above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_customPropertyValue> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_customPropertyValue> list = new List<Sp_customPropertyValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_customPropertyValue entity = new Sp_customPropertyValue();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each row gets a fresh entity, and each column of the row is set under the
                    // column's own name. For a table of 2 rows and 11 columns this makes 2
                    // entities with 11 values each.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
