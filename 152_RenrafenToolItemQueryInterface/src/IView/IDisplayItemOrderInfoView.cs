using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.Tool.ItemQuery.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemQuery.IView
{
    /// <summary>
    /// 关键词排名详情（对比分析及建议）页面接口
    /// </summary>
    public interface IDisplayItemOrderInfoView : IViewBase
    {
        /// <summary>
        /// 排序详情的presenter
        /// </summary>
        IDisplayItemOrderInfoPresenter DisplayItemOrderInfoPresenter { get; set; }

        /// <summary>
        /// 初始化带页码的控件
        /// </summary>
        void InitView(PageEntity page);

        /// <summary>
        /// 显示错误信息，并弹出提示窗口
        /// </summary>
        void ShowError(string error);

        /// <summary>
        /// 显示搜索的关键词
        /// </summary>
        void ShowKeyWord(string word);

        /// <summary>
        /// 显示淘宝推荐词
        /// </summary>
        void ShowSuggestWords(string suggesWords);

        /// <summary>
        /// 显示宝贝集中词
        /// </summary>
        void ShowTermFrequency(string frequency);

        /// <summary>
        /// 搜索的宝贝与排名在前宝贝平均值的信息（可在其他线程调用）
        /// </summary>
        void ShowItemAndConstructInfo(ItemEntity searchItem, ItemEntity construct);

        /// <summary>
        /// 显示排序详情的记录（可在其他线程调用）
        /// </summary>
        void ShowItemOrderInfo(ItemEntity item, ItemPictureEntity itemPicture, bool isFinished, bool isAdd);

        /// <summary>
        /// 清除排序信息
        /// </summary>
        void ClearOrderInfo();

        /// <summary>
        /// 显示探针新商品
        /// </summary>
        void ShowItemInfoAppend(ItemEntity item);

        /// <summary>
        /// 停止并释放页面
        /// </summary>
        void Stop();
    }
}
