/*
 * Declares data access for the saved operation step records: read the last one, clear them all,
 * add one, and update the operation to a given StepEnum.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ShopCopy.IDao
{
    /// <summary>
    /// 操作步骤（operationData）的数据接口
    /// </summary>
    public interface IShopCopyCommonDao
    {
        OperationData GetLastStep();

        void ClearAllStep();

        void AddStep(OperationData data);

        void UpdateOperation(StepEnum stepEnum);
    }
}
