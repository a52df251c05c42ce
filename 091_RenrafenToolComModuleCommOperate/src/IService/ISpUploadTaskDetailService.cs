using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 上传任务明细服务接口
    /// </summary>
    public interface ISpUploadTaskDetailService : ICommonServiceBase
    {

        /// <summary>
        /// 执行上传任务明细数据
        /// 1.在导出宝贝描述数据时执行
        /// </summary>
        void InsertUploadTaskDetailList(IList<Sp_item> list);

        /// <summary>
        /// 清除已经存在的任务项，执行上传任务明细数据
        /// 1.在属性设置点击下一步时执行
        /// </summary>
        void InsertUploadTaskDetailList(IList<Sp_transferRecord> list);

    }
}
