using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemFilter.IDao
{
    /// <summary>
    /// 设置关键词过滤商品数据访问接口
    /// </summary>
    public interface ISetKeyWordFilterItemDao : ICommonDaoBase
    {
        /// <summary>
        /// 按关键词查询词库
        /// </summary>
        IList<Gather_keyWord> GetGatherKeyWordByKeyName(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage);

        /// <summary>
        /// 保存关键词到数据库并上传
        /// </summary>
        void SaveGaAndUploadKeyWord(int sysId, string keyWord);

        /// <summary>
        /// 更新用户关键词的被选中状态
        /// </summary>
        void UpdateUserKeyWordState(int sysId, IList<string> userKeyWordList);

        /// <summary>
        /// 更新用户关键词的选中与取消选中状态
        /// </summary>
        void UpdateUserKeyWordState(int sysId, IList<string> userKeyWordList, IList<string> cancelKeyWordList);

        /// <summary>
        /// 删除用户选中状态的关键词
        /// </summary>
        void DeleteUserKeywords(IList<string> keyWords);

        /// <summary>
        /// 分页查询用户词库
        /// </summary>
        IList<User_keyWord> GetUserKeyWordList(int sysId, string keyWord, int pageIndex, int pageSize, out int totalPage);

        /// <summary>
        /// 获取本地数据库的商品标题和属性
        /// </summary>
        Dictionary<int, string> GetItemNameAndSpProperty(IList<int> itemIdList);

        /// <summary>
        /// 查询用户屏蔽词
        /// </summary>
        IList<User_keyWord> GetUserKeyWordList(int sysId);
    }
}
