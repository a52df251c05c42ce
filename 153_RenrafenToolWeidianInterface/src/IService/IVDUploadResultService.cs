using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IService
{
    /// <summary>
    /// 上传结果业务接口
    /// </summary>
    public interface IVDUploadResultService : IServiceBase
    {
        /// <summary>
        /// 获取当前用户的微店上传任务明细
        /// </summary>
        IList<UploadTaskDetail> GetUploadTaskDetailList();

        /// <summary>
        /// 修改上传任务明细
        /// </summary>
        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// 获取未上传成功的任务明细（先搬家图片）
        /// </summary>
        IList<UploadTaskDetail> GetMoveTaskDetailList();

        /// <summary>
        /// 获取转换后的宝贝列表
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 写入上传任务明细
        /// </summary>
        void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList);

        /// <summary>
        /// 把宝贝发布到它的微店店铺，成功时给出店铺中的宝贝编号
        /// </summary>
        bool AddItem(int itemId, out string failedMsg, out string itemEntityId);
    }
}
