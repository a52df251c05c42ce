using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.IService
{
    /// <summary>
    /// 图片空间清理业务接口
    /// </summary>
    public interface IMainSpacePictureClearService : ICommonServiceBase
    {
        /// <summary>
        /// 根据宝贝onlinekey获取宝贝状态信息
        /// </summary>
        /// <param name="onlinekey">宝贝页面地址</param>
        /// <returns>"仓库宝贝"、"宝贝已删除"或"禁止删除"</returns>
        string GetItemStateInfoByOnlinekey(string onlinekey);

        /// <summary>
        /// 获取图片清理记录
        /// </summary>
        Sp_itemContent GetClearRecord();

        /// <summary>
        /// 保存清理记录
        /// </summary>
        /// <param name="hRInfo">处理过的图片目录信息</param>
        /// <param name="shopName">店铺名</param>
        /// <param name="lastTimeExeH">上一次处理的时间</param>
        void SaveHistoryRecord(string hRInfo, string shopName, string lastTimeExeH);

        /// <summary>
        /// 清空清理记录
        /// </summary>
        void ClearHRecord();

        /// <summary>
        /// 保存操作设置
        /// </summary>
        /// <param name="conditionsInfo">保存操作设置的json串</param>
        /// <returns>保存成功时为true</returns>
        bool SaveClearSet(string conditionsInfo);

        /// <summary>
        /// 获取保存过的操作设置
        /// </summary>
        Historydata GetSetConditionsInfo();
    }
}
