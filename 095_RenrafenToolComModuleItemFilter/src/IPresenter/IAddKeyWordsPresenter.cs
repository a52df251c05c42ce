using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ItemFilter.IPresenter
{
    /// <summary>
    /// Opened from the filter dialog with its ticked keyword names. The filter dialog reloads its
    /// keyword list only when ShowView returns DialogResult.Yes; any other result leaves the panel
    /// as it was.
    /// </summary>
    public interface IAddKeyWordsPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 显示视图
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="userOrikeyword">从商品过滤传过来的已选择的关键字</param>
        /// <returns>返回结果</returns>
        DialogResult ShowView(int sysId, IList<string> userOrikeyword);

        /// <summary>
        /// 获取采集的关键词id,name
        /// </summary>
        /// <param name="sysId">类型ID</param>
        /// <param name="keyName">查询关键字</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页多少条记录</param>
        /// <param name="totalPage">总记录数</param>
        /// <returns>查询的集合</returns>
        IList<Gather_keyWord> GetGatherKeyWord(int sysId, string keyName, int pageIndex, int pageSize, out int
                                                                                                            totalPage);

        /// <summary>
        /// 新增关键字
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="keyName">关键字</param>
        /// <returns>返回结果</returns>
        bool AddUserKeyWord(int sysId, IList<string> keyName);
    }
}
