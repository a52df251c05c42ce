using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 操作纪录Dao接口：每个用户只保存最后一步
    /// </summary>
    public interface IOperateDao : ICommonDaoBase
    {
        /// <summary>
        /// 取得当前用户最后保存的步骤，没有时为null
        /// </summary>
        OperationData GetLastStep();

        /// <summary>
        /// 保存一步（替换当前用户原有的步骤）
        /// </summary>
        void AddStep(OperationData oparate);

        /// <summary>
        /// 清除当前用户的所有步骤
        /// </summary>
        void ClearAllStep();
    }
}
