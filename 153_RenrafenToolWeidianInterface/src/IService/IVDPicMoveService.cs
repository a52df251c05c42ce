using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IService
{
    /// <summary>
    /// 图片搬家进度（一张图片）
    /// </summary>
    public delegate void CheckProgressChanged(int moveCount, string moveProgressInfo, VDPicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// 一个宝贝的图片搬完
    /// </summary>
    public delegate void EndProgressChanged(int curValue, string progressInfo, VDPicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// 开始搬家，初始化进度
    /// </summary>
    public delegate void InitialViewChanged(string taskInfo, int maxValue, int minValue);

    /// <summary>
    /// 全部搬完
    /// </summary>
    public delegate void EndAllProgressChanged();

    /// <summary>
    /// 宝贝的搬家状态改变
    /// </summary>
    public delegate void SetMoveStateChanged(VDPicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// 图片搬家业务接口
    /// </summary>
    public interface IVDPicMoveService : IServiceBase
    {
        /// <summary>
        /// 一张图片搬完
        /// </summary>
        event CheckProgressChanged ProgressChanged;

        /// <summary>
        /// 一个宝贝的图片搬完
        /// </summary>
        event EndProgressChanged EndProgressChanged;

        /// <summary>
        /// 开始搬家，初始化进度
        /// </summary>
        event InitialViewChanged InitialViewChanged;

        /// <summary>
        /// 全部搬完
        /// </summary>
        event EndAllProgressChanged EndAllProgressChanged;

        /// <summary>
        /// 宝贝的搬家状态改变
        /// </summary>
        event SetMoveStateChanged SetMoveStateChanged;

        /// <summary>
        /// 开始搬家（宝贝编号与名称）
        /// </summary>
        void Start(IDictionary<int, string> itemIdToNames);

        /// <summary>
        /// 获取多个宝贝的图片
        /// </summary>
        IList<VDSp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);

        /// <summary>
        /// 获取未成功的搬家任务明细
        /// </summary>
        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);
    }
}
