using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemFilter.IService
{
    /// <summary>
    /// 过滤商品服务接口
    /// </summary>
    public interface ISetKeyWordFilterItemService : ICommonServiceBase
    {
        /// <summary>
        /// 开始执行关键词过滤商品
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<int> StartItemFilterByKeyWord(IList<int> itemIdList, int sysId);

        /// <summary>
        /// 查询词库关键词列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyName"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage);

        /// <summary>
        /// Raised while StartAdd works, for the presenter to forward to the progress bar.
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// Raised when adding finishes; the presenter hides the progress bar.
        /// </summary>
        event ImportCompletedEventHandler ImportCompleted;

        /// <summary>
        /// The presenter calls this only after it has checked sysId and that keyWords is not empty.
        /// </summary>
        void StartAdd(IList<string> keyWords, int sysId);
        void Stop();

        /// <summary>
        /// 得到是否正在执行的状态
        /// </summary>
        bool InExc { get; }

        /// <summary>
        /// 保存用户界面添加的关键词，并上传到词库
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWords"></param>
        void SaveUserKeywordByKeyWords(int sysId, IList<string> keyWords);

        /// <summary>
        /// 查询用户词库关键词（用以界面上显示）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWord"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        IList<User_keyWord> GetUserKeyWordList(int sysId, string keyWord, int pageIndex, int pageSize, out int totalPage);

        /// <summary>
        /// 更新用户选中关键词状态
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="userKeyWordList"></param>
        void UpdateFilterKetWordState(int sysId, IList<string> userKeyWordList);

        /// <summary>
        /// 更新用户词库关键词选择状态（当前页选择的要选中，取消选择的要取消选中）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="userKeyWordList">用户选中的关键词列表</param>
        /// <param name="cancelKeyWordList">用户取消选中的关键词列表</param>
        void UpdateFilterKetWordState(int sysId, IList<string> userKeyWordList, IList<string> cancelKeyWordList);

        /// <summary>
        /// 清除用户选择的过滤关键词
        /// </summary>
        /// <param name="keyWordList"></param>
        void ClearUserFilterKeyword(IList<string> keyWordList);

        /// <summary>
        /// 自动过滤开始之前，必须进行关键词插入，避免查不到相应的关键词，插入系统自带的关键词
        /// </summary>
        /// <param name="sysId"></param>
        void InsertDefaultKeyWords(int sysId);
    }

    /// <summary>
    /// 添加导入完成的事件
    /// </summary>
    /// <param name="successCount"></param>
    /// <param name="failureCount"></param>
    public delegate void ImportCompletedEventHandler(int successCount, int failureCount);
    /// <summary>
    /// 进度条进度改变事件
    /// </summary>
    /// <param name="viewEntity"></param>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

}
