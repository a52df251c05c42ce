using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 上传任务明细表 Service 接口
    /// </summary>
    public interface ISpUploadTaskDetailService : ICommonServiceBase
    {
        /// <summary>
        /// 插入上传任务的商品条目（从阿里来的数据）
        /// </summary>
        /// <param name="list"></param>
        void InsertUploadTaskDetailList(IList<Sp_item> list);
        /// <summary>
        /// 插入上传任务的商品条目（其他的来的数据）
        /// </summary>
        /// <param name="list"></param>
        void InsertUploadTaskDetailList(IList<Sp_transferRecord> list);
    }
}
