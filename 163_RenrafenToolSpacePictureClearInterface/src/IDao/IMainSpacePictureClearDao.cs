using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.IDao
{
    /// <summary>
    /// 图片空间清理的数据访问接口：清理记录与清理设置
    /// </summary>
    public interface IMainSpacePictureClearDao : IDaoBase
    {
        /// <summary>
        /// 获取历史操作信息
        /// </summary>
        /// <returns>最近一次的清理记录，没有时为null</returns>
        Sp_itemContent GetHistoryRecord();

        /// <summary>
        /// 保存操作记录（保存最新的操作信息）
        /// </summary>
        /// <param name="hRDirectoryInfo">处理过的图片目录信息</param>
        /// <param name="shopName">店铺名</param>
        /// <param name="lastTimeExeHr">上一次处理的时间</param>
        void SaveHistoryRecord(string hRDirectoryInfo, string shopName, string lastTimeExeHr);

        /// <summary>
        /// 清空历史操作信息
        /// </summary>
        void ClearHistoryRecord();

        /// <summary>
        /// 保存设置信息
        /// </summary>
        /// <param name="conditionsInfo">操作设置的json串</param>
        /// <returns>保存成功时为true</returns>
        bool SaveClearSet(string conditionsInfo);

        /// <summary>
        /// 获取保存过的设置信息
        /// </summary>
        /// <returns>设置记录，没有时为null</returns>
        Historydata GetConditionsInfo();
    }
}
