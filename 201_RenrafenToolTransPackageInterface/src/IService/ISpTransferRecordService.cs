/*
 * Declares the service calls matching ISpTransferRecordDao's clear, delete and target-id update
 * operations.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IService
{
    /// <summary>
    /// 宝贝级对拷记录业务接口
    /// </summary>
    public interface ISpTransferRecordService : IServiceBase
    {
        void ClearAll();

        void DeleteItemByTargetItemId();

        void UpdateTargetItemId();
    }
}
