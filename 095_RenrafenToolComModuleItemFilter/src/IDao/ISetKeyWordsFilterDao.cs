using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemFilter.IDao
{
    /// <summary>
    /// 设置关键字并过滤商品
    /// </summary>
    public interface ISetKeyWordsFilterDao : ICommonDaoBase
    {
        /// <summary>
        /// 查询商品关键词用户预设表
        /// </summary>
        /// <param name="sysId">用户ID</param>
        IList<Renrafen.ToolBox.DbEntity.User_keyWord> GetUserKeyWordList(int sysId);
        /// <summary>
        /// 设置用户勾选的预设关键字
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="userKeyWord">用户已勾选过滤的关键词集合</param>
        void SetUserKeyWordsSelected(int sysId, IList<String> userKeyWord);

        /// <summary>
        /// 删除用户的关键字信息
        /// </summary>
        /// <param name="keyWords">需要删除的关键字列表</param>
        void DeleteUserKeywords(IList<string> keyWords);
    }

}
