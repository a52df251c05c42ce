using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 已下载宝贝列表步骤的Presenter接口
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示已下载宝贝列表
        /// </summary>
        void Start(string args);

        /// <summary>
        /// 下一步：数据设置
        /// </summary>
        void NextStep();

        /// <summary>
        /// 删除已下载的宝贝
        /// </summary>
        void DeleteItem(int itemId);

        /// <summary>
        /// 上一步：回到选择宝贝
        /// </summary>
        void OnBeforeStep();
    }
}
