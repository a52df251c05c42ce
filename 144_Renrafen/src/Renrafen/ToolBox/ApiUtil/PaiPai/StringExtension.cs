/*
 * Lets DataConvert.ToLong be called on a string directly, for example value.ToLong(), when
 * building PaiPai parameters.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.ApiUtil.PaiPai
{
    /// <summary>
    /// 拍拍接口参数的转换
    /// </summary>
    internal static class StringExtension
    {
        /// <summary>
        /// 转为长整数（QQ号等）；不能转换时为 0
        /// </summary>
        internal static long ToLong(this string value)
        {
            return DataConvert.ToLong(value);
        }
    }
}
