/*
 * Holds a named row of field values in two collections that share the same Field objects. fields
 * keeps the order in which names were first set, and fieldDic finds a field by name, ignoring
 * case. SetValue, ClearField and Clone keep both collections in step. The typed getters read
 * through the indexer and convert with DataConvert.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 自定义实体对象：表名加上按设置顺序保存的字段（列名不区分大小写）
    /// </summary>
    public class EntityCustom
    {
        /// <summary>
        /// Table name; null when the parameterless constructor is used.
        /// </summary>
        private string name;
        private List<Field> fields = new List<Field>();
        /// <summary>
        /// Holds the same Field instances as fields, so a change made through one is seen through
        /// the other.
        /// </summary>
        private Dictionary<string, Field> fieldDic = new Dictionary<string, Field>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 构造没有表名的自定义实体对象
        /// </summary>
        public EntityCustom()
        {
        }

        /// <summary>
        /// 构造自定义实体对象
        /// </summary>
        /// <param name="name">表名</param>
        public EntityCustom(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// 已设置的字段，按第一次设置的顺序
        /// </summary>
        public IList<Field> Fields
        {
            // A read-only wrapper over the live list: callers cannot add or remove, but later
            // SetValue and ClearField calls show through it.
            get { return this.fields.AsReadOnly(); }
        }

        /// <summary>
        /// 字段值；未设置的字段返回null
        /// </summary>
        /// <param name="fieldName">字段名（不区分大小写）</param>
        public object this[string fieldName]
        {
            get
            {
                Field field;
                // A null fieldName makes the dictionary throw ArgumentNullException instead of
                // returning null.
                if (this.fieldDic.TryGetValue(fieldName, out field))
                {
                    return field.FieldValue;
                }
                // An unset field and a field set to null both read as null; only Fields tells them
                // apart.
                return null;
            }
            set { this.SetValue(fieldName, value); }
        }

        /// <summary>
        /// 设置字段值；已有的字段保留原来的位置
        /// </summary>
        /// <param name="fieldName">字段名（不区分大小写）</param>
        /// <param name="value">字段值</param>
        public void SetValue(string fieldName, object value)
        {
            Field field;
            if (this.fieldDic.TryGetValue(fieldName, out field))
            {
                // The name match ignores case: setting "ID" and then "id" updates one field, which
                // keeps the name "ID" and its position.
                field.FieldValue = value;
                return;
            }
            field = new Field(fieldName, value);
            this.fields.Add(field);
            // Added to both collections together, just as ClearField removes from both.
            this.fieldDic.Add(fieldName, field);
        }

        /// <summary>
        /// 去掉一个字段，之后它不再属于已设置的字段
        /// </summary>
        /// <param name="fieldName">字段名（不区分大小写）</param>
        public void ClearField(string fieldName)
        {
            Field field;
            if (this.fieldDic.TryGetValue(fieldName, out field))
            {
                this.fieldDic.Remove(fieldName);
                // Once removed, setting the name again appends it at the end rather than at its
                // old position.
                this.fields.Remove(field);
            }
        }

        /// <summary>
        /// 字段值转为整数
        /// </summary>
        public int GetInt(string fieldName)
        {
            return DataConvert.ToInt(this[fieldName]);
        }

        /// <summary>
        /// 字段值转为字符串
        /// </summary>
        public string GetString(string fieldName)
        {
            return DataConvert.ToString(this[fieldName]);
        }

        /// <summary>
        /// 字段值转为字符串；未设置的字段和值为null（或DBNull）时得到null
        /// </summary>
        public string GetStringNull(string fieldName)
        {
            object value = this[fieldName];
            // GetString gives "" here; this method keeps null, so callers can tell a missing value
            // from an empty string.
            if (value == null || value is DBNull)
            {
                return null;
            }
            return DataConvert.ToString(value);
        }

        /// <summary>
        /// 字段值转为布尔值
        /// </summary>
        public bool GetBoolean(string fieldName)
        {
            return DataConvert.ToBoolean(this[fieldName]);
        }

        /// <summary>
        /// 克隆获得一个新的对象实例（字段各自独立）
        /// </summary>
        public EntityCustom Clone()
        {
            EntityCustom newEnt = new EntityCustom(this.name);
            for (int i = 0; i < this.fields.Count; i++)
            {
                object value = this.fields[i].FieldValue;
                // Byte arrays are copied so the clone does not share a buffer with this object.
                byte[] bytes = value as byte[];
                if (bytes != null)
                {
                    value = bytes.Clone();
                }
                // Other reference values are shared with the original. Each field is re-added
                // through SetValue as a new Field, so setting a value on one entity does not
                // change the other.
                newEnt.SetValue(this.fields[i].FieldName, value);
            }
            return newEnt;
        }
    }
}
