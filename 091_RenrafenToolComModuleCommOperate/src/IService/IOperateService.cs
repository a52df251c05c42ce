/*
 * Declares an operation-step service that reads the last OperationData step, adds a step, and
 * offers a parameterless ClearAllStep.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 操作纪录Service接口
    /// </summary>
    public interface IOperateService : ICommonServiceBase
    {
        OperationData GetLastStep();

        void AddStep(OperationData oparate);

        void ClearAllStep();
    }
}
