using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IDao
{
    /// <summary>
    /// 上传结果的数据访问接口
    /// </summary>
    public interface IVDUploadResultDao : IDaoBase
    {
        /// <summary>
        /// 获取转换后的宝贝列表
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 写入上传任务明细
        /// </summary>
        void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList);

        /// <summary>
        /// 获取当前用户的微店上传任务明细
        /// </summary>
        IList<UploadTaskDetail> GetUploadTaskDetailList();

        /// <summary>
        /// 修改上传任务明细
        /// </summary>
        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// 获取未上传成功的任务明细
        /// </summary>
        IList<UploadTaskDetail> GetMoveTaskDetailList();

        /// <summary>
        /// 获取宝贝
        /// </summary>
        Sp_item GetSpItemById(int itemId);

        /// <summary>
        /// 获取宝贝图片（按顺序）
        /// </summary>
        IList<VDSp_pictures> GetSpPictruesList(int itemId);
    }
}
