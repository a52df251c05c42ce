using System.Collections.Generic;
using System.Data;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.GatherSortBrand.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.IService
{
    /// <summary>
    /// 挖掘任务进度改变事件
    /// </summary>
    /// <param name="viewEntity">进度信息</param>
    public delegate void GatherSortIdProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 挖掘任务完成事件
    /// </summary>
    /// <param name="successCount">成功数</param>
    /// <param name="failureCount">失败数</param>
    public delegate void GatherSortIdCompletedEventHandler(int successCount, int failureCount);

    /// <summary>
    /// 挖掘类目品牌词业务接口
    /// </summary>
    public interface IGSBService : ICommonServiceBase
    {
        /// <summary>
        /// 挖掘任务进度改变事件
        /// </summary>
        event GatherSortIdProgressChangedEventHandler GatherSortIdProgressChanged;

        /// <summary>
        /// 挖掘任务完成事件
        /// </summary>
        event GatherSortIdCompletedEventHandler GatherSortIdCompleted;

        /// <summary>
        /// 开始挖掘品牌词（在另外的线程中）
        /// </summary>
        /// <param name="sortIdLst">类目Id列表</param>
        /// <param name="brandSepChar">品牌词之间的分隔字符</param>
        void StartGather(IList<int> sortIdLst, string brandSepChar);

        /// <summary>
        /// 查询淘宝的系统类目数据源列表
        /// </summary>
        DataTable GetSortDataTable();

        /// <summary>
        /// 组装用户填写的需要挖掘的类目
        /// </summary>
        /// <param name="sysAllSortDT">系统类目数据源</param>
        /// <param name="searchStr">类目名称或路径中的文字</param>
        /// <returns>类目Id与其父类目Id</returns>
        Dictionary<int, int> GetUserNewGatherSortLst(DataTable sysAllSortDT, string searchStr);

        /// <summary>
        /// 查询挖掘到的类目品牌词
        /// </summary>
        IList<Sp_itemContent> GetSpItemContentLst();

        /// <summary>
        /// 清空挖掘到的品牌列表
        /// </summary>
        void ClearSpItemContent();
    }
}
