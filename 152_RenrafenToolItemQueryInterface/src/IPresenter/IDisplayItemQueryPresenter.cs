using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemQuery.IPresenter
{
    /// <summary>
    /// 宝贝排名查询页面的Presenter接口
    /// </summary>
    public interface IDisplayItemQueryPresenter : IPresenterBase
    {
        /// <summary>
        /// 启动切换页面。
        /// </summary>
        void Start();

        /// <summary>
        /// 查询电脑端排名
        /// </summary>
        /// <param name="onlineKey">宝贝ID（线上）</param>
        /// <param name="isAutoSelect">是否自动取关键词</param>
        /// <param name="keys">手动输入的关键词，以逗号分隔</param>
        void OnSearchPC(string onlineKey, bool isAutoSelect, string keys);

        /// <summary>
        /// 查询手机端排名
        /// </summary>
        /// <param name="onlineKey">宝贝ID（线上）</param>
        /// <param name="isAutoSelect">是否自动取关键词</param>
        /// <param name="keys">手动输入的关键词，以逗号分隔</param>
        void OnSearchMobile(string onlineKey, bool isAutoSelect, string keys);

        /// <summary>
        /// 查看关键词的对比分析及建议
        /// </summary>
        /// <param name="key">关键词</param>
        void OnGetDetailOrderClick(string key);

        /// <summary>
        /// 停止查询
        /// </summary>
        void Stop();
    }
}
