using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.Tool.ItemQuery.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemQuery.IView
{
    /// <summary>
    /// 宝贝排名查询页面接口
    /// </summary>
    public interface IDisplayItemQueryView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IDisplayItemQueryPresenter Presenter { get; set; }

        /// <summary>
        /// 显示并初始化页面
        /// </summary>
        void InitiView();

        /// <summary>
        /// 显示查询到的宝贝信息（可在其他线程调用）
        /// </summary>
        void ShowSearchItemInfo(ItemEntity entity, bool success, string error);

        /// <summary>
        /// 显示一个关键词的排名信息（可在其他线程调用）
        /// </summary>
        /// <param name="wordsOrderDetail">排名实体</param>
        /// <param name="isFinished">查询是否已完成</param>
        void ShowSearchOrderInfo(WordOrderDetailEntity wordsOrderDetail, bool isFinished);

        /// <summary>
        /// 提示错误
        /// </summary>
        void ShowGetKeyWordsError(string error);

        /// <summary>
        /// 停止查询并释放页面
        /// </summary>
        void Stop();
    }
}
