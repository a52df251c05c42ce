/*
 * Service contract for the video tool's operation step: unlike the book tool's version it uses
 * CreateStepEnum and also saves a whole OperationData.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 操作步骤业务接口
    /// </summary>
    public interface IShopCopyCommonService : IServiceBase
    {
        CreateStepEnum GetLastStep();

        void DeleteOperateData();

        void SaveOperateData(OperationData data);

        void UpdateOperation(CreateStepEnum stepEnum);
    }
}
