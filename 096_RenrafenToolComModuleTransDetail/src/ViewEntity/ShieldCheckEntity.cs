/*
 * Carries one item's ID and name with four picture collections gathered for the shielded-item
 * check. MainPicList maps string keys to flags, and the other three map string keys to string
 * values. The class only stores these values and does no checking itself.
 */
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// 功能描述：【屏蔽宝贝检测】实体类
    /// </summary>
    public class ShieldCheckEntity
    {
        /// <summary>
        /// ITEM_ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// ITEM_NAME
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 主图
        /// </summary>
        public Dictionary<string, bool> MainPicList
        {
            // There is no initializer, so this dictionary is null until assigned, and callers must
            // check before enumerating it.
            get;
            set;
        }

        /// <summary>
        /// 图文描述
        /// </summary>
        public Dictionary<string, string> DicSellProPicture
        {
            // As a Dictionary, its keys must be unique and non-null, so adding the same picture
            // key twice throws.
            get;
            set;
        }
        /// <summary>
        /// 实拍图和包装图
        /// </summary>
        public Dictionary<string, string> DicSourcePicAndSState
        {
            get;
            set;
        }
        /// <summary>
        /// 无线图和包装图
        /// </summary>
        public Dictionary<string, string> DicWireSourcePicAndSState
        {
            get;
            set;
        }
    }

}
