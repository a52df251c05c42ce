using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemQuery.IPresenter
{
    /// <summary>
    /// 关键词排名详情（对比分析及建议）页面的Presenter接口
    /// </summary>
    public interface IDisplayItemOrderInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 返回时切换到的查询页面Presenter
        /// </summary>
        IDisplayItemQueryPresenter DisplayItemQueryPresenter { get; set; }

        /// <summary>
        /// 显示关键词的排名详情
        /// </summary>
        /// <param name="entity">关键词排名结果</param>
        void OnShowDetail(WordOrderDetailEntity entity);

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="pageIndex">页码，从1开始</param>
        /// <returns>翻页后的分页信息</returns>
        PageEntity OnPageClick(int pageIndex);

        /// <summary>
        /// 返回查询页面
        /// </summary>
        void OnBackClick();

        /// <summary>
        /// 查看排序详情
        /// </summary>
        void OnViewOrderClick();

        /// <summary>
        /// 停止工作
        /// </summary>
        void Stop();
    }
}
