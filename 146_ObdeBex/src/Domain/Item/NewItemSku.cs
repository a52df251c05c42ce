/*
 * Serializable holder of one SKU spec pair, four plain strings with no checks or defaults, so any
 * of them may be null.
 */
using System;

namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// SKU的一个规格属性：属性名k、属性值v及其ID（QuaveZaSku.PropertiesNameJson 的一项）
    /// </summary>
    [Serializable]
    public class NewItemSku
    {
        public string k { get; set; }

        public string v { get; set; }

        public string kid { get; set; }

        public string vid { get; set; }
    }
}
