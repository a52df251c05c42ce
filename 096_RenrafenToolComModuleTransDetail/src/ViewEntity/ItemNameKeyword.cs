/*
 * Holds a keyword-clearing switch and its keyword list; Keywords stays null and BrandClear false
 * until a caller sets them.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    public sealed class ItemNameKeyword
    {
        /// <summary>
        /// 是否启用关键词清除
        /// </summary>
        public bool BrandClear { get; set; }

        /// <summary>
        /// 关键词集合，文本内禁止存在换行，分隔使用","或"，"
        /// </summary>
        public List<string> Keywords { get; set; }
    }
}
