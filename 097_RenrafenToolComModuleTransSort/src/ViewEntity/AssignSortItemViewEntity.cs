/*
 * Carries one goods-library item whose category the user must choose: its id and name, the
 * category names before and after conversion, the selectable categories, and display strings. The
 * presenter passes a list of these from the service to the result presenter.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransSort.ViewEntity
{
    /// <summary>
    /// 商品库里面需要指定分类的商品
    /// </summary>
    public class AssignSortItemViewEntity
    {
        public int ItemId
        {
            get;
            set;
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName
        {
            get;
            set;
        }

        /// <summary>
        /// 转换前的分类名称
        /// </summary>
        public string BeforeSortName
        {
            get;
            set;
        }

        /// <summary>
        /// 转换后的分类名称
        /// </summary>
        public string AfterSortName
        {
            get;
            set;
        }

        /// <summary>
        /// 可选的列表
        /// </summary>
        public IList<Bean> OptionalSorts
        {
            // Auto-property with no initializer, so it stays null until a caller assigns a list.
            get;
            set;
        }

        /// <summary>
        /// openView执行的功能名字
        /// </summary>
        public string OperateName
        {
            get;
            set;
        }

        /// <summary>
        /// delete
        /// </summary>
        public string Delete
        {
            get;
            set;
        }

        /// <summary>
        /// 商品ItemShowUrl
        /// </summary>
        public string SourceItemShowUrl
        {
            get;
            set;
        }
    }


}
