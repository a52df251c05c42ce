using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// Product category tree for each platform. Use parentId to walk down the tree one level at a
    /// time; GetAllSortIdWhichHasNoChild returns only the leaf ids.
    /// </summary>
    interface ISelectPrdSortDao : IDaoBase
    {
        #region 取得所有叶子结点的节点Id
        /// <summary>
        /// 取得所有叶子结点的节点Id
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<int> GetAllSortIdWhichHasNoChild(int sysId);
        #endregion

        #region 取得指定平台的分类列表
        /// <summary>
        /// 取得指定平台的分类列表
        /// </summary>
        IList<Sys_sysSort> GetSortList(int sysId, int parentId);
        #endregion

        #region 依据关键字搜索分类列表
        /// <summary>
        /// 依据关键字搜索分类列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortNameKey"></param>
        /// <returns></returns>
        IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey);
        #endregion

        #region 依据id获取分类
        /// <summary>
        /// 依据id获取分类
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        Sys_sysSort GetSortById(int sortId);
        #endregion
    }
}
