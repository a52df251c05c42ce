/*
 * Declares the picture-move service and the callbacks it reports through. A run starts with a map
 * of item ids to names. InitialViewChanged then sets up the view with a range, and ProgressChanged
 * reports uploaded pictures. EndProgressChanged marks one item done, and EndAllProgressChanged
 * closes the run.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IService
{
    /// <summary>
    /// 当前上传图片的进度
    /// </summary>
    public delegate void CheckProgressChanged(int uploadedCount, string uploadProgressInfo, QuaveZaPicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// 单个宝贝迁移完成
    /// </summary>
    public delegate void EndProgressChanged(int currentCount, string progressInfo, QuaveZaPicMoveItemViewEntity picMoveItem);

    /// <summary>
    /// 迁移开始时初始化视图
    /// </summary>
    public delegate void InitialViewChanged(string taskInfo, int maxValue, int minValue);

    /// <summary>
    /// 全部迁移完成
    /// </summary>
    public delegate void EndAllProgressChanged();

    /// <summary>
    /// 图片搬家（上传到有赞图片空间）的服务接口
    /// </summary>
    public interface IQuaveZaPicMoveService : IServiceBase
    {
        /// <summary>
        /// Carries the uploaded count and progress text together with the entity of the item being
        /// moved, so a view can refresh that row.
        /// </summary>
        event CheckProgressChanged ProgressChanged;

        event EndProgressChanged EndProgressChanged;

        event InitialViewChanged InitialViewChanged;

        event EndAllProgressChanged EndAllProgressChanged;

        /// <summary>
        /// 迁移这些宝贝（商品id→名称）的图片
        /// </summary>
        void Start(IDictionary<int, string> itemIdToNames);

        /// <summary>
        /// 一组商品的图片
        /// </summary>
        IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);
    }
}
