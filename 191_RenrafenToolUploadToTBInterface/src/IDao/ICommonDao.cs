using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadToTB.DbEntity;

namespace Renrafen.Tool.UploadToTB.IDao
{
    /// <summary>
    /// 流程信息的数据访问接口
    /// </summary>
    public interface ICommonDao : IDaoBase
    {
        /// <summary>
        /// 获取旧版本保存的流程信息
        /// </summary>
        Self_StepInfo GetStepInfo();

        /// <summary>
        /// 删除旧版本保存的流程信息
        /// </summary>
        void DeleteStepInfo();

        /// <summary>
        /// 获取最后一次操作步骤
        /// </summary>
        OperationData GetLastStep();

        /// <summary>
        /// 保存操作步骤
        /// </summary>
        void AddStep(OperationData oparate);
    }
}
