using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Common;
using System.Threading;
using Renrafen.ToolBox.Tool;
using System.IO;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// 搬家进度变化
    /// </summary>
    public delegate void CheckProgressChanged(int uploadedCount, string uploadProgressInfo, MGJPicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// 一个商品搬家结束
    /// </summary>
    public delegate void EndProgressChanged(int currentCount, string progressInfo, MGJPicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// 初始化搬家任务
    /// </summary>
    public delegate void InitialViewChanged(string taskInfo, int maxValue, int minValue);

    /// <summary>
    /// 全部商品搬家结束
    /// </summary>
    public delegate void EndAllProgressChanged();

    /// <summary>
    /// 商品搬家状态变化
    /// </summary>
    public delegate void SetMoveStateChanged(MGJPicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// MGJPicMoveService 的接口（成员取自实现类）
    /// </summary>
    public interface IMGJPicMoveService : IServiceBase
    {
        /// <summary>
        /// 初始化显示进度委托
        /// </summary>
        event CheckProgressChanged ProgressChanged;

        /// <summary>
        /// 当前任务进度委托
        /// </summary>
        event EndProgressChanged EndProgressChanged;

        /// <summary>
        /// 结果显示委托
        /// </summary>
        event InitialViewChanged InitialViewChanged;

        /// <summary>
        /// 结束操作委托
        /// </summary>
        event EndAllProgressChanged EndAllProgressChanged;

        /// <summary>
        /// 设置检测搬家状态委托
        /// </summary>
        event SetMoveStateChanged SetMoveStateChanged;

        /// <summary>
        /// 开始搬家
        /// </summary>
        /// <param name="itemIdToNames"></param>
        void Start(IDictionary<int, string> itemIdToNames);

        /// <summary>
        /// 获取图片搬家记录
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);

        /// <summary>
        /// 获取上传任务明细
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);
    }
}
