namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据转换的扩展方法（同 DataConvert）
    /// </summary>
    public static class DataConvertExtension
    {
        /// <summary>
        /// 转为整数；null、DBNull和不能转换时得到0（同 DataConvert.ToInt）
        /// </summary>
        public static int ToInt(this object value)
        {
            return DataConvert.ToInt(value);
        }
    }
}
