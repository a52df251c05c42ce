using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IService
{
    /// <summary>
    /// 获取商品图片的进度改变
    /// </summary>
    public delegate void GatherProductPicProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 获取商品图片结束
    /// </summary>
    public delegate void GatherProductPicCompletedEventHandler(int successCount, int failureCount);

    /// <summary>
    /// 获取店铺商品用到的图片（主图、销售属性图、详情图）
    /// </summary>
    public interface IGetProductPicInfoService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 在后台线程中获取这些商品的图片，每个商品记一条 sp_itemContent（itemId=2，faultreason=onlinekey，content=图片地址）
        /// </summary>
        void StartGetProductPic(IList<string> onlinekeyList);

        /// <summary>
        /// 停止
        /// </summary>
        void Stop();

        /// <summary>
        /// 是否正在获取
        /// </summary>
        bool InExc { get; }

        /// <summary>
        /// 进度改变（界面线程）
        /// </summary>
        event GatherProductPicProgressChangedEventHandler GatherProductPicProgressChanged;

        /// <summary>
        /// 全部结束（界面线程）
        /// </summary>
        event GatherProductPicCompletedEventHandler GatherProductPicCompleted;
    }
}
