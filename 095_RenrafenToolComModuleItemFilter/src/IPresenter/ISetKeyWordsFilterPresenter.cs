using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ItemFilter.IPresenter
{
    /// <summary>
    /// 设置关键字并过滤商品
    /// </summary>
    public interface ISetKeyWordsFilterPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 启动功能
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="onlyFilterByTitle">是否按标题标志</param>
        /// <param name="filterItemList">等待过滤的商品列表</param>
        /// <returns>需要过滤商品</returns>
        IDictionary<string, string> Start(int sysId, bool onlyFilterByTitle, IDictionary<string, string> filterItemList);

        /// <summary>
        /// 跳转至新增关键字视图
        /// </summary>
        void UserAddKeywordView(IList<string> keyWords);

        /// <summary>
        /// 计算弹出框中符合关键词集合的商品 
        /// </summary>
        /// <param name="keyWords">用户已勾选的关键词集合</param>
        /// <returns>符合关键词集合的商品数</returns>
        int CapacityFilterItem(IList<string> keyWords);

        /// <summary>
        /// 删除用户的关键字信息
        /// </summary>
        /// <param name="keyWords">需要删除的关键字列表</param>
        void DeleteUserKeyword(IList<string> keyWords);

        /// <summary>
        /// 启动自动过滤功能（所有用户本地设独有的）
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="filterItemList">等待过滤的商品列表</param>
        /// <returns>需要过滤商品</returns>
        IDictionary<string, string> AutomaticFilterStart(int sysId, IDictionary<string, string> filterItemList);

        /// <summary>
        /// 来自功能菜单上的过滤设置
        /// </summary>
        /// <param name="isNotAutomatic">是否为非自动过滤</param>
        /// <returns></returns>
        int NewSetKeyWordAndFilter(bool isNotAutomatic);
    }
}
