using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.IPresenter
{
    /// <summary>
    /// 图片空间清理 Presenter接口
    /// </summary>
    public interface IMainSpacePictureClearPresenter : IPresenterBase
    {
        /// <summary>
        /// 选择清理的图片空间的Presenter（切换店铺时使用）
        /// </summary>
        IChooseClearSpacePresenter ChooseClearSpacePresenter { get; set; }

        /// <summary>
        /// 显示清理页面
        /// </summary>
        void Start();

        /// <summary>
        /// 根据宝贝onlinekey获取宝贝状态信息
        /// </summary>
        /// <param name="onlineKey">宝贝页面地址</param>
        /// <returns>"仓库宝贝"、"宝贝已删除"或"禁止删除"</returns>
        string GetItemInfoByOnlinekey(string onlineKey);

        /// <summary>
        /// 当前工具是否为订购工具
        /// </summary>
        bool IsServiceOrder();

        /// <summary>
        /// 获取历史清理记录
        /// </summary>
        Sp_itemContent GetHistoryRecordInfo();

        /// <summary>
        /// 保存清理货品记录
        /// </summary>
        /// <param name="hrInfo">处理过的货品的记录</param>
        /// <param name="shopName">清理货品所在的店铺名</param>
        /// <param name="lastTimeExeH">上一次处理的时间</param>
        void SaveHistoryRecordInfo(string hrInfo, string shopName, string lastTimeExeH);

        /// <summary>
        /// 删除历史清理记录
        /// </summary>
        void DelHistoryRecordInfo();

        /// <summary>
        /// 保存条件设置
        /// </summary>
        /// <param name="conInfo">条件设置的json串</param>
        /// <returns>保存成功时为true，条件为空时为false</returns>
        bool SaveSetConditions(string conInfo);

        /// <summary>
        /// 获取保存过的条件设置
        /// </summary>
        Historydata GetConditionsInfo();

        /// <summary>
        /// 切换店铺：回到选择页面
        /// </summary>
        void ToggleShop();
    }
}
