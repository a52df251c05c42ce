namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 自定义实体对象中的一个字段（列名和值）
    /// </summary>
    public class Field
    {
        /// <summary>
        /// 构造字段
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段值</param>
        public Field(string fieldName, object fieldValue)
        {
            this.FieldName = fieldName;
            this.FieldValue = fieldValue;
        }

        /// <summary>
        /// 字段名（列名）
        /// </summary>
        public string FieldName { get; private set; }

        /// <summary>
        /// 字段值
        /// </summary>
        public object FieldValue { get; set; }
    }
}
