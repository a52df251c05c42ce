using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemFilter.IPresenter
{
    /// <summary>
    /// Used by both views. Most calls return early on a non-positive sysId or an empty list.
    /// </summary>
    public interface ISetKeyWordFilterItemPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 开始过滤商品
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        IList<int> StartFilter(int sysId, IList<int> itemIdList);

        /// <summary>
        /// 查询词库
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyName"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        IList<Gather_keyWord> GetGatherKeyWord(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage);

        /// <summary>
        /// 添加关键词到用户自己的屏蔽词中
        /// </summary>
        /// <param name="keyWords"></param>
        void AddGatherKeyWord(int sysId, IList<string> keyWords);

        /// <summary>
        /// 保存用户在界面添加的关键词(点击 添加并上传 按钮)
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWords"></param>
        void SaveUserKeyWord(int sysId, IList<string> keyWords);

        /// <summary>
        /// 更新用户词库关键词的被选中状态（只更新选中的状态，未选中的不做处理）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWordList"></param>
        void UpdateUserFilterKeyWord(int sysId, IList<string> keyWordList);


        /// <summary>
        /// 清除用户词库关键词的被选中状态
        /// </summary>
        /// <param name="keyWords"></param>
        void ClearUserFilterKeyWord(IList<string> keyWords);


        /// <summary>
        /// 获取用户词库关键词列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWord"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        IList<User_keyWord> GetUserKeyWordList(int sysId, string keyWord, int pageIndex, int pageSize, out int totalPage);

        /// <summary>
        /// 过滤商品根据用户在界面上选择关键词，提示过滤信息，然后返回商品ID列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        /// <param name="keyWordList"></param>
        void FilterItemByItemId(int sysId, IList<int> itemIdList, IList<string> keyWordList);

        /// <summary>
        /// 取消选择的定时过滤模块使用
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        /// <param name="checkedkeyWordList"></param>
        /// <param name="cancelKeywordList"></param>
        void FilterItemByItemId(int sysId, IList<int> itemIdList, IList<string> checkedkeyWordList, IList<string> cancelKeywordList);

        /// <summary>
        /// 自动智能过滤开始（开始自动过滤前，必须插入系统默认的关键词）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        IList<int> AutomaticFilterStart(int sysId, IList<int> itemIdList);


    }
}
