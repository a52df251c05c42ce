using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 修改名称实现类
    /// </summary>
    public class NameTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 修改名称的变更类型;0非变更、1添加、2替换、3统一修改、4去除特定字段
        /// </summary>
        public enum ChangeTypeEnum
        {
            /// <summary>
            /// 非变更;
            /// </summary>
            None,

            /// <summary>
            /// 添加
            /// </summary>
            Add,

            /// <summary>
            /// 查找替换
            /// </summary>
            FindAndReplace,

            /// <summary>
            /// 统一修改
            /// </summary>
            ReplaceAll,

            /// <summary>
            /// 去除特定字段
            /// </summary>
            ClearChar
        }

        /// <summary>
        /// 修改名称的裁剪类型；0非裁剪、1从左边开始裁剪、2从右边开始裁剪
        /// </summary>
        public enum ClearTypeEnum
        {
            /// <summary>
            /// 非裁剪
            /// </summary>
            None,

            /// <summary>
            /// 从左边裁剪
            /// </summary>
            Head,

            /// <summary>
            /// 从右边裁剪
            /// </summary>
            End
        }

        /// <summary>
        /// 修改名称的添加特定数字类型；0非特定数字、1从左边开始添加、2从右边开始添加
        /// </summary>
        public enum SelectNumEnum
        {
            /// <summary>
            /// 非特定数字
            /// </summary>
            None,

            /// <summary>
            /// 从左边添加
            /// </summary>
            Before,

            /// <summary>
            /// 从右边添加
            /// </summary>
            After
        }

        /// <summary>
        /// 原始商品列表。
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList
        {
            // This is null until assigned.
            get;
            set;
        }

        /// <summary>
        /// 修改名称操作的变更类型。
        /// </summary>
        public ChangeTypeEnum ChangeType
        {
            // Defaults to None (0). Values follow declaration order and match the 0–4 codes in the
            // enum summary, so reordering members changes them.
            get;
            set;
        }

        /// <summary>
        /// 修改名称操作的添加数字类型。
        /// </summary>
        public SelectNumEnum SelectNum
        {
            // Defaults to None (0). Before and After are 1 and 2 by declaration order.
            get;
            set;
        }

        /// <summary>
        /// 修改名称操作的裁剪类型。
        /// </summary>
        public ClearTypeEnum ClearType
        {
            // Defaults to None (0). Head and End are 1 and 2 by declaration order.
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品的名称前缀
        /// </summary>
        public string Prefix
        {
            // This string is null until set, as are the other text properties below.
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品的名称后缀
        /// </summary>
        public string Suffix
        {
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品的查找文本
        /// </summary>
        public string FindText
        {
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品的替换文本
        /// </summary>
        public string ReplaceText
        {
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品新的名称
        /// </summary>
        public string NewItemName
        {
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品名称时是否使用全角字符
        /// </summary>
        public bool AllChar
        {
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品名称时是否使用全角数字
        /// </summary>
        public bool AllNum
        {
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品名称时是否使用全角空格
        /// </summary>
        public bool AllWhite
        {
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品名称时是否使用全角标题
        /// </summary>
        public bool Title
        {
            get;
            set;
        }

        /// <summary>
        /// 裁剪长度
        /// </summary>
        public int SubLength
        {
            // Defaults to 0 until set.
            get;
            set;
        }

        /// <summary>
        /// 批量修改商品的名称标题
        /// </summary>
        public int TitleLength
        {
            get;
            set;
        }
    }
}
