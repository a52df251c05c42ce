/*
 * Data-access contract for the stored operation step: read the last OperationData, add one, update
 * it to a CreateStepEnum value, or clear all steps.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IDao
{
    /// <summary>
    /// 操作步骤数据访问接口
    /// </summary>
    public interface IShopCopyCommonDao : IDaoBase
    {
        OperationData GetLastStep();

        void ClearAllStep();

        void AddStep(OperationData data);

        void UpdateOperation(CreateStepEnum stepEnum);
    }
}
