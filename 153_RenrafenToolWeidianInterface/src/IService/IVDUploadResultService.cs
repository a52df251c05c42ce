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
    }
}
