/*
 * Declares the service over the saved operation steps: report the last step, delete the step data,
 * save a new OperationData and update the stored step.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ShopCopy.IService
{
    /// <summary>
    /// 操作步骤的服务接口
    /// </summary>
    public interface IShopCopyCommonService
    {
        /// <summary>
        /// 上次操作到的步骤，没有记录时为 None
        /// </summary>
        StepEnum GetLastStep();

        void DeleteOperateData();

        void SaveOperateData(OperationData data);

        void UpdateOperation(StepEnum stepEnum);
    }
}
